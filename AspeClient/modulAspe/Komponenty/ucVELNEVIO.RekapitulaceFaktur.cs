/*
 * Event handlers and helpers of a WinForms user control that keep a profit grid, its detail
 * editors, two invoice recap grids, a block of computed totals and some extra order fields in step
 * with the shared DataSet `ds`. Selecting a row in c1FGRMS_Vyzisk copies its cells into the detail
 * editors and sums the matching rows of "f_faktury_inv_vydane_zdroje". Selecting a row in xGrid1
 * asks `varianta` for computed totals and invoice source tables, binds the tables to the recap
 * grids and reapplies their layout through NastavGridy. Several handlers write straight into row 0
 * of "r_zakazky_dopln_udaje" and return early while the `nacitani` flag is set. Combo editing in
 * the profit grid depends on SetupEditor, the combo's SelectedIndexChanged and LeaveCell running
 * in that order, sharing comboVyzisk and jsemVCombuVyzisk.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1Input;
using QuareNia.Tools;
using QuareNia.SdileneCtrls.MR;
using QuareNia.SdileneCtrls.C1Ex;
using Aldemex.Dms.Shared;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.MR;

namespace AspeClient.modulAspe.Komponenty
{
    public partial class ucVELNEVIO : AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
        /// Does nothing while inicializaceVyziskGrid is set. Otherwise it copies the current row's
        /// cells into the detail editors, or clears them when there is no data row.
        /// </summary>
        private void c1FGRMS_Vyzisk_RowColChange(object sender, EventArgs e)
        {
            if (!inicializaceVyziskGrid)
            {
                // Row 0 is not treated as a data row, and a Row of -1 (no selection) also falls
                // into the clearing branch.
                if (c1FGRMS_Vyzisk.Row > 0 && c1FGRMS_Vyzisk.Rows.Count > 0)
                {
                    tbVyziskZnacka.Text = c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "znacka"] != null ? c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "znacka"].ToString() : "";
                    tbVyziskSmlouva.Text = c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "smlouva"] != null ? c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "smlouva"].ToString() : "";
                    tbZapocetFA.Text = c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "zapocet_fa"] != null ? c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "zapocet_fa"].ToString() : "";
                    // cena_dph and the two dates are assigned as raw cell values, so a null or
                    // DBNull cell reaches the editor unchanged, while the text fields turn null
                    // into "".
                    c1CenaDPH.Value = c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "cena_dph"];
                    ucAutoLookOdberatel.likeTextBox.Text = c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "dodavatel"] != null ? c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "dodavatel"].ToString() : "";
                    dtpDatumSmlouvy.Value = c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "datum_smlouvy"];
                    dtpUhrazeno.Value = c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "zaplaceno"];

                    // The report month is normalised to the first day of its month, so only year
                    // and month of "zprava_velnevio" are kept; a non-DateTime cell clears the picker.
                    if (c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "zprava_velnevio"] is DateTime)
                        dtpZprava.Datum = new DateTime(Convert.ToDateTime(c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "zprava_velnevio"]).Year, Convert.ToDateTime(c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "zprava_velnevio"]).Month, 1);
                    else
                        dtpZprava.Datum = DBNull.Value;

                    // Sums "cena" of every source row flagged velnevio = 1 that belongs to this
                    // invoice, for example 1200.50 + 300 = 1500.50. A row whose cena is not a
                    // decimal adds 0.
                    decimal suma;
                    suma = 0;

                    // When kod is null or DBNull, -999 takes its place so the Select filter string
                    // stays well formed. A non-null kod must be a boxed int for the cast to
                    // succeed.
                    foreach (DataRow dr in ds.Tables["f_faktury_inv_vydane_zdroje"].Select("velnevio = 1 and k_f_faktury_inv_vydane = " + (c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "kod"] != DBNull.Value && c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "kod"] != null ? (int)c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "kod"] : -999)))
                        suma += dr["cena"] is decimal ? (decimal)dr["cena"] : 0;

                    c1tbZTohoVELNEVIO.Value = suma;
                    // ZaplacenoVyzisk changes only when "zaplaceno" holds a DateTime. For a row
                    // without a payment date it keeps the value left by the previously selected
                    // row.
                    if (c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "zaplaceno"] is DateTime)
                        ZaplacenoVyzisk = Convert.ToDateTime(c1FGRMS_Vyzisk[c1FGRMS_Vyzisk.Row, "zaplaceno"]);
                }
                else
                {
                    tbVyziskZnacka.Text = "";
                    tbVyziskSmlouva.Text = "";
                    tbZapocetFA.Text = "";
                    c1CenaDPH.Value = null;
                    ucAutoLookOdberatel.likeTextBox.Text = "";
                    dtpDatumSmlouvy.Value = null;
                    dtpUhrazeno.Value = null;
                    dtpZprava.Datum = null;
                    c1tbZTohoVELNEVIO.Value = null;
                    // DateTime.MinValue is the value used here when no data row is selected.
                    ZaplacenoVyzisk = DateTime.MinValue;
                }
            }

        }

        private void aldemexDateTimePicker3_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The border turns red (255,100,100) while the date is empty and grey once it is filled.
        /// The value is written to row 0 whether or not `nacitani` is set, so the table must
        /// already have a row.
        /// </summary>
        private void dtpZeDne_ValueChanged(object sender, EventArgs e)
        {

            if (dtpZeDne.Value == System.DBNull.Value || dtpZeDne.Value == null)
                dtpZeDne.BorderColor = Color.FromArgb(255, 100, 100);
            else
                dtpZeDne.BorderColor = Color.FromArgb(204, 204, 204);



            // Only null is tested here. A DBNull value takes this branch, but either way the
            // column ends up holding DBNull.
            if (dtpZeDne.Value != null)
            {
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_ze_dne"] = dtpZeDne.Value;
            }
            else
            {
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_ze_dne"] = System.DBNull.Value;
            }
        }

        /// <summary>
        /// The selected index itself is stored as the ending type, so the order of the combo items
        /// defines the stored codes. An index of -1 (nothing selected) is stored as well.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (nacitani)
            return;

            ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_zpusob_ukonceni"] = comboBox1.SelectedIndex;

           
            // Index 0 makes tbCisloJednaci a required field and repaints it. Any other index makes
            // it optional and leaves panel2's colour as it was.
            if (comboBox1.SelectedIndex == 0)
            {
                tbCisloJednaci.PovinnePole = true;
                tbCisloJednaci.Invalidate();
                panel2.BackColor = SystemColors.Control;
            }
            else
                tbCisloJednaci.PovinnePole = false;
        }

        private void c1VlastniZdroje_ValueChanged(object sender, EventArgs e)
        {
            if (!nacitani)
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["vlastni_zdroje"] = c1VlastniZdroje.Value;
        }

        /// <summary>
        /// Detaching the drag and resize handlers before attaching them again leaves exactly one
        /// subscription each, even though this runs on every xGrid1 row change. It also keeps them
        /// detached while LoadConfig applies the stored layout.
        /// </summary>
        private void NastavGridy()
        {
            fgRekapFARocne.AfterDragColumn -= new DragRowColEventHandler(C1FlexGrid_AfterDragColumn);
            fgRekapFARocne.AfterResizeColumn -= new RowColEventHandler(C1FlexGrid_AfterResizeColumn);

            fgRekapFA.AfterDragColumn -= new DragRowColEventHandler(C1FlexGrid_AfterDragColumn);
            fgRekapFA.AfterResizeColumn -= new RowColEventHandler(C1FlexGrid_AfterResizeColumn);

            LoadConfig(fgRekapFARocne, "fgRekapFARocneUcVELNEVIO21032018a");
            LoadConfig(fgRekapFA, "fgRekapFAUcVELNEVIO21032018a");

            // The Tag values repeat the keys passed to LoadConfig, so both places must be changed
            // together.
            fgRekapFARocne.Tag = "fgRekapFARocneUcVELNEVIO21032018a";
            fgRekapFA.Tag = "fgRekapFAUcVELNEVIO21032018a";

            fgRekapFARocne.AfterDragColumn += new DragRowColEventHandler(C1FlexGrid_AfterDragColumn);
            fgRekapFARocne.AfterResizeColumn += new RowColEventHandler(C1FlexGrid_AfterResizeColumn);

            fgRekapFA.AfterDragColumn += new DragRowColEventHandler(C1FlexGrid_AfterDragColumn);
            fgRekapFA.AfterResizeColumn += new RowColEventHandler(C1FlexGrid_AfterResizeColumn);

            // Captions, number format and alignment are set after LoadConfig, so they override
            // whatever the stored layout contains. Both data sources must provide columns znacka,
            // nazev and cena_DPH.
            fgRekapFARocne.Cols["znacka"].Caption = "Značka";
            fgRekapFA.Cols["znacka"].Caption = "Značka";

            fgRekapFARocne.Cols["nazev"].Caption = "Název";
            fgRekapFA.Cols["nazev"].Caption = "Název";

            fgRekapFARocne.Cols["cena_DPH"].Caption = "Cena";
            fgRekapFA.Cols["cena_DPH"].Caption = "Cena";

            fgRekapFARocne.Cols["cena_DPH"].Format = "### ### ##0.00";
            fgRekapFA.Cols["cena_DPH"].Format = "### ### ##0.00";

            fgRekapFARocne.Cols["cena_DPH"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            fgRekapFA.Cols["cena_DPH"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            
        }

        /// <summary>
        /// With a payment date on the selected row, totals for that date and the invoice source
        /// tables are loaded. Without one, only the budget figures are loaded, the rest are zeroed
        /// and both recap grids are emptied.
        /// </summary>
        private void xGrid1_RowColChanged(object sender, XGrid.SelectEventArgs e)
        {
            if (xGrid1.grid[xGrid1.grid.Row, "Q3_dat_platby"] != null && xGrid1.grid[xGrid1.grid.Row, "Q3_dat_platby"].ToString().Trim() != "")
            {
                DataTable tabulka = varianta.vypoctyVELNEVIO(Convert.ToDateTime(xGrid1.grid[xGrid1.grid.Row, "Q3_dat_platby"]));
                // The sign of kod is split into an absolute key and a flag: kod -15 calls
                // zdrojeFAaROK(15, false), kod 15 calls (15, true), and kod 0 calls (0, false).
                int k = Convert.ToInt32(xGrid1.grid[xGrid1.grid.Row, "kod"]);

                DataSet zdro = varianta.zdrojeFAaROK(k < 0 ? -k : k, k > 0);
                // Table 0 feeds the per-invoice recap and table 1 the yearly recap. NastavGridy
                // runs after binding because it addresses columns of the new sources.
                fgRekapFA.DataSource = zdro.Tables[0];
                fgRekapFARocne.DataSource = zdro.Tables[1];

                NastavGridy();

                // Only the first row of the computed table is used. Every column that holds DBNull
                // is shown as 0 in its editor.
                DataRow dr = tabulka.Rows[0];

                if (dr["rozpocet_sod"] != DBNull.Value)
                    c1tbRozSod.Value = Convert.ToDecimal(dr["rozpocet_sod"]);
                else
                    c1tbRozSod.Value = 0;

                if (dr["vyzisky"] != DBNull.Value)
                    c1tbVyzisky.Value = Convert.ToDecimal(dr["vyzisky"]);
                else
                    c1tbVyzisky.Value = 0;

                if (dr["rozpocet_sod_vyzisky"] != DBNull.Value)
                    c1tbRozSodVyzisk.Value = Convert.ToDecimal(dr["rozpocet_sod_vyzisky"]);
                else
                    c1tbRozSodVyzisk.Value = 0;

                if (dr["uhrazeno"] != DBNull.Value)
                    c1tbUhrCelkem.Value = Convert.ToDecimal(dr["uhrazeno"]);
                else
                    c1tbUhrCelkem.Value = 0;

                if (dr["rozdil"] != DBNull.Value)
                    c1tbZustatekSod.Value = Convert.ToDecimal(dr["rozdil"]);
                else
                    c1tbZustatekSod.Value = 0;

                if (dr["uhrazeno_bez_dph_mesic"] != DBNull.Value)
                    c1tbMesicBezDPH.Value = Convert.ToDecimal(dr["uhrazeno_bez_dph_mesic"]);
                else
                    c1tbMesicBezDPH.Value = 0;

                if (dr["uhrazeno_bez_dph_rok"] != DBNull.Value)
                    c1tbRokBezDPH.Value = Convert.ToDecimal(dr["uhrazeno_bez_dph_rok"]);
                else
                    c1tbRokBezDPH.Value = 0;

                if (dr["uhrazeno_celkem_bez_dph"] != DBNull.Value)
                    c1tbCelkemBezDPH.Value = Convert.ToDecimal(dr["uhrazeno_celkem_bez_dph"]);
                else
                    c1tbCelkemBezDPH.Value = 0;

                if (dr["uhrazeno_dph_mesic"] != DBNull.Value)
                    c1tbMesicDPH.Value = Convert.ToDecimal(dr["uhrazeno_dph_mesic"]);
                else
                    c1tbMesicDPH.Value = 0;

                if (dr["uhrazeno_dph_rok"] != DBNull.Value)
                    c1tbRokDPH.Value = Convert.ToDecimal(dr["uhrazeno_dph_rok"]);
                else
                    c1tbRokDPH.Value = 0;

                if (dr["uhrazeno_celkem_dph"] != DBNull.Value)
                    c1tbCelkemSDPH.Value = Convert.ToDecimal(dr["uhrazeno_celkem_dph"]);
                else
                    c1tbCelkemSDPH.Value = 0;

                if (dr["vyzisky_mesic"] != DBNull.Value)
                    c1tbVyziskMesic.Value = Convert.ToDecimal(dr["vyzisky_mesic"]);
                else
                    c1tbVyziskMesic.Value = 0;

                if (dr["Vyzisky_rok"] != DBNull.Value)
                    c1tbVyziskRok.Value = Convert.ToDecimal(dr["Vyzisky_rok"]);
                else
                    c1tbVyziskRok.Value = 0;

                if (dr["vyzisky_celkem"] != DBNull.Value)
                    c1tbVyziskCelkem.Value = Convert.ToDecimal(dr["vyzisky_celkem"]);
                else
                    c1tbVyziskCelkem.Value = 0;

                if (dr["uhrazeno_bez_dph_mesic_vyzisky"] != DBNull.Value)
                    c1tbMesicBezDPHVyzisk.Value = Convert.ToDecimal(dr["uhrazeno_bez_dph_mesic_vyzisky"]);
                else
                    c1tbMesicBezDPHVyzisk.Value = 0;

                if (dr["uhrazeno_bez_dph_rok_vyzisky"] != DBNull.Value)
                    c1tbRokBezDPHVyzisk.Value = Convert.ToDecimal(dr["uhrazeno_bez_dph_rok_vyzisky"]);
                else
                    c1tbRokBezDPHVyzisk.Value = 0;

                if (dr["uhrazeno_celkem_bez_dph_vyzisky"] != DBNull.Value)
                    c1tbCelkemBezDPHVyzisk.Value = Convert.ToDecimal(dr["uhrazeno_celkem_bez_dph_vyzisky"]);
                else
                    c1tbCelkemBezDPHVyzisk.Value = 0;

                if (dr["uhrazeno_dph_mesic_vyzisky"] != DBNull.Value)
                    c1tbMesicDPHVyzisk.Value = Convert.ToDecimal(dr["uhrazeno_dph_mesic_vyzisky"]);
                else
                    c1tbMesicDPHVyzisk.Value = 0;

                if (dr["uhrazeno_dph_rok_vyzisky"] != DBNull.Value)
                    c1tbRokDPHVyzisk.Value = Convert.ToDecimal(dr["uhrazeno_dph_rok_vyzisky"]);
                else
                    c1tbRokDPHVyzisk.Value = 0;

                if (dr["uhrazeno_celkem_dph_vyzisky"] != DBNull.Value)
                    c1tbCelkemSDPHVyzisk.Value = Convert.ToDecimal(dr["uhrazeno_celkem_dph_vyzisky"]);
                else
                    c1tbCelkemSDPHVyzisk.Value = 0;

                if (dr["VELNEVIO_mesic"] != DBNull.Value)
                    c1tbVELNEVIOMesic.Value = Convert.ToDecimal(dr["VELNEVIO_mesic"]);
                else
                    c1tbVELNEVIOMesic.Value = 0;

                if (dr["VELNEVIO_rok"] != DBNull.Value)
                    c1tbVELNEVIORok.Value = Convert.ToDecimal(dr["VELNEVIO_rok"]);
                else
                    c1tbVELNEVIORok.Value = 0;

                if (dr["VELNEVIO_celkem"] != DBNull.Value)
                    c1tbVELNEVIOCelkem.Value = Convert.ToDecimal(dr["VELNEVIO_celkem"]);
                else
                    c1tbVELNEVIOCelkem.Value = 0;

                // The label and panel header show the year of the row's payment date, for example
                // "Uhrazeno v roce 2020" for any date in that year.
                label18.Text = "Uhrazeno v roce " + Convert.ToDateTime(xGrid1.grid[xGrid1.grid.Row, "Q3_dat_platby"]).Year;
                ddpRekapRocnixhZdroju.HeaderText = "Rekapitulace finančních zdrojů za stavbu v roce " + Convert.ToDateTime(xGrid1.grid[xGrid1.grid.Row, "Q3_dat_platby"]).Year;
            }
            else
            {
                // vypoctyVELNEVIO without a date supplies only the budget, profit, combined budget
                // and remainder. All payment, profit and VELNEVIO period figures below are forced
                // to 0.
                DataRow dr = varianta.vypoctyVELNEVIO().Rows[0];

                if (dr["rozpocet_sod"] != DBNull.Value)
                    c1tbRozSod.Value = Convert.ToDecimal(dr["rozpocet_sod"]);
                else
                    c1tbRozSod.Value = 0;

                if (dr["vyzisky"] != DBNull.Value)
                    c1tbVyzisky.Value = Convert.ToDecimal(dr["vyzisky"]);
                else
                    c1tbVyzisky.Value = 0;

                if (dr["rozpocet_sod_vyzisky"] != DBNull.Value)
                    c1tbRozSodVyzisk.Value = Convert.ToDecimal(dr["rozpocet_sod_vyzisky"]);
                else
                    c1tbRozSodVyzisk.Value = 0;

                c1tbUhrCelkem.Value = 0;

                if (dr["rozdil"] != DBNull.Value)
                    c1tbZustatekSod.Value = Convert.ToDecimal(dr["rozdil"]);
                else
                    c1tbZustatekSod.Value = 0;

                c1tbMesicBezDPH.Value = 0;
                c1tbRokBezDPH.Value = 0;
                c1tbCelkemBezDPH.Value = 0;
                c1tbMesicDPH.Value = 0;
                c1tbRokDPH.Value = 0;
                c1tbCelkemSDPH.Value = 0;
                c1tbVyziskMesic.Value = 0;
                c1tbVyziskRok.Value = 0;
                c1tbVyziskCelkem.Value = 0;
                c1tbMesicBezDPHVyzisk.Value = 0;
                c1tbRokBezDPHVyzisk.Value = 0;
                c1tbCelkemBezDPHVyzisk.Value = 0;
                c1tbMesicDPHVyzisk.Value = 0;
                c1tbRokDPHVyzisk.Value = 0;
                c1tbCelkemSDPHVyzisk.Value = 0;
                c1tbVELNEVIOMesic.Value = 0;
                c1tbVELNEVIORok.Value = 0;
                c1tbVELNEVIOCelkem.Value = 0;

                label18.Text = "Uhrazeno v roce -";
                ddpRekapRocnixhZdroju.HeaderText = "Rekapitulace finančních zdrojů za stavbu v roce -";

                // Each grid is unbound, cleared and stripped of all rows, including fixed ones,
                // then made read-only so nothing can be typed into the empty grid.
                fgRekapFA.DataSource = null;
                fgRekapFA.Clear();
                fgRekapFA.Rows.RemoveRange(0, fgRekapFA.Rows.Count);

                fgRekapFARocne.DataSource = null;
                fgRekapFARocne.Clear();
                fgRekapFARocne.Rows.RemoveRange(0, fgRekapFARocne.Rows.Count);

                fgRekapFA.AllowAddNew = false;
                fgRekapFA.AllowEditing = false;

                fgRekapFARocne.AllowAddNew = false;
                fgRekapFARocne.AllowEditing = false;
            }
        }

        /// <summary>
        /// On leaving the gross estimate, a value that is not a decimal clears the net estimate,
        /// the gross estimate and the approved limit together. A decimal value is converted to net
        /// using the rate at index 2 of VratSazby.
        /// </summary>
        private void c1PredpokladVyseNakladuDPH_Validated(object sender, EventArgs e)
        {
            if (nacitani)
                return;

            if (!(c1PredpokladVyseNakladuDPH.Value is decimal))
            {
                c1PredpokladanaVyseNakladu.Value = c1PredpokladVyseNakladuDPH.Value = c1TbSkutecneFinancovani.Value = DBNull.Value;
            }
            if (c1PredpokladVyseNakladuDPH.Value is decimal)
            {
                decimal sazbaDPH = Convert.ToDecimal(varianta.PrislusnaZakazka.VratSazby()[2]);
                // Net = gross / (100 + rate) * 100. For example, 12100 at rate 21 gives 12100 /
                // 121 * 100 = 10000.
                c1PredpokladanaVyseNakladu.Value = (decimal)c1PredpokladVyseNakladuDPH.Value / (100 + sazbaDPH) * 100;
            }
        }

        /// <summary>
        /// The scroll position is saved first and restored at the end, so setting up the editor
        /// does not move the visible area.
        /// </summary>
        private void c1FGRMS_Vyzisk_SetupEditor(object sender, RowColEventArgs e)
        {
            if (e == null)
                return;
            System.Drawing.Point scroll = c1FGRMS_Vyzisk.ScrollPosition;

            // For the contract column the combo is refilled with "nezadáno" at index 0, followed
            // by each "vyzisky" row's smlouva. Combo index i > 0 therefore stands for "vyzisky"
            // row i - 1, and comboVyz_SelectedIndexChanged relies on that.
            if (e.Col == c1FGRMS_Vyzisk.Cols["smlouva"].Index)
            {
                jsemVCombuVyzisk = true;
                comboVyzisk = ((ComboBox)c1FGRMS_Vyzisk.Editor);
                comboVyzisk.DrawMode = DrawMode.Normal;
                comboVyzisk.FormattingEnabled = true;

                comboVyzisk.Items.Clear();

                comboVyzisk.Items.Add("nezadáno");
                for (int xx = 0; xx < ds.Tables["vyzisky"].Rows.Count; xx++)
                {
                    comboVyzisk.Items.Add(ds.Tables["vyzisky"].Rows[xx]["smlouva"]);
                }

                comboVyzisk.SelectedIndexChanged += new EventHandler(comboVyz_SelectedIndexChanged);
            }

            // For the price column, typing in the text editor raises c1FGRMS_SmluvniVztahy_Update
            // on each text change.
            if (e.Col == c1FGRMS_Vyzisk.Cols["cena_dph"].Index)
            {
                editingBox = (TextBox)c1FGRMS_Vyzisk.Editor;
                editingBox.TextChanged += new EventHandler(c1FGRMS_SmluvniVztahy_Update);
            }

            c1FGRMS_Vyzisk.ScrollPosition = scroll;
        }

        /// <summary>
        /// Writes the chosen contract's kod into k_smlouva of the invoice row, or DBNull for
        /// "nezadáno". Grid row r maps to table row r - 1, which assumes the grid lists the table
        /// rows in order after one header row.
        /// </summary>
        private void comboVyz_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboVyzisk != null && comboVyzisk.SelectedIndex >= 0)
            {
                if (comboVyzisk.SelectedIndex == 0)
                {
                    ds.Tables["f_faktury_inv_vydane"].Rows[c1FGRMS_Vyzisk.Row - 1]["k_smlouva"] = DBNull.Value;
                }
                else
                {
                    // Example: on grid row 3, choosing combo index 2 stores the kod of "vyzisky"
                    // row 1 into "f_faktury_inv_vydane" row 2.
                    ds.Tables["f_faktury_inv_vydane"].Rows[c1FGRMS_Vyzisk.Row - 1]["k_smlouva"] = ds.Tables["vyzisky"].Rows[comboVyzisk.SelectedIndex-1]["kod"];
                }
            }
        }
       

        /// <summary>
        /// Runs the combo teardown only when SetupEditor opened a contract combo. It switches the
        /// editor back to owner-draw, drops the shared reference and clears the flag before calling
        /// AfterEdit.
        /// </summary>
        private void c1FGRMS_Vyzisk_LeaveCell(object sender, EventArgs e)
        {
          
            try
            {
                if (jsemVCombuVyzisk)
                {
                    comboVyzisk.FormattingEnabled = false;
                    comboVyzisk.DrawMode = DrawMode.OwnerDrawVariable;
                    comboVyzisk = null;
                    jsemVCombuVyzisk = false;
                    // AfterEdit is called with null sender and args, so it must not depend on
                    // them.
                    c1FGRMS_Vyzisk_AfterEdit(null, null);
                   
                }
            }
            catch (Exception)
            {
               
            }
          
        }

        /// <summary>
        /// When not loading, ticking the box is refused if the order already has an issued invoice:
        /// a message is shown and the box is unticked. The return skips the storing and visibility
        /// lines for that call.
        /// </summary>
        private void aspeCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (!nacitani && chbZrusitAkci.Checked && varianta.ExistujeVystavenaFaktura())
            {
                MessageBox.Show("Na stavbě jsou vystavené faktury, akci nelze zrušit.", "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Error);
                chbZrusitAkci.Checked = false;
                return;
            }

            // The flag is stored only outside loading, while the visibility of the related
            // controls below follows the box in every case.
            if (!nacitani)
                ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["vyradit_akci"] = chbZrusitAkci.Checked;



            DDPDuvodZruseni.Visible = dtpZrusitAkci.Visible = chbZrusitAkci.Checked;
        }

        private void c1TbSkutecneFinancovani_ValueChanged_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rejects an approved limit higher than the gross estimate, treating either value as 0
        /// when it is not a decimal. For example, a limit of 150000 against an estimate of 120000
        /// clears all three values. With an empty estimate, any positive limit is rejected.
        /// </summary>
        private void c1TbSkutecneFinancovani_Validated(object sender, EventArgs e)
        {
            if (nacitani)
                return;

            if ((c1TbSkutecneFinancovani.Value is decimal ? (decimal)c1TbSkutecneFinancovani.Value : 0) > (c1PredpokladVyseNakladuDPH.Value is decimal ? (decimal)c1PredpokladVyseNakladuDPH.Value : 0))
            {
                MessageBox.Show("Limit schválený CK nesmí být vyšší než předpokládáná hodnota financování.", "Aldemex", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                c1PredpokladanaVyseNakladu.Value = c1PredpokladVyseNakladuDPH.Value = c1TbSkutecneFinancovani.Value = DBNull.Value;
            }
        }
    }
}
