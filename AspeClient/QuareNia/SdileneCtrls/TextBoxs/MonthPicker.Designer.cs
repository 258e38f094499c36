namespace QuareNia.SdileneCtrls.TextBoxs
{
    partial class MonthPicker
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
            this.calenTextBox1 = new QuareNia.SdileneCtrls.DoubleCalendar.CalenTextBox();
            this.SuspendLayout();
            // 
            // calenTextBox1
            // 
            this.calenTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.calenTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.calenTextBox1.CustomFormat = null;
            this.calenTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.calenTextBox1.Location = new System.Drawing.Point(0, 0);
            this.calenTextBox1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.calenTextBox1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.calenTextBox1.Name = "calenTextBox1";
            this.calenTextBox1.Padding = new System.Windows.Forms.Padding(1);
            this.calenTextBox1.ReadOnly = false;
            this.calenTextBox1.Size = new System.Drawing.Size(120, 20);
            this.calenTextBox1.TabIndex = 1;
            this.calenTextBox1.Value = new System.DateTime(2016, 10, 7, 8, 20, 3, 952);
            // 
            // MonthPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.calenTextBox1);
            this.Name = "MonthPicker";
            this.Size = new System.Drawing.Size(127, 22);
            this.ResumeLayout(false);

        }

        #endregion
        private DoubleCalendar.CalenTextBox calenTextBox1;
    }
}
