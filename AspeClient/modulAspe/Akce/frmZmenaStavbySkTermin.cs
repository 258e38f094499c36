using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Akce
{
    /// <summary>
    /// Skutečný termín realizace VELNEVIO při změně fáze stavby (StromUtvary): začátek a konec, zaškrtnutý
    /// jen vyplněný. Při přechodu do projekce (jenZahajeni) stačí začátek, při přechodu do fáze 2 jsou
    /// povinná obě data; OK se povolí, až je vyplněné, co fáze žádá, a začátek není po konci.
    /// Vrat_termin_sk_real_od/do vrací datum, nebo DBNull pro nevyplněné (AktualizujVELNEVIOSkTermin je smaže).
    /// </summary>
    public class frmZmenaStavbySkTermin : AspeBaseForm
    {
        private readonly DateTimePicker dtpOd = new DateTimePicker { ShowCheckBox = true };
        private readonly DateTimePicker dtpDo = new DateTimePicker { ShowCheckBox = true };
        private readonly Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly bool jenZahajeni;

        public frmZmenaStavbySkTermin(object terminOd, object terminDo, bool jenZahajeni)
        {
            this.jenZahajeni = jenZahajeni;
            Text = "Skutečný termín realizace";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 130);

            Label labelOd = new Label { Text = "Od", Location = new Point(12, 18), AutoSize = true };
            Label labelDo = new Label { Text = "Do", Location = new Point(12, 52), AutoSize = true };
            dtpOd.Location = new Point(60, 15);
            dtpDo.Location = new Point(60, 49);
            NastavDatum(dtpOd, terminOd);
            NastavDatum(dtpDo, terminDo);
            dtpOd.ValueChanged += delegate { NastavOK(); };
            dtpDo.ValueChanged += delegate { NastavOK(); };
            buttonOK.Location = new Point(172, 95);
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Location = new Point(253, 95) };
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] { labelOd, labelDo, dtpOd, dtpDo, buttonOK, buttonStorno });
            NastavOK();
        }

        private static void NastavDatum(DateTimePicker dtp, object datum)
        {
            dtp.Value = datum is DateTime ? ((DateTime)datum).Date : DateTime.Today;
            dtp.Checked = datum is DateTime;
        }

        private void NastavOK()
        {
            bool vyplneno = dtpOd.Checked && (jenZahajeni || dtpDo.Checked);
            bool poradi = !(dtpOd.Checked && dtpDo.Checked) || dtpOd.Value.Date <= dtpDo.Value.Date;
            buttonOK.Enabled = vyplneno && poradi;
        }

        public object Vrat_termin_sk_real_od
        {
            get { return dtpOd.Checked ? (object)dtpOd.Value.Date : DBNull.Value; }
        }

        public object Vrat_termin_sk_real_do
        {
            get { return dtpDo.Checked ? (object)dtpDo.Value.Date : DBNull.Value; }
        }
    }
}
