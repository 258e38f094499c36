using System.Windows.Forms;
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Dialog číselníku „Útvary“ (stránka pgsCisUtvary). ShowDialog(typ útvaru) nabídne jen
    /// útvary daného typu (c_typy_utvaru.kod, tj. k_uroven útvaru; typ ≤ 0 bez omezení).
    /// </summary>
    public class frmCisUtvary : frmCisBase
    {
        public pgsCisUtvary pgsCisUtvary1;

        public frmCisUtvary()
        {
            this.pgsCisUtvary1 = new pgsCisUtvary();
            VlozStranku(this.pgsCisUtvary1, "pgsCisUtvary1", "Útvary");
            this.Name = "frmCisUtvary";
        }

        /// <summary>Výběr útvaru daného typu.</summary>
        public DialogResult ShowDialog(int kodTypuUtvaru)
        {
            if (kodTypuUtvaru > 0)
                pgsCisUtvary1.GridWhere = string.Format("k_uroven = {0}", kodTypuUtvaru);
            return ShowDialog();
        }

        /// <summary>
        /// Výběr interního subdodavatele pro typ subdodávky: nabídne se seznam útvarů s předem
        /// vybraným útvarem, který položku provádí (vazbu typů subdodávek na útvary strom neukazuje,
        /// seznam se tedy typem neomezuje).
        /// </summary>
        public DialogResult ShowDialog(int kodTypuSubdodavky, int kodUtvaru)
        {
            if (kodUtvaru > 0)
                pgsCisUtvary1.KodVety = kodUtvaru;
            return ShowDialog();
        }
    }
}
