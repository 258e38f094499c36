/*
 * Shows a fixed-size confirmation dialog whose question text is chosen by the constructor flag.
 * The dialog has no handlers or state of its own, so the answer is read only from DialogResult,
 * which the two buttons set.
 */
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulRealizace.Akce.Cerpani
{
    /// <summary>
    /// Potvrzení schválení zjišťovacího protokolu (akce stromu čerpání SchvalovaniZP): po OK StromCerpani protokol
    /// schválí (IZjistovaciProtokol.SchaleniZP). Napsáno podle volajícího; schvaleni false se ptá na zrušení schválení.
    /// </summary>
    public class frmSchvaleniZP : AspeBaseForm
    {
        public frmSchvaleniZP(bool schvaleni)
        {
            Text = "Schválení ZP";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 100);
            Label dotaz = new Label
            {
                Text = schvaleni ? "Schválit vybraný zjišťovací protokol?" : "Zrušit schválení vybraného zjišťovacího protokolu?",
                AutoSize = false,
                Bounds = new Rectangle(10, 10, 340, 40),
            };
            // Each button has a DialogResult, so clicking it closes the form with that result and
            // needs no Click handler.
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(190, 62, 75, 25) };
            Button btnStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(275, 62, 75, 25) };
            // This pairing lets Enter answer OK and Esc answer Storno.
            AcceptButton = btnOK;
            CancelButton = btnStorno;
            Controls.AddRange(new Control[] { dotaz, btnOK, btnStorno });
        }
    }
}
