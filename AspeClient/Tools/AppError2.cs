/*
 * Shows an exception in a fixed-size modal window built entirely in code, with the message on top
 * and the full exception text below. The caller passes the exception to ShowDialog(Exception) and
 * reads the result: Abort for Ukončit, Ignore for Pokračovat.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Tools
{
    /// <summary>
    /// Okno výskytu chyby: zpráva chyby, podrobnosti (celý výpis) a volba Ukončit (Abort)
    /// nebo Pokračovat (Ignore).
    /// </summary>
    public class AppError2 : Form
    {
        private Label lblZprava;
        private TextBox tbPodrobnosti;
        private Button btnUkoncit;
        private Button btnPokracovat;

        public AppError2()
        {
            Text = Resource.VratString("resource_MF", "strAppErrorTitulek");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(520, 300);

            lblZprava = new Label() { Location = new Point(12, 12), Size = new Size(496, 48) };
            // WordWrap off with both scroll bars keeps each stack trace line whole; long lines are
            // scrolled sideways instead of wrapped.
            tbPodrobnosti = new TextBox()
            {
                Location = new Point(12, 66), Size = new Size(496, 186), Multiline = true,
                ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false
            };
            btnUkoncit = new Button()
            {
                Text = Resource.VratString("resource_MF", "strAppErrorUkoncit"), DialogResult = DialogResult.Abort,
                Location = new Point(326, 262), Size = new Size(88, 26)
            };
            btnPokracovat = new Button()
            {
                Text = Resource.VratString("resource_MF", "strAppErrorPokracovat"), DialogResult = DialogResult.Ignore,
                Location = new Point(420, 262), Size = new Size(88, 26)
            };
            Controls.AddRange(new Control[] { lblZprava, tbPodrobnosti, btnUkoncit, btnPokracovat });
            // Enter returns Ignore and Esc returns Abort, the DialogResult values set on the
            // matching buttons.
            AcceptButton = btnPokracovat;
            CancelButton = btnUkoncit;
        }

        public DialogResult ShowDialog(Exception chyba)
        {
            lblZprava.Text = chyba.Message;
            // Line feeds are turned into Environment.NewLine because the multiline TextBox breaks
            // lines on that sequence; a null exception throws here, before the window opens.
            tbPodrobnosti.Text = chyba.ToString().Replace("\n", Environment.NewLine);
            return ShowDialog();
        }
    }
}
