/*
 * Splits the users returned by the server into two grids: users whose code is not in the server's
 * second table go to grid 1, and the rest go to grid 2. The two buttons call a server method for
 * the current row's user code. After every server call, ulozNastaveni copies the filters, filter
 * texts, column widths and sort into fields, and vyplnGridy rebuilds both grids from fresh data
 * and reapplies those fields, so the user's view survives the reload. Button enablement follows
 * how many rows each BindingSource shows after filtering.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeClient.Tools;

/*
 * Verzování
 * 
 * Datum úpravy; Verze; Úprava
 * 
 * 10.9.2014 14:03; 0.1.0; Vytvoření okna, založení verzování.
 *
 * 11.9.2014 13:27; 0.1.1; Doplnění okna a uložení filtrů.
 */

namespace AspeClient
{
    /// <summary>
    ///  *  10.9.2014 13:27
    /// </summary>
    public partial class frmPravaTeldarelStop : AspeBaseForm
    {
        #region Construct.

        /// <summary>
        /// Konstruktor okna.
        /// 
        ///  *  10.9.2014 13:27
        /// </summary>
        public frmPravaTeldarelStop()
        {
            InitializeComponent();
        }

        #endregion

        #region Událost Form load.

        /// <summary>
        /// Událost při načtení okna.
        /// 
        /// 
        ///  *  10.9.2014 13:27
        /// </summary>
        private void frmPravaTeldarelStop_Load(object sender, EventArgs e)
        {
            vyplnGridy();

            // Both grids take half the width of asPanelBez, for example 200 pixels each for a
            // 400-pixel panel.
            c1TrueDBGrid1.Splits[0].DisplayColumns[1].Width = asPanelBez.Width / 2;
            c1TrueDBGrid2.Splits[0].DisplayColumns[1].Width = asPanelBez.Width / 2;

            // Snapshots the freshly bound state so the first refill after a button click restores
            // these widths, filters and sort.
            ulozNastaveni();
        }

        #endregion

        #region Metody pro plnění zdrojů dat.

        /// <summary>
        /// Naplnění gridu uživatelskými daty.
        /// 
        ///  *  11.9.2014 13:27
        /// </summary>
        private void vyplnGridy()
        {
            // Table 0 holds the user rows, which carry a kod column; table 1 lists the k_uzivatele
            // values that decide which grid each user goes to.
            DataSet ds = SdileneObjekty.AspeServer.VratSeznamUzivateluProTeldarelStop();

            // Clone copies only the schema, so both tables start empty with table 0's columns, and
            // the ItemArray copies below line up column by column.
            DataTable dt1 = ds.Tables[0].Clone();
            DataTable dt2 = ds.Tables[0].Clone();

            DataRowCollection drc = ds.Tables[1].Rows;
            // Contains is a linear scan over this list; duplicate values in table 1 change
            // nothing.
            List<int> ids = new List<int>();
            foreach (DataRow row in drc)
            {
                ids.Add((int)row["k_uzivatele"]);
            }

            DataRowCollection uziv = ds.Tables[0].Rows;
            foreach (DataRow row in uziv)
            {
                // A user whose kod appears in table 1 goes to grid 2, and every other user goes to
                // grid 1; a DBNull kod would make the int cast throw.
                int k_uziv = (int)row["kod"];
                if (ids.Contains(k_uziv))
                {
                    dt2.Rows.Add(row.ItemArray);
                }
                else
                {
                    dt1.Rows.Add(row.ItemArray);
                }
            }

            // New views and sources replace the previous ones, which is why all the saved state is
            // reapplied after binding.
            view1 = new DataView(dt1);
            view2 = new DataView(dt2);

            source1.DataSource = view1;
            source2.DataSource = view2;

            c1TrueDBGrid1.DataSource = source1;
            c1TrueDBGrid2.DataSource = source2;

            // Column 0 holds the user code and column 3 the flag that the buttons and the row
            // styling read; both stay bound but hidden.
            c1TrueDBGrid1.Splits[0].DisplayColumns[0].Visible = false;
            c1TrueDBGrid2.Splits[0].DisplayColumns[0].Visible = false;

            c1TrueDBGrid1.Splits[0].DisplayColumns[3].Visible = false;
            c1TrueDBGrid2.Splits[0].DisplayColumns[3].Visible = false;

            // On first load the stored widths are still 0. frmPravaTeldarelStop_Load overrides them
            // after this call.
            c1TrueDBGrid1.Splits[0].DisplayColumns[1].Width = g1_sp_position;
            c1TrueDBGrid2.Splits[0].DisplayColumns[1].Width = g2_sp_position;
			
			// The filter itself lives on the BindingSource, while FilterText only refills each
			// grid's filter bar with the text shown to the user.
			source1.Filter = s1_filter;
            source2.Filter = s2_filter;

            c1TrueDBGrid1.Columns[1].FilterText = g1_FilterCol1Text;
            c1TrueDBGrid1.Columns[2].FilterText = g1_FilterCol2Text;
            c1TrueDBGrid2.Columns[1].FilterText = g2_FilterCol1Text;
            c1TrueDBGrid2.Columns[2].FilterText = g2_FilterCol2Text;

            // Restoring the directions does not reorder the data; ulozSort turns them into the
            // sort strings applied at the end.
            c1TrueDBGrid1.Columns[1].SortDirection = g1_sort1;
            c1TrueDBGrid1.Columns[2].SortDirection = g1_sort2;
            c1TrueDBGrid2.Columns[1].SortDirection = g2_sort1;
            c1TrueDBGrid2.Columns[2].SortDirection = g2_sort2;

            // Arguments go in ulozSort's parameter order: grid 1 jmeno, grid 2 jmeno, grid 1
            // prijmeni, grid 2 prijmeni.
            ulozSort(c1TrueDBGrid1.Columns[1].SortDirection, c1TrueDBGrid2.Columns[1].SortDirection,
                c1TrueDBGrid1.Columns[2].SortDirection, c1TrueDBGrid2.Columns[2].SortDirection);

            source1.Sort = s1_sort;
            source2.Sort = s2_sort;
        }

        #endregion

        /// <summary>
        /// Metoda pro v povolení tlačítek.
        /// 
        ///  *  11.9.2014 13:27
        /// </summary>
        private void povolTlacitko()
        {
            // Count is the number of rows left after filtering, so a filter that hides every row
            // disables the matching button.
            if (source1.Count > 0)
            {
                btnPriraditPuvodniPrava.Enabled = true;
            }
            else
            {
                btnPriraditPuvodniPrava.Enabled = false;    
            }

            if (source2.Count > 0)
            {
                btnOdebratPravaZapisu.Enabled = true;
            }
            else
            {
                btnOdebratPravaZapisu.Enabled = false;
            }
        }

        /// <summary>
        /// Metoda pro uložení řazení gridů.
        /// 
        ///  *  11.9.2014 13:27
        /// </summary>
        private void ulozSort(C1.Win.C1TrueDBGrid.SortDirEnum smerRazeniGrid1Jmeno,
            C1.Win.C1TrueDBGrid.SortDirEnum smerRazeniGrid2Jmeno, C1.Win.C1TrueDBGrid.SortDirEnum smerRazeniGrid1Prijmeni,
            C1.Win.C1TrueDBGrid.SortDirEnum smerRazeniGrid2Prijmeni)
        {
            // The surname switches run later and overwrite this result when they are Asc or Desc.
            // Example: grid 1 with jmeno Asc and prijmeni Desc gives s1_sort "prijmeni DESC", and
            // both None gives an empty string, meaning no sort.
            switch (smerRazeniGrid1Jmeno)
            {
                case C1.Win.C1TrueDBGrid.SortDirEnum.Asc:
                    s1_sort = "jmeno ASC";
                    break;
                case C1.Win.C1TrueDBGrid.SortDirEnum.Desc:
                    s1_sort = "jmeno DESC";
                    break;
                case C1.Win.C1TrueDBGrid.SortDirEnum.None:
                    s1_sort = string.Empty;
                    break;
            }

            switch (smerRazeniGrid2Jmeno)
            {
                case C1.Win.C1TrueDBGrid.SortDirEnum.Asc:
                    s2_sort = "jmeno ASC";
                    break;
                case C1.Win.C1TrueDBGrid.SortDirEnum.Desc:
                    s2_sort = "jmeno DESC";
                    break;
                case C1.Win.C1TrueDBGrid.SortDirEnum.None:
                    s2_sort = string.Empty;
                    break;
            }

            // There is no None case here, so an unsorted surname column keeps whatever the jmeno
            // switch chose.
            switch (smerRazeniGrid1Prijmeni)
            {
                case C1.Win.C1TrueDBGrid.SortDirEnum.Asc:
                    s1_sort = "prijmeni ASC";
                    break;
                case C1.Win.C1TrueDBGrid.SortDirEnum.Desc:
                    s1_sort = "prijmeni DESC";
                    break;
            }

            switch (smerRazeniGrid2Prijmeni)
            {
                case C1.Win.C1TrueDBGrid.SortDirEnum.Asc:
                    s2_sort = "prijmeni ASC";
                    break;
                case C1.Win.C1TrueDBGrid.SortDirEnum.Desc:
                    s2_sort = "prijmeni DESC";
                    break;
            }
        }

        #region Button.

        /// <summary>
        /// Událost při kliku na tlačítko.
        /// 
        ///  *  11.9.2014 13:27
        /// </summary>
        private void btnPriraditPuvodniPrava_Click(object sender, EventArgs e)
        {
            // Skips an empty or fully filtered grid, where there is no current row to read.
            if (source1.Count > 0)
            {
                int k_uzivatele;
                // Column 3 decides the outcome: DBNull or true lets the server call go ahead,
                // while false shows the strPracNejdouPriraditPrava message and changes nothing.
                if (c1TrueDBGrid1.Columns[3].CellValue(c1TrueDBGrid1.Row) != DBNull.Value)
                {
                    if ((bool)c1TrueDBGrid1.Columns[3].CellValue(c1TrueDBGrid1.Row))
                    {
                        k_uzivatele = (int)c1TrueDBGrid1.Columns[0].CellValue(c1TrueDBGrid1.Row);

                        SdileneObjekty.AspeServer.PriradPuvodniPravaPracovnikaTeldarelStop(k_uzivatele);

                        // Saving before the refill matters because vyplnGridy reapplies the stored
                        // fields; without it, filter or sort changes made since the last snapshot
                        // would be lost.
                        ulozNastaveni();

                        vyplnGridy();
                    }
                    else
                    {
                        MessageBox.Show(StringResourceSA.LoadString("strPracNejdouPriraditPrava"), "Aspe",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Rows with no flag value take the same path as the true branch.
                    k_uzivatele = (int)c1TrueDBGrid1.Columns[0].CellValue(c1TrueDBGrid1.Row);
                    SdileneObjekty.AspeServer.PriradPuvodniPravaPracovnikaTeldarelStop(k_uzivatele);
                    ulozNastaveni();
                    vyplnGridy();
                }
            }
        }

        /// <summary>
        /// Událost při kliku na tlačítko.
        /// 
        ///  *  11.9.2014 13:27
        /// </summary>
        private void btnOdebratPravaZapisu_Click(object sender, EventArgs e)
        {
            if (source2.Count > 0)
            {
                // Column 0 of the current grid 2 row is the user code, and grid 2 rows get no flag
                // check.
                int k_uzivatele = (int)c1TrueDBGrid2.Columns[0].CellValue(c1TrueDBGrid2.Row);

                SdileneObjekty.AspeServer.OdeberPravaPracovnikaTeldarelStop(k_uzivatele);

                ulozNastaveni();

                vyplnGridy();
            }
        }

        #endregion

        #region Události Gridu.

        /// <summary>
        /// Událost při filtru gridu.
        /// 
        ///  *  11.9.2014 13:27
        /// </summary>
        private void c1TrueDBGrid1_Filter(object sender, C1.Win.C1TrueDBGrid.FilterEventArgs e)
        {
            // The condition is stored without brackets, the same form ulozNastaveni saves; the
            // buttons are re-evaluated because the visible count may have changed.
            source1.Filter = opravitFilter(e.Condition);

            povolTlacitko();
        }

        /// <summary>
        /// Událost při filtru gridu.
        /// 
        ///  *  11.9.2014 13:27
        /// </summary>
        private void c1TrueDBGrid2_Filter(object sender, C1.Win.C1TrueDBGrid.FilterEventArgs e)
        {
            source2.Filter = opravitFilter(e.Condition);

            povolTlacitko();
        }

        /// <summary>
        /// Metoda pro úpravu filtru aby se mohl uložit do nastavení.
        /// 
        ///  *  11.9.2014 13:27
        /// </summary>
        private string opravitFilter(string filterText)
        {
            string newText = filterText;

            if (newText != null)
            {
                // Removes every square bracket, and a null condition is returned as null. Example:
                // "[jmeno] LIKE 'A*'" becomes "jmeno LIKE 'A*'".
                newText = newText.Replace("[", string.Empty);
                newText = newText.Replace("]", string.Empty);
            }

            return newText;
        }

        #endregion
        /// <summary>
        /// Událost při vykreslování gridu.
        /// 
        ///  *  11.9.2014 13:27
        /// </summary>
        private void c1TrueDBGrid1_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e)
        {
            // Only an explicit false in column 3 grays the row; DBNull and true keep the default
            // colour.
            if (c1TrueDBGrid1.Columns[3].CellValue(e.Row) != DBNull.Value && !(bool)c1TrueDBGrid1.Columns[3].CellValue(e.Row))
            {
                e.CellStyle.ForeColor = Color.Gray;
            }

            // Runs for each row that grid 1 styles, because FetchRowStyles is on for that grid
            // only, so the buttons stay in step with the current counts.
            povolTlacitko();
        }

        /// <summary>
        /// Metoda pro uložení šířek sloupců a pozic posuvníků gridů.
        /// </summary>
        private void ulozNastaveni()
        {
            // Filters are read back from the sources and normalized the same way as in the Filter
            // handlers.
            s1_filter = opravitFilter(source1.Filter);
            s2_filter = opravitFilter(source2.Filter);

            g1_FilterCol1Text = c1TrueDBGrid1.Columns[1].FilterText;
            g1_FilterCol2Text = c1TrueDBGrid1.Columns[2].FilterText;
            g2_FilterCol1Text = c1TrueDBGrid2.Columns[1].FilterText;
            g2_FilterCol2Text = c1TrueDBGrid2.Columns[2].FilterText;

            // Stores the width of display column 1, which vyplnGridy reapplies on the next refill.
            g1_sp_position = c1TrueDBGrid1.Splits[0].DisplayColumns[1].Width;
            g2_sp_position = c1TrueDBGrid2.Splits[0].DisplayColumns[1].Width;

            g1_sort1 = c1TrueDBGrid1.Columns[1].SortDirection;
            g1_sort2 = c1TrueDBGrid1.Columns[2].SortDirection;
            g2_sort1 = c1TrueDBGrid2.Columns[1].SortDirection;
            g2_sort2 = c1TrueDBGrid2.Columns[2].SortDirection;

            // The sources' sort strings are saved as well, though vyplnGridy rebuilds them from
            // the saved directions through ulozSort before applying them.
            s1_sort = source1.Sort;
            s2_sort = source2.Sort;
        }
    }
}
