/*
 * Asks whether to delete one building change, or every change of the variant when the code is -1,
 * and on OK makes one server call on the variant: with the checkbox ticked the deletion that also
 * removes the related addenda, otherwise the one that keeps them. Storno closes the dialog with
 * Cancel and calls nothing.
 */
using System;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
    /// <summary>
    /// Smazání změn stavby (dialog převzatý z frmMazaniJRBU; UdajeZakazka_Rozpocet: vypnutí volby
    /// "používat změny stavby"). kodZmenyStavby -1 = všechny změny stavby varianty. Na OK smaže
    /// změny stavby na serveru: se zaškrtnutím i s jejich dodatky (SmazZmenyStavbyVcetneZmenNaObjektech),
    /// jinak dodatky ponechá a jen je odpojí (SmazZmenyStavby).
    /// </summary>
    public class frmMazaniZmenStavby : AspeBaseForm
    {
        private IVarianta var;
        private int kodZmenyStavby;
        private Label lblOtazka;
        private CheckBox chbSmazatPodrizene;
        private Button btnOK;
        private Button btnStorno;

        public frmMazaniZmenStavby(IVarianta _var, int _kodZmenyStavby)
        {
            this.var = _var;
            this.kodZmenyStavby = _kodZmenyStavby;
            this.lblOtazka = new Label();
            this.chbSmazatPodrizene = new CheckBox();
            this.btnOK = new Button();
            this.btnStorno = new Button();
            this.SuspendLayout();
            this.lblOtazka.SetBounds(12, 12, 376, 40);
            // The code -1 picks the wording for all changes of the variant.
            this.lblOtazka.Text = _kodZmenyStavby == -1 ? "Opravdu smazat všechny změny stavby varianty?" : "Opravdu smazat vybranou změnu stavby?";
            this.chbSmazatPodrizene.SetBounds(12, 58, 376, 22);
            this.chbSmazatPodrizene.Text = "Smazat i podřízené dodatky";
            this.btnOK.SetBounds(212, 92, 85, 26);
            this.btnOK.Text = "OK";
            // OK has no DialogResult of its own, so Enter or a click runs btnOK_Click instead of
            // closing the dialog at once.
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnStorno.SetBounds(303, 92, 85, 26);
            this.btnStorno.Text = "Storno";
            this.btnStorno.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { this.lblOtazka, this.chbSmazatPodrizene, this.btnOK, this.btnStorno });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnStorno;
            this.ClientSize = new System.Drawing.Size(400, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Smazat změny stavby";
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.chbSmazatPodrizene.Checked)
                this.var.SmazZmenyStavbyVcetneZmenNaObjektech(this.kodZmenyStavby);
            else
                this.var.SmazZmenyStavby(this.kodZmenyStavby);
            // Set last, so the dialog closes with OK only after the server deletion has returned.
            this.DialogResult = DialogResult.OK;
        }
    }
}
