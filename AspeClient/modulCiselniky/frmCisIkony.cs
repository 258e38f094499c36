/*
 * Dialog that creates one list page and docks it over the whole client area through VlozStranku.
 * When the dialog closes, the page's module is stopped if set.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Ikony“ (stránka pgsCisIkony).</summary>
    public class frmCisIkony : frmCisBase
    {
        public pgsCisIkony pgsCisIkony1;

        public frmCisIkony()
        {
            this.pgsCisIkony1 = new pgsCisIkony();
            VlozStranku(this.pgsCisIkony1, "pgsCisIkony1", "Ikony");
            this.Name = "frmCisIkony";
        }
    }
}
