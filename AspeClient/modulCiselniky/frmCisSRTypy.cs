using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>Dialog číselníku „Seznam položek SR“ (stránka pgsCisSRTypy).</summary>
    public class frmCisSRTypy : frmCisBase
    {
        public pgsCisSRTypy pgsCisSRTypy1;

        /// <summary>Číselník jen k výběru (tlačítkem OK): bez zakládání, ukládání a mazání.</summary>
        public bool OtevritCiselnikPouzeSOKTlacitkem
        {
            get { return pgsCisSRTypy1.ReadOnlyMode; }
            set { pgsCisSRTypy1.ReadOnlyMode = value; }
        }

        public frmCisSRTypy()
        {
            this.pgsCisSRTypy1 = new pgsCisSRTypy();
            VlozStranku(this.pgsCisSRTypy1, "pgsCisSRTypy1", "Seznam položek SR");
            this.Name = "frmCisSRTypy";
        }
    }
}
