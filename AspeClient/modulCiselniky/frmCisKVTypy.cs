/*
 * Dialog whose constructor creates one list page and docks it full-size via VlozStranku with its
 * title. On close, the base class stops the page's module if present.
 */
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Seznam položek“ (stránka pgsCisKVTypy).</summary>
    public class frmCisKVTypy : frmCisBase
    {
        public pgsCisKVTypy pgsCisKVTypy1;

        public frmCisKVTypy()
        {
            this.pgsCisKVTypy1 = new pgsCisKVTypy();
            VlozStranku(this.pgsCisKVTypy1, "pgsCisKVTypy1", "Seznam položek");
            this.Name = "frmCisKVTypy";
        }
    }
}
