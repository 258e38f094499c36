namespace AspeClient.modulCiselniky
{
    partial class ucAutoLookUpTextBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAutoLookUpTextBox));
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonVyber = new System.Windows.Forms.Button();
            this.likeTextBox = new AspeClient.modulCiselniky.LikeTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Window;
            this.panel4.Controls.Add(this.buttonVyber);
            this.panel4.Controls.Add(this.likeTextBox);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(916, 101);
            this.panel4.TabIndex = 0;
            this.panel4.TabStop = true;
            toolTip.SetToolTipTitle(this.panel4, "");
            // 
            // buttonVyber
            // 
            this.buttonVyber.BackColor = System.Drawing.Color.White;
            this.buttonVyber.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonVyber.FlatAppearance.BorderSize = 0;
            this.buttonVyber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonVyber.ForeColor = System.Drawing.Color.White;
            this.buttonVyber.Image = ((System.Drawing.Image)(resources.GetObject("buttonVyber.Image")));
            this.buttonVyber.Location = new System.Drawing.Point(883, 0);
            this.buttonVyber.Name = "buttonVyber";
            this.buttonVyber.Size = new System.Drawing.Size(33, 101);
            this.buttonVyber.TabIndex = 1;
            toolTip.SetToolTipTitle(this.buttonVyber, "");
            this.buttonVyber.UseVisualStyleBackColor = false;
            this.buttonVyber.EnabledChanged += new System.EventHandler(buttonVyber_EnabledChanged);
            this.buttonVyber.Click += new System.EventHandler(buttonVyber_Click);
            // 
            // likeTextBox
            // 
            this.likeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.likeTextBox.DefaultSecondBoxString = null;
            this.likeTextBox.Location = new System.Drawing.Point(0, 0);
            this.likeTextBox.LookFieldName = "znacka";
            this.likeTextBox.LookTableName = "c_sr_typy";
            this.likeTextBox.MaxLength = 20;
            this.likeTextBox.Name = "likeTextBox";
            this.likeTextBox.Size = new System.Drawing.Size(150, 13);
            this.likeTextBox.TabIndex = 0;
            this.likeTextBox.TabNaLikeObslouzitPomoci_BylZavolanTabNaLike = false;
            toolTip.SetToolTipTitle(this.likeTextBox, "");
            this.likeTextBox.ReadOnlyChanged += new System.EventHandler(this.likeTextBox_ReadOnlyChanged);
            this.likeTextBox.EnabledChanged += new System.EventHandler(this.likeTextBox_EnabledChanged);
            // 
            // ucAutoLookUpTextBox
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.panel4);
            this.Name = "ucAutoLookUpTextBox";
            helpProvider.SetShowHelp(this, false);
            this.Size = new System.Drawing.Size(916, 101);
            toolTip.SetToolTipTitle(this, "");
            this.FontChanged += new System.EventHandler(this.this_FontChanged);
            this.Resize += new System.EventHandler(this.UserControl1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// kontrolní textbox kde je vyhledavaci kod
        /// </summary>
        public LikeTextBox likeTextBox;
        /// <summary>
        /// button ktery otevre dany ciselnik nastaveny v property typCiselniku
        /// </summary>
        public System.Windows.Forms.Button buttonVyber;
    }
}
