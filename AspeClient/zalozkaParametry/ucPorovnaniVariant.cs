/*
 * Builds a parameter tab where the user picks a variant of any contract for the printed variant to
 * be compared against, passed to the report as Var1. The constructor fills the combo from one
 * query; DejParametry and PovolTisk both read the chosen code.
 */
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry porovnání variant (PorovnaniVariantReport): Var1 = kód varianty, se kterou se tištěná varianta
    /// porovná (chybějící položky). Záložka dostane jen sestavu, ne prvek: nabízí varianty všech zakázek.
    /// V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucPorovnaniVariant : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly ComboBox cbVarianta;

        public ucPorovnaniVariant()
        {
            P.Popisek(this, "Porovnat s variantou", 8, 8, 140);
            DataTable varianty = null;
            // Any existing variant only serves to run the query; if none exists, varianty stays
            // null and null goes to P.Seznam.
            IVarianta libovolna = SdileneObjekty.ModulASPESpravce.VratExistujiciVariantu();
            if (libovolna != null)
            {
                DataSet ds = libovolna.ProvedPrikazVracejiciData(
                    "select v.kod, z.znacka + ' / ' + v.znacka as znacka, v.nazev from r_zakazky_var v "
                    + "inner join r_zakazky z on z.kod = v.k_zakazka order by z.znacka, v.znacka");
                // A null result or one without tables also leaves varianty null.
                if (ds != null && ds.Tables.Count > 0)
                    varianty = ds.Tables[0];
            }
            cbVarianta = P.Seznam(this, varianty, 150, 8, 360);
        }

        public DataTable DejParametry()
        {
            return P.Tabulka(new object[] { "Var1", typeof(int) }, new object[] { P.ZvolenyKod(cbVarianta) });
        }

        public bool PovolTisk()
        {
            // DBNull from ZvolenyKod means no variant is chosen, so printing is refused.
            return P.ZvolenyKod(cbVarianta) != System.DBNull.Value;
        }

        public string TextChyby { get { return "strNejsouParametry"; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return null; } }
    }
}
