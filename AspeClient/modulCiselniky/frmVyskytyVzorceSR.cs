using AspeServer.Interface;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Výskyty vzoru souhrnného rozpočtu: zakázky a varianty, které vzor k_sr používají (k_sr nebo
    /// k_sr_inv; VratDatasetVyskytySR modulu seznamu SR). Otevírá ho odkaz panelu vzoru (ucCisSR_Seznam).
    /// </summary>
    public class frmVyskytyVzorceSR : frmVyskytyVzorce
    {
        public frmVyskytyVzorceSR(ImodulCiselnikSRSeznam modul, int k_sr)
        {
            this.Name = "frmVyskytyVzorceSR";
            if (modul != null)
                this.Zobraz(modul.VratDatasetVyskytySR(k_sr));
        }
    }
}
