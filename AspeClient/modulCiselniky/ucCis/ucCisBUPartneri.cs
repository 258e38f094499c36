/*
 * Binds two text fields to the current record and, through NovaVeta, fills k_partner of each new
 * record from KodPartneraDefault.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Panel věty bankovních účtů partnera (c_partneri_bu): číslo účtu (značka) a kód banky.
    /// Nová věta patří partnerovi, kterého stránka nastavila (KodPartneraDefault, sloupec k_partner).
    /// </summary>
    public class ucCisBUPartneri : AspeClient.modulCiselniky.ucCis.ucCisBase
    {
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private Label lbleditznacka;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editk_banka;
        private Label lbleditk_banka;
        /// <summary>
        /// Stays 0 until the page sets it; 0 or a negative code leaves k_partner of a new record
        /// untouched.
        /// </summary>
        private int m_KodPartneraDefault;

        public ucCisBUPartneri()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The account number is limited to 30 characters and the bank code to 10.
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
            this.lbleditznacka.Text = "Číslo účtu";
            this.editznacka.Location = new Point(110, 12);
            this.editznacka.MaxLength = 30;
            this.editznacka.Name = "editznacka";
            this.editznacka.Size = new Size(200, 20);
            this.editznacka.TabIndex = 0;
            this.Controls.Add(this.lbleditznacka);
            this.Controls.Add(this.editznacka);
            this.editk_banka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lbleditk_banka = new Label();
            this.lbleditk_banka.AutoSize = true;
            this.lbleditk_banka.Location = new Point(8, 41);
            this.lbleditk_banka.Name = "lbleditk_banka";
            this.lbleditk_banka.Text = "Kód banky";
            this.editk_banka.Location = new Point(110, 38);
            this.editk_banka.MaxLength = 10;
            this.editk_banka.Name = "editk_banka";
            this.editk_banka.Size = new Size(100, 20);
            this.editk_banka.TabIndex = 1;
            this.Controls.Add(this.lbleditk_banka);
            this.Controls.Add(this.editk_banka);

            this.Name = "ucCisBUPartneri";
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
            this.BindSloupec(this.editk_banka, dt, "k_banka");

            base.DoDatabindings(dt);
        }

        /// <summary>
        /// Partner, jehož účty stránka ukazuje; nová věta dostane jeho kód do k_partner.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int KodPartneraDefault
        {
            get { return this.m_KodPartneraDefault; }
            set { this.m_KodPartneraDefault = value; }
        }

        public override void NovaVeta()
        {
            base.NovaVeta();
            // Applied after base.NovaVeta, only to row 0 of the first table and only if that table
            // has k_partner; e.g. KodPartneraDefault 15 writes 15 into k_partner.
            if (this.m_KodPartneraDefault > 0 && this.m_VetaDS.Tables[0].Columns.Contains("k_partner"))
                this.m_VetaDS.Tables[0].Rows[0]["k_partner"] = this.m_KodPartneraDefault;
        }

    }
}
