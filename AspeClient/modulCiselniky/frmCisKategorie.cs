/*
 * Dialog that creates one list page and lets VlozStranku dock it full-size and set the title. The
 * base class stops that page's module, when set, once the dialog closes.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Kategorie“ (stránka pgsCisKategorie).</summary>
    public class frmCisKategorie : frmCisBase
    {
        public pgsCisKategorie pgsCisKategorie1;

        public frmCisKategorie()
        {
            this.pgsCisKategorie1 = new pgsCisKategorie();
            VlozStranku(this.pgsCisKategorie1, "pgsCisKategorie1", "Kategorie");
            this.Name = "frmCisKategorie";
        }
    }
}
