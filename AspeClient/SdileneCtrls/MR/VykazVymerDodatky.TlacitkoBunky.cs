/*
 * Handles a button click in a grid cell by opening one of two modal dialogs, each of which splits
 * the clicked row's quantity into classification rows and their reduced-work items. The category
 * dialog is tried first. When it opens, the handler returns after it, so the change-group dialog
 * is reached only when the category path did not open its dialog. Each path copies the clicked
 * row's classification rows and reduced-work items out of the control's shared tables into new
 * hand-over tables. It also passes a snapshot of matched quantities and a code counter to the
 * dialog. After OK it writes the result back into the shared tables, sets a dirty flag and writes
 * a summary marker into the grid row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using C1.Win.C1TrueDBGrid;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.MR;
using AspeServer.Interface;

namespace AspeClient.SdileneCtrls.MR
{
    public partial class VykazVymerDodatky : AspeBaseControl
    {
        /// <summary>
        /// Reads only fields of the control and the grid's current row and column. The event
        /// argument is used only for e.ColIndex, which names the cell to restore when a forced
        /// dialog is cancelled. The shared tables dataZatrideniKateg, dataPolozkyMeneprace,
        /// dataZatrideniSkupinyZBV and dataPolMenepraceSkupinyZBV may be null on entry, and each
        /// step that reads them checks for that first.
        /// </summary>
        private void c1TrueDBGridData_ButtonClick(object sender, ColEventArgs e)
        {
            // The handler does nothing when no item is selected (kodPolozky is -1). It also does
            // nothing when neither button flag is set and the current cell is not enabled for
            // editing.
            if(kodPolozky == -1 || (!povolButton && !povolButtonSkupZBV && !GridCellEnabled(false, c1TrueDBGridData.Col, c1TrueDBGridData.Row)))
                return;

            // joc holds the unit price read from r_polozky for kodPolozky. Each branch fills it
            // again before use, so no value carries over from one branch to the other.
            decimal joc = new decimal();
            // The remaining quantity is read once and shared by both branches. decimal.TryParse
            // uses the current culture, so the cell text must use that culture's decimal separator
            // to parse.
            decimal mnozstviZbyvajici = new decimal();
            // TryParse leaves mnozstviZbyvajici at 0 when the cell is empty, DBNull or not a
            // number. That 0 is then passed to the dialogs as the remaining quantity.
            decimal.TryParse(c1TrueDBGridData[c1TrueDBGridData.Row, "mnozstvi"].ToString(), out mnozstviZbyvajici);
            // When kategoriePolDod is false, the category path is skipped entirely and control
            // goes straight to the change-group check.
            if(kategoriePolDod)
            {
                // Clicks in column 5 pass, and so does a click in any column when povolButton is
                // set. If this test or any of the tests below fails, control falls through to the
                // change-group branch. For example, with categories enabled, a click in column 8
                // reaches the change-group test instead.
                if (c1TrueDBGridData.Col == 5 || povolButton)
                {

                    // The dialog opens when the cell has any text or the parsed quantity is
                    // non-zero. A cell holding only "0" still passes, because its text is not
                    // empty.
                    if (c1TrueDBGridData[c1TrueDBGridData.Row, "mnozstvi"].ToString() != "" || mnozstviZbyvajici != 0)
                    {

                        // The category dialog opens only while the change-group dialog flag is not
                        // set. This is the reverse of the flag this dialog itself receives below.
                        if (!nepovolZavritFrmSkupinyZBV)
                        {

                            // The dialog gets the same iModulRozpocet and iVar the control uses.
                            // All its inputs are set through properties before ShowDialog is
                            // called.
                            vv.frmKategPolDod frmKategPolDod = new vv.frmKategPolDod(iModulRozpocet, iVar);
                            // The number of decimal places is passed on unchanged from the
                            // control.
                            frmKategPolDod._PocetDesetinnychMist = pocetDesetinnychMist;
                            frmKategPolDod._MnozstviZbyvajici = mnozstviZbyvajici;
                            // The forced-mode flag for this dialog also decides, on cancel,
                            // whether the cell value is restored below.
                            frmKategPolDod._NepovolZavritFormular = nepovolZavritFrmKategPolDod;
                            // The data row is taken at the grid's row index, so the grid and
                            // data.Tables[0] are treated as being in the same order.
                            // Convert.ToBoolean needs a value in "uzavren" and throws on DBNull.
                            frmKategPolDod._DodatekUzavren = Convert.ToBoolean(data.Tables[0].Rows[c1TrueDBGridData.Row]["uzavren"]);
                            // Only the first column of the first returned row is read. If that
                            // value does not parse as a decimal, joc becomes 0 and the dialog
                            // receives a unit price of 0.
                            decimal.TryParse(iVar.ProvedPrikazVracejiciData("SELECT joc FROM r_polozky rp WHERE kod = " + kodPolozky).Tables[0].Rows[0][0].ToString(), out joc);
                            frmKategPolDod._JCViceprace = joc;
                            // This hand-over table of categories has three columns: the
                            // classification code, the category code and the quantity assigned to
                            // it. The dialog's result is later read from the same three column
                            // names.
                            DataTable dataZatrideniKategPredani = new DataTable();
                            dataZatrideniKategPredani.Columns.Add("kodPolDodKategDod", typeof(int));
                            dataZatrideniKategPredani.Columns.Add("kodKateg", typeof(int));
                            dataZatrideniKategPredani.Columns.Add("mnozstvi", typeof(decimal));
                            // The item hand-over table repeats the column set of
                            // dataPolozkyMeneprace. The rows the dialog returns are copied back
                            // into that table column by column, so both must keep the same names.
                            DataTable dataZatrideniPolMenepracePredani = new DataTable();
                            dataZatrideniPolMenepracePredani.Columns.Add("OBJmax_cesta_objektu", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("pol_znacka", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("pol_nazev", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("pol_varianta", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("pol_joc", typeof(decimal));
                            dataZatrideniPolMenepracePredani.Columns.Add("pol_mj", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("k_kateg_dod", typeof(int));
                            dataZatrideniPolMenepracePredani.Columns.Add("k_polozka_dod_meneprace", typeof(int));
                            dataZatrideniPolMenepracePredani.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                            dataZatrideniPolMenepracePredani.Columns.Add("mnozstvi_viceprace", typeof(decimal));
                            dataZatrideniPolMenepracePredani.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                            dataZatrideniPolMenepracePredani.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                            dataZatrideniPolMenepracePredani.Columns.Add("zmena", typeof(bool));
                            // A null table means no grid row has been classified yet. The dialog
                            // then opens with empty hand-over tables.
                            if (dataZatrideniKateg != null)
                            {
                                // The grid row index (cisloRadku) ties classification rows to the
                                // grid row. Rows are matched by position in the grid, not by item
                                // code.
                                foreach (DataRow drZatrideniKateg in dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                {
                                    // These defaults stay at 0 when a field is DBNull or
                                    // unparseable. A category with code 0 still passes the >= 0
                                    // test below.
                                    int kod = 0;
                                    int kodKategPredani = 0;
                                    decimal mnozstviSoucet = 0;
                                    // The values are parsed through their text. A DBNull or empty
                                    // cell therefore becomes 0 instead of throwing.
                                    int.TryParse(drZatrideniKateg["kodPolDodKategDod"].ToString(), out kod);
                                    int.TryParse(drZatrideniKateg["kodKategDod"].ToString(), out kodKategPredani);
                                    decimal.TryParse(drZatrideniKateg["mnozstvi"].ToString(), out mnozstviSoucet);
                                    // A row whose category was cleared to -1 is not passed as a
                                    // selected category. Its reduced-work items are still copied
                                    // below, matched by kod.
                                    if (kodKategPredani >= 0)
                                    {
                                        // The source column kodKategDod is renamed to kodKateg in
                                        // the hand-over row, and the dialog's result is read back
                                        // under that name.
                                        DataRow dr = dataZatrideniKategPredani.NewRow();
                                        dr["kodPolDodKategDod"] = kod;
                                        dr["kodKateg"] = kodKategPredani;
                                        dr["mnozstvi"] = mnozstviSoucet;
                                        dataZatrideniKategPredani.Rows.Add(dr);
                                    }
                                    // When there is no item table, only the categories are handed
                                    // over.
                                    if (dataPolozkyMeneprace != null)
                                    {
                                        // Reduced-work items belong to a classification row
                                        // through k_kateg_dod, which equals that row's
                                        // kodPolDodKategDod.
                                        foreach (DataRow dataRowPolMeneprace in dataPolozkyMeneprace.Select("k_kateg_dod = " + kod))
                                        {
                                            // Every numeric field is parsed from its text, so
                                            // DBNull or empty values reach the dialog as 0, not as
                                            // DBNull.
                                            int kodPolDodKategPolDod = 0;
                                            decimal joc1 = 0;
                                            decimal mnozstviMeneprace = 0;
                                            decimal mnozstviViceprace = 0;
                                            decimal mnozstviSparovane = 0;
                                            decimal mnozstviNesparovane = 0;
                                            int.TryParse(dataRowPolMeneprace["k_polozka_dod_meneprace"].ToString(), out kodPolDodKategPolDod);
                                            decimal.TryParse(dataRowPolMeneprace["pol_joc"].ToString(), out joc1);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_meneprace"].ToString(), out mnozstviMeneprace);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_viceprace"].ToString(), out mnozstviViceprace);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_sparovane"].ToString(), out mnozstviSparovane);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_nesparovane"].ToString(), out mnozstviNesparovane);
                                            // The text fields are copied through ToString. A
                                            // DBNull source value therefore arrives as an empty
                                            // string.
                                            DataRow dr = dataZatrideniPolMenepracePredani.NewRow();
                                            dr["OBJmax_cesta_objektu"] = dataRowPolMeneprace["OBJmax_cesta_objektu"].ToString();
                                            dr["OBJmax_cesta_objektu_nazev"] = dataRowPolMeneprace["OBJmax_cesta_objektu_nazev"].ToString();
                                            dr["pol_znacka"] = dataRowPolMeneprace["pol_znacka"].ToString();
                                            dr["pol_nazev"] = dataRowPolMeneprace["pol_nazev"].ToString();
                                            dr["pol_varianta"] = dataRowPolMeneprace["pol_varianta"].ToString();
                                            dr["pol_joc"] = joc1;
                                            dr["pol_mj"] = dataRowPolMeneprace["pol_mj"].ToString();
                                            // The category link is written as the parsed kod, the
                                            // same value the Select above matched on.
                                            dr["k_kateg_dod"] = kod;
                                            dr["k_polozka_dod_meneprace"] = kodPolDodKategPolDod;
                                            dr["mnozstvi_meneprace"] = mnozstviMeneprace;
                                            dr["mnozstvi_viceprace"] = mnozstviViceprace;
                                            dr["mnozstvi_sparovane"] = mnozstviSparovane;
                                            dr["mnozstvi_nesparovane"] = mnozstviNesparovane;
                                            // This is a direct cast, so a DBNull in "zmena" throws
                                            // here rather than defaulting to false.
                                            dr["zmena"] = (bool)dataRowPolMeneprace["zmena"];
                                            dataZatrideniPolMenepracePredani.Rows.Add(dr);
                                        }
                                    }
                                }
                            }
                            // This builds a snapshot of matched and unmatched quantities for every
                            // reduced-work item in every grid row, not only the current one. The
                            // dialog gets the whole set, so it can account for quantities already
                            // paired elsewhere.
                            if (dataPolozkyMeneprace != null)
                            {
                                // The snapshot table is created lazily the first time the category
                                // dialog opens while an item table exists. It then stays on the
                                // control for later openings.
                                if (pametMnozstviSparovanePolozky == null)
                                {
                                    pametMnozstviSparovanePolozky = new DataTable();
                                    pametMnozstviSparovanePolozky.Columns.Add("k_polozka_dod_meneprace", typeof(int));
                                    pametMnozstviSparovanePolozky.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                                    pametMnozstviSparovanePolozky.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                                }
                                else
                                {
                                    // The snapshot table is reused and emptied on each opening.
                                    // Values from an earlier opening therefore never carry over.
                                    pametMnozstviSparovanePolozky.Clear();
                                }
                                // Values are copied as raw objects, not parsed, so a DBNull
                                // quantity stays DBNull in the snapshot. For example, three item
                                // rows spread over two grid rows give three snapshot rows.
                                foreach (DataRow dataRowPolMeneprace in dataPolozkyMeneprace.Rows)
                                {
                                    DataRow dataRowPametSparovanychPolozek = pametMnozstviSparovanePolozky.NewRow();
                                    dataRowPametSparovanychPolozek["k_polozka_dod_meneprace"] = dataRowPolMeneprace["k_polozka_dod_meneprace"];
                                    dataRowPametSparovanychPolozek["mnozstvi_sparovane"] = dataRowPolMeneprace["mnozstvi_sparovane"];
                                    dataRowPametSparovanychPolozek["mnozstvi_nesparovane"] = dataRowPolMeneprace["mnozstvi_nesparovane"];
                                    pametMnozstviSparovanePolozky.Rows.Add(dataRowPametSparovanychPolozek);
                                }
                            }
                            // Categories are handed over only if at least one valid one exists.
                            // Items are handed over only together with categories. Otherwise the
                            // dialog keeps its own defaults.
                            if (dataZatrideniKategPredani.Rows.Count > 0)
                            {
                                // The hand-over tables are assigned only here. When none are
                                // assigned, the dialog's own values for these properties stay in
                                // place.
                                frmKategPolDod._VybraneKategorie = dataZatrideniKategPredani;
                                if (dataZatrideniPolMenepracePredani.Rows.Count > 0)
                                    frmKategPolDod._VybraneKategoriePolozky = dataZatrideniPolMenepracePredani;
                            }
                            // The counter for new classification codes goes into the dialog and
                            // comes back after OK. Codes created across several openings then do
                            // not repeat while nothing is saved.
                            frmKategPolDod._NovyKodPolKategDod = novaKodKategPolDod;
                            // The dialog works on this same snapshot instance. After OK, its
                            // contents are copied back onto the items below.
                            frmKategPolDod._PametMnozstviSparovanePolozky = pametMnozstviSparovanePolozky;
                            // ShowDialog blocks until the dialog closes. Everything below acts on
                            // its result and on the current grid row, which cannot change while
                            // the dialog is open.
                            if (frmKategPolDod.ShowDialog() == DialogResult.OK)
                            {
                                // The counter is taken back only on OK. On cancel,
                                // novaKodKategPolDod keeps the value it had before the dialog
                                // opened.
                                novaKodKategPolDod = frmKategPolDod._NovyKodPolKategDod;
                                // When OK returns categories, all classification rows of this grid
                                // row are removed and rebuilt from the dialog's result. It is a
                                // full replace, not a merge.
                                if (frmKategPolDod._VybraneKategorie.Rows.Count > 0)
                                {
                                    // Select returns an array, so rows can be removed from the
                                    // table while iterating it. Removing while iterating Rows
                                    // directly would throw.
                                    if (dataZatrideniKateg != null)
                                    {
                                        foreach (DataRow dataRowKategProMazani in dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                        {
                                            dataZatrideniKateg.Rows.Remove(dataRowKategProMazani);
                                        }
                                    }
                                    // The table is created on the first confirmed dialog. Its
                                    // column set must match the one read above ("cisloRadku",
                                    // "kodKategDod", "kodPolDodKategDod", "mnozstvi").
                                    if (dataZatrideniKateg == null)
                                    {
                                        // The table is created only when the first OK returns at
                                        // least one category. Until then it stays null, and the
                                        // marker update at the end of this branch is skipped.
                                        dataZatrideniKateg = new DataTable();
                                        // kodDod stores the grid row's "kod" value, so each
                                        // classification row carries both its grid position and
                                        // the row's own code.
                                        dataZatrideniKateg.Columns.Add("kodDod", typeof(int));
                                        dataZatrideniKateg.Columns.Add("kodKategDod", typeof(int));
                                        dataZatrideniKateg.Columns.Add("mnozstvi", typeof(decimal));
                                        dataZatrideniKateg.Columns.Add("zmena", typeof(bool));
                                        dataZatrideniKateg.Columns.Add("cisloRadku", typeof(int));
                                        dataZatrideniKateg.Columns.Add("kodPolDodKategDod", typeof(int));
                                    }
                                    // Each returned category becomes one new classification row
                                    // for this grid row. For example, two categories with
                                    // quantities 4 and 6 give two rows, both with the current
                                    // cisloRadku.
                                    foreach (DataRow dr in frmKategPolDod._VybraneKategorie.Rows)
                                    {
                                        int kodP = 0;
                                        // The classification code comes back from the dialog as
                                        // text, so an unparseable value is stored as 0.
                                        int.TryParse(dr["kodPolDodKategDod"].ToString(), out kodP);
                                        DataRow drZatrideniKateg = dataZatrideniKateg.NewRow();
                                        // The code is read from the grid's "kod" column, not from
                                        // data.Tables[0].
                                        drZatrideniKateg["kodDod"] = c1TrueDBGridData[c1TrueDBGridData.Row, "kod"];
                                        drZatrideniKateg["kodPolDodKategDod"] = kodP;
                                        // The category code and quantity are copied as objects, so
                                        // whatever the dialog returned, including DBNull, is
                                        // stored as it is.
                                        drZatrideniKateg["kodKategDod"] = dr["kodKateg"];
                                        drZatrideniKateg["mnozstvi"] = dr["mnozstvi"];
                                        // Every rebuilt row is flagged as changed, even if the
                                        // dialog returned the same values as before.
                                        drZatrideniKateg["zmena"] = true;
                                        // cisloRadku is what later openings and the marker update
                                        // use to find this row's classifications.
                                        drZatrideniKateg["cisloRadku"] = c1TrueDBGridData.Row;
                                        dataZatrideniKateg.Rows.Add(drZatrideniKateg);
                                        // Without an item table, the category row is still added
                                        // but no items are carried over for it.
                                        if (dataPolozkyMeneprace == null)
                                        {
                                            continue;
                                        }
                                        // The old reduced-work items of this category are deleted
                                        // before the dialog's version is added. Leaving them would
                                        // produce duplicates for the same k_kateg_dod.
                                        foreach (DataRow drMazaniMeprace in dataPolozkyMeneprace.Select("k_kateg_dod = " + kodP))
                                        {
                                            // Only items of the category being rebuilt are
                                            // removed. Items of categories the dialog no longer
                                            // returns stay in the table.
                                            dataPolozkyMeneprace.Rows.Remove(drMazaniMeprace);
                                        }
                                        // The dialog's returned items are filtered by the same
                                        // code, so each category takes back only its own items.
                                        foreach (DataRow dataRowPolMeneprace in frmKategPolDod._VybraneKategoriePolozky.Select("k_kateg_dod = " + kodP))
                                        {
                                            int kodPolDodPolDod = 0;
                                            decimal joc1 = 0;
                                            decimal mnozstviMeneprace = 0;
                                            decimal mnozstviViceprace = 0;
                                            decimal mnozstviSparovane = 0;
                                            decimal mnozstviNesparovane = 0;
                                            int.TryParse(dataRowPolMeneprace["k_polozka_dod_meneprace"].ToString(), out kodPolDodPolDod);
                                            decimal.TryParse(dataRowPolMeneprace["pol_joc"].ToString(), out joc1);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_meneprace"].ToString(), out mnozstviMeneprace);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_viceprace"].ToString(), out mnozstviViceprace);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_sparovane"].ToString(), out mnozstviSparovane);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_nesparovane"].ToString(), out mnozstviNesparovane);
                                            // The new row comes from dataPolozkyMeneprace itself,
                                            // so it gets that table's schema and must find every
                                            // column named below.
                                            DataRow dataRowPridaniPolData = dataPolozkyMeneprace.NewRow();
                                            dataRowPridaniPolData["OBJmax_cesta_objektu"] = dataRowPolMeneprace["OBJmax_cesta_objektu"].ToString();
                                            dataRowPridaniPolData["OBJmax_cesta_objektu_nazev"] = dataRowPolMeneprace["OBJmax_cesta_objektu_nazev"].ToString();
                                            dataRowPridaniPolData["pol_znacka"] = dataRowPolMeneprace["pol_znacka"].ToString();
                                            dataRowPridaniPolData["pol_nazev"] = dataRowPolMeneprace["pol_nazev"].ToString();
                                            dataRowPridaniPolData["pol_varianta"] = dataRowPolMeneprace["pol_varianta"].ToString();
                                            dataRowPridaniPolData["pol_joc"] = joc1;
                                            dataRowPridaniPolData["pol_mj"] = dataRowPolMeneprace["pol_mj"].ToString();
                                            dataRowPridaniPolData["k_kateg_dod"] = kodP;
                                            dataRowPridaniPolData["k_polozka_dod_meneprace"] = kodPolDodPolDod;
                                            dataRowPridaniPolData["mnozstvi_meneprace"] = mnozstviMeneprace;
                                            dataRowPridaniPolData["mnozstvi_viceprace"] = mnozstviViceprace;
                                            dataRowPridaniPolData["mnozstvi_sparovane"] = mnozstviSparovane;
                                            dataRowPridaniPolData["mnozstvi_nesparovane"] = mnozstviNesparovane;
                                            // As when handing items over, a DBNull "zmena" from
                                            // the dialog throws on this cast.
                                            dataRowPridaniPolData["zmena"] = (bool)dataRowPolMeneprace["zmena"];
                                            dataPolozkyMeneprace.Rows.Add(dataRowPridaniPolData);
                                        }
                                    }
                                    // The matched and unmatched quantities edited in the dialog
                                    // are written back to every item with the same
                                    // k_polozka_dod_meneprace. This can include items belonging to
                                    // other grid rows.
                                    if (dataPolozkyMeneprace != null)
                                    {
                                        // The snapshot is read back through the dialog's property,
                                        // whichever table it holds after the dialog closes.
                                        foreach (DataRow dataRowPametSparovanychPolozek in frmKategPolDod._PametMnozstviSparovanePolozky.Rows)
                                        {
                                            // Each snapshot code is trimmed and used in a filter.
                                            // For example, a snapshot row with code 12, matched 3
                                            // and unmatched 1 sets 3 and 1 on every item row whose
                                            // code is 12.
                                            foreach (DataRow dataRowPolZmena in dataPolozkyMeneprace.Select("k_polozka_dod_meneprace = " + dataRowPametSparovanychPolozek["k_polozka_dod_meneprace"].ToString().Trim()))
                                            {
                                                dataRowPolZmena["mnozstvi_sparovane"] = dataRowPametSparovanychPolozek["mnozstvi_sparovane"];
                                                dataRowPolZmena["mnozstvi_nesparovane"] = dataRowPametSparovanychPolozek["mnozstvi_nesparovane"];
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // OK with no categories does not delete the rows. They stay
                                    // with kodKategDod set to -1 and zmena set to true, so they
                                    // are skipped on the next opening but still count as changed.
                                    if (dataZatrideniKateg != null)
                                    {
                                        // Only the classification rows of the current grid row are
                                        // changed. When it has none, nothing happens.
                                        foreach (DataRow dataRowKategProMazani in dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                        {
                                            dataRowKategProMazani["kodKategDod"] = -1;
                                            dataRowKategProMazani["zmena"] = true;
                                        }
                                    }
                                }
                                // This is set on any OK, including when the dialog returned no
                                // categories.
                                dataZmenenaKategorieDod = true;
                            }
                            else
                            {
                                // On cancel in the forced mode, the cell value from before editing
                                // is restored. A null previous value becomes DBNull.Value, because
                                // a DataRow cannot hold null.
                                if(nepovolZavritFrmKategPolDod)
                                {//vratit data v gridu na pozici puvodniho pred vlozenim textu, nejedna-l se o prazdne hodnoty
                                    // predHodnotaF holds the value to restore. The column to
                                    // restore is the one whose button was clicked, taken from
                                    // e.ColIndex.
                                    if(predHodnotaF == null)
                                        data.Tables[0].Rows[c1TrueDBGridData.Row][e.ColIndex] = DBNull.Value;
                                    else
                                        data.Tables[0].Rows[c1TrueDBGridData.Row][e.ColIndex] = predHodnotaF;
                                }
                            }
                            // The grid marker k_torlador_kateg_dod summarises this row. No rows gives
                            // "-1" and clears mnozstvi_skup_1. One row gives its category code.
                            // Several rows give "-2". For example, a row split into two categories
                            // shows -2.
                            if(dataZatrideniKateg != null)
                            {
                                // Rows cleared to -1 are not counted, so a row whose categories
                                // were all cleared is treated as having none.
                                if(dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row + " AND kodKategDod <> -1").Length == 0)
                                {
                                    // The marker is written as text into the grid column's current
                                    // value for the current row.
                                    c1TrueDBGridData.Columns["k_torlador_kateg_dod"].Value = "-1";
                                    // mnozstvi_skup_1 is switched off only when no active category
                                    // remains. With several categories it is left unchanged.
                                    c1TrueDBGridData.Columns["mnozstvi_skup_1"].Value = false;
                                }
                                else if(dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row + " AND kodKategDod <> -1").Length == 1)
                                {
                                    // The code is read from the first row with this cisloRadku and
                                    // trimmed of surrounding spaces before it is written to the
                                    // grid.
                                    c1TrueDBGridData.Columns["k_torlador_kateg_dod"].Value = dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row)[0]["kodKategDod"].ToString().TrimStart().TrimEnd();
                                    // A single row whose category was cleared also turns off
                                    // mnozstvi_skup_1, the same as having no rows at all.
                                    if (c1TrueDBGridData.Columns["k_torlador_kateg_dod"].Value.ToString() == "-1")
                                    {
                                        c1TrueDBGridData.Columns["mnozstvi_skup_1"].Value = false;
                                    }
                                }
                                else
                                {
                                    // Several active categories get "-2" instead of any single
                                    // code, and mnozstvi_skup_1 keeps its value.
                                    c1TrueDBGridData.Columns["k_torlador_kateg_dod"].Value = "-2";
                                }
                            }
                            // The category branch returns here, so one click never also opens the
                            // change-group dialog.
                            base.Update();
                            return;
                        }
                    }
                }
            }
            // This branch is reached when the category path is disabled or did not open its
            // dialog. Either flag enables it.
            if (skupinyZBV || Reklamace)
            {
                // The change-group button sits in column 8 when the category columns are present,
                // and in column 5 otherwise. The povolButtonSkupZBV flag lets any column through.
                if ((kategoriePolDod == true ? c1TrueDBGridData.Col == 8 : c1TrueDBGridData.Col == 5) || povolButtonSkupZBV)
                {

                    // The same quantity test as in the category branch applies. A cell with any
                    // text, or with a parsed quantity other than 0, opens the dialog.
                    if (c1TrueDBGridData[c1TrueDBGridData.Row, "mnozstvi"].ToString() != "" || mnozstviZbyvajici != 0)
                    {

                        // The change-group dialog opens only while the category dialog flag is not
                        // set. This mirrors the check in the category branch.
                        if (!nepovolZavritFrmKategPolDod)
                        {
                            // This dialog is built like the category dialog but receives more
                            // context: the addendum and item codes, the grid row number and the
                            // live data.
                            vv.frmSkupinyZBV frmSkupinyZBV = new vv.frmSkupinyZBV(iModulRozpocet, iVar);
                            // All three codes start at -1, and the dialog receives -1 for any code
                            // that was not found or did not parse.
                            int kodMeneprace = -1;
                            int kodDodatku = -1;
                            int kodPolDodatku = -1;
                            // The first kod from the view becomes the reduced-work code. It stays
                            // -1 when the view returns no table or no rows.
                            DataSet ds = iVar.ProvedPrikazVracejiciData("SELECT kod FROM dbo.uv_parMpVp__definice_Mp_SkupZBV");
                            // The null and count checks let an empty or missing result leave
                            // kodMeneprace at -1 instead of throwing.
                            if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
                                int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out kodMeneprace);
                            // A missing or unparseable "kod_dodatku" or "kod" leaves the value at
                            // -1 when it is passed to the dialog.
                            int.TryParse(data.Tables[0].Rows[c1TrueDBGridData.Row]["kod_dodatku"].ToString(), out kodDodatku);
                            // The item code comes from the data row at the grid's row index, the
                            // same lookup as for "kod_dodatku".
                            int.TryParse(data.Tables[0].Rows[c1TrueDBGridData.Row]["kod"].ToString(), out kodPolDodatku);
                            frmSkupinyZBV._KodMeneprace = kodMeneprace;
                            frmSkupinyZBV._KodDodatku = kodDodatku;
                            frmSkupinyZBV._KodPolDodatku = kodPolDodatku;
                            // The grid row number lets the dialog find this row inside the data
                            // set and classification table it receives.
                            frmSkupinyZBV._CisloRadku = c1TrueDBGridData.Row;
                            frmSkupinyZBV._PocetDesetinnychMist = pocetDesetinnychMist;
                            frmSkupinyZBV._MnozstviZbyvajici = mnozstviZbyvajici;
                            frmSkupinyZBV._NepovolZavritFormular = nepovolZavritFrmSkupinyZBV;
                            // As in the category branch, "uzavren" must hold a value, because
                            // Convert.ToBoolean throws on DBNull.
                            frmSkupinyZBV._DodatekUzavren = Convert.ToBoolean(data.Tables[0].Rows[c1TrueDBGridData.Row]["uzavren"]);
                            // The dialog receives the live grid data set and classification table,
                            // not copies, so it can read and change them directly.
                            frmSkupinyZBV._Data = data;
                            frmSkupinyZBV._DataZatrideniSkupinyZBV = dataZatrideniSkupinyZBV;
                            // The unit price is read for the item kodPolozky, not the grid row. It
                            // stays 0 if the value cannot be parsed.
                            decimal.TryParse(iVar.ProvedPrikazVracejiciData("SELECT joc FROM r_polozky rp WHERE kod = " + kodPolozky).Tables[0].Rows[0][0].ToString(), out joc);
                            frmSkupinyZBV._JCViceprace = joc;
                            // These hand-over tables have the same shape as in the category
                            // branch. They are filled from the change-group tables instead.
                            DataTable dataZatrideniKategPredani = new DataTable();
                            dataZatrideniKategPredani.Columns.Add("kodPolDodKategDod", typeof(int));
                            dataZatrideniKategPredani.Columns.Add("kodKateg", typeof(int));
                            dataZatrideniKategPredani.Columns.Add("mnozstvi", typeof(decimal));
                            DataTable dataZatrideniPolMenepracePredani = new DataTable();
                            dataZatrideniPolMenepracePredani.Columns.Add("OBJmax_cesta_objektu", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("OBJmax_cesta_objektu_nazev", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("pol_znacka", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("pol_nazev", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("pol_varianta", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("pol_joc", typeof(decimal));
                            dataZatrideniPolMenepracePredani.Columns.Add("pol_mj", typeof(string));
                            dataZatrideniPolMenepracePredani.Columns.Add("k_kateg_dod", typeof(int));
                            dataZatrideniPolMenepracePredani.Columns.Add("k_polozka_dod_meneprace", typeof(int));
                            dataZatrideniPolMenepracePredani.Columns.Add("mnozstvi_meneprace", typeof(decimal));
                            dataZatrideniPolMenepracePredani.Columns.Add("mnozstvi_viceprace", typeof(decimal));
                            dataZatrideniPolMenepracePredani.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                            dataZatrideniPolMenepracePredani.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                            dataZatrideniPolMenepracePredani.Columns.Add("zmena", typeof(bool));
                            // A null table means no change groups exist yet, and the dialog opens
                            // with empty hand-over tables.
                            if (dataZatrideniSkupinyZBV != null)
                            {
                                // Rows are matched by grid position through cisloRadku, the same
                                // as for categories.
                                foreach (DataRow drZatrideniSkupinyZBV in dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                {
                                    int kod = 0;
                                    int kodKategPredani = 0;
                                    decimal mnozstviSoucet = 0;
                                    // The parsing rules match the category branch: DBNull or
                                    // unparseable fields become 0.
                                    int.TryParse(drZatrideniSkupinyZBV["kodPolDodKategDod"].ToString(), out kod);
                                    int.TryParse(drZatrideniSkupinyZBV["kodKategDod"].ToString(), out kodKategPredani);
                                    decimal.TryParse(drZatrideniSkupinyZBV["mnozstvi"].ToString(), out mnozstviSoucet);
                                    // As in the category branch, rows cleared to -1 are not handed
                                    // over as groups, but their reduced-work items still are.
                                    if (kodKategPredani >= 0)
                                    {
                                        DataRow dr = dataZatrideniKategPredani.NewRow();
                                        dr["kodPolDodKategDod"] = kod;
                                        dr["kodKateg"] = kodKategPredani;
                                        dr["mnozstvi"] = mnozstviSoucet;
                                        dataZatrideniKategPredani.Rows.Add(dr);
                                    }
                                    if (dataPolMenepraceSkupinyZBV != null)
                                    {
                                        // The change-group items are linked to their group through
                                        // k_kateg_dod, the same column name the category items
                                        // use.
                                        foreach (DataRow dataRowPolMeneprace in dataPolMenepraceSkupinyZBV.Select("k_kateg_dod = " + kod))
                                        {
                                            int kodPolDodKategPolDod = 0;
                                            decimal joc1 = 0;
                                            decimal mnozstviMeneprace = 0;
                                            decimal mnozstviViceprace = 0;
                                            decimal mnozstviSparovane = 0;
                                            decimal mnozstviNesparovane = 0;
                                            int.TryParse(dataRowPolMeneprace["k_polozka_dod_meneprace"].ToString(), out kodPolDodKategPolDod);
                                            decimal.TryParse(dataRowPolMeneprace["pol_joc"].ToString(), out joc1);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_meneprace"].ToString(), out mnozstviMeneprace);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_viceprace"].ToString(), out mnozstviViceprace);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_sparovane"].ToString(), out mnozstviSparovane);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_nesparovane"].ToString(), out mnozstviNesparovane);
                                            // Text fields go through ToString, so DBNull arrives
                                            // as an empty string, while numbers arrive as parsed
                                            // decimals.
                                            DataRow dr = dataZatrideniPolMenepracePredani.NewRow();
                                            dr["OBJmax_cesta_objektu"] = dataRowPolMeneprace["OBJmax_cesta_objektu"].ToString();
                                            dr["OBJmax_cesta_objektu_nazev"] = dataRowPolMeneprace["OBJmax_cesta_objektu_nazev"].ToString();
                                            dr["pol_znacka"] = dataRowPolMeneprace["pol_znacka"].ToString();
                                            dr["pol_nazev"] = dataRowPolMeneprace["pol_nazev"].ToString();
                                            dr["pol_varianta"] = dataRowPolMeneprace["pol_varianta"].ToString();
                                            dr["pol_joc"] = joc1;
                                            dr["pol_mj"] = dataRowPolMeneprace["pol_mj"].ToString();
                                            dr["k_kateg_dod"] = kod;
                                            dr["k_polozka_dod_meneprace"] = kodPolDodKategPolDod;
                                            dr["mnozstvi_meneprace"] = mnozstviMeneprace;
                                            dr["mnozstvi_viceprace"] = mnozstviViceprace;
                                            dr["mnozstvi_sparovane"] = mnozstviSparovane;
                                            dr["mnozstvi_nesparovane"] = mnozstviNesparovane;
                                            // This is a direct cast, so "zmena" must hold a
                                            // boolean here.
                                            dr["zmena"] = (bool)dataRowPolMeneprace["zmena"];
                                            dataZatrideniPolMenepracePredani.Rows.Add(dr);
                                        }
                                    }
                                }
                            }
                            // This snapshot covers all change-group reduced-work items and is
                            // refilled on every opening. It is kept separate from the category
                            // snapshot.
                            if (dataPolMenepraceSkupinyZBV != null)
                            {
                                // The change-group snapshot is created lazily on the control and
                                // then reused on later openings.
                                if (pametMnozstviSparovanePolSkupZBV == null)
                                {
                                    pametMnozstviSparovanePolSkupZBV = new DataTable();
                                    pametMnozstviSparovanePolSkupZBV.Columns.Add("k_polozka_dod_meneprace", typeof(int));
                                    pametMnozstviSparovanePolSkupZBV.Columns.Add("mnozstvi_sparovane", typeof(decimal));
                                    pametMnozstviSparovanePolSkupZBV.Columns.Add("mnozstvi_nesparovane", typeof(decimal));
                                }
                                else
                                {
                                    // Emptying the table before refilling keeps it limited to the
                                    // current contents of dataPolMenepraceSkupinyZBV.
                                    pametMnozstviSparovanePolSkupZBV.Clear();
                                }
                                // Every change-group item is copied, not only the ones of the
                                // current grid row, and the values are copied as raw objects.
                                foreach (DataRow dataRowPolMeneprace in dataPolMenepraceSkupinyZBV.Rows)
                                {
                                    DataRow dataRowPametSparovanychPolozek = pametMnozstviSparovanePolSkupZBV.NewRow();
                                    dataRowPametSparovanychPolozek["k_polozka_dod_meneprace"] = dataRowPolMeneprace["k_polozka_dod_meneprace"];
                                    dataRowPametSparovanychPolozek["mnozstvi_sparovane"] = dataRowPolMeneprace["mnozstvi_sparovane"];
                                    dataRowPametSparovanychPolozek["mnozstvi_nesparovane"] = dataRowPolMeneprace["mnozstvi_nesparovane"];
                                    pametMnozstviSparovanePolSkupZBV.Rows.Add(dataRowPametSparovanychPolozek);
                                }
                            }
                            // The groups are handed over only when at least one active group
                            // exists for this row, and the items only together with them.
                            if (dataZatrideniKategPredani.Rows.Count > 0)
                            {
                                frmSkupinyZBV._VybraneKategorie = dataZatrideniKategPredani;
                                if (dataZatrideniPolMenepracePredani.Rows.Count > 0)
                                    frmSkupinyZBV._VybraneKategoriePolozky = dataZatrideniPolMenepracePredani;
                            }
                            // This is a separate code counter for change groups, carried across
                            // openings in the same way as novaKodKategPolDod.
                            frmSkupinyZBV._NovyKodPolKategDod = novyKodSkupinyZBV;
                            // The dialog receives the snapshot instance held on the control, and
                            // the result is read back through the same property after OK.
                            frmSkupinyZBV._PametMnozstviSparovanePolozky = pametMnozstviSparovanePolSkupZBV;
                            // The dialog is modal, and the code below runs only after it has
                            // closed.
                            if (frmSkupinyZBV.ShowDialog() == DialogResult.OK)
                            {
                                // On cancel, novyKodSkupinyZBV keeps the value it had before the
                                // dialog opened.
                                novyKodSkupinyZBV = frmSkupinyZBV._NovyKodPolKategDod;
                                // A confirmed result with groups replaces all change-group rows of
                                // this grid row. An empty result keeps them but marks them -1 and
                                // changed.
                                if (frmSkupinyZBV._VybraneKategorie.Rows.Count > 0)
                                {
                                    // The old rows of this grid row are removed through the array
                                    // returned by Select, so the table is not changed while its
                                    // Rows collection is being iterated.
                                    if (dataZatrideniSkupinyZBV != null)
                                    {
                                        foreach (DataRow dataRowKategProMazani in dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                        {
                                            dataZatrideniSkupinyZBV.Rows.Remove(dataRowKategProMazani);
                                        }
                                    }
                                    // The change-group table is created only when the first OK
                                    // returns at least one group. Its columns match the ones read
                                    // when handing groups over.
                                    if (dataZatrideniSkupinyZBV == null)
                                    {
                                        dataZatrideniSkupinyZBV = new DataTable();
                                        dataZatrideniSkupinyZBV.Columns.Add("kodDod", typeof(int));
                                        dataZatrideniSkupinyZBV.Columns.Add("kodKategDod", typeof(int));
                                        dataZatrideniSkupinyZBV.Columns.Add("mnozstvi", typeof(decimal));
                                        dataZatrideniSkupinyZBV.Columns.Add("zmena", typeof(bool));
                                        dataZatrideniSkupinyZBV.Columns.Add("cisloRadku", typeof(int));
                                        dataZatrideniSkupinyZBV.Columns.Add("kodPolDodKategDod", typeof(int));
                                    }
                                    // Each returned group becomes one new row with the current
                                    // cisloRadku, and every new row is flagged as changed.
                                    foreach (DataRow dr in frmSkupinyZBV._VybraneKategorie.Rows)
                                    {
                                        int kodP = 0;
                                        int.TryParse(dr["kodPolDodKategDod"].ToString(), out kodP);
                                        DataRow drZatrideniSkupinyZBV = dataZatrideniSkupinyZBV.NewRow();
                                        // kodDod takes the grid row's "kod" value, as in the
                                        // category branch.
                                        drZatrideniSkupinyZBV["kodDod"] = c1TrueDBGridData[c1TrueDBGridData.Row, "kod"];
                                        drZatrideniSkupinyZBV["kodPolDodKategDod"] = kodP;
                                        drZatrideniSkupinyZBV["kodKategDod"] = dr["kodKateg"];
                                        drZatrideniSkupinyZBV["mnozstvi"] = dr["mnozstvi"];
                                        drZatrideniSkupinyZBV["zmena"] = true;
                                        drZatrideniSkupinyZBV["cisloRadku"] = c1TrueDBGridData.Row;
                                        dataZatrideniSkupinyZBV.Rows.Add(drZatrideniSkupinyZBV);
                                        // Without an item table, the group row is kept but its
                                        // items are not carried over.
                                        if (dataPolMenepraceSkupinyZBV == null)
                                        {
                                            continue;
                                        }
                                        // Old items of the group are removed before the dialog's
                                        // items are added, so one k_kateg_dod never holds two
                                        // sets.
                                        foreach (DataRow drMazaniMeprace in dataPolMenepraceSkupinyZBV.Select("k_kateg_dod = " + kodP))
                                        {
                                            dataPolMenepraceSkupinyZBV.Rows.Remove(drMazaniMeprace);
                                        }
                                        // Only the dialog's items for group kodP are copied into
                                        // the change-group item table.
                                        foreach (DataRow dataRowPolMeneprace in frmSkupinyZBV._VybraneKategoriePolozky.Select("k_kateg_dod = " + kodP))
                                        {
                                            int kodPolDodPolDod = 0;
                                            decimal joc1 = 0;
                                            decimal mnozstviMeneprace = 0;
                                            decimal mnozstviViceprace = 0;
                                            decimal mnozstviSparovane = 0;
                                            decimal mnozstviNesparovane = 0;
                                            int.TryParse(dataRowPolMeneprace["k_polozka_dod_meneprace"].ToString(), out kodPolDodPolDod);
                                            decimal.TryParse(dataRowPolMeneprace["pol_joc"].ToString(), out joc1);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_meneprace"].ToString(), out mnozstviMeneprace);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_viceprace"].ToString(), out mnozstviViceprace);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_sparovane"].ToString(), out mnozstviSparovane);
                                            decimal.TryParse(dataRowPolMeneprace["mnozstvi_nesparovane"].ToString(), out mnozstviNesparovane);
                                            // The row is created from dataPolMenepraceSkupinyZBV,
                                            // so its schema must hold every column set below.
                                            DataRow dataRowPridaniPolData = dataPolMenepraceSkupinyZBV.NewRow();
                                            dataRowPridaniPolData["OBJmax_cesta_objektu"] = dataRowPolMeneprace["OBJmax_cesta_objektu"].ToString();
                                            dataRowPridaniPolData["OBJmax_cesta_objektu_nazev"] = dataRowPolMeneprace["OBJmax_cesta_objektu_nazev"].ToString();
                                            dataRowPridaniPolData["pol_znacka"] = dataRowPolMeneprace["pol_znacka"].ToString();
                                            dataRowPridaniPolData["pol_nazev"] = dataRowPolMeneprace["pol_nazev"].ToString();
                                            dataRowPridaniPolData["pol_varianta"] = dataRowPolMeneprace["pol_varianta"].ToString();
                                            dataRowPridaniPolData["pol_joc"] = joc1;
                                            dataRowPridaniPolData["pol_mj"] = dataRowPolMeneprace["pol_mj"].ToString();
                                            dataRowPridaniPolData["k_kateg_dod"] = kodP;
                                            dataRowPridaniPolData["k_polozka_dod_meneprace"] = kodPolDodPolDod;
                                            dataRowPridaniPolData["mnozstvi_meneprace"] = mnozstviMeneprace;
                                            dataRowPridaniPolData["mnozstvi_viceprace"] = mnozstviViceprace;
                                            dataRowPridaniPolData["mnozstvi_sparovane"] = mnozstviSparovane;
                                            dataRowPridaniPolData["mnozstvi_nesparovane"] = mnozstviNesparovane;
                                            // A DBNull "zmena" in the dialog's items throws on
                                            // this cast.
                                            dataRowPridaniPolData["zmena"] = (bool)dataRowPolMeneprace["zmena"];
                                            dataPolMenepraceSkupinyZBV.Rows.Add(dataRowPridaniPolData);
                                        }
                                    }
                                    // Quantities from the returned snapshot are written back to
                                    // all matching change-group items by item code.
                                    if (dataPolMenepraceSkupinyZBV != null)
                                    {
                                        // For each snapshot code, all change-group items with that
                                        // code receive the dialog's matched and unmatched
                                        // quantities. This can include items of other grid rows.
                                        foreach (DataRow dataRowPametSparovanychPolozek in frmSkupinyZBV._PametMnozstviSparovanePolozky.Rows)
                                        {
                                            // The filter is built from the trimmed text of the
                                            // snapshot code and compared with the integer column
                                            // k_polozka_dod_meneprace.
                                            foreach (DataRow dataRowPolZmena in dataPolMenepraceSkupinyZBV.Select("k_polozka_dod_meneprace = " + dataRowPametSparovanychPolozek["k_polozka_dod_meneprace"].ToString().Trim()))
                                            {
                                                dataRowPolZmena["mnozstvi_sparovane"] = dataRowPametSparovanychPolozek["mnozstvi_sparovane"];
                                                dataRowPolZmena["mnozstvi_nesparovane"] = dataRowPametSparovanychPolozek["mnozstvi_nesparovane"];
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Only this grid row's groups are marked. When the table is
                                    // null or holds no rows for this row, nothing changes.
                                    if (dataZatrideniSkupinyZBV != null)
                                    {
                                        foreach (DataRow dataRowKategProMazani in dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                        {
                                            // A row set to -1 is skipped on the next opening but
                                            // is still flagged as changed.
                                            dataRowKategProMazani["kodKategDod"] = -1;
                                            dataRowKategProMazani["zmena"] = true;
                                        }
                                    }
                                }
                                // This is set on any OK, whether groups were returned or cleared.
                                dataZmenenaSkupinyZBV = true;
                            }
                            else
                            {
                                // On cancel in the forced mode, the pre-edit cell value is
                                // restored. A null previous value becomes DBNull.Value.
                                if(nepovolZavritFrmSkupinyZBV)
                                {//vratit data v gridu na pozici puvodniho pred vlozenim textu, nejedna-l se o prazdne hodnoty
                                    // This restores the clicked column of the data row. A null
                                    // predHodnotaF is written as DBNull.Value.
                                    if(predHodnotaF == null)
                                        data.Tables[0].Rows[c1TrueDBGridData.Row][e.ColIndex] = DBNull.Value;
                                    else
                                        data.Tables[0].Rows[c1TrueDBGridData.Row][e.ColIndex] = predHodnotaF;
                                }
                            }
                            // When the table is still null, k_skupiny_zbv keeps its current value.
                            if(dataZatrideniSkupinyZBV != null)
                            {
                                // Unlike the category marker, rows cleared to -1 are not counted
                                // here. No active groups gives "-1", exactly one gives a group
                                // code, and two or more give "-2".
                                if(dataZatrideniSkupinyZBV.Select("kodKategDod <> -1 and cisloRadku = " + c1TrueDBGridData.Row).Length == 0)
                                {
                                    // Only k_skupiny_zbv is written here. This branch has no
                                    // counterpart to mnozstvi_skup_1.
                                    c1TrueDBGridData.Columns["k_skupiny_zbv"].Value = "-1";
                                }
                                else if(dataZatrideniSkupinyZBV.Select("kodKategDod <> -1 and cisloRadku = " + c1TrueDBGridData.Row).Length == 1)
                                {
                                    // The single group code is read from the first row with this
                                    // cisloRadku and trimmed before it is written to the grid.
                                    c1TrueDBGridData.Columns["k_skupiny_zbv"].Value = dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row)[0]["kodKategDod"].ToString().TrimStart().TrimEnd();
                                }
                                else
                                {
                                    // Two or more active groups are summarised as "-2". For
                                    // example, a row split into groups with codes 3 and 7 shows
                                    // -2.
                                    c1TrueDBGridData.Columns["k_skupiny_zbv"].Value = "-2";
                                }
                            }

                            // The change-group path ends the method here. Nothing runs after it on
                            // any path.
                            base.Update();
                        }
                    }
                }
            }
        }
    }
}
