using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty
{
    /// <summary>
    /// Externí ID VELNEVIO pro kopii stavby (KopirovaniVarianty, když je zapnuté VELNEVIO): jedno okno na
    /// každý kopírovaný prvek. ExterniID vrací předaný seznam doplněný o zadané ID, takže pořadí ID
    /// odpovídá pořadí kopírovaných prvků (ProvedKopirovani je čte podle indexu).
    /// </summary>
    public class frmKopieVELNEVIOExterniID : AspeBaseForm
    {
        private readonly TextBox tbExterniID = new TextBox();
        private readonly ArrayList externiID;

        public frmKopieVELNEVIOExterniID(IVarianta var, bool viceStaveb, ArrayList externiID, int kodPrvku)
        {
            this.externiID = externiID ?? new ArrayList();
            Text = "Externí ID kopie stavby";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 120);

            string stavba = viceStaveb || var == null ? "Stavba (kód " + kodPrvku + ")" : var.VratPopisDoStromu();
            Label popis = new Label { Text = stavba + Environment.NewLine + "Externí ID kopie:", Location = new Point(12, 9), Size = new Size(336, 32) };
            tbExterniID.Location = new Point(12, 48);
            tbExterniID.Size = new Size(336, 20);
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 85) };
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Location = new Point(273, 85) };
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] { popis, tbExterniID, buttonOK, buttonStorno });
        }

        /// <summary>Předaná ID a za nimi ID zadané v tomto okně.</summary>
        public ArrayList ExterniID
        {
            get
            {
                ArrayList vysledek = new ArrayList(externiID);
                vysledek.Add(tbExterniID.Text.Trim());
                return vysledek;
            }
        }
    }
}
