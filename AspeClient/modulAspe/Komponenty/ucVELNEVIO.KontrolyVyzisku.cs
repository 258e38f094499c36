/*
 * Runs the VELNEVIO form's checks on profit items and addressed suppliers, and handles edits in
 * the profit grid and removal of suppliers. The bool checks scan the ds tables or the
 * c1FGRMS_Vyzisk grid. Those that show an error set chybovaHlaskaZobrazena; the two source checks
 * only return false. Grid row i is read together with row i - 1 of f_faktury_inv_vydane, so grid
 * and table must keep the same order. BeforeEdit keeps the old cena_dph in pametCena for AfterEdit
 * to restore, and supplier deletion sends rows with razitko to varianta, reloads, then re-selects
 * comboTypVR while nacitani is set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient;
using AspeClient.Properties;
using System.Data.SqlClient;
using AspeServer;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulAspe.Komponenty
{
    public partial class ucVELNEVIO : AspeBaseControl
    {
        /// <summary>
        /// Stops at the first row that lacks any of these: a paid date, a positive int k_smlouva in
        /// the bound table row, or, unless nelzeEditovat is set, a report date and customer. A
        /// single message then covers the whole grid.
        /// </summary>
        private bool isVyziskRokSmlouvaVELNEVIOInGridMandatory()
        {
            bool returnValue = true;

            // Columns are looked up by name, so the grid must have columns with exactly these
            // names.
            int vyziskPoleZaplaceno = c1FGRMS_Vyzisk.Cols["zaplaceno"].Index;
            int vyziskPoleSmlouva = c1FGRMS_Vyzisk.Cols["smlouva"].Index;
            int vyziskPoleVELNEVIOZprava = c1FGRMS_Vyzisk.Cols["zprava_velnevio"].Index;
            int vyziskPoleKOdberatel = c1FGRMS_Vyzisk.Cols["k_odberatel"].Index;
            // The loop starts at 1 to pass the header row and pairs grid row i with table row i -
            // 1.
            for (int i = 1; i < c1FGRMS_Vyzisk.Rows.Count; i++)
            {
                if (String.IsNullOrWhiteSpace(c1FGRMS_Vyzisk[i, vyziskPoleZaplaceno].ToString()))
                {
                    returnValue = false;
                    break;
                }
                if (String.IsNullOrEmpty(c1FGRMS_Vyzisk[i, vyziskPoleZaplaceno].ToString()))
                {
                    returnValue = false;
                    break;
                }
                // Deleted or detached rows skip the contract test, because a deleted row's current
                // values can't be read; the cell tests still run on their grid row.
                if (ds.Tables["f_faktury_inv_vydane"].Rows[i - 1].RowState != DataRowState.Deleted && ds.Tables["f_faktury_inv_vydane"].Rows[i - 1].RowState != DataRowState.Detached)
                {
                    // A DBNull or non-int k_smlouva fails just like zero or a negative key.
                    if (!(ds.Tables["f_faktury_inv_vydane"].Rows[i - 1]["k_smlouva"] is int) || Convert.ToInt32(ds.Tables["f_faktury_inv_vydane"].Rows[i - 1]["k_smlouva"]) <= 0)
                    {
                        returnValue = false;
                        break;
                    }
                }
                // With nelzeEditovat true, report date and customer are not required, only paid
                // date and contract.
                if (String.IsNullOrWhiteSpace(c1FGRMS_Vyzisk[i, vyziskPoleVELNEVIOZprava].ToString()) && !nelzeEditovat)
                {
                    returnValue = false;
                    break;
                }
                if (String.IsNullOrEmpty(c1FGRMS_Vyzisk[i, vyziskPoleVELNEVIOZprava].ToString()) && !nelzeEditovat)
                {
                    returnValue = false;
                    break;
                }
                if (String.IsNullOrWhiteSpace(c1FGRMS_Vyzisk[i, vyziskPoleKOdberatel].ToString()) && !nelzeEditovat)
                {
                    returnValue = false;
                    break;
                }
                if (String.IsNullOrEmpty(c1FGRMS_Vyzisk[i, vyziskPoleKOdberatel].ToString()) && !nelzeEditovat)
                {
                    returnValue = false;
                    break;
                }
            }

            if (!returnValue)
            {
                chybovaHlaskaZobrazena = true;
                MessageBox.Show("Odběratel, Uhrazeno, Zpráva a Smlouva u výzisků jsou povinná pole.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return returnValue;
        }

        /// <summary>
        /// Compares only year and month, ignoring days, and skips rows where either cell is not a
        /// DateTime. Example: paid in May and reported in March of the same year fails; reported in
        /// January of the next year passes; same month passes.
        /// </summary>
        private bool isZpravaMensiNezUhrazeno()
        {
            bool returnValue = true;

            int vyziskPoleZaplaceno = c1FGRMS_Vyzisk.Cols["zaplaceno"].Index;
            int vyziskPoleVELNEVIOZprava = c1FGRMS_Vyzisk.Cols["zprava_velnevio"].Index;
            for (int i = 1; i < c1FGRMS_Vyzisk.Rows.Count; i++)
            {
                if (c1FGRMS_Vyzisk[i, vyziskPoleVELNEVIOZprava] is DateTime && c1FGRMS_Vyzisk[i, vyziskPoleZaplaceno] is DateTime)
                {
                    // An earlier report year falls through to the failure, a later year continues
                    // at once, and an equal year goes on to the month test.
                    if (((DateTime)c1FGRMS_Vyzisk[i, vyziskPoleVELNEVIOZprava]).Year >= ((DateTime)c1FGRMS_Vyzisk[i, vyziskPoleZaplaceno]).Year)
                    {
                        if (((DateTime)c1FGRMS_Vyzisk[i, vyziskPoleVELNEVIOZprava]).Year != ((DateTime)c1FGRMS_Vyzisk[i, vyziskPoleZaplaceno]).Year)
                            continue;
                        if (((DateTime)c1FGRMS_Vyzisk[i, vyziskPoleVELNEVIOZprava]).Month >= ((DateTime)c1FGRMS_Vyzisk[i, vyziskPoleZaplaceno]).Month)
                            continue;
                    }
                    returnValue = false;
                    break;
                }
            }

            if (!returnValue)
            {
                chybovaHlaskaZobrazena = true;
                MessageBox.Show("Zpráva musí být vyšší nebo rovna datumu Uhrazeno.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return returnValue;
        }

        /// <summary>
        /// Only two- and three-envelope procedures are checked, and a supplier counts only when its
        /// trimmed ico is non-blank. Zero suppliers pass, one to four fail, five or more pass; for
        /// example three filled ico values give the error.
        /// </summary>
        private bool isDodavateleOK()
        {
            bool returnValue = true;
            if (comboTypVR.SelectedIndex == (int)eFormVerejnaZakazka.e_VRDvouObalka ||
                comboTypVR.SelectedIndex == (int)eFormVerejnaZakazka.e_VRTrechObalka)
            {
                int pocetDodavatelu = 0;
                foreach (DataRow row in ds.Tables["r_zakazky_oslov_dod"].Rows)
                {
                    if (row["ico"] != null && row["ico"] != System.DBNull.Value && row["ico"].ToString().Trim() != "")
                        pocetDodavatelu++;
                }
                if (pocetDodavatelu < 5 && pocetDodavatelu != 0)
                {
                    chybovaHlaskaZobrazena = true;
                    // The procedure's display text is column 1 of the combo's bound row and is put
                    // into the message.
                    DataRow drCombo = ((System.Data.DataRowView)comboTypVR.SelectedItem).Row;
                    MessageBox.Show("Nelze uložit. U zadávacího řízení " + comboTypVR.GetItemText("" + drCombo[1].ToString() + " se uchazeči vybírat nemusí, ale pokud se vyberou, musí jich být osloveno min. 5.").ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    returnValue = false;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns false at the first item whose k_zdroj is not among the kod values listed in
        /// c_cinnost_fzdroje for that item's year, comparing trimmed strings. Items without a
        /// source are skipped, and an empty table returns true.
        /// </summary>
        private bool kontrolaZdrojeVyzisk()
        {
            bool returnValue = false;
            foreach (DataRow drVyzisk in ds.Tables["f_faktury_inv_vydane"].Rows)
            {
                if (drVyzisk["k_zdroj"] != DBNull.Value && drVyzisk["k_zdroj"] != null)
                {
                    // Reset for each item, so a match found for one item can't let a later item
                    // pass.
                    returnValue = false;
                    // The year is placed unquoted in the filter text, so rok has to be numeric for
                    // Select to parse it.
                    foreach (DataRow drZdroj in ds.Tables["c_cinnost_fzdroje"].Select("rok = " + drVyzisk["rok"].ToString().Trim()))
                    {
                        if (drZdroj["kod"].ToString().Trim() == drVyzisk["k_zdroj"].ToString().Trim())
                        {
                            returnValue = true;
                        }
                    }
                    if (!returnValue)
                        return returnValue;
                }
            }
            return true;
        }

        /// <summary>
        /// With a sub-action type set, each item's source must either belong to that type or not be
        /// an velnevio source; with no type, everything passes.
        /// </summary>
        private bool kontrolaZdrojeVyziskTypPodakce()
        {
            // Needs at least one row in r_zakazky_dopln_udaje; only the first row's sub-action
            // type is used.
            object tpPodakce = ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod_podakce"];

            if (tpPodakce != DBNull.Value && tpPodakce != null)
            {
                foreach (DataRow drVyzisk in ds.Tables["f_faktury_inv_vydane"].Rows)
                {
                    if (drVyzisk["k_zdroj"] != DBNull.Value && drVyzisk["k_zdroj"] != null)
                    {
                        // Code and type are placed unquoted into the filter, so both must be
                        // numeric text; no matching catalogue row makes the whole check fail.
                        if(ds.Tables["c_cinnost_fzdroje"].Select("kod = " + drVyzisk["k_zdroj"].ToString().Trim() + " and (k_typ_podakce = " + tpPodakce.ToString().Trim() + " or velnevio = 0)").Length == 0)
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// smlouva_ID is never typed in; AfterEdit fills it from the chosen contract.
        /// </summary>
        private void c1FGRMS_Vyzisk_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (e == null) return;
            if (e.Col == c1FGRMS_Vyzisk.Cols["smlouva_ID"].Index)
            {
                e.Cancel = true;
            }
            if (e.Col == c1FGRMS_Vyzisk.Cols["cena_dph"].Index)
            {
                // The price before editing is kept so AfterEdit can put it back when the new one
                // is below the sum of source returns.
                pametCena = c1FGRMS_Vyzisk[e.Row, "cena_dph"];
            }
        }

        private void c1FGRMS_Vyzisk_AfterEdit(object sender, RowColEventArgs e)
        {
            if (e == null) return;
            // For price cells, removes c1FGRMS_SmluvniVztahy_Update from the editor's TextChanged
            // and drops the reference, so later edits don't fire it.
            if (editingBox != null)
            {
                if (c1FGRMS_Vyzisk.Cols[e.Col].Name == "cena" || c1FGRMS_Vyzisk.Cols[e.Col].Name == "cena_dph")
                {
                    editingBox.TextChanged -= c1FGRMS_SmluvniVztahy_Update;
                    editingBox = null;
                }
            }

            // The scroll position is saved here and set back after the Refresh at the end.
            Point pozice = c1FGRMS_Vyzisk.ScrollPosition;
            c1FGRMS_Vyzisk.PerformLayout();

            if (c1FGRMS_Vyzisk.Cols[e.Col].Name == "zaplaceno")
            {
                if (c1FGRMS_Vyzisk[e.Row, e.Col] is DateTime)
                {   //pokud vyzisk má zdroj z rozpočtu, tak nemže dojít ke změně roku uhrazeno

                    // An item with a source breakdown (kod passed as -1 when it isn't an int) or
                    // with zdroj text may change the paid date only within the year of
                    // ZaplacenoVyzisk. Moving it to another year restores ZaplacenoVyzisk, shows
                    // the message and cancels.
                    if (varianta.MaVyziskRozpisPodleZdrojuVELNEVIO((c1FGRMS_Vyzisk[e.Row, "kod"] is int ? Convert.ToInt32(c1FGRMS_Vyzisk[e.Row, "kod"]) : -1)) ||
                        c1FGRMS_Vyzisk[e.Row, "zdroj"].ToString().Trim() != "")
                    {
                            if (Convert.ToDateTime(c1FGRMS_Vyzisk[e.Row, e.Col]).Date.Year != ZaplacenoVyzisk.Date.Year)
                            {
                                c1FGRMS_Vyzisk[e.Row, e.Col] = ZaplacenoVyzisk;
                                MessageBox.Show(StringResource.GetString("uhrazeno_vyziskMaRozpisZdroju"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                                return;
                            }
                    }
                }
            }

            if (c1FGRMS_Vyzisk[e.Row, "zaplaceno"] != DBNull.Value && c1FGRMS_Vyzisk[e.Row, "zaplaceno"] != null)
            {
                if (c1FGRMS_Vyzisk[e.Row, "zaplaceno"] is DateTime)
                {
                    // Fills only an empty report date, using the first day of the paid month; a
                    // payment on the 17th gives the 1st of that month, which then passes
                    // isZpravaMensiNezUhrazeno.
                    if (c1FGRMS_Vyzisk[e.Row, "zprava_velnevio"] == DBNull.Value || c1FGRMS_Vyzisk[e.Row, "zprava_velnevio"] == null)
                    {   //datum zpravy se nastavi na datum uhrazeno
                        DateTime dtUhrazeno = Convert.ToDateTime(c1FGRMS_Vyzisk[e.Row, "zaplaceno"]);
                        c1FGRMS_Vyzisk[e.Row, "zprava_velnevio"] = new DateTime(dtUhrazeno.Year, dtUhrazeno.Month, 1);
                    }
                }
            }

            radekEditovanVyzisk = e.Row;
            // The price test reads the bound table row, not the grid cell.
            if (e.Col == c1FGRMS_Vyzisk.Cols["cena_dph"].Index && ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["cena_dph"] is decimal)
            {
                if (c1FGRMS_Vyzisk[e.Row, "kod"] is int)
                {
                    decimal soucetZdroje;
                    soucetZdroje = 0;
                    // Adds up cena of every source-return row linked to this item's kod, counting
                    // a non-decimal cena as 0. Example: returns of 100 and 50 sum to 150, so a new
                    // price of 120 is replaced by pametCena, while 200.456 is kept and rounded to
                    // 200.46.
                    foreach (DataRow dr in ds.Tables["f_faktury_inv_vydane_zdroje"].Select("k_f_faktury_inv_vydane = " + (int)c1FGRMS_Vyzisk[e.Row, "kod"])) {
                        soucetZdroje = soucetZdroje + (dr["cena"] is decimal ? (decimal)dr["cena"] : 0);
                    }

                    if (ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["cena_dph"] is decimal && (decimal)ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["cena_dph"] < soucetZdroje)
                    {
                        ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["cena_dph"] = pametCena;
                        MessageBox.Show("Cena výzisku nesmí být nižší než hodnota vratky do zdrojů.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Math.Round on a decimal rounds a midpoint to even, so 1.005 becomes
                        // 1.00.
                        ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["cena_dph"] = Math.Round((decimal)ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["cena_dph"], 2);
                    }
                }else
                {
                    // An item without an int kod has no linked source rows to compare, so its
                    // price is only rounded.
                    ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["cena_dph"] = Math.Round((decimal)ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["cena_dph"], 2);
                }
            }

            if (e.Col == c1FGRMS_Vyzisk.Cols["smlouva"].Index)
            {
                // Index n of comboVyzisk matches row n - 1 of vyzisky, and index 0 copies nothing.
                // The [0] needs a contract with that kod in r_zakazky_smluvni_vztahy.
                if (comboVyzisk.SelectedIndex > 0)
                {
                    DataRow drZC = ds.Tables["r_zakazky_smluvni_vztahy"].Select("kod = " + ds.Tables["vyzisky"].Rows[comboVyzisk.SelectedIndex - 1]["kod"])[0];
                    ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["smlouva_ID"] = drZC["ID"];
                    ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["k_odberatel"] = drZC["k_dodavatel"];
                    ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["dodavatel"] = drZC["dodavatel"];
                    ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["datum_smlouvy"] = drZC["datum_podpisu"];
                    ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["cena"] = drZC["cena"];
                    ds.Tables["f_faktury_inv_vydane"].Rows[e.Row - 1]["cena_dph"] = drZC["cena_dph"];
                    // Re-runs the row-change handler for this row after the contract values have
                    // been copied in.
                    c1FGRMS_Vyzisk_RowColChange(sender, e);
                }
            }
            c1FGRMS_Vyzisk.ResumeLayout();
            c1FGRMS_Vyzisk.Refresh();
            c1FGRMS_Vyzisk.ScrollPosition = pozice;
        }

        private void btnDeleteOslovDod_Click(object sender, EventArgs e)
        {
            Point pozice = c1FGRMS_OsloveniDodavatele.ScrollPosition;

            // Row -1 means nothing is selected; grid row r matches table row r - 1, and rows
            // beyond the table are ignored.
            if (c1FGRMS_OsloveniDodavatele.Row == -1) return;

            if (c1FGRMS_OsloveniDodavatele.Row <= ds.Tables["r_zakazky_oslov_dod"].Rows.Count)
            {
                if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 0 && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] is int)
                {
                    int pocetDodavatelu = 0;
                    // Counts one for each row with razitko, plus, when the selected row has no
                    // razitko, one more for every row; only a total of five or less leads to the
                    // whole-list prompt.
                    foreach (object dr in ds.Tables["r_zakazky_oslov_dod"].Rows)
                    {
                        if (((DataRow)dr)["razitko"] != DBNull.Value)
                            pocetDodavatelu++;
                        if (ds.Tables["r_zakazky_oslov_dod"].Rows[c1FGRMS_OsloveniDodavatele.Row - 1]["razitko"] == DBNull.Value)
                            pocetDodavatelu++;
                    }
                    if (pocetDodavatelu <= 5)
                    {
                        if ((int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] == (int)eFormVerejnaZakazka.e_VRDvouObalka ||
                            (int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] == (int)eFormVerejnaZakazka.e_VRTrechObalka)
                        {
                            DataRow drCombo = ((System.Data.DataRowView)comboTypVR.SelectedItem).Row;
                            // On Yes, every row with razitko is copied into a separate DataSet
                            // with the same schema and passed to varianta.smazVELNEVIO. Both
                            // answers then return, so No deletes nothing.
                            if (MessageBox.Show("U zadávacího řízení " + comboTypVR.GetItemText(""+drCombo[1].ToString() + " se uchazeči vybírat nemusí, ale pokud se vyberou, musí jich být oslovených min. 5.\n\nPřejete si všechny dodavatelé smazat?").ToString(), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                DataSet dsLocal = new DataSet();
                                dsLocal.Tables.Add(this.ds.Tables["r_zakazky_oslov_dod"].Clone());
                                foreach (DataRow dr in this.ds.Tables["r_zakazky_oslov_dod"].Rows)
                                {
                                    if (dr["razitko"] != DBNull.Value)
                                        dsLocal.Tables[0].Rows.Add(dr.ItemArray);
                                }
                                // The procedure type chosen in the combo is stored first, then
                                // rows are deleted and prenactiDataVELNEVIO reloads ds.
                                varianta.aktualizujVELNEVIOTypVR((int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod"], (int)ds.Tables["combo_typ_vr"].Rows[comboTypVR.SelectedIndex]["hodnota"]);
                                varianta.smazVELNEVIO(dsLocal);
                                prenactiDataVELNEVIO();

                                // While nacitani is set, comboTypVR is set to the combo_typ_vr row
                                // whose hodnota equals the reloaded typ_vr; it is cleared to -1
                                // first, so it stays empty if no row matches.
                                nacitani = true;
                                if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 0 && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] is int)
                                {
                                    comboTypVR.SelectedIndex = -1;
                                    for (int i = 0; i < ds.Tables["combo_typ_vr"].Rows.Count; i++)
                                    {
                                        if ((int)ds.Tables["combo_typ_vr"].Rows[i]["hodnota"] == (int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"])
                                        {
                                            comboTypVR.SelectedIndex = i;
                                            break;
                                        }
                                    }
                                }
                                nacitani = false;
                            }
                            return;
                        }
                    }
                }


                // A selected row with razitko goes through the same varianta path as the whole
                // list, and the combo is re-selected the same way.
                if (ds.Tables["r_zakazky_oslov_dod"].Rows[c1FGRMS_OsloveniDodavatele.Row - 1]["razitko"] != DBNull.Value)
                {
                    DataRow drPrurazitkuj = ds.Tables["r_zakazky_oslov_dod"].Rows[c1FGRMS_OsloveniDodavatele.Row - 1];
                    DataSet dsLocal = new DataSet();
                    dsLocal.Tables.Add(this.ds.Tables["r_zakazky_oslov_dod"].Clone());
                    dsLocal.Tables[0].Rows.Add(drPrurazitkuj.ItemArray);

                    varianta.aktualizujVELNEVIOTypVR((int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod"], (int)ds.Tables["combo_typ_vr"].Rows[comboTypVR.SelectedIndex]["hodnota"]);
                    varianta.smazVELNEVIO(dsLocal);
                    prenactiDataVELNEVIO();

                    nacitani = true;
                    if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 0 && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] is int)
                    {
                        comboTypVR.SelectedIndex = -1;
                        for (int i = 0; i < ds.Tables["combo_typ_vr"].Rows.Count; i++)
                        {
                            if ((int)ds.Tables["combo_typ_vr"].Rows[i]["hodnota"] == (int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"])
                            {
                                comboTypVR.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    nacitani = false;
                }
                else
                {
                    // RemoveAt takes the row out of the collection instead of marking it Deleted,
                    // so no deletion stays recorded in the table.
                    this.ds.Tables["r_zakazky_oslov_dod"].Rows.RemoveAt(c1FGRMS_OsloveniDodavatele.Row - 1);

                    if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 0 && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"] is int)
                    {
                        nacitani = true;
                        comboTypVR.SelectedIndex = -1;
                        for (int i = 0; i < ds.Tables["combo_typ_vr"].Rows.Count; i++)
                        {
                            if ((int)ds.Tables["combo_typ_vr"].Rows[i]["hodnota"] == (int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_vr"])
                            {
                                comboTypVR.SelectedIndex = i;
                                break;
                            }
                        }
                        nacitani = false;
                    }

                }
            }
            // The scroll position saved on entry is set back after the row has been removed or the
            // list reloaded.
            c1FGRMS_OsloveniDodavatele.ScrollPosition = pozice;
        }
    }
}
