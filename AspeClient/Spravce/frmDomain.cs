/*
 * Lets the user pick or type a Windows account. On load it queries the current domain's directory
 * for user accounts and lists their sAMAccountName values sorted. Selecting one fills the text box
 * with the domain and name, and double-click or OK accepts. UserText returns the trimmed text box
 * content. If the directory query fails, the list keeps whatever was added before the failure and
 * typing remains possible.
 */
using System;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Spravce
{
    /// <summary>
    /// Výběr účtu Windows pro přihlašování do Aspe (WinUsersControl): seznam uživatelských účtů
    /// domény počítače (adresář LDAP, sAMAccountName) nebo ručně zapsaný účet. UserText vrátí
    /// účet ve tvaru DOMENA\jmeno. Bez dostupné domény zůstane jen ruční zápis.
    /// </summary>
    public class frmDomain : AspeClient.Tools.AspeBaseForm
    {
        private ListBox lbUcty;
        private TextBox tbUcet;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Read once at construction and used for the window title, the text box prefix and every
        /// selected entry.
        /// </summary>
        private readonly string domena = Environment.UserDomainName;

        public frmDomain()
        {
            this.lbUcty = new ListBox();
            this.tbUcet = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lbUcty.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbUcty.Location = new Point(8, 8);
            this.lbUcty.Size = new Size(316, 260);
            this.lbUcty.IntegralHeight = false;
            this.lbUcty.Sorted = true;
            // Builds domain\name from the selection; e.g. domain FIRMA and account novak give
            // FIRMA\novak. Any typed text is overwritten whenever the selection changes.
            this.lbUcty.SelectedIndexChanged += delegate { if (this.lbUcty.SelectedItem != null) this.tbUcet.Text = this.domena + "\\" + this.lbUcty.SelectedItem; };
            // Double-click accepts only when an item is selected, closing the form with OK.
            this.lbUcty.DoubleClick += delegate { if (this.lbUcty.SelectedItem != null) this.DialogResult = DialogResult.OK; };
            this.tbUcet.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbUcet.Location = new Point(8, 274);
            this.tbUcet.Size = new Size(316, 20);
            // Prefilled with the domain prefix, so a typed account only needs the name after the
            // backslash.
            this.tbUcet.Text = this.domena + "\\";
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(158, 302);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(244, 302);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Text = "Storno";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(332, 334);
            this.Controls.AddRange(new Control[] { this.lbUcty, this.tbUcet, this.btnOK, this.btnCancel });
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Účty domény " + this.domena;
            this.Name = "frmDomain";
            this.ResumeLayout(false);
            this.PerformLayout();
            this.Load += new EventHandler(this.frmDomain_Load);
        }

        /// <summary>Vybraný nebo zapsaný účet (DOMENA\jmeno).</summary>
        public string UserText
        {
            // Trimmed; if nothing was chosen or typed this is just the prefix, e.g. FIRMA\.
            get { return this.tbUcet.Text.Trim(); }
        }

        private void frmDomain_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a search root the searcher uses the current domain, and only the
                // sAMAccountName property is loaded.
                using (DirectorySearcher hledani = new DirectorySearcher("(&(objectCategory=person)(objectClass=user))", new string[] { "sAMAccountName" }))
                using (SearchResultCollection vysledky = hledani.FindAll())
                {
                    foreach (SearchResult r in vysledky)
                    {
                        // Results lacking the property are skipped instead of failing on index 0.
                        if (r.Properties["sAMAccountName"].Count > 0)
                            this.lbUcty.Items.Add(r.Properties["sAMAccountName"][0].ToString());
                    }
                }
            }
            catch (Exception)
            {
                // Bez domény (nebo bez přístupu k adresáři) se účet zapíše ručně.
            }
        }
    }
}
