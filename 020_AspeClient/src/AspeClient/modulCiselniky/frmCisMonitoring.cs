using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Monitoring“ (stránka pgsCisMonitoring).</summary>
    public class frmCisMonitoring : frmCisBase
    {
        public pgsCisMonitoring pgsCisMonitoring1;

        public frmCisMonitoring()
        {
            this.pgsCisMonitoring1 = new pgsCisMonitoring();
            VlozStranku(this.pgsCisMonitoring1, "pgsCisMonitoring1", "Monitoring");
            this.Name = "frmCisMonitoring";
        }
    }
}
