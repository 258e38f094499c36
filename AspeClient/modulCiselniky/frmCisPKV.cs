/*
 * Shows the pgsCisPKV2 page, captioned Seznam matric, as a code-list dialog.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Seznam matric“ (stránka pgsCisPKV2).</summary>
    public class frmCisPKV : frmCisBase
    {
        /// <summary>
        /// Holds a pgsCisPKV2 page under the name pgsCisPKV1, which is also the name passed to
        /// VlozStranku.
        /// </summary>
        public pgsCisPKV2 pgsCisPKV1;

        public frmCisPKV()
        {
            this.pgsCisPKV1 = new pgsCisPKV2();
            VlozStranku(this.pgsCisPKV1, "pgsCisPKV1", "Seznam matric");
            this.Name = "frmCisPKV";
        }
    }
}
