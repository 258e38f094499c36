namespace AspeClient.SdileneCtrls.DoubleCalendar
{
    partial class dvojkalendarRok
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
            this.pictureBoxLeft = new System.Windows.Forms.PictureBox();
            this.pravyCalendar = new AspeClient.SdileneCtrls.DoubleCalendar.YearCalendar();
            this.levyCalendar = new AspeClient.SdileneCtrls.DoubleCalendar.YearCalendar();
            this.pictureBoxRight = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLeft
            // 
            this.pictureBoxLeft.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLeft.Image = global::AspeClient.SdileneCtrls.Properties.Resources.DoubleCalendarArrowLeft;
            this.pictureBoxLeft.Location = new System.Drawing.Point(6, 3);
            this.pictureBoxLeft.Name = "pictureBoxLeft";
            this.pictureBoxLeft.Size = new System.Drawing.Size(312, 15);
            this.pictureBoxLeft.TabIndex = 14;
            this.pictureBoxLeft.TabStop = false;
            // 
            // pravyCalendar
            // 
            this.pravyCalendar.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.pravyCalendar.ChosenDay = 1;
            this.pravyCalendar.ChosenMonth = new System.DateTime(2016, 2, 16, 0, 0, 0, 0);
            this.pravyCalendar.Location = new System.Drawing.Point(179, 20);
            this.pravyCalendar.Name = "pravyCalendar";
            this.pravyCalendar.Padding = new System.Windows.Forms.Padding(1);
            this.pravyCalendar.Size = new System.Drawing.Size(150, 143);
            this.pravyCalendar.TabIndex = 1;
            // 
            // levyCalendar
            // 
            this.levyCalendar.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.levyCalendar.ChosenDay = 1;
            this.levyCalendar.ChosenMonth = new System.DateTime(2016, 2, 16, 0, 0, 0, 0);
            this.levyCalendar.Location = new System.Drawing.Point(6, 20);
            this.levyCalendar.Name = "levyCalendar";
            this.levyCalendar.Padding = new System.Windows.Forms.Padding(1);
            this.levyCalendar.Size = new System.Drawing.Size(150, 143);
            this.levyCalendar.TabIndex = 0;
            // 
            // pictureBoxRight
            // 
            this.pictureBoxRight.Image = global::AspeClient.SdileneCtrls.Properties.Resources.DoubleCalendarArrowRight;
            this.pictureBoxRight.Location = new System.Drawing.Point(6, 3);
            this.pictureBoxRight.Name = "pictureBoxRight";
            this.pictureBoxRight.Size = new System.Drawing.Size(312, 15);
            this.pictureBoxRight.TabIndex = 15;
            this.pictureBoxRight.TabStop = false;
            // 
            // dvojkalendarRok
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxRight);
            this.Controls.Add(this.pictureBoxLeft);
            this.Controls.Add(this.pravyCalendar);
            this.Controls.Add(this.levyCalendar);
            this.Name = "dvojkalendarRok";
            this.Size = new System.Drawing.Size(332, 198);
            this.VisibleChanged += new System.EventHandler(this.dvojkalendarRok_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private YearCalendar levyCalendar;
        private YearCalendar pravyCalendar;
        private System.Windows.Forms.PictureBox pictureBoxLeft;
        private System.Windows.Forms.PictureBox pictureBoxRight;
    }
}
