/*
 * Wizard header with a bold step title above a text that fills the rest. Caption and Content read
 * and write the two labels directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.DatoveZakladny.komponenty
{
    /// <summary>
    /// Záhlaví průvodce (importNahrada): tučný nadpis kroku (Caption) a pod ním vysvětlující text
    /// (Content).
    /// </summary>
    public class hlavickaDialogu : UserControl
    {
        private readonly Label lblCaption;
        private readonly Label lblContent;

        public hlavickaDialogu()
        {
            this.lblCaption = new Label();
            this.lblContent = new Label();
            this.lblCaption.Dock = DockStyle.Top;
            this.lblCaption.Height = 22;
            // The bold font is built from the control's font at construction time, so a later
            // change of the control's font does not reach the title.
            this.lblCaption.Font = new Font(this.Font, FontStyle.Bold);
            this.lblContent.Dock = DockStyle.Fill;
            this.Controls.Add(this.lblContent);
            // Added last so it docks first at the top, and the content label fills the space below
            // it.
            this.Controls.Add(this.lblCaption);
            this.Height = 60;
        }

        public string Caption
        {
            get { return this.lblCaption.Text; }
            set { this.lblCaption.Text = value; }
        }

        public string Content
        {
            get { return this.lblContent.Text; }
            set { this.lblContent.Text = value; }
        }
    }
}
