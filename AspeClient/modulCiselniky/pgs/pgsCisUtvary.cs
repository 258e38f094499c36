using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Číselník útvarů k výběru útvaru: seznam útvarů modulu číselníku útvarů (omezený
    /// GridWhere), věta (řádek c_utvary) se bere ze seznamu. Editační panel útvaru
    /// (ucCisUtvary) sem zatím nepatří: potřebuje formulář ARES, který strom nemá.
    /// </summary>
    public class pgsCisUtvary : pgsCisBs
    {
        public pgsCisUtvary()
        {
            this.Name = "pgsCisUtvary";
            this.tabControl1.TabPages.Remove(this.tabPageUdaje);
        }

        /// <summary>Tlačítko OK povolené vždy (výběr útvaru i bez změny věty).</summary>
        public bool _NastavOKEnabledTRUE
        {
            get { return tlbOK.Enabled; }
            set
            {
                if (value)
                    tlbOK.Enabled = true;
            }
        }

        public override void StartModul()
        {
            modulCiselnik = ModulASPESpravce.VratModulCiselnikUtvary();
            base.StartModul();
            PridejNormGrid();
        }

        public override void StopModul()
        {
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikUtvary();
        }
    }
}
