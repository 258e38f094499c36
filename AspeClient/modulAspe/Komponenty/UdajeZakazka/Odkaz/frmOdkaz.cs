using System;
using System.Text;
using System.Windows.Forms;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.Odkaz
{
   ///<summary>
   ///<para>Formulář pro přípravu odkazu na URL.</para>
   ///</summary>
   ///<seealso cref="System.Windows.Forms.Form" />
   public partial class frmOdkaz : Form
   {
      ///<summary>Vrací text odkazu.</summary>
      ///<returns>Vrací text odkazu.</returns>
      public string AddressText
      {
         get { return aspeTextBoxText.Text; }
      }

      ///<summary>Vrací adresu odkazu.</summary>
      ///<returns>Vrací adresu odkazu.</returns>
      public string Address
      {
         get { return aspeTextBoxAddress.Text; }
      }

      ///<summary>
      ///<para>Konstruktor.</para>
      ///</summary>
      public frmOdkaz()
      {
         InitializeComponent();
      }

      ///<summary>
      ///<para>Konstruktor.</para>
      ///</summary>
      ///<param name="odkazText">Text odkazu.</param>
      ///<param name="odkazUrl">Adresa odkazu.</param>
      public frmOdkaz(string odkazText, string odkazUrl)
      {
         InitializeComponent();

         aspeTextBoxText.Text = odkazText;
         aspeTextBoxAddress.Text = odkazUrl;
      }

      private void buttonSave_Click(object sender, EventArgs e)
      {
         // Whitespace-only counts as empty here, but the later checks compare with string.Empty
         // exactly, so text " " with address " " reaches the else branch and shows no message.
         if ((!string.IsNullOrWhiteSpace(aspeTextBoxText.Text)) &&
             (!string.IsNullOrWhiteSpace(aspeTextBoxAddress.Text)))
         {
            if (!aspeTextBoxAddress.Text.Contains("://") && !aspeTextBoxAddress.Text.Contains(@"\\"))
            {
               StringBuilder address = new StringBuilder();
               address.Append("http://");
               address.Append(aspeTextBoxAddress.Text);
               aspeTextBoxAddress.Text = address.ToString();
            }

            // The box is rewritten before closing, so Address returns the completed URL.
            DialogResult = DialogResult.OK;
            Close();
         }
         else if (aspeTextBoxText.Text == string.Empty && aspeTextBoxAddress.Text == string.Empty)
         {
            // Callers must handle OK with both values empty.
            DialogResult = DialogResult.OK;
            Close();
         }
         else
         {
            if (aspeTextBoxText.Text == string.Empty)
               MessageBox.Show("Text nesmí být prázdný!", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (aspeTextBoxAddress.Text == string.Empty)
               MessageBox.Show("Adresa nesmí být prázdná!", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      private void buttonCancel_Click(object sender, EventArgs e)
      {
         DialogResult = DialogResult.Cancel;
         Close();
      }
   }
}
