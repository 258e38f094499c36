namespace AspeClient.Rozpocet.Oceneni
{
    partial class frmOceneniPodleExcPeldaria
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOceneniPodleExcPeldaria));
            this.label1 = new System.Windows.Forms.Label();
            this.dgObjekty = new System.Windows.Forms.DataGridView();
            this.bOcenit = new System.Windows.Forms.Button();
            this.bStorno = new System.Windows.Forms.Button();
            this.rbOcenPolRozp = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbOcenDodRezim = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.ucAutoLookUp_Dodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.lDodavatel = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBox1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgObjekty)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // dgObjekty
            // 
            resources.ApplyResources(this.dgObjekty, "dgObjekty");
            this.dgObjekty.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgObjekty.Name = "dgObjekty";
            this.toolTip.SetToolTipTitle(this.dgObjekty, resources.GetString("dgObjekty.ToolTipTitle"));
            this.dgObjekty.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgObjekty_CellClick);
            // 
            // bOcenit
            // 
            resources.ApplyResources(this.bOcenit, "bOcenit");
            this.bOcenit.Name = "bOcenit";
            this.toolTip.SetToolTipTitle(this.bOcenit, resources.GetString("bOcenit.ToolTipTitle"));
            this.bOcenit.UseVisualStyleBackColor = true;
            this.bOcenit.Click += new System.EventHandler(this.bOcenit_Click);
            // 
            // bStorno
            // 
            resources.ApplyResources(this.bStorno, "bStorno");
            this.bStorno.Name = "bStorno";
            this.toolTip.SetToolTipTitle(this.bStorno, resources.GetString("bStorno.ToolTipTitle"));
            this.bStorno.UseVisualStyleBackColor = true;
            this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
            // 
            // rbOcenPolRozp
            // 
            resources.ApplyResources(this.rbOcenPolRozp, "rbOcenPolRozp");
            this.rbOcenPolRozp.Checked = true;
            this.rbOcenPolRozp.Name = "rbOcenPolRozp";
            this.rbOcenPolRozp.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbOcenPolRozp, resources.GetString("rbOcenPolRozp.ToolTipTitle"));
            this.rbOcenPolRozp.UseVisualStyleBackColor = true;
            this.rbOcenPolRozp.CheckedChanged += new System.EventHandler(this.rbOcenPolRozp_CheckedChanged);
            // 
            // rbOcenDodRezim
            // 
            resources.ApplyResources(this.rbOcenDodRezim, "rbOcenDodRezim");
            this.rbOcenDodRezim.Name = "rbOcenDodRezim";
            this.toolTip.SetToolTipTitle(this.rbOcenDodRezim, resources.GetString("rbOcenDodRezim.ToolTipTitle"));
            this.rbOcenDodRezim.UseVisualStyleBackColor = true;
            this.rbOcenDodRezim.CheckedChanged += new System.EventHandler(this.rbOcenDodRezim_CheckedChanged);
            // 
            // ucAutoLookUp_Dodavatel
            // 
            resources.ApplyResources(this.ucAutoLookUp_Dodavatel, "ucAutoLookUp_Dodavatel");
            this.ucAutoLookUp_Dodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_Dodavatel.ExpressionFilter = "";
            this.ucAutoLookUp_Dodavatel.FirstBoxWidth = 112;
            this.ucAutoLookUp_Dodavatel.Name = "ucAutoLookUp_Dodavatel";
            this.ucAutoLookUp_Dodavatel.ReadOnly = false;
            this.ucAutoLookUp_Dodavatel.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Dodavatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUp_Dodavatel, ((bool)(resources.GetObject("ucAutoLookUp_Dodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Dodavatel, resources.GetString("ucAutoLookUp_Dodavatel.ToolTipTitle"));
            this.ucAutoLookUp_Dodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Dodavatele;
            // 
            // lDodavatel
            // 
            resources.ApplyResources(this.lDodavatel, "lDodavatel");
            this.lDodavatel.Name = "lDodavatel";
            this.toolTip.SetToolTipTitle(this.lDodavatel, resources.GetString("lDodavatel.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox1
            // 
            this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            resources.ApplyResources(this.ucAutoLookUpTextBox1, "ucAutoLookUpTextBox1");
            this.ucAutoLookUpTextBox1.ExpressionFilter = "";
            this.ucAutoLookUpTextBox1.FirstBoxWidth = 112;
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            this.ucAutoLookUpTextBox1.ReadOnly = false;
            this.ucAutoLookUpTextBox1.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox1.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, ((bool)(resources.GetObject("ucAutoLookUpTextBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, resources.GetString("ucAutoLookUpTextBox1.ToolTipTitle"));
            this.ucAutoLookUpTextBox1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Dodavatele;
            this.ucAutoLookUpTextBox1.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpTextBox1_OnThreeDotButtonClick);
            // 
            // frmOceneniPodleExcPeldaria
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucAutoLookUpTextBox1);
            this.Controls.Add(this.lDodavatel);
            this.Controls.Add(this.ucAutoLookUp_Dodavatel);
            this.Controls.Add(this.rbOcenDodRezim);
            this.Controls.Add(this.rbOcenPolRozp);
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bOcenit);
            this.Controls.Add(this.dgObjekty);
            this.Controls.Add(this.label1);
            this.Name = "frmOceneniPodleExcPeldaria";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOceneniPodleExcPeldaria_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgObjekty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.GALVOTO.comboTreeView cbObjekt;
        private System.Windows.Forms.DataGridView dgObjekty;
        private System.Windows.Forms.Button bOcenit;
        private System.Windows.Forms.Button bStorno;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbOcenPolRozp;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbOcenDodRezim;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_Dodavatel;
        private System.Windows.Forms.Label lDodavatel;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox1;
    }
}
