using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    /// <summary>
    /// Technická specifikace položky rozpočtu (r_polozky.specifikace) jako víceřádkový text. Panel položky ho
    /// vytváří (ucPRUdaje.ucTechSpec2); specifikaci samu upravuje v popisu (aspeDescriptionDDP1) a v okně poznámky.
    /// </summary>
    public class ucTechSpec : AspeBaseControl
    {
        /// <summary>Text specifikace.</summary>
        public TextBox textBoxSpecifikace;

        public ucTechSpec()
        {
            textBoxSpecifikace = new TextBox();
            SuspendLayout();
            textBoxSpecifikace.Multiline = true;
            textBoxSpecifikace.ScrollBars = ScrollBars.Vertical;
            textBoxSpecifikace.Dock = DockStyle.Fill;
            Controls.Add(textBoxSpecifikace);
            Name = "ucTechSpec";
            ResumeLayout(false);
        }
    }
}
