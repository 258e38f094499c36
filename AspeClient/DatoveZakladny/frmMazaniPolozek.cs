/*
 * Asks whether to delete the items whose codes were passed in, and on Ano deletes them one by one
 * on the server before closing with DialogResult.Yes. The constructor only stores the module, the
 * code list and the item type; nothing is deleted until the Ano click handler runs. Ne closes the
 * dialog through its DialogResult and CancelButton without touching the server.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Potvrzení a smazání vybraných položek datové základny (FormDZ, příkaz Odstranit v seznamu):
    /// po Ano smaže každou položku (kód z kody, typ typPolozky) na serveru (SmazPrvek) a vrátí
    /// DialogResult.Yes; Ne nemaže nic.
    /// </summary>
    public class frmMazaniPolozek : AspeBaseForm
    {
        /// <summary>
        /// Module used to look up each item by type and code at deletion time.
        /// </summary>
        private readonly ImodulDatoveZakladny modulDZ;
        /// <summary>
        /// Codes of the selected items; each entry goes through Convert.ToInt32, so any boxed
        /// number or numeric string works.
        /// </summary>
        private readonly ArrayList kody;
        private readonly TYP_UZLU typPolozky;
        private Label lblOtazka;
        private Button btnAno;
        private Button btnNe;

        public frmMazaniPolozek(ImodulDatoveZakladny modulDZ, ArrayList kody, TYP_UZLU typPolozky)
        {
            this.modulDZ = modulDZ;
            this.kody = kody;
            this.typPolozky = typPolozky;
            this.lblOtazka = new Label();
            this.btnAno = new Button();
            this.btnNe = new Button();
            this.SuspendLayout();
            this.lblOtazka.SetBounds(12, 12, 376, 40);
            // The question shows how many items are selected, e.g. three codes give "(3)".
            this.lblOtazka.Text = string.Format("Opravdu odstranit vybrané položky ({0})?", kody.Count);
            this.btnAno.SetBounds(212, 62, 85, 26);
            this.btnAno.Text = "Ano";
            // Ano has no DialogResult of its own, so the dialog stays open until the handler has
            // finished deleting and sets the result itself.
            this.btnAno.Click += new EventHandler(this.btnAno_Click);
            this.btnNe.SetBounds(303, 62, 85, 26);
            this.btnNe.Text = "Ne";
            this.btnNe.DialogResult = DialogResult.No;
            this.Controls.AddRange(new Control[] { this.lblOtazka, this.btnAno, this.btnNe });
            this.CancelButton = this.btnNe;
            this.ClientSize = new System.Drawing.Size(400, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "Odstranit položky";
            this.ResumeLayout(false);
        }

        /// <summary>Smaže položky; chyba u položky se ukáže a další se mažou dál.</summary>
        private void btnAno_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                foreach (object kod in this.kody)
                {
                    try
                    {
                        // A failed lookup or code conversion throws inside the inner try, so it is
                        // reported like a failed delete. A null lookup result skips that item
                        // without any message.
                        IDatoveZakladny polozka = this.modulDZ.VratDatovouZakladnu(this.typPolozky, Convert.ToInt32(kod));
                        if (polozka != null)
                            polozka.SmazPrvek();
                    }
                    catch (Exception ex)
                    {
                        // Each failure is shown separately and the loop then goes on with the next
                        // code, so one bad item does not stop the others.
                        AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(ex, AspeClient.StringResource.GetString("strErrorDuringDeletion"));
                    }
                }
            }
            finally
            {
                // The wait cursor is restored in finally, even if something outside the per-item
                // try throws.
                this.Cursor = Cursors.Default;
            }
            // Yes is returned even when some items failed or the list was empty, so the caller
            // should reload its list rather than assume every item is gone.
            this.DialogResult = DialogResult.Yes;
        }
    }
}
