using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Panel specifikace (d_vazby_spec): značka a specifikace DZ věty, pod nimi tabulka položek
    /// předpisu (d_vazby_spec_predpis: položka, MJ, specifikace, koeficient), kterou stránka
    /// načte při každém přepnutí na údaje (InitFlex).
    /// </summary>
    public class ucSpecifikace : AspeClient.modulCiselniky.ucCis.ucCisBase
    {
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private Label lbleditznacka;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editspecifikace;
        private Label lbleditspecifikace;
        private DataGridView gridPredpis;

        public ucSpecifikace()
        {
            this.InitializeComponent();
        }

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
            this.editspecifikace = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbleditspecifikace = new Label();
            this.lbleditspecifikace.AutoSize = true;
            this.lbleditspecifikace.Location = new Point(8, 41);
            this.lbleditspecifikace.Name = "lbleditspecifikace";
            this.lbleditspecifikace.Text = "Specifikace DZ";
            this.editspecifikace.Location = new Point(110, 38);
            this.editspecifikace.MaxLength = 60;
            this.editspecifikace.Name = "editspecifikace";
            this.editspecifikace.Size = new Size(300, 20);
            this.editspecifikace.TabIndex = 1;
            this.Controls.Add(this.lbleditspecifikace);
            this.Controls.Add(this.editspecifikace);
            this.gridPredpis = new DataGridView();
            this.gridPredpis.AllowUserToAddRows = false;
            this.gridPredpis.AllowUserToDeleteRows = false;
            this.gridPredpis.ReadOnly = true;
            this.gridPredpis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridPredpis.Location = new Point(8, 70);
            this.gridPredpis.Name = "gridPredpis";
            this.gridPredpis.Size = new Size(443, 273);
            this.gridPredpis.TabIndex = 2;
            this.Controls.Add(this.gridPredpis);
            this.Name = "ucSpecifikace";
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
            // The text box is bound to DZ_specifikace, not to a column named specifikace.
            this.BindSloupec(this.editspecifikace, dt, "DZ_specifikace");

            base.DoDatabindings(dt);
        }

        /// <summary>
        /// Ukáže položky předpisu specifikace (kod a razitko skryje).
        /// </summary>
        public void InitFlex(DataTable predpis)
        {
            // This replaces the previous grid contents. The grid is read-only, so the list is for
            // display only.
            this.gridPredpis.DataSource = predpis;
            // The columns kod and razitko are hidden if present. A table without them is shown
            // whole.
            foreach (string skryty in new string[] { "kod", "razitko" })
            {
                if (this.gridPredpis.Columns.Contains(skryty))
                    this.gridPredpis.Columns[skryty].Visible = false;
            }
        }

    }
}
