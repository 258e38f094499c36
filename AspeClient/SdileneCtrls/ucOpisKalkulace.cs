/*
 * Builds a fixed panel of report options with the ParametryOvladace helpers and returns them as a
 * one-row table. It never refuses printing and offers no extra tab or element.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Parametry opisu kalkulace (CalculationDescriptionReport): Pocet_urovni, Dodavatel (tisk dodavatele),
    /// U_agr_NC (1 nákladová cena po položkách, 2 agregovaná z množství na jednotku), Kalkulace_des_mista (desetinná
    /// místa agregovaného množství); vyssi_agregace přidává MenuTisk.Tiskni. V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucOpisKalkulace : UserControl, IParametrySestavy
    {
        private readonly NumericUpDown nudUrovne;
        private readonly NumericUpDown nudDesMista;
        private readonly RadioButton[] rbNC;
        private readonly CheckBox chBDodavatel;

        public ucOpisKalkulace()
        {
            P.Popisek(this, "Počet úrovní", 8, 8, 110);
            nudUrovne = P.Cislo(this, 120, 8, 1, 20, 3);
            P.Popisek(this, "Desetinná místa", 8, 8 + P.Radek, 110);
            nudDesMista = P.Cislo(this, 120, 8 + P.Radek, 0, 6, 3);
            rbNC = P.TypySestavy(this, "Nákladová cena", new string[] { "Po položkách", "Agregovaná" }, 8, 8 + 2 * P.Radek + 6);
            // Places the supplier check box below the price radio group, 24 pixels plus two rows
            // and a 6-pixel gap below the group's top.
            int y = 8 + 2 * P.Radek + 6 + 24 + 2 * P.Radek + 6;
            chBDodavatel = P.Volba(this, "Tisknout dodavatele", 8, y, false);
        }

        public DataTable DejParametry()
        {
            // Names with their types alternate in the first array, and the values follow in the
            // same order. U_agr_NC is the chosen radio index plus one, so the first option gives 1
            // and the second gives 2.
            return P.Tabulka(
                new object[] { "Pocet_urovni", typeof(int), "Dodavatel", typeof(bool), "U_agr_NC", typeof(int),
                    "Kalkulace_des_mista", typeof(int) },
                new object[] { (int)nudUrovne.Value, chBDodavatel.Checked, P.Zvoleny(rbNC) + 1, (int)nudDesMista.Value });
        }

        /// <summary>
        /// Always true, so TextChyby stays empty.
        /// </summary>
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
