/*
 * Provides a dialog where the user picks the client culture and the background colours of the five
 * row types. The constructor builds every control in code. It fills the language list from the
 * server plus the current culture, and takes colours from the stored colorsConfig value or,
 * failing that, from the shared AspeColors entries. Only ok_Click saves anything. A different
 * language goes to keyCulture and raises JazykZmenen. The colours go to colorsConfig and are also
 * copied back into AspeColors. Storno writes nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient
{
    /// <summary>
    /// Parametry klienta: jazyk (uložený klíč keyCulture, platí po novém spuštění) a barvy
    /// řádků stromů (colorsConfig, platí hned).
    /// </summary>
    public class frmParametry : AspeBaseForm
    {
        /// <summary>Barvy typů řádků, ukládané do konfigurace.</summary>
        [Serializable]
        public struct ColorsConfig
        {
            /// <summary>
            /// The field order here matches the popisy labels and the btnBarvy indices 0 to 4 in
            /// the constructor and in ok_Click.
            /// </summary>
            public Color Varianta;
            public Color Object;
            public Color StavebniDil;
            public Color PolozkaRozpoctu;
            public Color Ostatni;
        }

        private ComboBox cbJazyk;
        /// <summary>
        /// There are five buttons, and each button's BackColor holds the colour chosen so far for
        /// its row type.
        /// </summary>
        private Button[] btnBarvy;
        private ColorsConfig _barvy;
        /// <summary>
        /// This flag becomes true only in ok_Click, and only when a non-empty culture different
        /// from the current one was saved.
        /// </summary>
        private bool _jazykZmenen;

        /// <summary>Zda uživatel změnil jazyk.</summary>
        public bool JazykZmenen
        {
            get { return _jazykZmenen; }
        }

        public frmParametry()
        {
            Text = "Parametry";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(320, 250);

            Controls.Add(new Label() { Text = "Jazyk", Location = new Point(12, 15), AutoSize = true });
            cbJazyk = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 12), Width = 178 };
            Controls.Add(cbJazyk);
            NactiJazyky();

            object ulozene = Konfigurace.VratKonfiguraci("colorsConfig");
            // If nothing is stored under colorsConfig, or the stored value is of another type, the
            // colours come from the current shared AspeColors.
            if (ulozene is ColorsConfig)
            {
                _barvy = (ColorsConfig)ulozene;
            }
            else
            {
                _barvy.Varianta = SdileneObjekty.AspeColors.Varinata.BackColor;
                _barvy.Object = SdileneObjekty.AspeColors.Objekt.BackColor;
                _barvy.StavebniDil = SdileneObjekty.AspeColors.StavebniDil.BackColor;
                _barvy.PolozkaRozpoctu = SdileneObjekty.AspeColors.PolozkaRozpoctu.BackColor;
                _barvy.Ostatni = SdileneObjekty.AspeColors.Ostani.BackColor;
            }

            string[] popisy = { "Varianta", "Objekt", "Stavební díl", "Položka rozpočtu", "Ostatní" };
            // This array must keep the same order as popisy, because button i shows barvy[i].
            Color[] barvy = { _barvy.Varianta, _barvy.Object, _barvy.StavebniDil, _barvy.PolozkaRozpoctu, _barvy.Ostatni };
            btnBarvy = new Button[popisy.Length];
            for (int i = 0; i < popisy.Length; i++)
            {
                Controls.Add(new Label() { Text = popisy[i], Location = new Point(12, 50 + i * 30), AutoSize = true });
                // Rows are 30 pixels apart, so i = 0 sits at y 45 and i = 4 at y 165, above the OK
                // row at 214.
                btnBarvy[i] = new Button() { BackColor = barvy[i], Location = new Point(130, 45 + i * 30), Size = new Size(60, 24) };
                btnBarvy[i].Click += btnBarva_Click;
                Controls.Add(btnBarvy[i]);
            }

            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(140, 214), Size = new Size(80, 26) };
            Button storno = new Button() { Text = "Storno", DialogResult = DialogResult.Cancel, Location = new Point(228, 214), Size = new Size(80, 26) };
            // OK is also the AcceptButton, so pressing Enter runs this handler as well. Closing by
            // Storno or Escape skips it.
            ok.Click += ok_Click;
            Controls.Add(ok);
            Controls.Add(storno);
            AcceptButton = ok;
            CancelButton = storno;
        }

        private void NactiJazyky()
        {
            string aktualni = SdileneObjekty.VratAktualniCulture();
            try
            {
                if (SdileneObjekty.AspeServer != null)
                {
                    DataSet ds = SdileneObjekty.AspeServer.SeznamJazyku();
                    // Each row's id value becomes one combo item.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                        cbJazyk.Items.Add(dr["id"].ToString());
                }
            }
            catch (Exception)
            {
            }
            // If the server list fails or lacks the current culture, the current culture is still
            // added and selected, so SelectedItem is never empty here.
            if (!cbJazyk.Items.Contains(aktualni))
                cbJazyk.Items.Add(aktualni);
            cbJazyk.SelectedItem = aktualni;
        }

        /// <summary>
        /// All five colour buttons share this handler, and the choice is kept only on the button
        /// until OK is pressed.
        /// </summary>
        private void btnBarva_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = b.BackColor;
                // If the dialog is cancelled, the button keeps its previous colour.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    b.BackColor = dlg.Color;
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            string jazyk = cbJazyk.SelectedItem as string;
            // Re-selecting the current culture neither saves it nor sets the flag.
            if (!string.IsNullOrEmpty(jazyk) && jazyk != SdileneObjekty.VratAktualniCulture())
            {
                Konfigurace.ZapisKonfiguraci("keyCulture", jazyk, false);
                _jazykZmenen = true;
            }

            // The indices follow the constructor's order, from Varianta at 0 to Ostatni at 4.
            _barvy.Varianta = btnBarvy[0].BackColor;
            _barvy.Object = btnBarvy[1].BackColor;
            _barvy.StavebniDil = btnBarvy[2].BackColor;
            _barvy.PolozkaRozpoctu = btnBarvy[3].BackColor;
            _barvy.Ostatni = btnBarvy[4].BackColor;
            Konfigurace.ZapisKonfiguraci("colorsConfig", _barvy, true);
            // Writing to the shared AspeColors applies the new colours at once, without waiting
            // for a restart.
            SdileneObjekty.AspeColors.Varinata.BackColor = _barvy.Varianta;
            SdileneObjekty.AspeColors.Objekt.BackColor = _barvy.Object;
            SdileneObjekty.AspeColors.StavebniDil.BackColor = _barvy.StavebniDil;
            SdileneObjekty.AspeColors.PolozkaRozpoctu.BackColor = _barvy.PolozkaRozpoctu;
            SdileneObjekty.AspeColors.Ostani.BackColor = _barvy.Ostatni;
        }
    }
}
