using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Číselník ISPROFOND (programy financování): jen seznam vět modulu číselníku Isprofond
    /// (omezený GridWhere), věta se vybírá ze seznamu; editační panel strom nemá.
    /// </summary>
    public class pgsCisIsprofin : pgsCisBs
    {
        public pgsCisIsprofin()
        {
            this.Name = "pgsCisIsprofin";
            this.tabControl1.TabPages.Remove(this.tabPageUdaje);
        }

        public override void StartModul()
        {
            modulCiselnik = ModulASPESpravce.VratModulCiselnikIsprofond();
            base.StartModul();
            PridejNormGrid();
        }

        public override void StopModul()
        {
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikIsprofond();
        }
    }
}
