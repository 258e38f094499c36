namespace AspeClient.modulAspe.Komponenty
{
    partial class frmIBRSKP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIBRSKP));
            this.panel1 = new System.Windows.Forms.Panel();
            this.bAktualizovat = new System.Windows.Forms.Button();
            this.bPrepocetPodleKoef = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bCisSKP = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.flexZakazky = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
            this.panel4 = new System.Windows.Forms.Panel();
            this.flexObjekty = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cbPrazdneSKP = new System.Windows.Forms.CheckBox();
            this.cbVyplneneSKP = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bZavrit = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel7 = new System.Windows.Forms.Panel();
            this.flexCastiSKP = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexZakazky)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexObjekty)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexCastiSKP)).BeginInit();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bAktualizovat);
            this.panel1.Controls.Add(this.bPrepocetPodleKoef);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.bCisSKP);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(854, 45);
            this.panel1.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.panel1, "");
            // 
            // bAktualizovat
            // 
            this.bAktualizovat.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_17;
            this.bAktualizovat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bAktualizovat.Location = new System.Drawing.Point(158, 9);
            this.bAktualizovat.Name = "bAktualizovat";
            this.helpProvider.SetShowHelp(this.bAktualizovat, true);
            this.bAktualizovat.Size = new System.Drawing.Size(28, 28);
            this.bAktualizovat.TabIndex = 5;
            this.toolTip.SetToolTip(this.bAktualizovat, "Obnovit uložená data");
            this.toolTip.SetToolTipTitle(this.bAktualizovat, "");
            this.bAktualizovat.UseVisualStyleBackColor = true;
            this.bAktualizovat.Click += new System.EventHandler(this.bAktualizovat_Click);
            // 
            // bPrepocetPodleKoef
            // 
            this.bPrepocetPodleKoef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bPrepocetPodleKoef.Location = new System.Drawing.Point(410, 12);
            this.bPrepocetPodleKoef.Name = "bPrepocetPodleKoef";
            this.bPrepocetPodleKoef.Size = new System.Drawing.Size(142, 23);
            this.bPrepocetPodleKoef.TabIndex = 2;
            this.bPrepocetPodleKoef.Text = "Přepočet podle koef.";
            this.toolTip.SetToolTipTitle(this.bPrepocetPodleKoef, "");
            this.bPrepocetPodleKoef.UseVisualStyleBackColor = true;
            this.bPrepocetPodleKoef.Click += new System.EventHandler(this.bPrepocetPodleKoef_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Zakázky";
            this.toolTip.SetToolTipTitle(this.label1, "");
            // 
            // bCisSKP
            // 
            this.bCisSKP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bCisSKP.Location = new System.Drawing.Point(700, 12);
            this.bCisSKP.Name = "bCisSKP";
            this.bCisSKP.Size = new System.Drawing.Size(142, 23);
            this.bCisSKP.TabIndex = 0;
            this.bCisSKP.Text = "Číselník SKP";
            this.toolTip.SetToolTipTitle(this.bCisSKP, "");
            this.bCisSKP.UseVisualStyleBackColor = true;
            this.bCisSKP.Click += new System.EventHandler(this.bCisSKP_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.flexZakazky);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel1, "");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel4);
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.toolTip.SetToolTipTitle(this.splitContainer1.Panel2, "");
            this.splitContainer1.Size = new System.Drawing.Size(854, 325);
            this.splitContainer1.SplitterDistance = 165;
            this.splitContainer1.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.splitContainer1, "");
            // 
            // flexZakazky
            // 
            this.flexZakazky._boolPiicaSupportEnabled = false;
            this.flexZakazky.BackColor = System.Drawing.SystemColors.Window;
            this.flexZakazky.ColumnInfo = "10,1,0,0,0,100,Columns:";
            this.flexZakazky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexZakazky.Location = new System.Drawing.Point(0, 0);
            this.flexZakazky.Name = "flexZakazky";
            this.flexZakazky.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.helpProvider.SetShowHelp(this.flexZakazky, false);
            this.flexZakazky.Size = new System.Drawing.Size(854, 165);
            this.flexZakazky.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexZakazky.Styles"));
            this.flexZakazky.TabIndex = 3;
            this.toolTip.SetToolTipTitle(this.flexZakazky, "");
            this.flexZakazky.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.flexZakazky_AfterSort);
            this.flexZakazky.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexZakazky_AfterResizeColumn);
            this.flexZakazky.RowColChange += new System.EventHandler(this.flexZakazky_RowColChange);
            this.flexZakazky.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexZakazky_AfterEdit);
            this.flexZakazky.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexZakazky_CellButtonClick);
            this.flexZakazky.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flexZakazky_MouseDown);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.flexObjekty);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 40);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(854, 116);
            this.panel4.TabIndex = 5;
            this.toolTip.SetToolTipTitle(this.panel4, "");
            // 
            // flexObjekty
            // 
            this.flexObjekty._boolPiicaSupportEnabled = false;
            this.flexObjekty.BackColor = System.Drawing.SystemColors.Window;
            this.flexObjekty.ColumnInfo = "10,1,0,0,0,100,Columns:";
            this.flexObjekty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexObjekty.Location = new System.Drawing.Point(0, 0);
            this.flexObjekty.Name = "flexObjekty";
            this.flexObjekty.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.helpProvider.SetShowHelp(this.flexObjekty, false);
            this.flexObjekty.Size = new System.Drawing.Size(854, 116);
            this.flexObjekty.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexObjekty.Styles"));
            this.flexObjekty.TabIndex = 3;
            this.toolTip.SetToolTipTitle(this.flexObjekty, "");
            this.flexObjekty.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.flexObjekty_AfterSort);
            this.flexObjekty.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexObjekty_AfterResizeColumn);
            this.flexObjekty.RowColChange += new System.EventHandler(this.flexObjekty_RowColChange);
            this.flexObjekty.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexObjekty_AfterEdit);
            this.flexObjekty.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexObjekty_CellButtonClick);
            this.flexObjekty.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flexObjekty_MouseDown);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cbPrazdneSKP);
            this.panel3.Controls.Add(this.cbVyplneneSKP);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.comboBox1);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(854, 40);
            this.panel3.TabIndex = 4;
            this.toolTip.SetToolTipTitle(this.panel3, "");
            // 
            // cbPrazdneSKP
            // 
            this.cbPrazdneSKP.AutoSize = true;
            this.cbPrazdneSKP.Location = new System.Drawing.Point(426, 11);
            this.cbPrazdneSKP.Name = "cbPrazdneSKP";
            this.cbPrazdneSKP.Size = new System.Drawing.Size(71, 17);
            this.cbPrazdneSKP.TabIndex = 6;
            this.cbPrazdneSKP.Text = "prázdným";
            this.toolTip.SetToolTipTitle(this.cbPrazdneSKP, "");
            this.cbPrazdneSKP.UseVisualStyleBackColor = true;
            this.cbPrazdneSKP.CheckedChanged += new System.EventHandler(this.cbPrazdneSKP_CheckedChanged);
            // 
            // cbVyplneneSKP
            // 
            this.cbVyplneneSKP.AutoSize = true;
            this.cbVyplneneSKP.Location = new System.Drawing.Point(344, 11);
            this.cbVyplneneSKP.Name = "cbVyplneneSKP";
            this.cbVyplneneSKP.Size = new System.Drawing.Size(76, 17);
            this.cbVyplneneSKP.TabIndex = 5;
            this.cbVyplneneSKP.Text = "vyplněným";
            this.toolTip.SetToolTipTitle(this.cbVyplneneSKP, "");
            this.cbVyplneneSKP.UseVisualStyleBackColor = true;
            this.cbVyplneneSKP.CheckedChanged += new System.EventHandler(this.cbVyplneneSKP_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(224, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Zobrazit objekty s SKP";
            this.toolTip.SetToolTipTitle(this.label3, "");
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Objektová skladba",
            "1. úroveň objektů",
            "2. úroveň objektů",
            "3. úroveň objektů",
            "Poslední úroveň objektů"});
            this.comboBox1.Location = new System.Drawing.Point(700, 9);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(142, 21);
            this.comboBox1.TabIndex = 3;
            this.toolTip.SetToolTipTitle(this.comboBox1, "");
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Objekty";
            this.toolTip.SetToolTipTitle(this.label2, "");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.bZavrit);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 504);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(854, 45);
            this.panel2.TabIndex = 4;
            this.toolTip.SetToolTipTitle(this.panel2, "");
            // 
            // bZavrit
            // 
            this.bZavrit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bZavrit.Location = new System.Drawing.Point(767, 10);
            this.bZavrit.Name = "bZavrit";
            this.bZavrit.Size = new System.Drawing.Size(75, 23);
            this.bZavrit.TabIndex = 0;
            this.bZavrit.Text = "Zavřít";
            this.toolTip.SetToolTipTitle(this.bZavrit, "");
            this.bZavrit.UseVisualStyleBackColor = true;
            this.bZavrit.Click += new System.EventHandler(this.bZavrit_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.splitContainer2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 45);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(854, 459);
            this.panel5.TabIndex = 5;
            this.toolTip.SetToolTipTitle(this.panel5, "");
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            this.toolTip.SetToolTipTitle(this.splitContainer2.Panel1, "");
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.panel7);
            this.splitContainer2.Panel2.Controls.Add(this.panel6);
            this.toolTip.SetToolTipTitle(this.splitContainer2.Panel2, "");
            this.splitContainer2.Size = new System.Drawing.Size(854, 459);
            this.splitContainer2.SplitterDistance = 325;
            this.splitContainer2.TabIndex = 2;
            this.toolTip.SetToolTipTitle(this.splitContainer2, "");
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.flexCastiSKP);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 40);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(854, 90);
            this.panel7.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.panel7, "");
            // 
            // flexCastiSKP
            // 
            this.flexCastiSKP._boolPiicaSupportEnabled = false;
            this.flexCastiSKP.BackColor = System.Drawing.SystemColors.Window;
            this.flexCastiSKP.ColumnInfo = "10,1,0,0,0,100,Columns:";
            this.flexCastiSKP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexCastiSKP.Location = new System.Drawing.Point(0, 0);
            this.flexCastiSKP.Name = "flexCastiSKP";
            this.flexCastiSKP.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.helpProvider.SetShowHelp(this.flexCastiSKP, false);
            this.flexCastiSKP.Size = new System.Drawing.Size(854, 90);
            this.flexCastiSKP.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexCastiSKP.Styles"));
            this.flexCastiSKP.TabIndex = 5;
            this.toolTip.SetToolTipTitle(this.flexCastiSKP, "");
            this.flexCastiSKP.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexCastiSKP_AfterEdit);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label4);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(854, 40);
            this.panel6.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.panel6, "");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Části SKP";
            this.toolTip.SetToolTipTitle(this.label4, "");
            // 
            // frmIBRSKP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 549);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(670, 337);
            this.Name = "frmIBRSKP";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "IBR - SKP";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexZakazky)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexObjekty)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexCastiSKP)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bCisSKP;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport flexZakazky;
        private System.Windows.Forms.Panel panel4;
        private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport flexObjekty;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox cbPrazdneSKP;
        private System.Windows.Forms.CheckBox cbVyplneneSKP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bZavrit;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel7;
        private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport flexCastiSKP;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button bPrepocetPodleKoef;
        private System.Windows.Forms.Button bAktualizovat;
    }
}
