/*
 * Dialog for entering or editing one breakdown row of an amendment amount over a date range. It
 * takes its date limits, decimal places and data from the owning frmDodatky. Saving runs
 * _Validated and closes with OK only if it passes, after which the caller takes the row from
 * VratData.
 */
using System;
using System.Text;
using AspeServer;
using AspeClient;
using AspeClient.Tools;
using System.Windows.Forms;
using System.Data;

namespace AspeClient.modulVyrobniPlan.Ostatni
{
    public partial class frmRozpis : Tools.AspeBaseForm
    {
        private decimal cena;
        /// <summary>
        /// Null while creating a new entry; VratData then builds the row, while an edited row is
        /// updated in place.
        /// </summary>
        private DataRow row;
        private frmDodatky dodatky;

        public frmRozpis()
        {
            InitializeComponent();
        }

        /// <summary>
        /// New entry: the amount scale and both pickers' ranges come from the owner, and the start
        /// date begins at the earliest allowed date.
        /// </summary>
        public frmRozpis(frmDodatky dodatky, decimal cena)
        {
            InitializeComponent();
            AutoSavePos = false;
            this.dodatky = dodatky;
            this.row = null;

            txtCastka.NumericScaleOnFocus = txtCastka.NumericScaleOnLostFocus = dodatky._Dodatek.pocet_des_mist;
            dtpOd.MinDate = dodatky.MinDate;
            dtpOd.MaxDate = dodatky.MaxDate;
            dtpDo.MinDate = dodatky.MinDate;
            dtpDo.MaxDate = dodatky.MaxDate;

            dtpOd.Value = dtpOd.MinDate;
            this.cena = cena;
        }

        public frmRozpis(frmDodatky dodatky, decimal cena, DataRow row)
        {
            InitializeComponent();
            AutoSavePos = false;
            this.dodatky = dodatky;
            this.row = row;

            txtCastka.NumericScaleOnFocus = txtCastka.NumericScaleOnLostFocus = dodatky._Dodatek.pocet_des_mist;
            dtpOd.MinDate = dodatky.MinDate;
            dtpOd.MaxDate = dodatky.MaxDate;
            dtpDo.MinDate = dodatky.MinDate;
            dtpDo.MaxDate = dodatky.MaxDate;

            this.cena = cena;

            // Edit: loads the stored amount and dates; if either date cannot be converted, both
            // pickers fall back to the full allowed range.
            txtCastka.NumericValue = row["castka"];
            try
            {
                dtpOd.Value = Convert.ToDateTime(row["od"]);
                dtpDo.Value = Convert.ToDateTime(row["do"]);
            }
            catch
            {
                dtpOd.Value = dtpOd.MinDate;
                dtpDo.Value = dtpDo.MaxDate;
            }
        }

        /// <summary>
        /// For a new entry, creates the row from the owner's breakdown table and fills its keys and
        /// new code before writing the dates and amount.
        /// </summary>
        public DataRow VratData()
        {
            if (row == null)
            {
                row = dodatky.Rozpis.Table.NewRow();
                row["kod"] = dodatky.NovyKod;
                row["k_etapa"] = dodatky._Dodatek.k_etapa;
                row["k_dodatek"] = dodatky._Dodatek.k_dodatek;
            }

            row["od"] = dtpOd.Value;
            row["do"] = dtpDo.Value;

            decimal castka = Convert.ToDecimal(txtCastka.NumericValue);
            castka = dodatky.RozepsanaCastka(castka);
            // If the amounts allocated with this entry equal the amendment amount rounded to its
            // decimal places, the row takes the rounding remainder. For example, amount 100.004
            // with 2 places rounds to 100.00; if RozepsanaCastka returns 100.00 and 30.00 was
            // entered, 30.00 − (100.00 − 100.004) = 30.004 is stored, so the rows add up to the
            // unrounded amount.
            if (Math.Round(dodatky._Dodatek.castka, dodatky._Dodatek.pocet_des_mist) == castka)
            {
                row["castka"] = Convert.ToDecimal(txtCastka.NumericValue) - (castka - dodatky._Dodatek.castka);
            }
            else
            {
                row["castka"] = txtCastka.NumericValue;
            }

            return row;
        }

        private bool _Validated()
        {
            // A start after the end is accepted only when both fall in the same month and year;
            // otherwise an error is shown.
            if (dtpOd.Value.CompareTo(dtpDo.Value) > 0)
            {
                if (dtpOd.Value.Month != dtpDo.Value.Month || dtpOd.Value.Year != dtpDo.Value.Year)
                {
                    MessageBox.Show(StringResource.GetString("strOdDo"), StringResource.GetString("strWarning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            if (Convert.ToDecimal(txtCastka.NumericValue) == 0)
            {
                // A zero amount is allowed only if the user answers No; Yes returns focus to the
                // amount field.
                if (MessageBox.Show(StringResource.GetString("strNevyplnenaCastka"), StringResource.GetString("strWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    txtCastka.Focus();
                    return false;
                }
            }

            DataView view = dodatky.Detail;
            string strFilter = view.RowFilter;
            // When editing, the row's own period is excluded by its code so it does not clash with
            // itself.
            if (row != null)
            {
                strFilter = strFilter + " and k_obdobi <> " + row["kod"];
                view.RowFilter = strFilter;
            }

            if(view.Count > 0)
            {
                // Walks month-end dates from the end of the start month to the end of the end
                // month, stepping with DalsiMesic; any existing detail row on one of those dates
                // rejects the entry as an overlapping period.
                for (DateTime dt = new DateTime(dtpOd.Value.Year, dtpOd.Value.Month, DateTime.DaysInMonth(dtpOd.Value.Year, dtpOd.Value.Month)); dt.CompareTo(new DateTime(dtpDo.Value.Year, dtpDo.Value.Month, DateTime.DaysInMonth(dtpDo.Value.Year, dtpDo.Value.Month))) <= 0; dt = dodatky.DalsiMesic(dt))
                {
                    view.RowFilter = strFilter + " and datum = '" + dt + "'";
                    if (view.Count > 0)
                    {
                        MessageBox.Show(StringResource.GetString("strSpatneOdDo"), StringResource.GetString("strWarning"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            // Restores the filter that the loop narrowed.
            view.RowFilter = strFilter;

            decimal cecko = Convert.ToDecimal(txtCastka.NumericValue);
            cecko = dodatky.RozepsanaCastka(cecko);
            // Rejects the entry when the allocated total exceeds the rounded amendment amount,
            // reporting the excess rounded to the amendment's decimal places.
            if (Math.Round(dodatky._Dodatek.castka, dodatky._Dodatek.pocet_des_mist) < cecko)
            {
                MessageBox.Show(string.Format(StringResource.GetString("strPrecerpanyDod"), Math.Round(cecko - dodatky._Dodatek.castka, dodatky._Dodatek.pocet_des_mist)), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void btnUlozit_Click(object sender, EventArgs e)
        {
            // The form stays open on failure; only passing validation sets OK, which closes the
            // dialog.
            if (_Validated())
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
