using System.Drawing;
using System.Windows.Forms;

namespace AspeClient
{
    /// <summary>
    /// Okno s delším textem zprávy (seznam položek apod.), který lze označit a zkopírovat.
    /// Napsáno podle volajících (MenuTisk.SepisNeKategorizovanePolozky, hlášení stromů 019, 028, 035).
    /// </summary>
    public class MsgTextBox : Tools.AspeBaseForm
    {
        private readonly TextBox textZpravy;
        private readonly Button buttonOK;

        public MsgTextBox()
        {
            textZpravy = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(textZpravy);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            CancelButton = buttonOK;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(700, 500);
        }

        /// <summary>Ukáže text zprávy s titulkem; neproporcionalniPismo zarovná sloupce textu (029 volá bez něj: proporcionální).</summary>
        public DialogResult ShowDialog(string titulek, string text, bool neproporcionalniPismo = false)
        {
            Text = titulek;
            textZpravy.Text = (text ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            if (neproporcionalniPismo)
                textZpravy.Font = new Font(FontFamily.GenericMonospace, textZpravy.Font.Size);
            textZpravy.Select(0, 0);
            return ShowDialog();
        }

        /// <summary>Ukáže řádky zprávy (hlášení hromadných akcí stromů: mazání, domeřka ZBV) s titulkem.</summary>
        public DialogResult ShowDialog(string titulek, string[] radky)
        {
            return ShowDialog(titulek, string.Join("\r\n", radky ?? new string[0]), false);
        }

        /// <summary>
        /// Ukáže zprávu nad seznamem řádků (řádky null vynechá, prázdné nechá jako oddělovač),
        /// tlačítko s textem textTlacitka; zalomit zalamuje dlouhé řádky.
        /// Napsáno podle volajícího (frmSFDIutvar2.KontrolaStaveb).
        /// </summary>
        public DialogResult ShowDialog(string zprava, string[] radky, bool neproporcionalniPismo, string textTlacitka, bool zalomit)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(zprava);
            sb.AppendLine();
            if (radky != null)
                foreach (string r in radky)
                    if (r != null)
                        sb.AppendLine(r);
            if (!string.IsNullOrEmpty(textTlacitka))
                buttonOK.Text = textTlacitka;
            textZpravy.WordWrap = zalomit;
            return ShowDialog("Aspe", sb.ToString(), neproporcionalniPismo);
        }
    }
}

namespace AspeClient.SdileneCtrls.Forms
{
    /// <summary>Okno zprávy pod jménem, pod kterým je volají stromy modulů (019, 028, 035): AspeClient.MsgTextBox.</summary>
    public class MsgTextBox : AspeClient.MsgTextBox
    {
    }
}
