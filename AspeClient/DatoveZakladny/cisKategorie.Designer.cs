namespace AspeClient.DatoveZakladny
{
    partial class cisKategorie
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cisKategorie));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonVyber = new System.Windows.Forms.Button();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonVyber
            // 
            this.buttonVyber.BackColor = System.Drawing.Color.White;
            this.buttonVyber.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonVyber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonVyber.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonVyber.ForeColor = System.Drawing.Color.White;
            this.buttonVyber.Image = global::AspeClient.DatoveZakladny.Properties.Resources.LookUp;
            this.buttonVyber.Location = new System.Drawing.Point(177, 1);
            this.buttonVyber.Margin = new System.Windows.Forms.Padding(0);
            this.buttonVyber.Name = "buttonVyber";
            this.buttonVyber.Size = new System.Drawing.Size(32, 18);
            this.buttonVyber.TabIndex = 8;
            this.buttonVyber.TabStop = false;
            this.toolTip.SetToolTipTitle(this.buttonVyber, "");
            this.buttonVyber.UseVisualStyleBackColor = false;
            this.buttonVyber.Click += new System.EventHandler(this.buttonVyber_Click);
            // 
            // c1TextBox1
            // 
            this.c1TextBox1.AcceptsTab = false;
            this.c1TextBox1.AllowDbNull = true;
            this.c1TextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox1.BorderWidth = 0;
            this.c1TextBox1.CaseSensitive = false;
            this.c1TextBox1.CopyWithLiterals = true;
            this.c1TextBox1.Culture = 0;
            this.c1TextBox1.CurrentTimeZone = true;
            this.c1TextBox1.CustomFormat = "";
            this.c1TextBox1.DataSource = null;
            this.c1TextBox1.DataType = typeof(string);
            this.c1TextBox1.DateTimeInput = true;
            this.c1TextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TextBox1.EditMask = null;
            this.c1TextBox1.EmptyAsNull = false;
            this.c1TextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.None;
            this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox1.Location = new System.Drawing.Point(1, 1);
            this.c1TextBox1.MaxLength = 32767;
            this.c1TextBox1.Multiline = false;
            this.c1TextBox1.Name = "c1TextBox1";
            this.c1TextBox1.NullText = "";
            this.c1TextBox1.PasswordChar = '\0';
            this.c1TextBox1.ReadOnly = false;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox1.Size = new System.Drawing.Size(208, 18);
            this.c1TextBox1.TabIndex = 7;
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.c1TextBox1, "");
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = ((object)(resources.GetObject("c1TextBox1.Value")));
            this.c1TextBox1.WordWrap = true;
            // 
            // cisKategorie
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Controls.Add(this.buttonVyber);
            this.Controls.Add(this.c1TextBox1);
            this.Name = "cisKategorie";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(210, 20);
            this.toolTip.SetToolTipTitle(this, "");
            this.Load += new System.EventHandler(this.cisKategorie_Load);
            this.Leave += new System.EventHandler(this.cisKategorie_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Button buttonVyber;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
    }
}
