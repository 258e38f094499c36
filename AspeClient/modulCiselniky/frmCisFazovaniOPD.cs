/*
 * Dialog whose constructor creates a list page and docks it through VlozStranku, which also fixes
 * the 640×480 starting size and the title. The page's module is stopped on close if set.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Fázování OPD“ (stránka pgsCisFazovaniOPD).</summary>
    public class frmCisFazovaniOPD : frmCisBase
    {
        public pgsCisFazovaniOPD pgsCisFazovaniOPD1;

        public frmCisFazovaniOPD()
        {
            this.pgsCisFazovaniOPD1 = new pgsCisFazovaniOPD();
            VlozStranku(this.pgsCisFazovaniOPD1, "pgsCisFazovaniOPD1", "Fázování OPD");
            this.Name = "frmCisFazovaniOPD";
        }
    }
}
