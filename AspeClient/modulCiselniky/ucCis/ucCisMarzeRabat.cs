/*
 * Edit panel for one record with three text fields: mark, name and discount percentage. The
 * constructor only builds the controls. The record's values reach the fields later, when
 * DoDatabindings binds each box by column name to the table it receives.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Panel věty číselníku rabatů skupin hmot (stavdata_rabat): značka, název a rabat v procentech;
    /// stránka po uložení rabat rozepíše do hmot (HromadnyUpdateRabat).
    /// </summary>
    public class ucCisMarzeRabat : AspeClient.modulCiselniky.ucCis.ucCisBase
    {
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private Label lbleditznacka;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private Label lbleditnazev;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editpct_rabat;
        private Label lbleditpct_rabat;

        public ucCisMarzeRabat()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Layout is suspended while the controls are added and resumed once at the end. Each box
        /// sits at x 110 with its label at x 8, and the rows are 26 pixels apart (y 12, 38, 64).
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
            this.editpct_rabat = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbleditpct_rabat = new Label();
            this.lbleditpct_rabat.AutoSize = true;
            this.lbleditpct_rabat.Location = new Point(8, 67);
            this.lbleditpct_rabat.Name = "lbleditpct_rabat";
            this.lbleditpct_rabat.Text = "Rabat %";
            this.editpct_rabat.Location = new Point(110, 64);
            this.editpct_rabat.MaxLength = 12;
            this.editpct_rabat.Name = "editpct_rabat";
            this.editpct_rabat.Size = new Size(100, 20);
            this.editpct_rabat.TabIndex = 2;
            this.Controls.Add(this.lbleditpct_rabat);
            this.Controls.Add(this.editpct_rabat);

            this.Name = "ucCisMarzeRabat";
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
            // MaxLength 12 limits the percentage box to 12 typed characters; the box itself does
            // not check that the text is a number.
            this.BindSloupec(this.editpct_rabat, dt, "pct_rabat");

            // The base implementation runs last, after all three fields of this panel are bound.
            base.DoDatabindings(dt);
        }

    }
}
