/*
 * Dialog that docks one list page, made in its constructor, over the client area via VlozStranku.
 * Closing it stops the page's module when one is set.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Bankovní účty“ (stránka pgsCisBU).</summary>
    public class frmCisBU : frmCisBase
    {
        public pgsCisBU pgsCisBU1;

        public frmCisBU()
        {
            this.pgsCisBU1 = new pgsCisBU();
            VlozStranku(this.pgsCisBU1, "pgsCisBU1", "Bankovní účty");
            this.Name = "frmCisBU";
        }
    }
}
