/*
 * Edit panel with two text fields, mark and name, bound in DoDatabindings to the columns "znacka"
 * and "nazev"; the base binding runs after them.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Panel věty číselníku zemí (c_zeme): značka a název.
    /// </summary>
    public class ucCisZeme : AspeClient.modulCiselniky.ucCis.ucCisBase
    {
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private Label lbleditznacka;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private Label lbleditnazev;

        public ucCisZeme()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Layout is suspended while the controls are added and performed once at the end. The mark
        /// is limited to 20 characters and the name to 60.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbleditznacka = new Label();
            this.lbleditznacka.AutoSize = true;
            this.lbleditznacka.Location = new Point(8, 15);
            this.lbleditznacka.Name = "lbleditznacka";
            this.lbleditznacka.Text = "Značka";
            this.editznacka.Location = new Point(110, 12);
            this.editznacka.MaxLength = 20;
            this.editznacka.Name = "editznacka";
            this.editznacka.Size = new Size(100, 20);
            this.editznacka.TabIndex = 0;
            this.Controls.Add(this.lbleditznacka);
            this.Controls.Add(this.editznacka);
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbleditnazev = new Label();
            this.lbleditnazev.AutoSize = true;
            this.lbleditnazev.Location = new Point(8, 41);
            this.lbleditnazev.Name = "lbleditnazev";
            this.lbleditnazev.Text = "Název";
            this.editnazev.Location = new Point(110, 38);
            this.editnazev.MaxLength = 60;
            this.editnazev.Name = "editnazev";
            this.editnazev.Size = new Size(300, 20);
            this.editnazev.TabIndex = 1;
            this.Controls.Add(this.lbleditnazev);
            this.Controls.Add(this.editnazev);

            this.Name = "ucCisZeme";
            this.Size = new Size(459, 351);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sváže pole panelu se sloupci věty, kterou načetl modul číselníku (VratVetu, VytvorDefaultniVetu).
        /// </summary>
        public override void DoDatabindings(DataTable dt)
        {
            this.BindSloupec(this.editznacka, dt, "znacka");
            this.BindSloupec(this.editnazev, dt, "nazev");

            base.DoDatabindings(dt);
        }

    }
}
