/*
 * A fixed-size modal confirmation built entirely in code: a question label and two buttons, with
 * the answer coming back as the return value of ShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe
{
    /// <summary>
    /// Potvrzení převodu varianty na harmonogramovou (StromUtvary.NastavitVariantuJakoHarmonogramovou):
    /// OK převod pustí, Storno nechá variantu, jak je.
    /// </summary>
    public class DialogPrevodNaHarmVariantu : AspeBaseForm
    {
        public DialogPrevodNaHarmVariantu()
        {
            Text = "Převod na harmonogramovou variantu";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 110);
            Label dotaz = new Label
            {
                Text = "Varianta se převede na harmonogramovou: její rozpočet se bude řídit harmonogramem. Pokračovat?",
                Bounds = new Rectangle(12, 12, 356, 50)
            };
            // A DialogResult on the button makes a click close the modal form with that value, so
            // neither button needs a Click handler.
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(212, 75, 75, 23) };
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(293, 75, 75, 23) };
            // Enter acts as OK and Esc acts as Storno.
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] { dotaz, buttonOK, buttonStorno });
        }
    }
}
