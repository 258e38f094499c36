/*
 * Dialog that docks one list page over its client area through VlozStranku. Here the field carries
 * the page's own class name, without a trailing digit. The module stops on close.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Kategorie dodatků“ (stránka pgsCisKategDod).</summary>
    public class frmCisKategDod : frmCisBase
    {
        public pgsCisKategDod pgsCisKategDod;

        public frmCisKategDod()
        {
            this.pgsCisKategDod = new pgsCisKategDod();
            VlozStranku(this.pgsCisKategDod, "pgsCisKategDod", "Kategorie dodatků");
            this.Name = "frmCisKategDod";
        }
    }
}
