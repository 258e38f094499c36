namespace modulVyrobniPlan.Ostatni.PruvodceNastavenim {
	partial class frmHromadneZmenyVar {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHromadneZmenyVar));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gbDokonceni = new System.Windows.Forms.GroupBox();
			this.cbDokonceni = new System.Windows.Forms.CheckBox();
			this.cmbDokonceniPlus = new System.Windows.Forms.ComboBox();
			this.rdbDokonceniDat = new System.Windows.Forms.RadioButton();
			this.cmbDokonceni = new System.Windows.Forms.ComboBox();
			this.dtpDokonceni = new System.Windows.Forms.DateTimePicker();
			this.tbDokonceni = new System.Windows.Forms.TextBox();
			this.rdbDokonceniCombo = new System.Windows.Forms.RadioButton();
			this.gbZahajeni = new System.Windows.Forms.GroupBox();
			this.cbZahajeni = new System.Windows.Forms.CheckBox();
			this.cmbZahajeniPlus = new System.Windows.Forms.ComboBox();
			this.rdbZahajeniDat = new System.Windows.Forms.RadioButton();
			this.dtpZahajeni = new System.Windows.Forms.DateTimePicker();
			this.rdbZahajeniCombo = new System.Windows.Forms.RadioButton();
			this.cmbZahajeni = new System.Windows.Forms.ComboBox();
			this.tbZahajeni = new System.Windows.Forms.TextBox();
			this.cbZahajeniVar = new System.Windows.Forms.CheckBox();
			this.cbDokonceniVar = new System.Windows.Forms.CheckBox();
			this.cmbZahajeniVar = new System.Windows.Forms.ComboBox();
			this.cmbDokonceniVar = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.gbDokonceni.SuspendLayout();
			this.gbZahajeni.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.gbDokonceni);
			this.groupBox1.Controls.Add(this.gbZahajeni);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.groupBox1.TabStop = false;
			// 
			// gbDokonceni
			// 
			this.gbDokonceni.Controls.Add(this.cbDokonceni);
			this.gbDokonceni.Controls.Add(this.cmbDokonceniPlus);
			this.gbDokonceni.Controls.Add(this.rdbDokonceniDat);
			this.gbDokonceni.Controls.Add(this.cmbDokonceni);
			this.gbDokonceni.Controls.Add(this.dtpDokonceni);
			this.gbDokonceni.Controls.Add(this.tbDokonceni);
			this.gbDokonceni.Controls.Add(this.rdbDokonceniCombo);
			resources.ApplyResources(this.gbDokonceni, "gbDokonceni");
			this.gbDokonceni.Name = "gbDokonceni";
			this.helpProvider.SetShowHelp(this.gbDokonceni, ((bool)(resources.GetObject("gbDokonceni.ShowHelp"))));
			this.gbDokonceni.TabStop = false;
			// 
			// cbDokonceni
			// 
			resources.ApplyResources(this.cbDokonceni, "cbDokonceni");
			this.cbDokonceni.Name = "cbDokonceni";
			this.helpProvider.SetShowHelp(this.cbDokonceni, ((bool)(resources.GetObject("cbDokonceni.ShowHelp"))));
			this.cbDokonceni.UseVisualStyleBackColor = true;
			this.cbDokonceni.CheckedChanged += new System.EventHandler(this.cbDokonceni_CheckedChanged);
			// 
			// cmbDokonceniPlus
			// 
			this.cmbDokonceniPlus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbDokonceniPlus, "cmbDokonceniPlus");
			this.cmbDokonceniPlus.FormattingEnabled = true;
			this.cmbDokonceniPlus.Items.AddRange(new object[] {
			resources.GetString("cmbDokonceniPlus.Items"),
			resources.GetString("cmbDokonceniPlus.Items1")});
			this.cmbDokonceniPlus.Name = "cmbDokonceniPlus";
			this.helpProvider.SetShowHelp(this.cmbDokonceniPlus, ((bool)(resources.GetObject("cmbDokonceniPlus.ShowHelp"))));
			// 
			// rdbDokonceniDat
			// 
			resources.ApplyResources(this.rdbDokonceniDat, "rdbDokonceniDat");
			this.rdbDokonceniDat.Name = "rdbDokonceniDat";
			this.helpProvider.SetShowHelp(this.rdbDokonceniDat, ((bool)(resources.GetObject("rdbDokonceniDat.ShowHelp"))));
			this.rdbDokonceniDat.TabStop = true;
			this.rdbDokonceniDat.UseVisualStyleBackColor = true;
			this.rdbDokonceniDat.CheckedChanged += new System.EventHandler(this.rdbDokonceniDat_CheckedChanged);
			// 
			// cmbDokonceni
			// 
			this.cmbDokonceni.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbDokonceni, "cmbDokonceni");
			this.cmbDokonceni.FormattingEnabled = true;
			this.cmbDokonceni.Items.AddRange(new object[] {
			resources.GetString("cmbDokonceni.Items"),
			resources.GetString("cmbDokonceni.Items1"),
			resources.GetString("cmbDokonceni.Items2")});
			this.cmbDokonceni.Name = "cmbDokonceni";
			this.helpProvider.SetShowHelp(this.cmbDokonceni, ((bool)(resources.GetObject("cmbDokonceni.ShowHelp"))));
			// 
			// dtpDokonceni
			// 
			resources.ApplyResources(this.dtpDokonceni, "dtpDokonceni");
			this.dtpDokonceni.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDokonceni.Name = "dtpDokonceni";
			this.helpProvider.SetShowHelp(this.dtpDokonceni, ((bool)(resources.GetObject("dtpDokonceni.ShowHelp"))));
			// 
			// tbDokonceni
			// 
			resources.ApplyResources(this.tbDokonceni, "tbDokonceni");
			this.tbDokonceni.Name = "tbDokonceni";
			this.helpProvider.SetShowHelp(this.tbDokonceni, ((bool)(resources.GetObject("tbDokonceni.ShowHelp"))));
			this.tbDokonceni.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbZahajeni_KeyPress);
			// 
			// rdbDokonceniCombo
			// 
			resources.ApplyResources(this.rdbDokonceniCombo, "rdbDokonceniCombo");
			this.rdbDokonceniCombo.Name = "rdbDokonceniCombo";
			this.helpProvider.SetShowHelp(this.rdbDokonceniCombo, ((bool)(resources.GetObject("rdbDokonceniCombo.ShowHelp"))));
			this.rdbDokonceniCombo.TabStop = true;
			this.rdbDokonceniCombo.UseVisualStyleBackColor = true;
			this.rdbDokonceniCombo.CheckedChanged += new System.EventHandler(this.rdbDokonceniCombo_CheckedChanged);
			// 
			// gbZahajeni
			// 
			this.gbZahajeni.Controls.Add(this.cbZahajeni);
			this.gbZahajeni.Controls.Add(this.cmbZahajeniPlus);
			this.gbZahajeni.Controls.Add(this.rdbZahajeniDat);
			this.gbZahajeni.Controls.Add(this.dtpZahajeni);
			this.gbZahajeni.Controls.Add(this.rdbZahajeniCombo);
			this.gbZahajeni.Controls.Add(this.cmbZahajeni);
			this.gbZahajeni.Controls.Add(this.tbZahajeni);
			resources.ApplyResources(this.gbZahajeni, "gbZahajeni");
			this.gbZahajeni.Name = "gbZahajeni";
			this.helpProvider.SetShowHelp(this.gbZahajeni, ((bool)(resources.GetObject("gbZahajeni.ShowHelp"))));
			this.gbZahajeni.TabStop = false;
			// 
			// cbZahajeni
			// 
			resources.ApplyResources(this.cbZahajeni, "cbZahajeni");
			this.cbZahajeni.Name = "cbZahajeni";
			this.helpProvider.SetShowHelp(this.cbZahajeni, ((bool)(resources.GetObject("cbZahajeni.ShowHelp"))));
			this.cbZahajeni.UseVisualStyleBackColor = true;
			this.cbZahajeni.CheckedChanged += new System.EventHandler(this.cbZahajeni_CheckedChanged);
			// 
			// cmbZahajeniPlus
			// 
			this.cmbZahajeniPlus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbZahajeniPlus, "cmbZahajeniPlus");
			this.cmbZahajeniPlus.FormattingEnabled = true;
			this.cmbZahajeniPlus.Items.AddRange(new object[] {
			resources.GetString("cmbZahajeniPlus.Items"),
			resources.GetString("cmbZahajeniPlus.Items1")});
			this.cmbZahajeniPlus.Name = "cmbZahajeniPlus";
			this.helpProvider.SetShowHelp(this.cmbZahajeniPlus, ((bool)(resources.GetObject("cmbZahajeniPlus.ShowHelp"))));
			// 
			// rdbZahajeniDat
			// 
			resources.ApplyResources(this.rdbZahajeniDat, "rdbZahajeniDat");
			this.rdbZahajeniDat.Name = "rdbZahajeniDat";
			this.helpProvider.SetShowHelp(this.rdbZahajeniDat, ((bool)(resources.GetObject("rdbZahajeniDat.ShowHelp"))));
			this.rdbZahajeniDat.UseVisualStyleBackColor = true;
			this.rdbZahajeniDat.CheckedChanged += new System.EventHandler(this.rdbZahajeniDat_CheckedChanged);
			// 
			// dtpZahajeni
			// 
			resources.ApplyResources(this.dtpZahajeni, "dtpZahajeni");
			this.dtpZahajeni.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpZahajeni.Name = "dtpZahajeni";
			this.helpProvider.SetShowHelp(this.dtpZahajeni, ((bool)(resources.GetObject("dtpZahajeni.ShowHelp"))));
			// 
			// rdbZahajeniCombo
			// 
			resources.ApplyResources(this.rdbZahajeniCombo, "rdbZahajeniCombo");
			this.rdbZahajeniCombo.Name = "rdbZahajeniCombo";
			this.helpProvider.SetShowHelp(this.rdbZahajeniCombo, ((bool)(resources.GetObject("rdbZahajeniCombo.ShowHelp"))));
			this.rdbZahajeniCombo.TabStop = true;
			this.rdbZahajeniCombo.UseVisualStyleBackColor = true;
			this.rdbZahajeniCombo.CheckedChanged += new System.EventHandler(this.rdbZahajeniCombo_CheckedChanged);
			// 
			// cmbZahajeni
			// 
			this.cmbZahajeni.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbZahajeni, "cmbZahajeni");
			this.cmbZahajeni.FormattingEnabled = true;
			this.cmbZahajeni.Items.AddRange(new object[] {
			resources.GetString("cmbZahajeni.Items"),
			resources.GetString("cmbZahajeni.Items1"),
			resources.GetString("cmbZahajeni.Items2")});
			this.cmbZahajeni.Name = "cmbZahajeni";
			this.helpProvider.SetShowHelp(this.cmbZahajeni, ((bool)(resources.GetObject("cmbZahajeni.ShowHelp"))));
			// 
			// tbZahajeni
			// 
			resources.ApplyResources(this.tbZahajeni, "tbZahajeni");
			this.tbZahajeni.Name = "tbZahajeni";
			this.helpProvider.SetShowHelp(this.tbZahajeni, ((bool)(resources.GetObject("tbZahajeni.ShowHelp"))));
			this.tbZahajeni.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbZahajeni_KeyPress);
			// 
			// cbZahajeniVar
			// 
			resources.ApplyResources(this.cbZahajeniVar, "cbZahajeniVar");
			this.cbZahajeniVar.Name = "cbZahajeniVar";
			this.helpProvider.SetShowHelp(this.cbZahajeniVar, ((bool)(resources.GetObject("cbZahajeniVar.ShowHelp"))));
			this.cbZahajeniVar.UseVisualStyleBackColor = true;
			this.cbZahajeniVar.CheckedChanged += new System.EventHandler(this.cbZahajeniVar_CheckedChanged);
			// 
			// cbDokonceniVar
			// 
			resources.ApplyResources(this.cbDokonceniVar, "cbDokonceniVar");
			this.cbDokonceniVar.Name = "cbDokonceniVar";
			this.helpProvider.SetShowHelp(this.cbDokonceniVar, ((bool)(resources.GetObject("cbDokonceniVar.ShowHelp"))));
			this.cbDokonceniVar.UseVisualStyleBackColor = true;
			this.cbDokonceniVar.CheckedChanged += new System.EventHandler(this.cbDokonceniVar_CheckedChanged);
			// 
			// cmbZahajeniVar
			// 
			this.cmbZahajeniVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbZahajeniVar, "cmbZahajeniVar");
			this.cmbZahajeniVar.FormattingEnabled = true;
			this.cmbZahajeniVar.Items.AddRange(new object[] {
			resources.GetString("cmbZahajeniVar.Items"),
			resources.GetString("cmbZahajeniVar.Items1")});
			this.cmbZahajeniVar.Name = "cmbZahajeniVar";
			this.helpProvider.SetShowHelp(this.cmbZahajeniVar, ((bool)(resources.GetObject("cmbZahajeniVar.ShowHelp"))));
			// 
			// cmbDokonceniVar
			// 
			this.cmbDokonceniVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbDokonceniVar, "cmbDokonceniVar");
			this.cmbDokonceniVar.FormattingEnabled = true;
			this.cmbDokonceniVar.Items.AddRange(new object[] {
			resources.GetString("cmbDokonceniVar.Items"),
			resources.GetString("cmbDokonceniVar.Items1")});
			this.cmbDokonceniVar.Name = "cmbDokonceniVar";
			this.helpProvider.SetShowHelp(this.cmbDokonceniVar, ((bool)(resources.GetObject("cmbDokonceniVar.ShowHelp"))));
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmHromadneZmenyVar
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cmbDokonceniVar);
			this.Controls.Add(this.cmbZahajeniVar);
			this.Controls.Add(this.cbDokonceniVar);
			this.Controls.Add(this.cbZahajeniVar);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmHromadneZmenyVar";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.gbDokonceni.ResumeLayout(false);
			this.gbDokonceni.PerformLayout();
			this.gbZahajeni.ResumeLayout(false);
			this.gbZahajeni.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox gbDokonceni;
		private System.Windows.Forms.CheckBox cbDokonceni;
		private System.Windows.Forms.ComboBox cmbDokonceniPlus;
		private System.Windows.Forms.RadioButton rdbDokonceniDat;
		private System.Windows.Forms.ComboBox cmbDokonceni;
		private System.Windows.Forms.DateTimePicker dtpDokonceni;
		private System.Windows.Forms.TextBox tbDokonceni;
		private System.Windows.Forms.RadioButton rdbDokonceniCombo;
		private System.Windows.Forms.GroupBox gbZahajeni;
		private System.Windows.Forms.CheckBox cbZahajeni;
		private System.Windows.Forms.ComboBox cmbZahajeniPlus;
		private System.Windows.Forms.RadioButton rdbZahajeniDat;
		private System.Windows.Forms.DateTimePicker dtpZahajeni;
		private System.Windows.Forms.RadioButton rdbZahajeniCombo;
		private System.Windows.Forms.ComboBox cmbZahajeni;
		private System.Windows.Forms.TextBox tbZahajeni;
		private System.Windows.Forms.CheckBox cbZahajeniVar;
		private System.Windows.Forms.CheckBox cbDokonceniVar;
		private System.Windows.Forms.ComboBox cmbZahajeniVar;
		private System.Windows.Forms.ComboBox cmbDokonceniVar;
		private System.Windows.Forms.Button btnOK;
	}
}
