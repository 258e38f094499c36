/*
 * A modal dialog that changes the approval state of a protocol or addendum, or only appends a
 * comment to it. The constructor builds every control in code and preselects the current state.
 * btnOK_Click formats the comment and sends four values to the realization module: the chosen
 * state index, the date, the comment and the comment-only flag. It then closes the dialog with OK.
 * The zjistovaciProtokol flag given to the constructor alone decides which module method is
 * called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.Akce
{
    /// <summary>
    /// Změna stavu schvalování zjišťovacího protokolu (028 Udaje_ZjistovaciProtokol_Udaje) nebo dodatku (029
    /// DodatkyTabsUdaje): nový stav, datum a komentář se zapíší modulem realizace (ZmenStavZP, ZmenStavDod).
    /// Stavy jsou ty, které volající čtou: 0 rozpracováno, 1 ke schválení, 2 schváleno, 3 neschváleno;
    /// "jen komentář" stav nemění a komentář připojí. Napsáno podle volajících.
    /// </summary>
    public class ZmenaStavuZP : AspeBaseForm
    {
        private readonly int kod;
        private readonly bool zjistovaciProtokol;
        private readonly ComboBox cbStav = new ComboBox();
        private readonly DateTimePicker dtpDatum = new DateTimePicker();
        private readonly TextBox tbKomentar = new TextBox();
        private readonly CheckBox chbJenKomentar = new CheckBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnStorno = new Button();

        /// <summary>
        /// kod: kód protokolu (zjistovaciProtokol) nebo dodatku; kodStavu: současný stav; nazev: popis do titulku
        /// </summary>
        public ZmenaStavuZP(int kod, int kodStavu, string nazev, bool zjistovaciProtokol)
        {
            this.kod = kod;
            this.zjistovaciProtokol = zjistovaciProtokol;

            Text = "Změna stavu: " + nazev;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 230);

            cbStav.DropDownStyle = ComboBoxStyle.DropDownList;
            cbStav.Items.AddRange(new object[] { "Rozpracováno", "Ke schválení", "Schváleno", "Neschváleno" });
            // A state outside 0 to 3 falls back to index 0, so kodStavu 5 or -1 opens on
            // Rozpracováno. The item order must match the state codes, because SelectedIndex is
            // sent as the code.
            cbStav.SelectedIndex = (kodStavu >= 0 && kodStavu <= 3) ? kodStavu : 0;
            cbStav.SetBounds(10, 10, 200, 21);
            dtpDatum.Value = DateTime.Now;
            dtpDatum.SetBounds(220, 10, 190, 21);
            tbKomentar.Multiline = true;
            tbKomentar.ScrollBars = ScrollBars.Vertical;
            tbKomentar.SetBounds(10, 40, 400, 120);
            chbJenKomentar.Text = "Jen přidat komentář";
            chbJenKomentar.SetBounds(10, 166, 200, 21);
            // Comment-only mode disables the state and date controls, but btnOK_Click still passes
            // their values.
            chbJenKomentar.CheckedChanged += (s, e) => cbStav.Enabled = dtpDatum.Enabled = !chbJenKomentar.Checked;
            btnOK.Text = "OK";
            btnOK.SetBounds(250, 195, 75, 25);
            btnOK.Click += btnOK_Click;
            btnStorno.Text = "Storno";
            // Storno needs no handler, because its DialogResult closes the modal dialog as Cancel.
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(335, 195, 75, 25);
            AcceptButton = btnOK;
            CancelButton = btnStorno;
            Controls.AddRange(new Control[] { cbStav, dtpDatum, tbKomentar, chbJenKomentar, btnOK, btnStorno });
        }

        /// <summary>
        /// A blank or whitespace-only comment becomes an empty string. Otherwise the date is
        /// written as d.M.yyyy without leading zeros, and the state is the selected item's text.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // komentář se připojí k uloženému: nový řádek s datem a uživatelem
            string komentar = tbKomentar.Text.Trim().Length == 0 ? "" :
                Environment.NewLine + dtpDatum.Value.ToString("d.M.yyyy") + " " + SdileneObjekty.ModulASPESpravce.JmenoAktualnihoUzivatele
                + " (" + cbStav.Text + "): " + tbKomentar.Text.Trim();
            ImodulRealizace modulRealizace = SdileneObjekty.ModulASPESpravce.VratModulRealizace();
            if (zjistovaciProtokol)
                modulRealizace.ZmenStavZP(cbStav.SelectedIndex, kod, dtpDatum.Value, komentar, chbJenKomentar.Checked);
            else
                modulRealizace.ZmenStavDod(cbStav.SelectedIndex, kod, dtpDatum.Value, komentar, chbJenKomentar.Checked);
            // This runs only if the module call returns, so an exception leaves the dialog open.
            DialogResult = DialogResult.OK;
        }
    }
}
