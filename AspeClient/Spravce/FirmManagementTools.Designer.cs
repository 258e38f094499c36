namespace AspeClient.Spravce
{
    partial class FirmManagementTools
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLog = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.cbRepeatOption = new System.Windows.Forms.ComboBox();
            this.dtStartTime = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chbPlan = new System.Windows.Forms.CheckBox();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtStartTime)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnLog);
            this.panel1.Controls.Add(this.btnRun);
            this.panel1.Controls.Add(this.cbRepeatOption);
            this.panel1.Controls.Add(this.dtStartTime);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.chbPlan);
            this.panel1.Controls.Add(this.cbType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(551, 182);
            this.panel1.TabIndex = 2;
            // 
            // btnLog
            // 
            this.btnLog.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLog.Location = new System.Drawing.Point(281, 140);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new System.Drawing.Size(111, 23);
            this.btnLog.TabIndex = 41;
            this.btnLog.Text = "Log";
            this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
            // 
            // btnRun
            // 
            this.btnRun.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRun.Location = new System.Drawing.Point(146, 140);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(120, 23);
            this.btnRun.TabIndex = 40;
            this.btnRun.Text = "Spustit";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // cbRepeatOption
            // 
            this.cbRepeatOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRepeatOption.ItemHeight = 13;
            this.cbRepeatOption.Items.AddRange(new object[] {
            "Denně",
            "Každý druhý den",
            "Týdně",
            "Měsíčně"});
            this.cbRepeatOption.Location = new System.Drawing.Point(110, 103);
            this.cbRepeatOption.Name = "cbRepeatOption";
            this.cbRepeatOption.Size = new System.Drawing.Size(156, 21);
            this.cbRepeatOption.TabIndex = 39;
            this.cbRepeatOption.SelectedIndexChanged += new System.EventHandler(this.cbRepeatOption_SelectedIndexChanged);
            // 
            // dtStartTime
            // 
            this.dtStartTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtStartTime.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtStartTime.Checked = true;
            this.dtStartTime.CustomFormat = "dd.MM.yyyy v hh:mm";
            this.dtStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtStartTime.Location = new System.Drawing.Point(111, 72);
            this.dtStartTime.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtStartTime.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.NullValue = " ";
            this.dtStartTime.Padding = new System.Windows.Forms.Padding(1);
            this.dtStartTime.ReadOnly = false;
            this.dtStartTime.Size = new System.Drawing.Size(156, 20);
            this.dtStartTime.TabIndex = 38;
            this.dtStartTime.Value = new System.DateTime(2014, 10, 7, 14, 23, 38, 825);
            this.dtStartTime.ValueChanged += new System.EventHandler(this.dtStartTime_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(50, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 37;
            this.label2.Text = "Opakovat";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 36;
            this.label1.Text = "Čas spuštění";
            // 
            // chbPlan
            // 
            this.chbPlan.AutoSize = true;
            this.chbPlan.Location = new System.Drawing.Point(18, 49);
            this.chbPlan.Name = "chbPlan";
            this.chbPlan.Size = new System.Drawing.Size(180, 17);
            this.chbPlan.TabIndex = 35;
            this.chbPlan.Text = "Povoleno naplánované spuštění";
            this.chbPlan.UseVisualStyleBackColor = true;
            this.chbPlan.CheckedChanged += new System.EventHandler(this.chbPlan_CheckedChanged);
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.ItemHeight = 13;
            this.cbType.Items.AddRange(new object[] {
            "Obnova statistik a indexů",
            "Zmenšení (shrink) databáze"});
            this.cbType.Location = new System.Drawing.Point(18, 14);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(374, 21);
            this.cbType.TabIndex = 34;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // FirmManagementTools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.panel1);
            this.Name = "FirmManagementTools";
            this.Size = new System.Drawing.Size(551, 182);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtStartTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnLog;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.ComboBox cbRepeatOption;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtStartTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chbPlan;
        private System.Windows.Forms.ComboBox cbType;
    }
}
