namespace AspeClient.zalozkaParametry
{
    partial class ucSoupisPraciSRozpisem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ucObecnyGridDodatky gridDod;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSoupisPraciSRozpisem));
            this.groupBox4 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton10 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton9 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTisknout = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTrideni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton8 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton7 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxVykaz = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxDodatky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxPKV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxNaklCena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxMena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.groupBox4.SuspendLayout();
            this.asPanelTisknout.SuspendLayout();
            this.asPanelTrideni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackColor = System.Drawing.Color.White;
            this.groupBox4.Controls.Add(this.radioButton10);
            this.groupBox4.Controls.Add(this.radioButton9);
            this.groupBox4.HeaderHeight = 24;
            this.groupBox4.HomeLocation = new System.Drawing.Point(16, 16);
            this.groupBox4.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox4.Name = "groupBox4";
            // 
            // radioButton10
            // 
            resources.ApplyResources(this.radioButton10, "radioButton10");
            this.radioButton10.Checked = true;
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.TabStop = true;
            this.radioButton10.CheckedChanged += new System.EventHandler(this.radioButton10_CheckedChanged);
            // 
            // radioButton9
            // 
            resources.ApplyResources(this.radioButton9, "radioButton9");
            this.radioButton9.Name = "radioButton9";
            // 
            // asPanelTisknout
            // 
            resources.ApplyResources(this.asPanelTisknout, "asPanelTisknout");
            this.asPanelTisknout.BackColor = System.Drawing.Color.White;
            this.asPanelTisknout.Controls.Add(this.radioButton2);
            this.asPanelTisknout.Controls.Add(this.radioButton1);
            this.asPanelTisknout.HeaderHeight = 24;
            this.asPanelTisknout.HomeLocation = new System.Drawing.Point(16, 110);
            this.asPanelTisknout.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTisknout.Name = "asPanelTisknout";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            // 
            // asPanelTrideni
            // 
            resources.ApplyResources(this.asPanelTrideni, "asPanelTrideni");
            this.asPanelTrideni.BackColor = System.Drawing.Color.White;
            this.asPanelTrideni.Controls.Add(this.radioButton8);
            this.asPanelTrideni.Controls.Add(this.radioButton7);
            this.asPanelTrideni.Controls.Add(this.radioButton6);
            this.asPanelTrideni.HeaderHeight = 24;
            this.asPanelTrideni.HomeLocation = new System.Drawing.Point(594, 39);
            this.asPanelTrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTrideni.Name = "asPanelTrideni";
            // 
            // radioButton8
            // 
            resources.ApplyResources(this.radioButton8, "radioButton8");
            this.radioButton8.Checked = true;
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.TabStop = true;
            this.radioButton8.Tag = "X";
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged);
            // 
            // radioButton7
            // 
            resources.ApplyResources(this.radioButton7, "radioButton7");
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Tag = "X";
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Tag = "X";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // checkBoxVykaz
            // 
            resources.ApplyResources(this.checkBoxVykaz, "checkBoxVykaz");
            this.checkBoxVykaz.Name = "checkBoxVykaz";
            // 
            // checkBoxDodatky
            // 
            resources.ApplyResources(this.checkBoxDodatky, "checkBoxDodatky");
            this.checkBoxDodatky.Name = "checkBoxDodatky";
            this.checkBoxDodatky.CheckedChanged += new System.EventHandler(this.checkBoxDodatky_CheckedChanged);
            // 
            // checkBoxPKV
            // 
            resources.ApplyResources(this.checkBoxPKV, "checkBoxPKV");
            this.checkBoxPKV.Name = "checkBoxPKV";
            // 
            // checkBoxNaklCena
            // 
            resources.ApplyResources(this.checkBoxNaklCena, "checkBoxNaklCena");
            this.checkBoxNaklCena.Name = "checkBoxNaklCena";
            this.checkBoxNaklCena.CheckedChanged += new System.EventHandler(this.checkBoxNaklCena_CheckedChanged);
            // 
            // checkBoxMena
            // 
            resources.ApplyResources(this.checkBoxMena, "checkBoxMena");
            this.checkBoxMena.Name = "checkBoxMena";
            this.checkBoxMena.CheckedChanged += new System.EventHandler(this.checkBoxMena_CheckedChanged);
            // 
            // c1FlexGrid1
            // 
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucSoupisPraciSRozpisem
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.c1FlexGrid1);
            this.Controls.Add(this.checkBoxVykaz);
            this.Controls.Add(this.checkBoxDodatky);
            this.Controls.Add(this.checkBoxPKV);
            this.Controls.Add(this.checkBoxNaklCena);
            this.Controls.Add(this.checkBoxMena);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.asPanelTrideni);
            this.Controls.Add(this.asPanelTisknout);
            this.Controls.Add(this.groupBox4);
            this.Name = "ucSoupisPraciSRozpisem";
            this.Tag = "x";
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.asPanelTisknout.ResumeLayout(false);
            this.asPanelTisknout.PerformLayout();
            this.asPanelTrideni.ResumeLayout(false);
            this.asPanelTrideni.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton10;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton9;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTisknout;
        public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTrideni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton8;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton7;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton6;
        private System.Windows.Forms.Panel panel1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxVykaz;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxDodatky;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxPKV;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxNaklCena;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxMena;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        private System.Windows.Forms.Label cislo_sestavy;
    }
}
