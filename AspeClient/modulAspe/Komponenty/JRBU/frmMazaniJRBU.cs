using System;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
    /// <summary>
    /// Potvrzení smazání JRBU (UdajeZakazka_Rozpocet: vypnutí volby "používat JRBU" na variantě,
    /// která JRBU má). Nabídne smazat i podřízené dodatky (SmazPodrizene); jinak se dodatky
    /// ponechají a jen se odpojí (modulAspe.SmazJRBUVarianty, _nechatDod). OK = smazat, Cancel = nemazat.
    /// </summary>
    public class frmMazaniJRBU : AspeBaseForm
    {
        private Label lblOtazka;
        private CheckBox chbSmazatPodrizene;
        private Button btnOK;
        private Button btnStorno;

        /// <param name="jedenJRBU">true: maže se jeden JRBU, false: všechny JRBU varianty.</param>
        public frmMazaniJRBU(bool jedenJRBU)
        {
            this.lblOtazka = new Label();
            this.chbSmazatPodrizene = new CheckBox();
            this.btnOK = new Button();
            this.btnStorno = new Button();
            this.SuspendLayout();
            this.lblOtazka.SetBounds(12, 12, 376, 40);
            this.lblOtazka.Text = jedenJRBU ? "Opravdu smazat vybraný JRBU?" : "Varianta obsahuje JRBU. Opravdu smazat všechny JRBU varianty?";
            this.chbSmazatPodrizene.SetBounds(12, 58, 376, 22);
            this.chbSmazatPodrizene.Text = "Smazat i podřízené dodatky";
            this.btnOK.SetBounds(212, 92, 85, 26);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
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
            this.Text = "Smazat JRBU";
            this.ResumeLayout(false);
        }

        /// <summary>Smazat s JRBU i podřízené dodatky.</summary>
        public bool SmazPodrizene()
        {
            return this.chbSmazatPodrizene.Checked;
        }
    }
}
