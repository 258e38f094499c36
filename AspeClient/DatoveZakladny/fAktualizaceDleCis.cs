using System;
using System.Collections;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Aktualizace položek datové základny podle číselníků (FormDZ, Akce): uživatel vybere, které
    /// údaje se převezmou (v pořadí serveru HM, TSPČ, HSN, HZS), a OK je nechá serveru
    /// přepsat (AktualizovatDleCis) u agregací seznamu listAgr (prázdný = celá základna).
    /// </summary>
    public class fAktualizaceDleCis : AspeBaseForm
    {
        private readonly int kodDZ;
        private readonly ArrayList listAgr;
        private readonly ImodulDatoveZakladny modulDZ;
        private readonly CheckBox[] volby;
        private readonly Button btnOK;
        private readonly Button btnStorno;

        public fAktualizaceDleCis(int kodDZ, ArrayList listAgr, ImodulDatoveZakladny modulDZ)
        {
            this.kodDZ = kodDZ;
            this.listAgr = listAgr;
            this.modulDZ = modulDZ;
            string[] texty = { "HM", "TSPČ", "HSN", "HZS" };
            this.volby = new CheckBox[texty.Length];
            for (int i = 0; i < texty.Length; i++)
            {
                this.volby[i] = new CheckBox { Text = texty[i], Checked = true };
                this.volby[i].SetBounds(12, 12 + i * 26, 330, 22);
                this.Controls.Add(this.volby[i]);
            }
            this.btnOK = new Button { Text = "OK" };
            this.btnStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel };
            this.btnOK.SetBounds(176, 126, 80, 26);
            this.btnStorno.SetBounds(262, 126, 80, 26);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnStorno);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnStorno;
            this.ClientSize = new System.Drawing.Size(354, 164);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Aktualizace dle číselníků";
        }

        /// <summary>Vybrané volby v pořadí serveru (HM, TSPČ, HSN, HZS).</summary>
        public bool[] Vyber
        {
            get { return Array.ConvertAll(this.volby, v => v.Checked); }
        }

        /// <summary>Bez vybrané volby se nic nemění a dialog zůstane otevřený.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Array.IndexOf(this.Vyber, true) < 0)
                return;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.modulDZ.AktualizovatDleCis(this.kodDZ, this.listAgr, this.Vyber);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
