using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Akce.Cerpani
{
    /// <summary>
    /// Uzávěrka provedených prací varianty (akce stromu čerpání ProvedenePrace). StromCerpani ji nabídne, jen když
    /// dokončení varianty leží po datu uzávěrky a termín čerpání nepřesahuje dokončení. Uzavře se období od
    /// dne po dosavadní uzávěrce do nového data uzávěrky (navržen termín čerpání): server za ně vytvoří výrobní
    /// fakturu a zapíše nové datum uzávěrky a příští termín čerpání (IVarianta.VytvorVyrobniFakturu, který
    /// data zapisuje přes ZapisZmenuTA). Příští termín je navržen na konec následujícího měsíce (výchozí měsíční
    /// krok uzávěrky), nejvýše dokončení. Po uložení je BylSave true. Napsáno podle volajícího.
    /// </summary>
    public class frmAkceProvedenePrace : AspeBaseForm
    {
        private readonly IVarianta varianta;
        private readonly DataSet dsSave;
        private readonly DateTime datUzaverky;
        private readonly DateTime dokonceni;

        private DateTimePicker dtpUzaverka;
        private DateTimePicker dtpTermin;

        private bool bylSave = false;
        /// <summary>Uzávěrka se uložila (strom čerpání pak znovu načte data).</summary>
        public bool BylSave { get { return bylSave; } }

        public frmAkceProvedenePrace(IVarianta varianta)
        {
            this.varianta = varianta;
            dsSave = varianta.VratVlastnosti("dat_uzaverky", "termin_cerpani", "dokonceni");
            DataRow dr = dsSave.Tables[0].Rows[0];
            datUzaverky = Convert.ToDateTime(dr["dat_uzaverky"]).Date;
            dokonceni = Convert.ToDateTime(dr["dokonceni"]).Date;
            DateTime termin = Convert.ToDateTime(dr["termin_cerpani"]).Date;

            Text = "Provedené práce – uzávěrka";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(380, 170);

            Label lblDosud = new Label { Text = "Dosavadní uzávěrka: " + datUzaverky.ToShortDateString() + "    Dokončení: " + dokonceni.ToShortDateString(), AutoSize = false, Bounds = new Rectangle(10, 10, 360, 20) };
            Label lblUzaverka = new Label { Text = "Nové datum uzávěrky:", AutoSize = false, Bounds = new Rectangle(10, 45, 170, 20) };
            dtpUzaverka = new DateTimePicker { Format = DateTimePickerFormat.Short, Bounds = new Rectangle(190, 42, 120, 20) };
            Label lblTermin = new Label { Text = "Příští termín čerpání:", AutoSize = false, Bounds = new Rectangle(10, 80, 170, 20) };
            dtpTermin = new DateTimePicker { Format = DateTimePickerFormat.Short, Bounds = new Rectangle(190, 77, 120, 20) };

            dtpUzaverka.MinDate = datUzaverky.AddDays(1);
            dtpUzaverka.MaxDate = dokonceni;
            dtpTermin.MaxDate = dokonceni;
            dtpUzaverka.Value = termin > datUzaverky && termin <= dokonceni ? termin : dokonceni;
            dtpTermin.Value = NavrhniTermin(dtpUzaverka.Value);
            dtpUzaverka.ValueChanged += delegate { dtpTermin.Value = NavrhniTermin(dtpUzaverka.Value); };

            Button btnOK = new Button { Text = "OK", Bounds = new Rectangle(210, 130, 75, 25) };
            Button btnStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(295, 130, 75, 25) };
            btnOK.Click += btnOK_Click;
            AcceptButton = btnOK;
            CancelButton = btnStorno;
            Controls.AddRange(new Control[] { lblDosud, lblUzaverka, dtpUzaverka, lblTermin, dtpTermin, btnOK, btnStorno });
        }

        /// <summary>
        /// Konec měsíce po nové uzávěrce (při uzávěrce k poslednímu dni měsíce konec měsíce následujícího), nejvýše dokončení.
        /// </summary>
        private DateTime NavrhniTermin(DateTime uzaverka)
        {
            DateTime dalsi = uzaverka.AddDays(1);
            DateTime konecMesice = new DateTime(dalsi.Year, dalsi.Month, DateTime.DaysInMonth(dalsi.Year, dalsi.Month));
            if (konecMesice > dokonceni)
                konecMesice = dokonceni;
            dtpTermin.MinDate = DateTimePicker.MinimumDateTime;
            dtpTermin.MinDate = uzaverka < dokonceni ? uzaverka.AddDays(1) : dokonceni;
            return konecMesice < dtpTermin.MinDate ? dtpTermin.MinDate : konecMesice;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataRow dr = dsSave.Tables[0].Rows[0];
            dr["dat_uzaverky"] = dtpUzaverka.Value.Date;
            dr["termin_cerpani"] = dtpTermin.Value.Date;
            Cursor = Cursors.WaitCursor;
            try
            {
                varianta.VytvorVyrobniFakturu(dsSave);
                bylSave = true;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
