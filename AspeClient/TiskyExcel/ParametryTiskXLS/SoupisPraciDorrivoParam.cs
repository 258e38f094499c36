/*
 * A small dialog that asks two yes/no questions for the work-list export and returns the answers
 * in param. The constructor creates all controls. Only the OK handler fills param and sets
 * DialogResult to OK, while Storno and Escape close the dialog with Cancel.
 */
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.TiskyExcel.ParametryTiskXLS
{
    /// <summary>
    /// Parametry soupisu prací DORRIVO/RENVEVO do Excelu (SoupisPraciRenvevoSR): param = { tisknout podřízené
    /// řádky, data za celou stavbu }, jak je volající čte (tisk_podrizene, tisk_za_stavbu). Napsáno podle volajícího.
    /// </summary>
    public class SoupisPraciDorrivoParam : Form
    {
        /// <summary>
        /// Empty until OK is pressed. After OK it holds two bools, the subordinate-rows answer
        /// first and the whole-building answer second.
        /// </summary>
        public object[] param = new object[0];

        private readonly IPrvek prvek;
        private CheckBox chBPodrizene;
        private CheckBox chBZaStavbu;

        public SoupisPraciDorrivoParam(IPrvek prvek)
        {
            this.prvek = prvek;
            Text = "Soupis prací";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(300, 110);

            chBPodrizene = new CheckBox();
            chBPodrizene.Text = "Tisknout podřízené řádky";
            chBPodrizene.SetBounds(12, 12, 276, 20);
            chBZaStavbu = new CheckBox();
            chBZaStavbu.Text = "Za celou stavbu";
            chBZaStavbu.SetBounds(12, 38, 276, 20);
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(132, 76, 75, 25);
            btnOK.Click += delegate
            {
                // Both flags are read at the moment OK is clicked, so earlier toggling has no
                // effect of its own.
                param = new object[] { chBPodrizene.Checked, chBZaStavbu.Checked };
                DialogResult = DialogResult.OK;
            };
            Button btnStorno = new Button();
            btnStorno.Text = "Storno";
            btnStorno.SetBounds(213, 76, 75, 25);
            btnStorno.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { chBPodrizene, chBZaStavbu, btnOK, btnStorno });
            AcceptButton = btnOK;
            CancelButton = btnStorno;
        }
    }
}
