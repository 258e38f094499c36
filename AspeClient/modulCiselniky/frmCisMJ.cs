/*
 * Dialog that docks a single list page over the form via VlozStranku, which also sets the title.
 * The page's module is stopped on close when present.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Měrné jednotky“ (stránka pgsCisMJ).</summary>
    public class frmCisMJ : frmCisBase
    {
        public pgsCisMJ pgsCisMJ1;

        public frmCisMJ()
        {
            this.pgsCisMJ1 = new pgsCisMJ();
            VlozStranku(this.pgsCisMJ1, "pgsCisMJ1", "Měrné jednotky");
            this.Name = "frmCisMJ";
        }
    }
}
