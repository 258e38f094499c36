namespace AspeClient.SdileneCtrls
{
	partial class ucSeznamDod
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSeznamDod));
            this.cbVMene = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox1 = new SdileneCtrls.Expander.AspePanel();
            this.radioButton2 = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cbSPR = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox2 = new SdileneCtrls.Expander.AspePanel();
            this.checkBox3 = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox2 = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox3 = new SdileneCtrls.Expander.AspePanel();
            this.radioButton4 = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton3 = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBTypDodatku = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBObj = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanel_Zhotovitel_v_zahlavi = new SdileneCtrls.Expander.AspePanel();
            this.rBZeStavbyZ = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKoreneZ = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbNetiknoutZ = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbVMene
            // 
            resources.ApplyResources(this.cbVMene, "cbVMene");
            this.cbVMene.Name = "cbVMene";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(144, 12);
            this.groupBox1.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox1.Name = "groupBox1";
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
            // cbSPR
            // 
            resources.ApplyResources(this.cbSPR, "cbSPR");
            this.cbSPR.Name = "cbSPR";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.checkBox3);
            this.groupBox2.Controls.Add(this.checkBox2);
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.HeaderHeight = 24;
            this.groupBox2.HomeLocation = new System.Drawing.Point(12, 110);
            this.groupBox2.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox2.Name = "groupBox2";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.radioButton4);
            this.groupBox3.Controls.Add(this.radioButton3);
            this.groupBox3.HeaderHeight = 24;
            this.groupBox3.HomeLocation = new System.Drawing.Point(12, 12);
            this.groupBox3.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox3.Name = "groupBox3";
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // chBTypDodatku
            // 
            resources.ApplyResources(this.chBTypDodatku, "chBTypDodatku");
            this.chBTypDodatku.Name = "chBTypDodatku";
            this.chBTypDodatku.UseVisualStyleBackColor = true;
            // 
            // chBObj
            // 
            resources.ApplyResources(this.chBObj, "chBObj");
            this.chBObj.Name = "chBObj";
            this.chBObj.UseVisualStyleBackColor = true;
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZeStavbyZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rBZKoreneZ);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rbNetiknoutZ);
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(53, 237);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
            // 
            // rBZeStavbyZ
            // 
            resources.ApplyResources(this.rBZeStavbyZ, "rBZeStavbyZ");
            this.rBZeStavbyZ.Name = "rBZeStavbyZ";
            // 
            // rBZKoreneZ
            // 
            resources.ApplyResources(this.rBZKoreneZ, "rBZKoreneZ");
            this.rBZKoreneZ.Checked = true;
            this.rBZKoreneZ.Name = "rBZKoreneZ";
            this.rBZKoreneZ.TabStop = true;
            // 
            // rbNetiknoutZ
            // 
            resources.ApplyResources(this.rbNetiknoutZ, "rbNetiknoutZ");
            this.rbNetiknoutZ.Name = "rbNetiknoutZ";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucSeznamDod
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            this.Controls.Add(this.chBObj);
            this.Controls.Add(this.chBTypDodatku);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cbSPR);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbVMene);
            this.Name = "ucSeznamDod";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
