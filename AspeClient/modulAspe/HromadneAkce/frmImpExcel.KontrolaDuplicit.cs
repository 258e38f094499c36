/*
 * Repeatedly asks _var for a table of duplicate items and opens a duplicate-check dialog on it
 * until the check comes back empty. Before each dialog, any nova_znacka value with more than three
 * characters after its first dot loses its last character. From the second pass on, an error
 * message appears before the dialog whenever such a shortening happened.
 */
using System;
using System.Data;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.ImportExport;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeShared;
using C1.Win.C1TrueDBGrid;
using Crownwood.Magic.Menus;
using AspeClient.SdileneCtrls;

namespace AspeClient.modulAspe.HromadneAkce
{
    public partial class frmImpExcel : AspeBaseForm
    {
        public void KontrolaDuplicityPolozek()
        {
            // Without _var there is nothing to check, so the method does nothing.
            if (_var != null)
            {
                DataTable dt = null;
                bool prvniKontrola = true;
                bool opraveno = false;
                // Each pass reruns the check after the previous dialog closes, so the loop ends
                // only when the check returns no rows.
                do
                {
                    opraveno = false;
                    dt = _var.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);
                    foreach (DataRow r in dt.Rows)
                    {
                        // Trimmed "A.1234" has a dot at index 1, and ".1234" has length 5 > 4, so
                        // it becomes "A.123". Only one character is dropped per pass.
                        if (r["nova_znacka"].ToString().Trim().IndexOf('.') != -1 && r["nova_znacka"].ToString().Trim().Substring(r["nova_znacka"].ToString().Trim().IndexOf('.')).Length > 4)
                        {
                            r["nova_znacka"] = r["nova_znacka"].ToString().Trim().Substring(0, r["nova_znacka"].ToString().Trim().Length - 1);
                            opraveno = true;
                        }
                    }
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The first pass only clears the flag. Later passes show the error when a
                        // mark had to be shortened again.
                        if (!prvniKontrola && opraveno)
                            MessageBox.Show(StringResource.GetString("strUpravteRucneDuplicitniPrvky"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            prvniKontrola = false;
                        // The dialog gets the table with the shortened marks and the same _var.
                        frmKontrolaDuplicitPrvku f1 = new frmKontrolaDuplicitPrvku(false);
                        f1.dt_DUP = dt;
                        f1.var = _var;
                        f1.ShowDialog();
                    }
                } while (dt != null && dt.Rows.Count > 0);
            }
        }
    }
}
