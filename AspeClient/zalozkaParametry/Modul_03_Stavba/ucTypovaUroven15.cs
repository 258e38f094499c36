/*
 * Collects the options for reports on a typical-level-15 node: five check boxes, plus the code of
 * the nearest level-15 node above the element. Uroven15 serves both DejParametry, which puts that
 * node's code into seznam_kodu, and PovolTisk, which refuses printing when no such node exists. As
 * a result, the property lookup runs only for a node that was found. Typ_sestavy is fixed at 1,
 * and ciselnik is passed on unchanged.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    /// <summary>
    /// Parametry sestav typové úrovně 15 (TypicalLevel15Report, TypicalLevel15CodeListReport): typ sestavy a filtry ZBV a kategorií;
    /// seznam_kodu nese kód uzlu typové úrovně 15, nad kterým se tiskne. V žádném souboru nebyl; napsáno z volajících.
    /// </summary>
    public class ucTypovaUroven15 : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly IPrvek prvek;
        /// <summary>
        /// This flag is fixed at construction and copied into the ciselnik column of every
        /// parameter row.
        /// </summary>
        private readonly bool ciselnik;
        private CheckBox chB_pouze_uzavrene_ZBV;
        private CheckBox chB_pouze_prekontrolovavane_ZBV;
        private CheckBox chB_zobraz_kategorii_0;
        private CheckBox chB_skupiny_kategorii;
        private CheckBox chB_tisknout_v_tisicich;

        /// <param name="ciselnik">Sestava z číselníku (seznam kódů úrovně 15).</param>
        public ucTypovaUroven15(IPrvek prvek, bool ciselnik)
        {
            this.prvek = prvek;
            this.ciselnik = ciselnik;
            // All boxes start unchecked. The second argument is the layout row, not a value sent
            // to the report.
            chB_pouze_uzavrene_ZBV = PridejVolbu("Pouze uzavřené ZBV", 0);
            chB_pouze_prekontrolovavane_ZBV = PridejVolbu("Pouze překontrolované ZBV", 1);
            chB_zobraz_kategorii_0 = PridejVolbu("Zobrazit kategorii 0", 2);
            chB_skupiny_kategorii = PridejVolbu("Skupiny kategorií", 3);
            chB_tisknout_v_tisicich = PridejVolbu("Tisknout v tisících", 4);
        }

        private CheckBox PridejVolbu(string text, int radek)
        {
            CheckBox chB = new CheckBox();
            chB.Text = text;
            // Rows are 24 pixels apart, starting at y = 8. For example, row 3 lands at 8 + 3 * 24
            // = 80, and row 4 at 104.
            chB.SetBounds(8, 8 + radek * 24, 260, 20);
            Controls.Add(chB);
            return chB;
        }

        /// <summary>Uzel typové úrovně 15 nad prvkem (nebo prvek sám), nebo null.</summary>
        private IPrvek Uroven15()
        {
            // The search starts with the element itself and follows Parent upward. The nearest
            // node of type Typova_uroven_15 wins, and the result is null when the chain ends.
            IPrvek p = prvek;
            while (p != null && p.TypPrvku != TYP_UZLU.Typova_uroven_15) p = p.Parent;
            return p;
        }

        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("Typ_sestavy", typeof(int));
            // The column is typed object because the cell holds an ArrayList. It stays DBNull when
            // no level-15 node is found.
            dt.Columns.Add("seznam_kodu", typeof(object));
            dt.Columns.Add("ciselnik", typeof(bool));
            dt.Columns.Add("pouze_uzavrene_ZBV", typeof(bool));
            dt.Columns.Add("pouze_prekontrolovavane_ZBV", typeof(bool));
            dt.Columns.Add("zobraz_kategorii_0", typeof(bool));
            dt.Columns.Add("skupiny_kategorii", typeof(bool));
            dt.Columns.Add("tisknout_v_tisicich", typeof(bool));
            DataRow dr = dt.NewRow();
            dr["Typ_sestavy"] = 1;
            IPrvek uroven = Uroven15();
            if (uroven != null)
            {
                ArrayList kody = new ArrayList();
                // Asks the node for its kod property and reads the first row of the first returned
                // table. The list always holds exactly one code.
                kody.Add(Convert.ToInt32(uroven.VratVlastnosti(new string[] { "kod" }).Tables[0].Rows[0]["kod"]));
                dr["seznam_kodu"] = kody;
            }
            dr["ciselnik"] = ciselnik;
            dr["pouze_uzavrene_ZBV"] = chB_pouze_uzavrene_ZBV.Checked;
            dr["pouze_prekontrolovavane_ZBV"] = chB_pouze_prekontrolovavane_ZBV.Checked;
            dr["zobraz_kategorii_0"] = chB_zobraz_kategorii_0.Checked;
            dr["skupiny_kategorii"] = chB_skupiny_kategorii.Checked;
            dr["tisknout_v_tisicich"] = chB_tisknout_v_tisicich.Checked;
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>Tisk jen pod uzlem typové úrovně 15.</summary>
        public bool PovolTisk()
        {
            // Uses the same search as DejParametry, so printing is refused exactly when
            // seznam_kodu would stay empty.
            return Uroven15() != null;
        }

        public string TextChyby { get { return "Sestavu lze tisknout jen pro typovou úroveň 15."; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
