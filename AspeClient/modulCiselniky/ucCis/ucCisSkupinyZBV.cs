/*
 * Edit panel with three text fields: mark, name and change type. Each is bound by column name to
 * the table passed into DoDatabindings. The panel makes no uniqueness check of its own. MaxLength
 * caps the input at 20, 60 and 10 characters.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Panel věty číselníku skupin změn (c_skupiny_dod): značka, název a typ změny; server odmítne
    /// značku nebo typ změny, které už jiná věta má.
    /// </summary>
    public class ucCisSkupinyZBV : AspeClient.modulCiselniky.ucCis.ucCisBase
    {
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private Label lbleditznacka;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private Label lbleditnazev;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox edittyp_zmeny;
        private Label lbledittyp_zmeny;

        public ucCisSkupinyZBV()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Layout is suspended while the controls are added and performed once at the end. The
        /// three rows sit 26 pixels apart at y 12, 38 and 64, with TabIndex 0 to 2 in the same
        /// order.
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
            this.edittyp_zmeny = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbledittyp_zmeny = new Label();
            this.lbledittyp_zmeny.AutoSize = true;
            this.lbledittyp_zmeny.Location = new Point(8, 67);
            this.lbledittyp_zmeny.Name = "lbledittyp_zmeny";
            this.lbledittyp_zmeny.Text = "Typ změny";
            this.edittyp_zmeny.Location = new Point(110, 64);
            this.edittyp_zmeny.MaxLength = 10;
            this.edittyp_zmeny.Name = "edittyp_zmeny";
            this.edittyp_zmeny.Size = new Size(100, 20);
            this.edittyp_zmeny.TabIndex = 2;
            this.Controls.Add(this.lbledittyp_zmeny);
            this.Controls.Add(this.edittyp_zmeny);

            this.Name = "ucCisSkupinyZBV";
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
            this.BindSloupec(this.edittyp_zmeny, dt, "typ_zmeny");

            // The base implementation runs after the three columns are bound.
            base.DoDatabindings(dt);
        }

    }
}
