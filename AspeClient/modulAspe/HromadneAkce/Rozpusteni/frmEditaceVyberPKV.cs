using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe.HromadneAkce.Rozpusteni
{
    /// <summary>
    /// Výběr PKV do dělence nebo dělitele koeficientu rozpuštění (frmRozpusteniGARROLIX): seznam PKV
    /// (znacka, nazev); zaškrtnuté jsou ty, jejichž symbol [znacka] výraz obsahuje. CompileChecked složí
    /// ze zaškrtnutých součet symbolů, jak ho vyhodnocuje VyhodnotVzorec ("[A]+[B]").
    /// </summary>
    public class frmEditaceVyberPKV : AspeBaseForm
    {
        private readonly CheckedListBox seznam = new CheckedListBox { CheckOnClick = true };

        public frmEditaceVyberPKV()
        {
            Text = "Výběr PKV";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new Size(380, 360);
            seznam.SetBounds(12, 12, 356, 300);
            seznam.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(212, 325, 75, 23) };
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Bounds = new Rectangle(293, 325, 75, 23) };
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] { seznam, buttonOK, buttonStorno });
        }

        /// <summary>Naplní seznam PKV a zaškrtne ty, jejichž [znacka] stojí ve výrazu.</summary>
        public void InitChecked(string vyraz, DataTable pkv)
        {
            seznam.Items.Clear();
            vyraz = vyraz ?? string.Empty;
            foreach (DataRow r in pkv.Rows)
            {
                string znacka = r["znacka"].ToString().Trim();
                string popis = pkv.Columns.Contains("nazev") ? znacka + " - " + r["nazev"].ToString().Trim() : znacka;
                seznam.Items.Add(new PolozkaPKV(znacka, popis), vyraz.Contains("[" + znacka + "]"));
            }
        }

        /// <summary>Součet symbolů zaškrtnutých PKV; prázdný, když není zaškrtnuto nic.</summary>
        public string CompileChecked()
        {
            List<string> symboly = new List<string>();
            foreach (PolozkaPKV p in seznam.CheckedItems)
                symboly.Add("[" + p.Znacka + "]");
            return string.Join("+", symboly.ToArray());
        }

        private class PolozkaPKV
        {
            public readonly string Znacka;
            private readonly string popis;

            public PolozkaPKV(string znacka, string popis)
            {
                Znacka = znacka;
                this.popis = popis;
            }

            public override string ToString()
            {
                return popis;
            }
        }
    }
}
