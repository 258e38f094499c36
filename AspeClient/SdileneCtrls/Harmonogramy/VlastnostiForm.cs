using System;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Společné rozvržení dialogů vlastností harmonogramu (milník, přerušení, popisek, vazba, dotaz na posun):
    /// řádky popisek + ovládací prvek pod sebou a tlačítka OK a Storno.
    /// </summary>
    public class VlastnostiForm : AspeClient.Tools.AspeBaseForm
    {
        private readonly TableLayoutPanel mrizka = new TableLayoutPanel();
        protected readonly Button btnOK = new Button();
        protected readonly Button btnStorno = new Button();

        public VlastnostiForm()
        {
            // AspeBaseForm ukládá a obnovuje polohu a velikost pod jménem formuláře: každý dialog má svoje.
            Name = GetType().Name;
            mrizka.ColumnCount = 2;
            mrizka.AutoSize = true;
            mrizka.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mrizka.Location = new Point(8, 8);
            mrizka.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            mrizka.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220));

            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;

            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            CancelButton = btnStorno;
            Controls.Add(mrizka);
            Controls.Add(btnOK);
            Controls.Add(btnStorno);
        }

        /// <summary>Přidá řádek s popiskem a ovládacím prvkem; bez popisku zabere prvek oba sloupce.</summary>
        protected void PridejRadek(string popisek, Control prvek)
        {
            prvek.Dock = DockStyle.Fill;
            if (popisek == null)
            {
                mrizka.Controls.Add(prvek, 0, mrizka.RowCount);
                mrizka.SetColumnSpan(prvek, 2);
            }
            else
            {
                mrizka.Controls.Add(new Label { Text = popisek, AutoSize = true, Anchor = AnchorStyles.Left }, 0, mrizka.RowCount);
                mrizka.Controls.Add(prvek, 1, mrizka.RowCount);
            }
            mrizka.RowCount++;
        }

        /// <summary>Tlačítko barvy: ukazuje barvu a po kliknutí ji nechá vybrat.</summary>
        protected Button PridejBarvu(string popisek, Color barva)
        {
            Button tlacitko = new Button();
            tlacitko.BackColor = barva;
            tlacitko.Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = tlacitko.BackColor;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        tlacitko.BackColor = dialog.Color;
                }
            };
            PridejRadek(popisek, tlacitko);
            return tlacitko;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Size velikost = mrizka.GetPreferredSize(Size.Empty);
            btnOK.Location = new Point(8 + velikost.Width - 2 * btnOK.Width - 8, 16 + velikost.Height);
            btnStorno.Location = new Point(8 + velikost.Width - btnStorno.Width, 16 + velikost.Height);
            ClientSize = new Size(velikost.Width + 16, velikost.Height + btnOK.Height + 24);
        }

        /// <summary>Dialog se zavře s OK, jen když Zkontroluj projde.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Zkontroluj())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected virtual bool Zkontroluj()
        {
            return true;
        }
    }
}
