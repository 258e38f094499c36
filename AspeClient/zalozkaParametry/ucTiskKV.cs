/*
 * Provides the parameters for the calculation-formula and cost-over-time reports: a supplier, an
 * IAS decimal count, one option and an optional date range. Construction creates the controls,
 * then fills the supplier list from the variant above the element, with a blank first entry. The
 * constructor without dates delegates to the full one with today as both bounds. DejParametry
 * writes the supplier columns only for a real supplier, and PovolTisk checks the range even when
 * the range is hidden.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Tools;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry tisku kalkulačních vzorců (CalculationFormulasReport) a rozpadu nákladů v čase (CostBreakdownByTimeReport):
    /// dodavatel (kód do c_partneri, jeho text), počet desetinných míst ukazatele IAS (-1 = bez IAS), garrolix, období Od–Do.
    /// Dodavatele stavby vrací server (ImodulRealizace.VratDodavateleStavby: kod, znacka, nazev).
    /// V žádném souboru nebyl; napsáno z volajících.
    /// </summary>
    public class ucTiskKV : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly IPrvek prvek;
        private ComboBox cbDodavatel;
        private NumericUpDown nudIAS;
        private CheckBox chBGarrolix;
        private DateTimePicker dtpOd;
        private DateTimePicker dtpDo;

        /// <summary>Parametry kalkulačních vzorců: dodavatel, IAS, garrolix.</summary>
        public ucTiskKV(IPrvek prvek, bool sObdobim) : this(DateTime.Today, DateTime.Today, sObdobim, prvek)
        {
        }

        /// <summary>Parametry s obdobím od–do (předvyplněným volajícím).</summary>
        public ucTiskKV(DateTime od, DateTime @do, bool sObdobim, IPrvek prvek)
        {
            this.prvek = prvek;
            Label lDod = new Label();
            lDod.Text = "Dodavatel";
            lDod.SetBounds(8, 10, 90, 20);
            cbDodavatel = new ComboBox();
            cbDodavatel.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDodavatel.SetBounds(100, 8, 260, 20);
            Label lIAS = new Label();
            lIAS.Text = "IAS (des. míst)";
            lIAS.SetBounds(8, 38, 90, 20);
            nudIAS = new NumericUpDown();
            // −1 is both the lowest value and the default, meaning no IAS; otherwise up to 6
            // decimal places.
            nudIAS.Minimum = -1;
            nudIAS.Maximum = 6;
            nudIAS.Value = -1;
            nudIAS.SetBounds(100, 36, 60, 20);
            chBGarrolix = new CheckBox();
            chBGarrolix.Text = "Garrolix";
            chBGarrolix.SetBounds(8, 62, 200, 20);
            dtpOd = new DateTimePicker();
            dtpOd.Value = od;
            dtpOd.SetBounds(8, 88, 120, 20);
            dtpDo = new DateTimePicker();
            dtpDo.Value = @do;
            dtpDo.SetBounds(140, 88, 120, 20);
            // Hidden pickers still hold their values, and DejParametry still sends them.
            dtpOd.Visible = dtpDo.Visible = sObdobim;
            Controls.AddRange(new Control[] { lDod, cbDodavatel, lIAS, nudIAS, chBGarrolix, dtpOd, dtpDo });
            // Must run after prvek is set and cbDodavatel exists, because it reads the first and
            // binds the second.
            NaplnDodavatele();
        }

        /// <summary>Dodavatelé varianty, pod kterou prvek leží; první volba je "bez dodavatele".</summary>
        private void NaplnDodavatele()
        {
            DataTable dt = new DataTable();
            // Typed as object so the first row can hold DBNull while the other rows hold int
            // codes.
            dt.Columns.Add("kod", typeof(object));
            dt.Columns.Add("text", typeof(string));
            // Blank first row standing for no supplier; DejParametry treats its DBNull code as no
            // selection.
            dt.Rows.Add(DBNull.Value, "");
            // Walks up from the element to the first node typed as Varianta. If none is found, or
            // that node does not implement IVarianta, only the blank entry is offered.
            IPrvek p = prvek;
            while (p != null && p.TypPrvku != TYP_UZLU.Varianta) p = p.Parent;
            if (p is IVarianta)
            {
                DataSet ds = SdileneObjekty.ModulASPESpravce.VratModulRealizace().VratDodavateleStavby(((IRstrom)p).KodVety);
                // Each supplier becomes its integer code plus a text made of its mark and name,
                // each trimmed and joined by " - ".
                foreach (DataRow dr in ds.Tables[0].Rows)
                    dt.Rows.Add(Convert.ToInt32(dr["kod"]), dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
            }
            cbDodavatel.DataSource = dt;
            cbDodavatel.DisplayMember = "text";
            cbDodavatel.ValueMember = "kod";
        }

        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("dodavatel", typeof(int));
            dt.Columns.Add("tabulka", typeof(string));
            dt.Columns.Add("text", typeof(string));
            dt.Columns.Add("IAS", typeof(int));
            dt.Columns.Add("garrolix", typeof(bool));
            dt.Columns.Add("Od", typeof(DateTime));
            dt.Columns.Add("Do", typeof(DateTime));
            DataRow dr = dt.NewRow();
            // Only a selected supplier with a code fills dodavatel, tabulka and text. For the
            // blank entry, those three columns stay DBNull in the new row.
            DataRowView vybrany = cbDodavatel.SelectedItem as DataRowView;
            if (vybrany != null && vybrany["kod"] != DBNull.Value)
            {
                dr["dodavatel"] = vybrany["kod"];
                dr["tabulka"] = "c_partneri";
                dr["text"] = vybrany["text"];
            }
            // The −1 "no IAS" value is sent as it is.
            dr["IAS"] = (int)nudIAS.Value;
            dr["garrolix"] = chBGarrolix.Checked;
            dr["Od"] = dtpOd.Value.Date;
            dr["Do"] = dtpDo.Value.Date;
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>Období musí mít začátek nejpozději v konci.</summary>
        public bool PovolTisk()
        {
            // Only whole days are compared, so equal days pass. With the shorter constructor both
            // bounds are today, so printing stays allowed until the user changes them.
            return dtpOd.Value.Date <= dtpDo.Value.Date;
        }

        /// <summary>
        /// Message shown with a range that PovolTisk refuses.
        /// </summary>
        public string TextChyby { get { return "Datum od je po datu do."; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
