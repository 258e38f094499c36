using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulAspe
{
    /// <summary>
    /// Potvrzení mazání útvaru, stavby nebo varianty ve stromu Aspe (StromUtvary): dialog mazání (038 Mazani)
    /// s počtem označených prvků a, má-li mazaná stavba vlastní kalkulační vzorce a vzorce SR
    /// (PretestPouzitychMatricKVSR), volbou smazat je také. zDetailu: mazání spuštěné ze záložky detailu
    /// předvolí vybraný prvek. smazatVzorce platí jen s potvrzeným mazáním.
    /// </summary>
    public class MazaniSPotvrzenim : AspeClient.SdileneCtrls.Mazani
    {
        /// <summary>Smazat i vzorce KV a SR mazaných staveb.</summary>
        public bool smazatVzorce;

        private readonly CheckBox chbVzorce = new CheckBox();

        public MazaniSPotvrzenim(string popis, bool lzeMnoho, bool pouziteVzorce, int pocetOznacenych, bool zDetailu)
            : base(popis, lzeMnoho ? new string[] { "Označeno: " + pocetOznacenych } : null, lzeMnoho, zDetailu)
        {
            if (pouziteVzorce)
            {
                // Tlačítka dialogu se posunou o řádek níž, volba vzorců je na jejich místě.
                int y = ClientSize.Height - 35;
                ClientSize = new Size(ClientSize.Width, ClientSize.Height + 26);
                foreach (Control c in Controls)
                    if (c is Button)
                        c.Top += 26;
                chbVzorce.Text = "Smazat i kalkulační vzorce a vzorce SR stavby";
                chbVzorce.SetBounds(12, y, 396, 22);
                Controls.Add(chbVzorce);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            smazatVzorce = smazat && chbVzorce.Checked;
        }
    }
}
