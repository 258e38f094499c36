/*
 * A small fixed dialog. The OK handler sends the numeric field's value as the coefficient to the
 * server call, then closes with OK. Storno closes with Cancel and makes no server call.
 */
using System;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Komponenty
{
    /// <summary>
    /// Přepočet cen IBR SKP koeficientem (frmIBRSKP, tlačítko bPrepocetPodleKoef): uživatel zadá koeficient,
    /// po potvrzení server vynásobí jednotkové ceny položek (ImodulAspe.ProvedPrepocetCenPodleKoefIBRSKP)
    /// a dialog skončí OK, takže volající data znovu načte.
    /// </summary>
    public class frmIBRSKPPrepocetCenPodleKoef : AspeBaseForm
    {
        private readonly Label labelKoef = new Label();
        private readonly NumericUpDown numKoef = new NumericUpDown();
        private readonly Button bOK = new Button();
        private readonly Button bStorno = new Button();

        public frmIBRSKPPrepocetCenPodleKoef()
        {
            Text = StringResource.GetString("strASPE");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(300, 90);

            labelKoef.Text = "Koeficient:";
            labelKoef.Location = new System.Drawing.Point(12, 16);
            labelKoef.AutoSize = true;

            // The coefficient has 4 decimals and a range of 0.0001 to 1000, so zero and negative
            // factors cannot be entered. It starts at 1, which multiplies prices by 1.
            numKoef.DecimalPlaces = 4;
            numKoef.Minimum = 0.0001m;
            numKoef.Maximum = 1000m;
            numKoef.Increment = 0.01m;
            numKoef.Value = 1m;
            numKoef.Location = new System.Drawing.Point(120, 12);
            numKoef.Width = 160;

            bOK.Text = "OK";
            bOK.Location = new System.Drawing.Point(124, 52);
            bOK.Click += new EventHandler(bOK_Click);
            bStorno.Text = StringResource.GetString("strStorno");
            bStorno.Location = new System.Drawing.Point(205, 52);
            // Cancel needs no handler. Its DialogResult closes the modal dialog, and CancelButton
            // maps Esc to it.
            bStorno.DialogResult = DialogResult.Cancel;

            Controls.Add(labelKoef);
            Controls.Add(numKoef);
            Controls.Add(bOK);
            Controls.Add(bStorno);
            AcceptButton = bOK;
            CancelButton = bStorno;
        }

        /// <summary>
        /// The wait cursor is reset in finally. If the server call throws, the exception leaves the
        /// handler before DialogResult is set, so the dialog does not end with OK.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GlobalObj.modulAspeI.ProvedPrepocetCenPodleKoefIBRSKP(numKoef.Value);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // Setting DialogResult to OK is what tells the caller to reload the data.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
