/*
 * Dialog holding a single list page docked over the form by VlozStranku. The page's module, when
 * set, is stopped as the dialog closes.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „JKSO“ (stránka pgsCisJKSO).</summary>
    public class frmCisJKSO : frmCisBase
    {
        public pgsCisJKSO pgsCisJKSO1;

        public frmCisJKSO()
        {
            this.pgsCisJKSO1 = new pgsCisJKSO();
            VlozStranku(this.pgsCisJKSO1, "pgsCisJKSO1", "JKSO");
            this.Name = "frmCisJKSO";
        }
    }
}
