using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QuareNia.SdileneCtrls.TextBoxs;

namespace QuareNia.SdileneCtrls
{
    /// <summary>
    /// Pole e-mailu (kontaktní osoby partnera, ucCisPartneriKO): při opuštění ověří text regulárním
    /// výrazem ValidationExpression. Neprázdný text, který mu neodpovídá, obarví barvou ErrorColor
    /// a ukáže ErrorMessage; prázdné pole projde.
    /// </summary>
    public class EmailTextBox : AldemexTextBox
    {
        private string m_ValidationExpression = string.Empty;
        private string m_ErrorMessage = string.Empty;
        private Color m_ErrorColor = Color.Red;
        private Color m_PuvodniBarva = SystemColors.WindowText;
        private bool m_Chyba;

        public EmailTextBox()
        {
            this.txtBox.Validating += new CancelEventHandler(this.txtBox_Validating);
        }

        [DefaultValue("")]
        public string ValidationExpression
        {
            get { return this.m_ValidationExpression; }
            set { this.m_ValidationExpression = value ?? string.Empty; }
        }

        [DefaultValue("")]
        public string ErrorMessage
        {
            get { return this.m_ErrorMessage; }
            set { this.m_ErrorMessage = value ?? string.Empty; }
        }

        public Color ErrorColor
        {
            get { return this.m_ErrorColor; }
            set { this.m_ErrorColor = value; }
        }

        /// <summary>
        /// Text je prázdný nebo odpovídá ValidationExpression.
        /// </summary>
        public bool JePlatny
        {
            get
            {
                string text = this.Text.Trim();
                return text.Length == 0 || this.m_ValidationExpression.Length == 0 || Regex.IsMatch(text, this.m_ValidationExpression);
            }
        }

        private void txtBox_Validating(object sender, CancelEventArgs e)
        {
            if (this.JePlatny)
            {
                if (this.m_Chyba)
                {
                    this.txtBox.ForeColor = this.m_PuvodniBarva;
                    this.m_Chyba = false;
                }
                return;
            }
            if (!this.m_Chyba)
            {
                this.m_PuvodniBarva = this.txtBox.ForeColor;
                this.m_Chyba = true;
            }
            this.txtBox.ForeColor = this.m_ErrorColor;
            if (this.m_ErrorMessage.Length > 0)
                MessageBox.Show(this.m_ErrorMessage, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
