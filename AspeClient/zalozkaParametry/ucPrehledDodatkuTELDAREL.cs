/*
 * Builds the parameter row for the supplement overview: sort order, the sources of the contractor
 * and customer data, object level and three print options. Each radio group is read through
 * P.Zvoleny in DejParametry. The sort order goes out as the raw index, the contractor and customer
 * groups are translated to Zhotovitel values, and the print-for group is shifted by one. No
 * element is held, and printing is never blocked.
 */
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene.Enums;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry přehledu dodatků TELDAREL (TeldarelSupplementOverviewReport): Trideni (0 podle značky,
    /// 1 podle data), ObjektSkladba (úroveň objektů), Tisk_s_dph, Tisk_v_mene, Tisk_zhotovitel a Tisk_objednatel
    /// (0 netiskne, 1 z kořene, 2 ze stavby, jako Enums.Zhotovitel), Tiskonout_vsechny_OBJ a Tisknout_za
    /// (1 za variantu, 2 za objekt). V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucPrehledDodatkuTELDAREL : UserControl, SdileneCtrls.IParametrySestavy
    {
        /// <summary>
        /// Indexed by the position of the chosen option in the contractor and customer groups,
        /// whose captions are listed in this same order.
        /// </summary>
        private static readonly int[] Zhotovitele = { (int)Zhotovitel.Netiskne, (int)Zhotovitel.Korenovy, (int)Zhotovitel.ZeStavby };

        private readonly RadioButton[] rbTrideni;
        private readonly RadioButton[] rbZhotovitel;
        private readonly RadioButton[] rbObjednatel;
        private readonly RadioButton[] rbTisknoutZa;
        private readonly NumericUpDown nudObjektSkladba;
        private readonly CheckBox chBDPH, chBMena, chBVsechnyObj;

        public ucPrehledDodatkuTELDAREL()
        {
            rbTrideni = P.TypySestavy(this, "Třídění", new string[] { "Podle značky", "Podle data" }, 8, 8);
            rbTisknoutZa = P.TypySestavy(this, "Tisknout za", new string[] { "Variantu", "Objekt" }, 320, 8);
            // Places the next pair of groups below the two two-option groups.
            int y = 8 + 24 + 2 * P.Radek + 6;
            rbZhotovitel = P.TypySestavy(this, "Zhotovitel", new string[] { "Neuvádět", "Z kořene stromu", "Ze stavby" }, 8, y);
            rbObjednatel = P.TypySestavy(this, "Objednatel", new string[] { "Neuvádět", "Z kořene stromu", "Ze stavby" }, 320, y);
            // Moves past the three-option groups before the object-level row.
            y += 24 + 3 * P.Radek + 6;
            P.Popisek(this, "Úroveň objektů", 8, y, 90);
            nudObjektSkladba = P.Cislo(this, 100, y, 0, 20, 0);
            chBDPH = P.Volba(this, "Tisk s DPH", 8, y + P.Radek, false);
            chBMena = P.Volba(this, "Tisk v měně", 8, y + 2 * P.Radek, false);
            chBVsechnyObj = P.Volba(this, "Tisknout všechny objekty", 8, y + 3 * P.Radek, false);
        }

        public DataTable DejParametry()
        {
            // A negative P.Zvoleny result is clamped to 0, so it maps to Netiskne instead of
            // indexing outside Zhotovitele. Tisknout_za adds one, so Variantu sends 1 and Objekt
            // sends 2, while Trideni sends the index unchanged.
            return P.Tabulka(
                new object[] { "Trideni", typeof(int), "ObjektSkladba", typeof(int), "Tisk_s_dph", typeof(bool), "Tisk_v_mene", typeof(bool),
                    "Tisk_zhotovitel", typeof(int), "Tisk_objednatel", typeof(int), "Tiskonout_vsechny_OBJ", typeof(bool), "Tisknout_za", typeof(int) },
                new object[] { P.Zvoleny(rbTrideni), (int)nudObjektSkladba.Value, chBDPH.Checked, chBMena.Checked,
                    Zhotovitele[System.Math.Max(0, P.Zvoleny(rbZhotovitel))], Zhotovitele[System.Math.Max(0, P.Zvoleny(rbObjednatel))],
                    chBVsechnyObj.Checked, P.Zvoleny(rbTisknoutZa) + 1 });
        }

        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby { get { return string.Empty; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return null; } }
    }
}
