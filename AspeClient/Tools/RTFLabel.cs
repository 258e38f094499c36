using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Tools
{
    /// <summary>
    /// Popisek s formátovaným textem (RichTextBox jen pro čtení): text se skládá po částech
    /// tučně a obyčejně.
    /// </summary>
    public class RTFLabel : RichTextBox
    {
        /// <summary>Připojí text tučným písmem.</summary>
        public void AppendBold(string text)
        {
            Pripoj(text, FontStyle.Bold);
        }

        /// <summary>Připojí text obyčejným písmem.</summary>
        public void AppendRegular(string text)
        {
            Pripoj(text, FontStyle.Regular);
        }

        private void Pripoj(string text, FontStyle styl)
        {
            SelectionStart = TextLength;
            SelectionLength = 0;
            SelectionFont = new Font(Font, styl);
            SelectedText = text;
        }
    }
}
