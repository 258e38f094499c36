/*
 * Collects the parameters of the monthly valorization report and returns them as a one-row table.
 * The constructor reads the element's code when the element is a valorization node, and the record
 * code of its variant when P.Varianta finds one. It then builds the report-type group, the From/To
 * date pickers and three options. DejParametry packs these values together with the chosen type,
 * and PovolTisk allows printing only while the range is in order. The two codes are fixed at
 * construction; every other value is read from the controls at the moment DejParametry runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene.Enums;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry měsíční valorizace čerpání (MonthlyValorizationReportSetup): kodVZP (valorizační ZP, je-li
    /// sestava tištěna nad ním, jinak DBNull), kodVar (varianta), datum_od/datum_do, Typ_sestavy (1 valorizace,
    /// 2 rekapitulace valorizace po měsících, 3 rekapitulace valorizace, 4 rekapitulace valorizace MTS),
    /// tisknout_spravce, rozlisovatOBJ a raditABC. V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucCerpaniValorizace : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly IPrvek prvek;
        /// <summary>
        /// Stays DBNull unless the element is a valorization node, so any other element sends no
        /// node code.
        /// </summary>
        private readonly object kodVZP = DBNull.Value;
        /// <summary>
        /// Stays DBNull when P.Varianta returns no variant for the element.
        /// </summary>
        private readonly object kodVar = DBNull.Value;
        private readonly RadioButton[] rbTyp;
        private readonly DateTimePicker dtpOd;
        private readonly DateTimePicker dtpDo;
        private readonly CheckBox chBSpravce;
        private readonly CheckBox chBRozlisovatObj;
        private readonly CheckBox chBRaditABC;

        public ucCerpaniValorizace(IPrvek prvek)
        {
            this.prvek = prvek;
            if (prvek.TypPrvku == TYP_UZLU.ValorizacniZP)
                kodVZP = prvek.VratVlastnosti(new string[] { "kod" }).Tables[0].Rows[0]["kod"];
            IVarianta varianta = P.Varianta(prvek);
            if (varianta != null)
                kodVar = ((IRstrom)varianta).KodVety;

            rbTyp = P.TypySestavy(this, "Sestava", new string[] { "1 - Valorizace", "2 - Rekapitulace valorizace po měsících",
                "3 - Rekapitulace valorizace", "4 - Rekapitulace valorizace MTS" }, 8, 8);
            // Puts the date row below the report-type group: the group's top offset, a caption
            // height and four option rows, plus a small gap.
            int y = 8 + 24 + 4 * P.Radek + 6;
            P.Popisek(this, "Období od", 8, y, 70);
            dtpOd = new DateTimePicker();
            dtpOd.Format = DateTimePickerFormat.Short;
            dtpOd.SetBounds(80, y, 100, 20);
            P.Popisek(this, "do", 190, y, 24);
            dtpDo = new DateTimePicker();
            dtpDo.Format = DateTimePickerFormat.Short;
            dtpDo.SetBounds(216, y, 100, 20);
            DateTime dnes = DateTime.Today;
            // Defaults the range to the current month so far: From is the first day of this month
            // and To is today, an order PovolTisk accepts on any day.
            dtpOd.Value = new DateTime(dnes.Year, dnes.Month, 1);
            dtpDo.Value = dnes;
            Controls.Add(dtpOd);
            Controls.Add(dtpDo);
            chBSpravce = P.Volba(this, "Tisknout správce stavby", 8, y + P.Radek, false);
            chBRozlisovatObj = P.Volba(this, "Rozlišovat objekty", 8, y + 2 * P.Radek, false);
            chBRaditABC = P.Volba(this, "Řadit abecedně (MTS)", 8, y + 3 * P.Radek, false);
        }

        public DataTable DejParametry()
        {
            // Typ_sestavy is the radio index plus one, so the first option sends 1 and the fourth
            // sends 4. Both dates are cut to the day before they are sent.
            return P.Tabulka(
                new object[] { "kodVZP", typeof(int), "kodVar", typeof(int), "datum_od", typeof(DateTime), "datum_do", typeof(DateTime),
                    "Typ_sestavy", typeof(int), "tisknout_spravce", typeof(bool), "rozlisovatOBJ", typeof(bool), "raditABC", typeof(bool) },
                new object[] { kodVZP, kodVar, dtpOd.Value.Date, dtpDo.Value.Date, P.Zvoleny(rbTyp) + 1,
                    chBSpravce.Checked, chBRozlisovatObj.Checked, chBRaditABC.Checked });
        }

        public bool PovolTisk()
        {
            // Only whole days are compared, so equal From and To (a one-day range) passes. A From
            // later than To refuses printing, and TextChyby supplies the message key.
            return dtpOd.Value.Date <= dtpDo.Value.Date;
        }

        public string TextChyby { get { return "strNejsouParametry"; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
