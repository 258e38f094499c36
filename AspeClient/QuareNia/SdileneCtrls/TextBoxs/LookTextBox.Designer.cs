namespace QuareNia.SdileneCtrls.TextBoxs
{
    partial class LookTextBox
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
            this.buttonVyber = new System.Windows.Forms.Button();
            this.likeTextBox = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonVyber);
            this.panel1.Controls.Add(this.likeTextBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(198, 18);
            this.panel1.TabIndex = 0;
            // 
            // buttonVyber
            // 
            this.buttonVyber.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonVyber.FlatAppearance.BorderSize = 0;
            this.buttonVyber.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.buttonVyber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonVyber.Image = global::QuareNia.SdileneCtrls.Properties.Resources.LookUp;
            this.buttonVyber.Location = new System.Drawing.Point(168, 0);
            this.buttonVyber.Name = "buttonVyber";
            this.buttonVyber.Size = new System.Drawing.Size(30, 18);
            this.buttonVyber.TabIndex = 1;
            this.buttonVyber.UseVisualStyleBackColor = true;
            this.buttonVyber.Click += new System.EventHandler(this.buttonVyber_Click);
            // 
            // likeTextBox
            // 
            this.likeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.likeTextBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.likeTextBox.BorderWidth = 0;
            this.likeTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.likeTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.likeTextBox.EmptyORFull = true;
            this.likeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.likeTextBox.Location = new System.Drawing.Point(0, 0);
            this.likeTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.likeTextBox.MaxLength = 32767;
            this.likeTextBox.Multiline = false;
            this.likeTextBox.Name = "likeTextBox";
            this.likeTextBox.PasswordChar = '\0';
            this.likeTextBox.ReadOnly = false;
            this.likeTextBox.SelectionStart = 0;
            this.likeTextBox.Size = new System.Drawing.Size(198, 18);
            this.likeTextBox.TabIndex = 0;
            this.likeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // LookTextBox
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.panel1);
            this.Name = "LookTextBox";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(200, 20);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public AldemexTextBox likeTextBox;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button buttonVyber;
    }
}
