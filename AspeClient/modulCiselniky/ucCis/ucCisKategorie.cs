/*
 * Binds a category's znacka and nazev to text boxes and shows its icon from the row's k_ikona
 * column; two events tell the page when text passes validation or when the icon dialog closes.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Panel věty kategorie (c_kategorie, strom přes k_predch): značka, název a ikona. Po ověření
    /// úprav značky či názvu dá vědět stránce (AfterEditsValidation), aby přepsala text uzlu stromu;
    /// po výběru ikony (OnbtnIkonaClick), aby ikonu přidala do obrázků stromu.
    /// </summary>
    public class ucCisKategorie : AspeClient.modulCiselniky.ucCis.ucCisBase
    {
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editznacka;
        private Label lbleditznacka;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox editnazev;
        private Label lbleditnazev;
        private Button btnIkona;
        private PictureBox picIkona;
        public delegate void btnIkonaClick(object zdroj);
        /// <summary>
        /// Raised after the icon dialog closes, whether OK or Cancel was pressed.
        /// </summary>
        public event btnIkonaClick OnbtnIkonaClick;
        public delegate void editsValidation(object zdroj);
        public event editsValidation AfterEditsValidation;

        public ucCisKategorie()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both text boxes share edit_Validated; MaxLength is 20 for znacka and 60 for nazev.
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
            this.btnIkona = new Button();
            this.picIkona = new PictureBox();
            this.btnIkona.Location = new Point(110, 64);
            this.btnIkona.Name = "btnIkona";
            this.btnIkona.Size = new Size(60, 22);
            this.btnIkona.Text = "Ikona...";
            this.btnIkona.TabIndex = 2;
            this.btnIkona.Click += new System.EventHandler(this.btnIkona_Click);
            this.picIkona.Location = new Point(180, 64);
            this.picIkona.Name = "picIkona";
            this.picIkona.Size = new Size(22, 22);
            this.picIkona.SizeMode = PictureBoxSizeMode.CenterImage;
            this.Controls.Add(this.btnIkona);
            this.Controls.Add(this.picIkona);
            this.editznacka.Validated += new System.EventHandler(this.edit_Validated);
            this.editnazev.Validated += new System.EventHandler(this.edit_Validated);
            this.Name = "ucCisKategorie";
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

        /// <summary>
        /// Kód ikony věty (k_ikona); -1, když věta žádnou nemá. Nastavení zapíše kód do věty.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int KodIkony
        {
            get
            {
                // Any failure, e.g. a missing row or a DBNull k_ikona that cannot be cast to int,
                // yields -1.
                try
                {
                    this.EndEdit();
                    return (int)this.Row0["k_ikona"];
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                // Writes only when a row exists and the code differs; the picture is refreshed
                // even without a row.
                if (this.Row0 != null && !object.Equals(this.Row0["k_ikona"], value))
                    this.Row0["k_ikona"] = value;
                this.ZobrazIkonu(value);
            }
        }

        private void ZobrazIkonu(int kod)
        {
            try
            {
                // Codes of 0 or less, such as -1 from KodIkony, clear the picture; a failing
                // VratImage clears it too.
                this.picIkona.Image = kod > 0 ? AspeClient.Tools.SdileneObjekty.VratImage(kod) : null;
            }
            catch (System.Exception)
            {
                this.picIkona.Image = null;
            }
        }

        public override void ZobrazDalsiDetailyVety()
        {
            // Shows the icon stored in the current row, or none when KodIkony gives -1.
            this.ZobrazIkonu(this.KodIkony);
        }

        private void btnIkona_Click(object sender, System.EventArgs e)
        {
            using (frmCisIkony frm = new frmCisIkony())
            {
                // The dialog opens on the current icon; only OK writes the chosen code back
                // through the setter.
                frm.pgsCisIkony1.KodVety = this.KodIkony;
                if (frm.ShowDialog(this) == DialogResult.OK)
                    this.KodIkony = frm.pgsCisIkony1.KodVety;
            }
            if (this.OnbtnIkonaClick != null)
                this.OnbtnIkonaClick(this);
        }

        private void edit_Validated(object sender, System.EventArgs e)
        {
            if (this.AfterEditsValidation != null)
                this.AfterEditsValidation(this);
        }

    }
}
