using System;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Potvrzení mazání ve stromech (rozpočet 029, realizace a dodatky 028, ZBV 035): smazat vybraný prvek, nebo
    /// všechny řádky označené v seznamu (jejich značky vypíše). Bylo-li mazání spuštěno ze seznamu (ne ze záložky
    /// údajů) a je co mazat hromadně, je předvoleno hromadné. smazat = potvrzeno (DialogResult.OK), smazatMnoho =
    /// mazat označené. Napsáno podle volajících (jinde ve stromu není).
    /// </summary>
    public class Mazani : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>Uživatel mazání potvrdil.</summary>
        public bool smazat;

        /// <summary>Mazat všechny označené řádky, ne jen vybraný prvek.</summary>
        public bool smazatMnoho;

        private readonly RadioButton rbVybrany = new RadioButton();
        private readonly RadioButton rbOznacene = new RadioButton();
        private readonly ListBox lbZnacky = new ListBox();
        private readonly Button btnSmazat = new Button();
        private readonly Button btnStorno = new Button();

        public Mazani(string popis, bool lzeMnoho, bool zUdaju)
            : this(popis, null, lzeMnoho, zUdaju)
        {
        }

        /// <summary>Mazání ze záložky údajů (dodatky 029).</summary>
        public Mazani(string popis, bool lzeMnoho)
            : this(popis, null, lzeMnoho, true)
        {
        }

        public Mazani(string popis, string[] znacky, bool lzeMnoho, bool zUdaju)
        {
            Text = "Smazat";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, lzeMnoho ? 260 : 110);

            rbVybrany.Text = "Smazat: " + popis;
            rbVybrany.SetBounds(12, 12, 396, 22);
            rbOznacene.Text = "Smazat všechny označené";
            rbOznacene.SetBounds(12, 40, 396, 22);
            rbOznacene.Visible = rbOznacene.Enabled = lzeMnoho;
            lbZnacky.SetBounds(30, 66, 378, 150);
            lbZnacky.Visible = lzeMnoho;
            if (znacky != null)
                lbZnacky.Items.AddRange(znacky);
            rbOznacene.Checked = lzeMnoho && !zUdaju;
            rbVybrany.Checked = !rbOznacene.Checked;

            btnSmazat.Text = "Smazat";
            btnSmazat.DialogResult = DialogResult.OK;
            btnSmazat.SetBounds(ClientSize.Width - 172, ClientSize.Height - 35, 75, 25);
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(ClientSize.Width - 87, ClientSize.Height - 35, 75, 25);
            Controls.AddRange(new Control[] { rbVybrany, rbOznacene, lbZnacky, btnSmazat, btnStorno });
            AcceptButton = btnSmazat;
            CancelButton = btnStorno;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            smazat = DialogResult == DialogResult.OK;
            smazatMnoho = smazat && rbOznacene.Checked;
            base.OnFormClosed(e);
        }
    }
}
