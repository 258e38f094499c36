namespace AspeClient.modulCiselniky.ucCis
{
    partial class ucCisSKPSeznam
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
		{this.lblznacka = new System.Windows.Forms.Label();
this.editnazev = new SdileneCtrls.TextBoxs.AspeTextBox();
this.lbljmeno = new System.Windows.Forms.Label();
this.editznacka = new SdileneCtrls.TextBoxs.AspeTextBox();
this.label1 = new System.Windows.Forms.Label();
this.ucAutoLookMJ = new ucAutoLookUpTextBox();
this.labelMJ = new System.Windows.Forms.Label();
this.ucAutoLookSKP = new ucAutoLookUpTextBox();
this.DDPMasky = new SdileneCtrls.AspeDescriptionDDP();
((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
this.SuspendLayout();
// 
// lblznacka
// 
this.lblznacka.AutoSize = true;
this.lblznacka.ImeMode = System.Windows.Forms.ImeMode.NoControl;
this.lblznacka.Location = new System.Drawing.Point(26, 16);
this.lblznacka.Name = "lblznacka";
this.lblznacka.Size = new System.Drawing.Size(28, 13);
this.lblznacka.TabIndex = 5;
this.lblznacka.Text = "SKP";
this.lblznacka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
this.toolTip.SetToolTipTitle(this.lblznacka, "");
// 
// editnazev
// 
this.editnazev.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
this.editnazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
this.editnazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
this.editnazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
this.editnazev.EmptyORFull = true;
this.editnazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
this.editnazev.Location = new System.Drawing.Point(57, 64);
this.editnazev.MaxLength = 60;
this.editnazev.Multiline = false;
this.editnazev.Name = "editnazev";
this.editnazev.Padding = new System.Windows.Forms.Padding(1);
this.editnazev.PasswordChar = '\0';
this.editnazev.PovinnePole = false;
this.editnazev.ReadOnly = false;
this.editnazev.SelectionStart = 0;
this.editnazev.Size = new System.Drawing.Size(285, 20);
this.editnazev.TabIndex = 10;
this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
this.toolTip.SetToolTipTitle(this.editnazev, "");
// 
// lbljmeno
// 
this.lbljmeno.AutoSize = true;
this.lbljmeno.ImeMode = System.Windows.Forms.ImeMode.NoControl;
this.lbljmeno.Location = new System.Drawing.Point(16, 67);
this.lbljmeno.Name = "lbljmeno";
this.lbljmeno.Size = new System.Drawing.Size(38, 13);
this.lbljmeno.TabIndex = 7;
this.lbljmeno.Text = "Název";
this.lbljmeno.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
this.toolTip.SetToolTipTitle(this.lbljmeno, "");
// 
// editznacka
// 
this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
this.editznacka.EmptyORFull = true;
this.editznacka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
this.editznacka.Location = new System.Drawing.Point(57, 38);
this.editznacka.MaxLength = 20;
this.editznacka.Multiline = false;
this.editznacka.Name = "editznacka";
this.editznacka.Padding = new System.Windows.Forms.Padding(1);
this.editznacka.PasswordChar = '\0';
this.editznacka.PovinnePole = false;
this.editznacka.ReadOnly = false;
this.editznacka.SelectionStart = 0;
this.editznacka.Size = new System.Drawing.Size(76, 20);
this.editznacka.TabIndex = 9;
this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
this.toolTip.SetToolTipTitle(this.editznacka, "");
// 
// label1
// 
this.label1.AutoSize = true;
this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
this.label1.Location = new System.Drawing.Point(23, 41);
this.label1.Name = "label1";
this.label1.Size = new System.Drawing.Size(31, 13);
this.label1.TabIndex = 8;
this.label1.Text = "Číslo";
this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
this.toolTip.SetToolTipTitle(this.label1, "");
// 
// ucAutoLookMJ
// 
this.ucAutoLookMJ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
this.ucAutoLookMJ.ExpressionFilter = null;
this.ucAutoLookMJ.FirstBoxWidth = 80;
this.ucAutoLookMJ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
this.ucAutoLookMJ.Location = new System.Drawing.Point(57, 90);
this.ucAutoLookMJ.Name = "ucAutoLookMJ";
this.ucAutoLookMJ.Padding = new System.Windows.Forms.Padding(1);
this.ucAutoLookMJ.ReadOnly = false;
this.ucAutoLookMJ.SecondTextBoxVisible = true;
this.ucAutoLookMJ.SecondTextExpression = "nazev";
this.helpProvider.SetShowHelp(this.ucAutoLookMJ, false);
this.ucAutoLookMJ.Size = new System.Drawing.Size(76, 20);
this.ucAutoLookMJ.TabIndex = 12;
this.toolTip.SetToolTipTitle(this.ucAutoLookMJ, "");
this.ucAutoLookMJ.typCiselniku = TypCiselnika.CisMJ;
// 
// labelMJ
// 
this.labelMJ.ImeMode = System.Windows.Forms.ImeMode.NoControl;
this.labelMJ.Location = new System.Drawing.Point(10, 92);
this.labelMJ.Name = "labelMJ";
this.helpProvider.SetShowHelp(this.labelMJ, false);
this.labelMJ.Size = new System.Drawing.Size(44, 16);
this.labelMJ.TabIndex = 11;
this.labelMJ.Text = "MJ";
this.labelMJ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
this.toolTip.SetToolTipTitle(this.labelMJ, "");
// 
// ucAutoLookSKP
// 
this.ucAutoLookSKP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
this.ucAutoLookSKP.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
this.ucAutoLookSKP.ExpressionFilter = null;
this.ucAutoLookSKP.FirstBoxWidth = 80;
this.ucAutoLookSKP.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
this.ucAutoLookSKP.Location = new System.Drawing.Point(57, 12);
this.ucAutoLookSKP.Margin = new System.Windows.Forms.Padding(0);
this.ucAutoLookSKP.Name = "ucAutoLookSKP";
this.ucAutoLookSKP.Padding = new System.Windows.Forms.Padding(1);
this.ucAutoLookSKP.ReadOnly = true;
this.ucAutoLookSKP.SecondTextBoxVisible = true;
this.ucAutoLookSKP.SecondTextExpression = "nazev";
this.ucAutoLookSKP.Size = new System.Drawing.Size(285, 20);
this.ucAutoLookSKP.TabIndex = 13;
this.toolTip.SetToolTipTitle(this.ucAutoLookSKP, "");
this.ucAutoLookSKP.typCiselniku = TypCiselnika.CisSKP;
// 
// DDPMasky
// 
this.DDPMasky.Akce = false;
this.DDPMasky.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
this.DDPMasky.AutoCollapseDelay = -1;
this.DDPMasky.BackColor = System.Drawing.Color.White;
this.DDPMasky.EnableHeaderMenu = false;
this.DDPMasky.ExpandAnimationSpeed = SdileneCtrls.Expander.AnimationSpeed.Fast;
this.DDPMasky.Expanded = true;
this.DDPMasky.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
this.DDPMasky.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
this.DDPMasky.HeaderHeight = 24;
this.DDPMasky.HeaderIconNormal = null;
this.DDPMasky.HeaderIconOver = null;
this.DDPMasky.HeaderText = "Masky přiřazených položek";
this.DDPMasky.HomeLocation = new System.Drawing.Point(57, 117);
this.DDPMasky.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.Standard;
this.DDPMasky.Location = new System.Drawing.Point(57, 117);
this.DDPMasky.ManageControls = false;
this.DDPMasky.Margin = new System.Windows.Forms.Padding(0);
this.DDPMasky.MaximumSize = new System.Drawing.Size(1500, 500);
this.DDPMasky.MinimumSize = new System.Drawing.Size(100, 0);
this.DDPMasky.Moveable = false;
this.DDPMasky.Name = "DDPMasky";
this.DDPMasky.ReadOnly = false;
this.DDPMasky.RoundedCorners = false;
this.helpProvider.SetShowHelp(this.DDPMasky, true);
this.DDPMasky.Size = new System.Drawing.Size(285, 150);
this.DDPMasky.TabIndex = 14;
this.toolTip.SetToolTipTitle(this.DDPMasky, "");
// 
// ucCisSKPSeznam
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.Controls.Add(this.DDPMasky);
this.Controls.Add(this.ucAutoLookSKP);
this.Controls.Add(this.ucAutoLookMJ);
this.Controls.Add(this.labelMJ);
this.Controls.Add(this.editnazev);
this.Controls.Add(this.lbljmeno);
this.Controls.Add(this.editznacka);
this.Controls.Add(this.label1);
this.Controls.Add(this.lblznacka);
this.Name = "ucCisSKPSeznam";
this.helpProvider.SetShowHelp(this, false);
this.Size = new System.Drawing.Size(358, 285);
this.toolTip.SetToolTipTitle(this, "");
((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
this.ResumeLayout(false);
this.PerformLayout();

}
		#endregion

		private System.Windows.Forms.Label lblznacka;
        public SdileneCtrls.TextBoxs.AspeTextBox editnazev;
		private System.Windows.Forms.Label lbljmeno;
        public SdileneCtrls.TextBoxs.AspeTextBox editznacka;
		private System.Windows.Forms.Label label1;
		private ucAutoLookUpTextBox ucAutoLookMJ;
		private System.Windows.Forms.Label labelMJ;
		public ucAutoLookUpTextBox ucAutoLookSKP;
        private SdileneCtrls.AspeDescriptionDDP DDPMasky;
	}
}
