using System;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.MR.xgrid
{
    /// <summary>
    /// Vyhledávací pole hlavního okna: text hledaného výrazu a tlačítka na předchozí (ZmenenoMinus)
    /// a další (ZmenenoPlus) nalezený prvek. Modul při hledání nastavuje celek (počet nalezených)
    /// a aktualniPozice (1 … celek); pocty je text „pozice/celek“ zobrazený u pole.
    /// </summary>
    public class Hledani : UserControl
    {
        public TextBox box;
        private Button btnPredchozi;
        private Button btnDalsi;
        private Label lblPocty;

        /// <summary>Počet nalezených prvků.</summary>
        public int celek;

        /// <summary>Pořadí právě zobrazeného nalezeného prvku (1 … celek, 0 = žádný).</summary>
        public int aktualniPozice;

        public event EventHandler ZmenenoPlus;
        public event EventHandler ZmenenoMinus;

        public Hledani()
        {
            box = new TextBox() { Location = new Point(2, 2), Width = 150 };
            btnPredchozi = new Button() { Text = "<", Location = new Point(154, 1), Size = new Size(24, 22) };
            btnDalsi = new Button() { Text = ">", Location = new Point(180, 1), Size = new Size(24, 22) };
            lblPocty = new Label() { Location = new Point(208, 5), AutoSize = true };
            btnPredchozi.Click += (s, e) => { if (ZmenenoMinus != null) ZmenenoMinus(this, e); };
            btnDalsi.Click += (s, e) => { if (ZmenenoPlus != null) ZmenenoPlus(this, e); };
            box.KeyDown += box_KeyDown;
            box.TextChanged += (s, e) => doPuvodnihoStavu();
            Controls.AddRange(new Control[] { box, btnPredchozi, btnDalsi, lblPocty });
            Size = new Size(260, 26);
        }

        /// <summary>Hledaný výraz (text pole bez okrajových mezer).</summary>
        public string hledanyVyraz
        {
            get { return box.Text.Trim(); }
        }

        /// <summary>Text s pořadím nalezeného prvku.</summary>
        public string pocty
        {
            get { return lblPocty.Text; }
            set { lblPocty.Text = value; }
        }

        /// <summary>Zruší výsledek hledání (nové hledání začne od začátku).</summary>
        public void doPuvodnihoStavu()
        {
            celek = 0;
            aktualniPozice = 0;
            pocty = "";
        }

        private void box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                if (e.Shift)
                {
                    if (ZmenenoMinus != null) ZmenenoMinus(this, EventArgs.Empty);
                }
                else if (ZmenenoPlus != null)
                {
                    ZmenenoPlus(this, EventArgs.Empty);
                }
            }
        }
    }
}
