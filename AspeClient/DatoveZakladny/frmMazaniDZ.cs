using System;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Potvrzení smazání datové základny (FormDZ, příkaz Odstranit na uzlu datové základny):
    /// ukáže popis základny (popisDZ) a nabídne smazat i její kalkulační vzorec (SmazatKV).
    /// Ano = DialogResult.Yes, Ne = DialogResult.No.
    /// </summary>
    public class frmMazaniDZ : AspeBaseForm
    {
        /// <summary>Popis mazané základny (VratPopisDoStromu), ukáže se v otázce.</summary>
        public string popisDZ = "";
        private Label lblOtazka;
        private CheckBox chbSmazatKV;
        private Button btnAno;
        private Button btnNe;

        public frmMazaniDZ()
        {
            this.lblOtazka = new Label();
            this.chbSmazatKV = new CheckBox();
            this.btnAno = new Button();
            this.btnNe = new Button();
            this.SuspendLayout();
            this.lblOtazka.SetBounds(12, 12, 376, 40);
            this.chbSmazatKV.SetBounds(12, 58, 376, 22);
            this.chbSmazatKV.Text = "Smazat i kalkulační vzorec datové základny";
            this.btnAno.SetBounds(212, 92, 85, 26);
            this.btnAno.Text = "Ano";
            this.btnAno.DialogResult = DialogResult.Yes;
            this.btnNe.SetBounds(303, 92, 85, 26);
            this.btnNe.Text = "Ne";
            this.btnNe.DialogResult = DialogResult.No;
            this.Controls.AddRange(new Control[] { this.lblOtazka, this.chbSmazatKV, this.btnAno, this.btnNe });
            this.AcceptButton = this.btnAno;
            this.CancelButton = this.btnNe;
            this.ClientSize = new System.Drawing.Size(400, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Odstranit datovou základnu";
            this.Load += new EventHandler(this.frmMazaniDZ_Load);
            this.ResumeLayout(false);
        }

        /// <summary>Smazat s datovou základnou i její kalkulační vzorec.</summary>
        public bool SmazatKV
        {
            get { return this.chbSmazatKV.Checked; }
        }

        private void frmMazaniDZ_Load(object sender, EventArgs e)
        {
            this.lblOtazka.Text = string.Format("Opravdu odstranit datovou základnu {0}?", this.popisDZ);
        }
    }
}
