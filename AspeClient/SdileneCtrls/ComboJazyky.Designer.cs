namespace AspeClient.SdileneCtrls
{
	partial class ComboJazyky
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboJazyky));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.comboBoxImg1 = new QuareNia.SdileneCtrls.GALVOTO.ComboBoxImg();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // comboBoxImg1
            // 
            this.comboBoxImg1.AccessibleDescription = null;
            this.comboBoxImg1.AccessibleName = null;
            resources.ApplyResources(this.comboBoxImg1, "comboBoxImg1");
            this.comboBoxImg1.BackgroundImage = null;
            this.comboBoxImg1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxImg1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImg1.Font = null;
            this.comboBoxImg1.ForeColor = System.Drawing.SystemColors.Window;
            this.comboBoxImg1.ImageList = this.imageList1;
            this.comboBoxImg1.Name = "comboBoxImg1";
            this.comboBoxImg1.SelectedIndexChanged += new System.EventHandler(this.comboBoxImg1_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ComboJazyky
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.comboBoxImg1);
            this.Font = null;
            this.Name = "ComboJazyky";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.ImageList imageList1;
        private QuareNia.SdileneCtrls.GALVOTO.ComboBoxImg comboBoxImg1;
        private System.Windows.Forms.PictureBox pictureBox1;
	}
}
