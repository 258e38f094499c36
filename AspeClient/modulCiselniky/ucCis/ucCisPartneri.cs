/*
 * Edit panel for a partner record with four text fields, bound by column name in DoDatabindings.
 * Two helpers serve the required mark field: one moves the focus to it, the other tests whether it
 * holds any non-blank text. Both helpers work on the text box itself, not on the bound row, so
 * they see exactly what is shown on screen.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Panel věty číselníku partnerů (c_partneri): značka, název, IČ a DIČ. Stránka před uložením
    /// dá fokus na značku a bez ní větu neuloží (FocusOnEditZnacka, jeVyplnenaZnacka).
    /// </summary>
    public class ucCisPartneri : AspeClient.modulCiselniky.ucCis.ucCisBase
    {
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private Label lbleditznacka;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private Label lbleditnazev;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editico;
        private Label lbleditico;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editdic;
        private Label lbleditdic;

        public ucCisPartneri()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The rows run 26 pixels apart from y 12 to y 90, and TabIndex 0 to 3 follows the same
        /// top-down order, so Tab moves from mark to name, then to the two identification numbers.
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
            this.editico = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbleditico = new Label();
            this.lbleditico.AutoSize = true;
            this.lbleditico.Location = new Point(8, 67);
            this.lbleditico.Name = "lbleditico";
            this.lbleditico.Text = "IČ";
            this.editico.Location = new Point(110, 64);
            this.editico.MaxLength = 12;
            this.editico.Name = "editico";
            this.editico.Size = new Size(100, 20);
            this.editico.TabIndex = 2;
            this.Controls.Add(this.lbleditico);
            this.Controls.Add(this.editico);
            this.editdic = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbleditdic = new Label();
            this.lbleditdic.AutoSize = true;
            this.lbleditdic.Location = new Point(8, 93);
            this.lbleditdic.Name = "lbleditdic";
            this.lbleditdic.Text = "DIČ";
            this.editdic.Location = new Point(110, 90);
            this.editdic.MaxLength = 16;
            this.editdic.Name = "editdic";
            this.editdic.Size = new Size(100, 20);
            this.editdic.TabIndex = 3;
            this.Controls.Add(this.lbleditdic);
            this.Controls.Add(this.editdic);

            this.Name = "ucCisPartneri";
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
            this.BindSloupec(this.editico, dt, "ico");
            this.BindSloupec(this.editdic, dt, "dic");

            // The base implementation is called only after all four columns are bound.
            base.DoDatabindings(dt);
        }

        /// <summary>
        /// Dá fokus do pole značky (to je povinné).
        /// </summary>
        public void FocusOnEditZnacka()
        {
            this.editznacka.Focus();
        }

        /// <summary>
        /// Značka je vyplněná, když v ní po oříznutí mezer něco zbude.
        /// </summary>
        public bool jeVyplnenaZnacka()
        {
            // Trim removes the surrounding whitespace. For example, "   " gives length 0 and
            // returns false, while " A " gives length 1 and returns true.
            return this.editznacka.Text.Trim().Length > 0;
        }

    }
}
