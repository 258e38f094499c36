/*
 * A modal error dialog: a message label above a read-only details box, a button that shows or
 * hides that box, and an OK button. Everything is laid out in fixed pixels for a 520×300 client
 * area. Anchors make resizing stretch the message, grow the details box and keep the buttons in
 * the bottom corners.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.SdileneCtrls.Forms
{
    /// <summary>
    /// Chybové hlášení s podrobnostmi (neprovedený export po kontrole dat, nevalidní soubor importu): titulek,
    /// zpráva a pod ní podrobný text k přečtení a zkopírování; podrobnosti se ukážou hned, nebo až tlačítkem.
    /// Napsáno podle volajících (019 importy, 029 a 035 exporty).
    /// </summary>
    public class MsgBoxError : AspeClient.Tools.AspeBaseForm
    {
        private readonly Label lblZprava = new Label();
        private readonly TextBox txtPodrobnosti = new TextBox();
        private readonly Button btnPodrobnosti = new Button();
        private readonly Button btnOK = new Button();

        public MsgBoxError(string titulek, string zprava, string podrobnosti, bool zobrazitPodrobnosti)
        {
            Text = titulek;
            StartPosition = FormStartPosition.CenterParent;
            // Dialog window: centered on its parent, with no minimize button, no maximize button
            // and no taskbar entry.
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(520, 300);

            lblZprava.Text = zprava;
            lblZprava.SetBounds(12, 12, 496, 40);
            lblZprava.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtPodrobnosti.Multiline = true;
            txtPodrobnosti.ReadOnly = true;
            txtPodrobnosti.ScrollBars = ScrollBars.Both;
            // No wrapping, plus both scroll bars, keeps long detail lines whole and readable by
            // scrolling.
            txtPodrobnosti.WordWrap = false;
            txtPodrobnosti.Text = podrobnosti;
            txtPodrobnosti.SetBounds(12, 58, 496, 196);
            txtPodrobnosti.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Hidden details still keep their space; the button only toggles visibility.
            txtPodrobnosti.Visible = zobrazitPodrobnosti;
            btnPodrobnosti.Text = "Podrobnosti";
            btnPodrobnosti.SetBounds(12, 264, 100, 25);
            btnPodrobnosti.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnPodrobnosti.Click += delegate { txtPodrobnosti.Visible = !txtPodrobnosti.Visible; };
            btnOK.Text = "OK";
            // Closes the dialog with OK when it is shown modally.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(433, 264, 75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { lblZprava, txtPodrobnosti, btnPodrobnosti, btnOK });
            // Enter and Esc both close the dialog through the single OK button.
            AcceptButton = btnOK;
            CancelButton = btnOK;
        }
    }
}
