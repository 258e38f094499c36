using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.zalozkaParametry
{
    public partial class ucFaktura_Phare
    {
        private System.ComponentModel.IContainer components = null;
        private AspePanel asPanelTypSestavy;
        private AspeRadioButton radioButton1;
        private AspeTextBox textBox1;
        private Label label1;
        private AspePanel asPanelUdajeProj;
        private Label label2;
        private AspeTextBox textBox2;
        private Label label3;
        private AspeTextBox textBox3;
        private Label label4;
        private AspeTextBox textBox4;
        private Label label5;
        private AspeTextBox textBox5;
        private Label label6;
        private AspeTextBox textBox6;
        private Label label7;
        private AspeTextBox textBox7;
        private Label label8;
        private AspeDateTimePicker dateTimePicker1;
        private AspeRadioButton radioButton2;
        private AspeRadioButton radioButton3;
        private AspeRadioButton radioButton4;
        private AspeRadioButton radioButton5;
        private AspeRadioButton radioButton6;
        private AspeRadioButton radioButton7;
        private AspeRadioButton radioButton8;
        private AspeRadioButton radioButton9;

        private AspeCheckBox checkBox1;
        private AspeCheckBox checkBox2;
        private Label cislo_sestavy;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFaktura_Phare));
            this.asPanelUdajeProj = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.dateTimePicker1 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox7 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.radioButton9 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton8 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton7 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelUdajeProj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).BeginInit();
            this.asPanelTypSestavy.SuspendLayout();
            this.SuspendLayout();
            // 
            // asPanelUdajeProj
            // 
            resources.ApplyResources(this.asPanelUdajeProj, "asPanelUdajeProj");
            this.asPanelUdajeProj.BackColor = System.Drawing.Color.White;
            this.asPanelUdajeProj.Controls.Add(this.dateTimePicker1);
            this.asPanelUdajeProj.Controls.Add(this.label8);
            this.asPanelUdajeProj.Controls.Add(this.textBox7);
            this.asPanelUdajeProj.Controls.Add(this.label7);
            this.asPanelUdajeProj.Controls.Add(this.textBox6);
            this.asPanelUdajeProj.Controls.Add(this.label6);
            this.asPanelUdajeProj.Controls.Add(this.textBox5);
            this.asPanelUdajeProj.Controls.Add(this.label5);
            this.asPanelUdajeProj.Controls.Add(this.textBox4);
            this.asPanelUdajeProj.Controls.Add(this.label4);
            this.asPanelUdajeProj.Controls.Add(this.textBox3);
            this.asPanelUdajeProj.Controls.Add(this.label3);
            this.asPanelUdajeProj.Controls.Add(this.textBox2);
            this.asPanelUdajeProj.Controls.Add(this.label2);
            this.asPanelUdajeProj.Controls.Add(this.textBox1);
            this.asPanelUdajeProj.Controls.Add(this.label1);
            this.asPanelUdajeProj.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelUdajeProj.HeaderHeight = 24;
            this.asPanelUdajeProj.HomeLocation = new System.Drawing.Point(232, 12);
            this.asPanelUdajeProj.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.SelectedHeader;
            this.asPanelUdajeProj.Name = "asPanelUdajeProj";
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker1.Checked = true;
            this.dateTimePicker1.CustomFormat = null;
            this.dateTimePicker1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.NullValue = " ";
            this.dateTimePicker1.ReadOnly = false;
            this.dateTimePicker1.Value = ((object)(new System.DateTime(2005, 1, 1, 0, 0, 0, 0)));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // textBox7
            // 
            resources.ApplyResources(this.textBox7, "textBox7");
            this.textBox7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox7.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox7.EmptyORFull = true;
            this.textBox7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox7.MaxLength = 32767;
            this.textBox7.Multiline = false;
            this.textBox7.Name = "textBox7";
            this.textBox7.PasswordChar = '\0';
            this.textBox7.ReadOnly = false;
            this.textBox7.SelectionStart = 0;
            this.textBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox7.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBox6
            // 
            resources.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox6.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox6.EmptyORFull = true;
            this.textBox6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox6.MaxLength = 32767;
            this.textBox6.Multiline = false;
            this.textBox6.Name = "textBox6";
            this.textBox6.PasswordChar = '\0';
            this.textBox6.ReadOnly = false;
            this.textBox6.SelectionStart = 0;
            this.textBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox6.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBox5
            // 
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox5.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox5.EmptyORFull = true;
            this.textBox5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox5.MaxLength = 32767;
            this.textBox5.Multiline = false;
            this.textBox5.Name = "textBox5";
            this.textBox5.PasswordChar = '\0';
            this.textBox5.ReadOnly = false;
            this.textBox5.SelectionStart = 0;
            this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox5.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox4.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox4.EmptyORFull = true;
            this.textBox4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox4.MaxLength = 32767;
            this.textBox4.Multiline = false;
            this.textBox4.Name = "textBox4";
            this.textBox4.PasswordChar = '\0';
            this.textBox4.ReadOnly = false;
            this.textBox4.SelectionStart = 0;
            this.textBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox4.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox3.EmptyORFull = true;
            this.textBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox3.MaxLength = 32767;
            this.textBox3.Multiline = false;
            this.textBox3.Name = "textBox3";
            this.textBox3.PasswordChar = '\0';
            this.textBox3.ReadOnly = false;
            this.textBox3.SelectionStart = 0;
            this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox3.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox2.EmptyORFull = true;
            this.textBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox2.MaxLength = 32767;
            this.textBox2.Multiline = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '\0';
            this.textBox2.ReadOnly = false;
            this.textBox2.SelectionStart = 0;
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox2.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // asPanelTypSestavy
            // 
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.radioButton5);
            this.asPanelTypSestavy.Controls.Add(this.radioButton6);
            this.asPanelTypSestavy.Controls.Add(this.checkBox2);
            this.asPanelTypSestavy.Controls.Add(this.checkBox1);
            this.asPanelTypSestavy.Controls.Add(this.radioButton9);
            this.asPanelTypSestavy.Controls.Add(this.radioButton8);
            this.asPanelTypSestavy.Controls.Add(this.radioButton4);
            this.asPanelTypSestavy.Controls.Add(this.radioButton3);
            this.asPanelTypSestavy.Controls.Add(this.radioButton2);
            this.asPanelTypSestavy.Controls.Add(this.radioButton1);
            this.asPanelTypSestavy.Controls.Add(this.radioButton7);
            this.asPanelTypSestavy.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.SelectedHeader;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Tag = "X";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Tag = "X";
            // 
            // radioButton9
            // 
            resources.ApplyResources(this.radioButton9, "radioButton9");
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Tag = "3";
            this.radioButton9.CheckedChanged += new System.EventHandler(this.radioButton9_CheckedChanged);
            // 
            // radioButton8
            // 
            resources.ApplyResources(this.radioButton8, "radioButton8");
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Tag = "9";
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged);
            // 
            // radioButton7
            // 
            resources.ApplyResources(this.radioButton7, "radioButton7");
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Tag = "8";
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Tag = "7";
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Tag = "6";
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Tag = "5";
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Tag = "4";
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Tag = "2";
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.Tag = "1";
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucFaktura_Phare
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelUdajeProj);
            this.Controls.Add(this.asPanelTypSestavy);
            this.Name = "ucFaktura_Phare";
            this.asPanelUdajeProj.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).EndInit();
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
