/*
 * A fixed-size modal dialog with one date picker: the caller presets the date with Init, shows the
 * form, and then reads the chosen day through TAb.
 */
using System;
using System.Windows.Forms;

namespace AspeClient.modulVyrobniPlan.Ostatni
{
    /// <summary>
    /// Nastavení data TAb výrobního plánu (modulVPControl.nastaveniTA): ukáže aktuální datum a vrátí zvolené
    /// v TAb; server je pak nastaví (NastaveniTA). Napsáno podle volajícího.
    /// </summary>
    public class frmNastaveniTA : AspeClient.Tools.AspeBaseForm
    {
        private readonly DateTimePicker dtpTAb = new DateTimePicker();
        private readonly Label lblTAb = new Label();
        private readonly Button btnOK = new Button();
        private readonly Button btnStorno = new Button();

        public frmNastaveniTA()
        {
            Text = StringResource.GetString("strNastaveniTA");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(280, 90);

            lblTAb.Text = "TA";
            lblTAb.SetBounds(12, 15, 40, 20);
            dtpTAb.Format = DateTimePickerFormat.Short;
            dtpTAb.SetBounds(60, 12, 200, 20);
            btnOK.Text = "OK";
            // The DialogResult on each button closes the modal dialog on click, so neither button
            // needs a click handler.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(104, 52, 75, 25);
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(185, 52, 75, 25);
            Controls.AddRange(new Control[] { lblTAb, dtpTAb, btnOK, btnStorno });
            // AcceptButton and CancelButton also let Enter and Esc close the dialog.
            AcceptButton = btnOK;
            CancelButton = btnStorno;
        }

        /// <summary>Nastaví výchozí datum (aktuální TAb serveru).</summary>
        public void Init(DateTime tab)
        {
            // A date outside the picker's MinDate–MaxDate range is ignored instead of throwing, so
            // the picker keeps its previous value.
            if (tab >= dtpTAb.MinDate && tab <= dtpTAb.MaxDate)
                dtpTAb.Value = tab;
        }

        /// <summary>Zvolené datum TAb (bez času).</summary>
        public DateTime TAb
        {
            // Date drops the time of day, which the Short format hides but Value can still hold.
            get { return dtpTAb.Value.Date; }
        }
    }
}
