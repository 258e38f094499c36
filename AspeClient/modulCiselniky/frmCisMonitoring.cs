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

        /// <summary>Stránka jen pro výběr monitoringu (monitoring, 026): nástroje úprav pryč, zůstane OK.</summary>
        public void SetAsSelector()
        {
            pgsCisMonitoring1.SetAsSelector();
        }

        /// <summary>Po otevření ukáže strukturu monitoringu místo seznamu (monitoring, 026).</summary>
        public void SelectTabStruktura()
        {
            pgsCisMonitoring1.SetSelectTabStruktura = true;
        }
    }
}
