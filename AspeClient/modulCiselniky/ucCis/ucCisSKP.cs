/*
 * Edit panel with two text boxes, a number limited to 20 characters and a name limited to 60, laid
 * out by InitializeComponent. DoDatabindings ties their Text to the "znacka" and "nazev" columns
 * of a DataTable and then hands over to the base class.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Podpora čísleníku skupin prvků
    /// </summary>
    public class ucCisSKP : ucCisBase
    {
        public SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private System.Windows.Forms.Label lbljmeno;
        public SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private System.Windows.Forms.Label lblznacka;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ucCisSKP()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.editnazev = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbljmeno = new System.Windows.Forms.Label();
            this.editznacka = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.lblznacka = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // editnazev
            // 
            this.editnazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editnazev.CharacterCasing = CharacterCasing.Normal;
            this.editnazev.EmptyORFull = true;
            this.editnazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editnazev.Location = new System.Drawing.Point(75, 38);
            this.editnazev.MaxLength = 60;
            this.editnazev.Multiline = false;
            this.editnazev.Name = "editnazev";
            this.editnazev.Padding = new System.Windows.Forms.Padding(1);
            this.editnazev.PasswordChar = '\0';
            this.editnazev.PovinnePole = false;
            this.editnazev.ReadOnly = false;
            this.editnazev.SelectionStart = 0;
            this.editnazev.Size = new System.Drawing.Size(220, 20);
            this.editnazev.TabIndex = 6;
            this.editnazev.TextAlign = HorizontalAlignment.Left;
            this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.editnazev, "");
            // 
            // lbljmeno
            // 
            this.lbljmeno.AutoSize = true;
            this.lbljmeno.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbljmeno.Location = new System.Drawing.Point(34, 41);
            this.lbljmeno.Name = "lbljmeno";
            this.lbljmeno.Size = new System.Drawing.Size(38, 13);
            this.lbljmeno.TabIndex = 3;
            this.lbljmeno.Text = "Název";
            this.lbljmeno.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.lbljmeno, "");
            // 
            // editznacka
            // 
            this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editznacka.CharacterCasing = CharacterCasing.Normal;
            this.editznacka.EmptyORFull = true;
            this.editznacka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editznacka.Location = new System.Drawing.Point(75, 12);
            this.editznacka.MaxLength = 20;
            this.editznacka.Multiline = false;
            this.editznacka.Name = "editznacka";
            this.editznacka.Padding = new System.Windows.Forms.Padding(1);
            this.editznacka.PasswordChar = '\0';
            this.editznacka.PovinnePole = false;
            this.editznacka.ReadOnly = false;
            this.editznacka.SelectionStart = 0;
            this.editznacka.Size = new System.Drawing.Size(64, 20);
            this.editznacka.TabIndex = 5;
            this.editznacka.TextAlign = HorizontalAlignment.Left;
            this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.editznacka, "");
            // 
            // lblznacka
            // 
            this.lblznacka.AutoSize = true;
            this.lblznacka.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblznacka.Location = new System.Drawing.Point(41, 15);
            this.lblznacka.Name = "lblznacka";
            this.lblznacka.Size = new System.Drawing.Size(31, 13);
            this.lblznacka.TabIndex = 4;
            this.lblznacka.Text = "Číslo";
            this.lblznacka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.lblznacka, "");
            // 
            // ucCisSKP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.editnazev);
            this.Controls.Add(this.lbljmeno);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.lblznacka);
            this.Name = "ucCisSKP";
            helpProvider.SetShowHelp(this, false);
            this.Size = new System.Drawing.Size(459, 351);
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Member Functions

        public override void DoDatabindings(DataTable dt)
        {
            // Both boxes get their own column bindings first, and the base implementation runs
            // last.
            BindThis(this.editznacka, "Text", dt, "znacka");
            BindThis(this.editnazev, "Text", dt, "nazev");
            base.DoDatabindings(dt);
        }

        #endregion
    }
}
