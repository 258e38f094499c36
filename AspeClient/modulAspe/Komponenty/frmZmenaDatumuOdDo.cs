using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Komponenty
{
    /// <summary>
    /// Oprava termínu VELNEVIO, jehož začátek je po konci (ucVELNEVIO při načtení): stavba, dvě data
    /// a OK, které se povolí, až je začátek nejpozději v den konce. skutecnyTermin volí titulek
    /// (skutečný termín realizace, jinak termín realizace). Vrat_Od a Vrat_Do vrací zvolená data
    /// (bez času); volající je zapíše vždy, proto se dialog jinak než OK nezavře.
    /// </summary>
    public class frmZmenaDatumuOdDo : AspeBaseForm
    {
        private readonly DateTimePicker dtpOd = new DateTimePicker();
        private readonly DateTimePicker dtpDo = new DateTimePicker();
        private readonly Button buttonOK = new Button();

        public frmZmenaDatumuOdDo(string stavba, object od, object @do, bool skutecnyTermin)
        {
            Text = skutecnyTermin ? "Skutečný termín realizace" : "Termín realizace";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);

            Label popis = new Label { Text = stavba + Environment.NewLine + "Začátek je po konci, opravte termín:", Location = new Point(12, 9), Size = new Size(336, 40) };
            Label labelOd = new Label { Text = "Od", Location = new Point(12, 58), AutoSize = true };
            Label labelDo = new Label { Text = "Do", Location = new Point(12, 88), AutoSize = true };
            dtpOd.Location = new Point(60, 55);
            dtpDo.Location = new Point(60, 85);
            dtpOd.Value = od is DateTime ? ((DateTime)od).Date : DateTime.Today;
            dtpDo.Value = @do is DateTime ? ((DateTime)@do).Date : DateTime.Today;
            dtpOd.ValueChanged += delegate { NastavOK(); };
            dtpDo.ValueChanged += delegate { NastavOK(); };
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(273, 115);
            AcceptButton = buttonOK;
            Controls.AddRange(new Control[] { popis, labelOd, labelDo, dtpOd, dtpDo, buttonOK });
            NastavOK();
        }

        /// <summary>OK jde stisknout, jen když začátek není po konci.</summary>
        private void NastavOK()
        {
            buttonOK.Enabled = dtpOd.Value.Date <= dtpDo.Value.Date;
        }

        public object Vrat_Od
        {
            get { return dtpOd.Value.Date; }
        }

        public object Vrat_Do
        {
            get { return dtpDo.Value.Date; }
        }
    }
}
