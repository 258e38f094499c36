/*
 * Wraps the subcontract-types code-list page in the shared code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Typy subdodávek“ (stránka pgsCisTypSubd).</summary>
    public class frmCisTypSubd : frmCisBase
    {
        /// <summary>
        /// Holds a pgsCisTypSubd page under the name pgsCisStavDily1, the same name passed to
        /// VlozStranku.
        /// </summary>
        public pgsCisTypSubd pgsCisStavDily1;

        public frmCisTypSubd()
        {
            this.pgsCisStavDily1 = new pgsCisTypSubd();
            VlozStranku(this.pgsCisStavDily1, "pgsCisStavDily1", "Typy subdodávek");
            this.Name = "frmCisTypSubd";
        }
    }
}
