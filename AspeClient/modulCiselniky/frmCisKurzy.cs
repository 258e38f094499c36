/*
 * Dialog holding one list page placed over the whole client area by VlozStranku. Closing the
 * dialog stops that page's module if it has one.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Kurzy“ (stránka pgsCisKurzy).</summary>
    public class frmCisKurzy : frmCisBase
    {
        public pgsCisKurzy pgsCisKurzy1;

        public frmCisKurzy()
        {
            this.pgsCisKurzy1 = new pgsCisKurzy();
            VlozStranku(this.pgsCisKurzy1, "pgsCisKurzy1", "Kurzy");
            this.Name = "frmCisKurzy";
        }
    }
}
