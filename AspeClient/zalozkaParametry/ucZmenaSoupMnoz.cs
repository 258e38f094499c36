/*
 * Collects print parameters for a change-of-quantity list from three check boxes and an embedded
 * addenda grid. The grid's selection and validity rules are reused as they are. DejParametry turns
 * the grid's own parameter table into a one-row table: the selected addenda become a single group,
 * and each check box becomes the text "true" or "false". Whether printing is allowed, and the
 * message when it is not, both come only from the grid.
 */
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeServer.Interface;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry soupisu změn množství (ChangeQuantityListReport): dodatky vybrané v gridu dodatků jako
    /// chci_dodatky (int[][], jedna skupina kódů, jak ho sestava předává serveru), Tisk_ceny, Por_cislo
    /// a Jen_zmenene jako "true"/"false". V žádném souboru nebyl; napsáno z volajícího
    /// (stejný grid dodatků jako ucZmenaSoupMnozTORLADOR).
    /// </summary>
    public class ucZmenaSoupMnoz : UserControl, IParametrySestavy
    {
        private readonly IPrvek prvek;
        private readonly ucObecnyGridDodatky gridDod;
        private readonly CheckBox chBTiskCeny;
        private readonly CheckBox chBPorCislo;
        private readonly CheckBox chBJenZmenene;

        public ucZmenaSoupMnoz(IPrvek prvek)
        {
            this.prvek = prvek;
            chBTiskCeny = P.Volba(this, "Tisknout ceny", 8, 8, true);
            chBPorCislo = P.Volba(this, "Třídit podle pořadového čísla", 8, 8 + P.Radek, false);
            chBJenZmenene = P.Volba(this, "Jen změněné položky", 8, 8 + 2 * P.Radek, false);
            gridDod = new ucObecnyGridDodatky(prvek);
            // The grid sits below the third check box row with a 6-pixel gap, and the control's
            // height follows the grid's bottom edge, so a taller grid makes a taller control.
            gridDod.SetBounds(8, 8 + 3 * P.Radek + 6, 612, 220);
            Controls.Add(gridDod);
            Size = new System.Drawing.Size(630, gridDod.Bottom + 8);
        }

        public DataTable DejParametry()
        {
            // Reads the first row of the grid's table; `as` yields null when the cell holds DBNull
            // or any other type, and the next line treats that like an empty selection.
            int[] dodatky = gridDod.DejParametry().Rows[0]["chci_dodatky"] as int[];
            // Null or empty becomes zero groups; otherwise there is exactly one group, e.g.
            // selection {5, 7} gives {{5, 7}}.
            int[][] chci = (dodatky == null || dodatky.Length == 0) ? new int[0][] : new int[][] { dodatky };
            // Names and types alternate in the first array and values follow in the same order, so
            // a new parameter means editing both arrays together.
            return P.Tabulka(
                new object[] { "chci_dodatky", typeof(int[][]), "Tisk_ceny", typeof(string), "Por_cislo", typeof(string), "Jen_zmenene", typeof(string) },
                new object[] { chci, chBTiskCeny.Checked ? "true" : "false", chBPorCislo.Checked ? "true" : "false", chBJenZmenene.Checked ? "true" : "false" });
        }

        public bool PovolTisk()
        {
            return gridDod.PovolTisk();
        }

        public string TextChyby { get { return gridDod.TextChyby; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
