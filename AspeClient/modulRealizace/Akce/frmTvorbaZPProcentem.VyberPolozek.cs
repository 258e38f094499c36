/*
 * Lets the user pick budget items in the grid `flex` and fill their current-period quantities as a
 * percentage of the budget. The select-all and invert buttons write the performed and invoiced
 * period quantities into the grid cells. Each quantity is capped by what the budget still allows,
 * and the invoiced percentage is derived from it. `prepocitejZbyvajiciMnozstvi` then recomputes
 * remaining quantities, prices, percentages and consortium member shares on the rows of `dsPol`.
 * It also totals the selected rows into `c1TextBox1` and `lblChyba`, then recolours the rows
 * through `prebarviRadkyPodleTypu`. The overrun check boxes enable their percent fields, and when
 * unchecked after confirmation they call `narviCenuDoPolozek`. Two helpers copy column widths to
 * the filter grid and build hierarchical sort keys down the object tree.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Command;
using Crownwood.Magic.Menus;
using AspeServer;
using AspeClient.modulAspe;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using AspeShared.Dodatky;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmTvorbaZPProcentem : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Assumes every column name of `flex` also names a column of `c1FlexGridFiltrace`, so the
        /// filter row lines up column for column with the main grid.
        /// </summary>
        private void ResizeCol()
        {
            // Automatic sizing is switched off first so the filter grid does not recompute its own
            // widths and undo the ones copied below.
            c1FlexGridFiltrace.AutoResize = false;
            // pro jednotlive sloupce
            foreach (Column col in flex.Cols)
            {
                // vynastavit sloupec ve filtrovaci tabulce
                c1FlexGridFiltrace.Cols[col.Name].Width = col.Width;
            }
        }
        
        // -- rekurzivni projiti stromu 
        private void RekurziVytvorKlicProTrideni(int kod)
        {
            // Children of node `kod` are the rows whose `k_predch` points at it. The node's own
            // row is looked up by `k_kod` and taken as element `[0]`, so `kod` must exist in the
            // table or the indexer throws.
            DataRow[] drs = dsStrukturaObjektu.Tables[0].
                Select("k_predch =" + kod);

            DataRow drAkt = dsStrukturaObjektu.Tables[0].Select("k_kod=" + kod)[0];

            // `setrid` of the current row already holds the parent's key, copied in before this
            // call, so appending to it builds a dotted path. For an element under
            // `tridPodleZnacky` with parent key "1.A", `znacka` "B" and `varianta` "2`, the key
            // becomes "1.A.B.2". Without that flag, `por_cislo` "5" gives "1.A.5". Non-element
            // nodes append `znacka` in both modes.
            string IIsetrid;
            if (tridPodleZnacky)
            {
                if (Convert.ToInt32(drAkt["k_typ_uzlu"]) == (int)TypyUzlu.Prvek)
                {
                    IIsetrid = drAkt["setrid"] + "."
                        + drAkt["znacka"] + "."
                        + drAkt["varianta"];
                }
                else
                {
                    IIsetrid = drAkt["setrid"] + "."
                        + drAkt["znacka"];
                }
            }
            else
            {
                if (Convert.ToInt32(drAkt["k_typ_uzlu"]) == (int)TypyUzlu.Prvek)
                {
                    IIsetrid = drAkt["setrid"] + "."
                        + drAkt["por_cislo"];
                }
                else
                {
                    IIsetrid = drAkt["setrid"] + "."
                        + drAkt["znacka"];
                }
            }

            drAkt["setrid"] = IIsetrid;

            // Recursion stops at nodes with no children. When the current node is an element, the
            // `kod` of each of its children is collected into `drArrayPodPolozek`.
            foreach (DataRow dr in drs)
            {
                if (Convert.ToInt32(drAkt["k_typ_uzlu"]) == (int)TypyUzlu.Prvek)
                {
                    drArrayPodPolozek.Add(dr["kod"]);
                }
                // The child must receive the finished parent key before the recursive call,
                // because that call appends the child's own segment to whatever `setrid` holds.
                dr["setrid"] = drAkt["setrid"];
                RekurziVytvorKlicProTrideni(Convert.ToInt32(dr["k_kod"]));
            }
        }

        #region ovladani

        //-Event generovani metody obsluhy udalosti ----------------------------------Click()----
        private void btnVsechno_Click(object sender, System.EventArgs e)
        {
            // `Hlaseni` is reset so the message at the end reflects only this run. It is shown
            // only if code called in between sets it again.
            Hlaseni = false;
            // When the grid is not bound to a `DataView`, nothing is filled, but the recalculation
            // below still runs.
            if ((flex.DataSource is DataView))
            {
                // Fraction of the budget to fill: with `checkBox1` checked and 30 in `c1TextBox2`
                // it is 0.30; unchecked, it stays 1, the whole budget.
                decimal dMn_Provereno = decimal.One;

                if (checkBox1.Checked)
                {
                    dMn_Provereno =
                    GlobalObj.VratJakoDecimalIDBnull(c1TextBox2.Value) / 100;
                }

                decimal dMn_Faktura = decimal.One;

                if (chBPrecerpFakt.Checked)
                {
                    dMn_Faktura = decimal.One +
                    GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpFakt.Value) / 100;                 
                }
                decimal dMn_Prov = decimal.One;
                if (chBPrecerpProv.Checked)
                {
                    dMn_Prov = decimal.One +
                        GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpProv.Value) / 100;
                }
                    
                // Starts at 1 to skip the header row of the grid.
                for (int iRow = 1; iRow < flex.Rows.Count; iRow++)
                {
                    // Invoicing overrun factor used in the test below: 10 percent gives 1.10, and
                    // an unchecked box leaves 1.
                    decimal dMn_Proc_Faktura = decimal.One;
                    if (chBPrecerpFakt.Checked)
                    {
                        dMn_Proc_Faktura = decimal.One +
                            GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpFakt.Value) / 100;
                    }

                    // Only rows invoiced so far below budget times the factor are selected and
                    // filled. With budget 100, factor 1 and 95 invoiced the row qualifies; at 100
                    // it does not. The caps further down still apply to every row.
                    if (Convert.ToDecimal(flex[iRow, "mn_fakt_dosud"]) <                        
                        Convert.ToDecimal(flex[iRow, "mn_rozpocet"])*
                        dMn_Proc_Faktura)
                    {
                        // The performed period quantity becomes budget times fraction, rounded to
                        // `desMnozstvi` places: budget 200 and fraction 0.30 give 60.
                        flex[iRow, "vybrano"] = true;
                        decimal excMn_Prov_Obdobi = (decimal)flex[iRow, "mn_prov_obdobi"];
                        flex[iRow, "mn_prov_obdobi"] =
                            Znacky.Round5(Convert.ToDecimal(flex[iRow, "mn_rozpocet"]) * dMn_Provereno, desMnozstvi);
                        // When `typ_dodatku` is 1, the invoiced period quantity keeps its current
                        // value, but the percentage below is still recomputed from it.
                        if (typ_dodatku != 1) //not mimorozpoctovy
                        {
                            decimal excMn_Fakt_Obdobi = (decimal)flex[iRow, "mn_fakt_obdobi"];
                            flex[iRow, "mn_fakt_obdobi"] =
                                Znacky.Round5(Convert.ToDecimal(flex[iRow, "mn_rozpocet"]) * dMn_Provereno, desMnozstvi);
                        }
                        // Percentage invoiced this period, to 3 places: 60 / 200 × 100 = 30.000. A
                        // zero budget (division by zero) or a non-decimal cell (failed unbox)
                        // lands in the catch and stores 0.
                        try
                        {
                            decimal excPR_Fakt_Obdobi = (decimal)flex[iRow, "pr_fakt_obdobi"];
                            flex[iRow, "pr_fakt_obdobi"] =
                                Znacky.Round5((decimal)flex[iRow, "mn_fakt_obdobi"] / (decimal)flex[iRow, "mn_rozpocet"] * 100, 3);
                        }
                        catch
                        {
                            flex[iRow, "pr_fakt_obdobi"] = 0;
                        }
                    }
                    // The invoiced period quantity may not exceed the budget minus what was
                    // invoiced before. With budget 200, 180 invoiced and 60 proposed, it is cut to
                    // 20 and the percentage becomes 10.000. For `typ_dodatku` 1 only the
                    // percentage is refreshed.
                    if ((decimal)flex[iRow, "mn_fakt_obdobi"] >
                        ((decimal)flex[iRow, "mn_rozpocet"] - (decimal)flex[iRow, "mn_fakt_dosud"]))
                    {
                        if (typ_dodatku != 1)
                        {
                            flex[iRow, "mn_fakt_obdobi"] = 
                                ((decimal)flex[iRow, "mn_rozpocet"] - (decimal)flex[iRow, "mn_fakt_dosud"]);
                        }
                        try
                        {
                            flex[iRow, "pr_fakt_obdobi"] =
                                Znacky.Round5((decimal)flex[iRow, "mn_fakt_obdobi"] / (decimal)flex[iRow, "mn_rozpocet"] * 100, 3);
                        }
                        catch
                        {
                            flex[iRow, "pr_fakt_obdobi"] = 0;
                        }
                    }
                    // Same cap for the performed quantity against `mn_prov_dosud`, applied
                    // whatever `typ_dodatku` is. These direct casts, outside any try, require the
                    // cells to hold decimal values.
                    if ((decimal)flex[iRow, "mn_prov_obdobi"] >
                        ((decimal)flex[iRow, "mn_rozpocet"] - (decimal)flex[iRow, "mn_prov_dosud"]))
                    {
                        flex[iRow, "mn_prov_obdobi"] =
                            ((decimal)flex[iRow, "mn_rozpocet"] - (decimal)flex[iRow, "mn_prov_dosud"]);
                    }
                }
            }
            // Passing `null` recalculates every row of `dsPol`, which also zeroes period
            // quantities of unselected rows.
            prepocitejZbyvajiciMnozstvi(null);

            // If both flags are set, only the first message appears, because `Hlaseni2` is cleared
            // here before it is tested.
            if(Hlaseni)
            {
                MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strCerpStorno"), AspeClient.modulRealizace.Controls.StringResource.GetString("strASPE"));
                Hlaseni2 = false;
            }
            if (Hlaseni2)
            {
                MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strCerpNepatriStorno"), AspeClient.modulRealizace.Controls.StringResource.GetString("strASPE"));
                Hlaseni2 = false;
            }
        }
        //-Event generovani metody obsluhy udalosti ----------------------------------CheckedChanged()----
        private void chBPrecerpProv_CheckedChanged(object sender, System.EventArgs e)
        {
            // Rows are recoloured before the dialog, so the colouring follows the new check state
            // even if the user then cancels.
            prebarviRadkyPodleTypu();

            // Unchecking asks for confirmation. On OK, `narviCenuDoPolozek` gets the total price
            // from `c1TextBox1`, the invoicing overrun percent if that box is still checked (else
            // 0), and 0 for the performance overrun.
            if (!chBPrecerpProv.Checked)
            {                
                if (MessageBox.Show(this, AspeClient.modulRealizace.Controls.StringResource.GetString("strZruseniPrecerpani")
                    , AspeClient.modulRealizace.Controls.StringResource.GetString("strZmenaMn"),
                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    narviCenuDoPolozek(
                        GlobalObj.VratJakoDecimalIDBnull(c1TextBox1.Value)
                        , -1
                        , chBPrecerpFakt.Checked ?  
                        GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpFakt.Text) : 0
                        , 0
                        , true);
                }
                else
                {
                    // Cancelling re-checks the box, which raises this handler again. With
                    // `Checked` true, that nested call only recolours and re-enables the percent
                    // field.
                    chBPrecerpProv.Checked = true;
                }

            }
            // The percent field can be edited only while overrun is allowed.
            c1TBProcPrecerpProv.Enabled = chBPrecerpProv.Checked;
        }

        /// <summary>
        /// Recolouring happens only on Enter, not on every keystroke.
        /// </summary>
        private void c1TextBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
             if (e.KeyChar == (char)Keys.Enter)
             {
                 prebarviRadkyPodleTypu();
             }
        }
        //-Event generovani metody obsluhy udalosti ----------------------------------CheckedChanged()----
        private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
        {
            // Mirror of the performance overrun handler for invoicing. On confirmation, 0 is
            // passed as the invoicing overrun, and the performance percent is kept if its box is
            // checked.
            prebarviRadkyPodleTypu();
          
            if (!chBPrecerpFakt.Checked)
            {
                if (MessageBox.Show(this, AspeClient.modulRealizace.Controls.StringResource.GetString("strZruseniPrecerpani")
                    , AspeClient.modulRealizace.Controls.StringResource.GetString("strZmenaMn"),
                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    narviCenuDoPolozek(
                        GlobalObj.VratJakoDecimalIDBnull(c1TextBox1.Value)
                        , -1
                        , 0
                        , chBPrecerpProv.Checked ?
                        GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpProv.Text) : 0
                        , true);
                }
                else
                {
                    // Re-checking after Cancel raises this handler once more. That second call
                    // skips the dialog because the box is checked.
                    chBPrecerpFakt.Checked = true;
                }

            }
            // Keeps the invoicing percent field editable only while its overrun is allowed.
            c1TBProcPrecerpFakt.Enabled = chBPrecerpFakt.Checked;
        }

        //-Event generovani metody obsluhy udalosti ----------------------------------Click()----
        private void btnNic_Click(object sender, System.EventArgs e)
        {
            // -- zbavi oznacenych
            if ((flex.DataSource is DataView))
            {
                // Clears only the grid's selection flags. The period quantities of these rows are
                // zeroed by the recalculation that follows, once it sees `vybrano` false in
                // `dsPol`.
                for (int iRow = 1; iRow < flex.Rows.Count; iRow++)
                {
                    flex[iRow, "vybrano"] = false;
                }
            }
            // Recomputes remaining amounts, member shares and totals for all rows after the
            // selection changed.
            prepocitejZbyvajiciMnozstvi(null);

            // Repaints the grid so the recalculated values become visible.
            flex.Refresh();
        }

        //-Event generovani metody obsluhy udalosti ----------------------------------Click()----
        private void btnInverze_Click(object sender, System.EventArgs e)
        {
            // Same preparation as the select-all button, but each eligible row has its selection
            // flipped instead of set.
            Hlaseni = false;
            if ((flex.DataSource is DataView))
            {
                // Fill fraction and invoicing factor work as in the select-all button: 30 gives
                // 0.30, and an overrun of 10 gives 1.10.
                decimal dMn_Provereno = decimal.One;
                decimal dMn_Faktura = decimal.One;

                if (checkBox1.Checked)
                {
                    dMn_Provereno =
                    GlobalObj.VratJakoDecimalIDBnull(c1TextBox2.Value) / 100;
                }
                if (chBPrecerpFakt.Checked)
                {
                    dMn_Faktura = decimal.One +
                    GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpFakt.Value) / 100;
                }              

                for (int iRow = 1; iRow < flex.Rows.Count; iRow++)
                {
                    // Like the fill button, this compares with the budget times the overrun
                    // factor.
                    if (Convert.ToDecimal(flex[iRow, "mn_fakt_dosud"]) <
                        Convert.ToDecimal(flex[iRow, "mn_rozpocet"]) * dMn_Faktura)
                    {
                        // A cell that holds no bool, for example DBNull, counts as unselected and
                        // becomes selected.
                        flex[iRow, "vybrano"] = flex[iRow, "vybrano"] is bool ? !((bool)flex[iRow, "vybrano"]) : true;
                        decimal excMn_Prov_Obdobi = 
                        (decimal)flex[iRow, "mn_prov_obdobi"];
                        // Quantities are written even when the row was just deselected. The
                        // recalculation below then resets period quantities of rows whose
                        // `vybrano` is false in `dsPol`.
                        flex[iRow, "mn_prov_obdobi"] =
                        Znacky.Round5(Convert.ToDecimal(flex[iRow, "mn_rozpocet"]) * dMn_Provereno, desMnozstvi);
                        // With `typ_dodatku` 1 the invoiced period quantity is left unchanged and
                        // only its percentage is recomputed.
                        if (typ_dodatku != 1) 
                        {
                            decimal excMn_Fakt_Obdobi = 
                            (decimal)flex[iRow, "mn_fakt_obdobi"];
                            flex[iRow, "mn_fakt_obdobi"] =
                            Znacky.Round5(Convert.ToDecimal(flex[iRow, "mn_rozpocet"]) * dMn_Provereno, desMnozstvi);
                        }
                        // Zero budget or an unconvertible cell falls into the catch, and the
                        // percentage is stored as 0.
                        try
                        {
                            decimal excPR_Fakt_Obdobi = (decimal)flex[iRow, "pr_fakt_obdobi"];

                            flex[iRow, "pr_fakt_obdobi"] =
                                Znacky.Round5(Convert.ToDecimal(flex[iRow, "mn_fakt_obdobi"])
                                / Convert.ToDecimal(flex[iRow, "mn_rozpocet"]) * 100, 3);
                        }
                        catch
                        {
                            flex[iRow, "pr_fakt_obdobi"] = 0;
                        }
                    }
                    // Caps the invoiced period quantity at budget minus invoiced so far: budget
                    // 200 and 190 invoiced allow at most 10, i.e. 5.000 percent.
                    if ((decimal)flex[iRow, "mn_fakt_obdobi"] >
                        (((decimal)flex[iRow, "mn_rozpocet"]) - (decimal)flex[iRow, "mn_fakt_dosud"]))
                    {
                        if (typ_dodatku != 1)
                        {
                            flex[iRow, "mn_fakt_obdobi"] =
                                (((decimal)flex[iRow, "mn_rozpocet"]) - (decimal)flex[iRow, "mn_fakt_dosud"]);
                        }
                        try
                        {
                            flex[iRow, "pr_fakt_obdobi"] =
                                Znacky.Round5(Convert.ToDecimal(flex[iRow, "mn_fakt_obdobi"])
                                / Convert.ToDecimal(flex[iRow, "mn_rozpocet"]) * 100, 3);
                        }
                        catch
                        {
                            flex[iRow, "pr_fakt_obdobi"] = 0;
                        }

                    }
                    // Caps the performed period quantity the same way against `mn_prov_dosud`.
                    if ((decimal)flex[iRow, "mn_prov_obdobi"] >
                        ((decimal)flex[iRow, "mn_rozpocet"] - (decimal)flex[iRow, "mn_prov_dosud"]))
                    {
                        flex[iRow, "mn_prov_obdobi"] =
                            ((decimal)flex[iRow, "mn_rozpocet"] - (decimal)flex[iRow, "mn_prov_dosud"]);
                    }
                }

                // Unlike the select-all button, the recalculation here runs only when the grid is
                // bound to a `DataView`.
                prepocitejZbyvajiciMnozstvi(null);
                // Both messages can appear here, since `Hlaseni2` is tested independently of
                // `Hlaseni`.
                if (Hlaseni)
                {
                    MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strCeprPOl"), AspeClient.modulRealizace.Controls.StringResource.GetString("strASPE"));
                    Hlaseni = false;
                }
                if (Hlaseni2)
                {
                    MessageBox.Show(AspeClient.modulRealizace.Controls.StringResource.GetString("strCerpPOlNep"), AspeClient.modulRealizace.Controls.StringResource.GetString("strASPE"));
                    Hlaseni2 = false;
                }
            }
        }

        #endregion

        #region pomocne metody
        /// <summary>
        /// Prepocitava sloupce týkající se zbývajícího èerpání v položkách
        /// </summary>
        private void prepocitejZbyvajiciMnozstvi(object iRow)
        {
            // An `int` argument is a row index into `dsPol.Tables[0].Rows`, not a grid row, and
            // recalculates that one row. Any other value, such as `null`, recalculates every row.
            if (iRow is int)
            {
                // An unselected row has its period quantities and percentage set to 0 first, so
                // every derived value below treats it as not drawn. The cast requires `vybrano` to
                // hold a bool.
                if (((bool)dsPol.Tables[0].Rows[(int)iRow]["vybrano"]) == false)
                {
                    dsPol.Tables[0].Rows[(int)iRow]["mn_prov_obdobi"] = 0;
                    dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"] = 0;
                    dsPol.Tables[0].Rows[(int)iRow]["pr_fakt_obdobi"] = 0;
                }

                // Remaining quantity = budget − drawn so far − this period, rounded to
                // `desMnozstvi` places: 200 − 120 − 60 = 20.
                dsPol.Tables[0].Rows[(int)iRow]["mn_prov_zbyva"] = Math.Round(
                        Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"])
                        - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_dosud"])
                        - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_obdobi"]),
                        desMnozstvi);

                dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_zbyva"] = Math.Round(
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"])
                    - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_dosud"])
                    - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"]),
                    desMnozstvi);

                // stav viceprací
                dsPol.Tables[0].Rows[(int)iRow]["mn_prov_zbyva_akt"] = Math.Round(
                                Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet_akt"])
                                - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_dosud_akt"])
                                - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_obdobi"]),
                                desMnozstvi);

                // The `_akt` remainders use the current budget and current drawn-so-far columns,
                // but the same period quantities as the plain remainders.
                dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_zbyva_akt"] = Math.Round(
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet_akt"])
                    - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_dosud_akt"])
                    - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"]),
                    desMnozstvi);
                dsPol.Tables[0].Rows[(int)iRow]["mn_prov_zbyva"] = Math.Round(
                        Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"])
                        - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_dosud"])
                        - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_obdobi"]),
                        desMnozstvi);

                dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_zbyva"] = Math.Round(
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"])
                    - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_dosud"])
                    - Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"]),
                    desMnozstvi);

                // Invoiced period price = unit price `joc` × invoiced period quantity, rounded to
                // `desCena` places: 150 × 20 = 3000.
                dsPol.Tables[0].Rows[(int)iRow]["cena_fakt_obdobi"] = Math.Round(
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["joc"])
                    * Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"]),
                    desCena);

                // Uses `mn_fakt_zbyva`, so it must come after that column has been recomputed
                // above.
                dsPol.Tables[0].Rows[(int)iRow]["cena_fakt_zbyva"] = Math.Round(
                    Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["joc"])
                    * Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_zbyva"]),
                    desCena);

                // Overall percentage = (this period + so far) / budget × 100, to 3 places: (20 +
                // 180) / 200 × 100 = 100.000. A zero budget yields 0 instead of dividing.
                dsPol.Tables[0].Rows[(int)iRow]["pr_celkem"] = Math.Round(
                    (Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"]) == 0) ? 0 :
                    (Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"])
                    + Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_dosud"]))
                    / Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_rozpocet"]) * 100,
                    3);
                //-- sdruzeni

                decimal dSdruzeniF;
                // Running sums of the non-leader members' invoiced and performed shares. The
                // leader later gets the remainder.
                decimal dSdruzeniP;

                dSdruzeniF = 0;
                dSdruzeniP = 0;
                // Holds the leader's `kod` once found. It stays -1 when no member with `poradi` 1
                // has a breakdown row for this item.
                int iselKodPodPoleSdruzLidera = -1;
                // Each consortium member takes part only if the `rozpis` table has a row linking
                // its `k_kod` to this item's `kod`.
                foreach (DataRow dr in dsSdruzeni.Tables[0].Rows)
                {
                    DataRow[] drsPolozkaClena =
                        dsPol.Tables["rozpis"].Select("k_clen =" + dr["k_kod"]
                        + " and k_polozka =" + dsPol.Tables[0].Rows[(int)iRow]["kod"]);

                    if (drsPolozkaClena.Length > 0)
                    {
                        //preskoci je-li firma lider
                        if (Convert.ToInt32(dr["poradi"]) == 1)
                        {
                            iselKodPodPoleSdruzLidera = Convert.ToInt32(dr["kod"]);
                            continue;
                        }

                        // A member's share = period quantity / 100 × its `procento`, rounded to
                        // `desMnozstviCerp` places: 20 invoiced at 30 percent gives 6.
                        decimal dSdruzeniFirmaF =
                            Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"])
                            / 100 * Convert.ToDecimal(drsPolozkaClena[0]["procento"]), desMnozstviCerp);

                        decimal dSdruzeniFirmaP =
                            Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_obdobi"])
                            / 100 * Convert.ToDecimal(drsPolozkaClena[0]["procento"]), desMnozstviCerp);

                        // Shares go into columns named after the member's trimmed `kod` with
                        // suffix `F` (invoiced) or `P` (performed). Those columns must exist in
                        // the item table.
                        dsPol.Tables[0].Rows[(int)iRow][dr["kod"].ToString().TrimEnd() + "F"] = dSdruzeniFirmaF;
                        dsPol.Tables[0].Rows[(int)iRow][dr["kod"].ToString().TrimEnd() + "P"] = dSdruzeniFirmaP;

                        dSdruzeniF += dSdruzeniFirmaF;
                        dSdruzeniP += dSdruzeniFirmaP;
                    }
                }
                //-- sdruzeni lider
                dsPol.Tables[0].Rows[(int)iRow][iselKodPodPoleSdruzLidera.ToString().TrimEnd() + "F"] =
                    Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_fakt_obdobi"]), desMnozstviCerp)
                    - dSdruzeniF;

                // Together with the preceding assignment, this gives the leader the rounded total
                // minus all other shares, so member shares always add up to the rounded period
                // quantity. For example, 20 − 6 − 4 leaves 10 for the leader.
                dsPol.Tables[0].Rows[(int)iRow][iselKodPodPoleSdruzLidera.ToString().TrimEnd() + "P"] =
                    Znacky.Round5(Convert.ToDecimal(dsPol.Tables[0].Rows[(int)iRow]["mn_prov_obdobi"]), desMnozstviCerp)
                   - dSdruzeniP;
            }
            else
                if (dsPol != null && dsPol.Tables.Count > 0)
                {
                    // Same per-row computation as the single-row branch, applied to each row. It
                    // runs only when `dsPol` exists and has a table.
                    foreach (DataRow drPolozka in dsPol.Tables[0].Rows)
                    {
                        if (((bool)drPolozka["vybrano"]) == false)
                        {
                            drPolozka["mn_prov_obdobi"] = 0;
                            drPolozka["mn_fakt_obdobi"] = 0;
                            drPolozka["pr_fakt_obdobi"] = 0;
                        }

                        drPolozka["mn_prov_zbyva"] = Math.Round(
                                Convert.ToDecimal(drPolozka["mn_rozpocet"])
                                - Convert.ToDecimal(drPolozka["mn_prov_dosud"])
                                - Convert.ToDecimal(drPolozka["mn_prov_obdobi"]),
                                desMnozstvi);

                        drPolozka["mn_fakt_zbyva"] = Math.Round(
                            Convert.ToDecimal(drPolozka["mn_rozpocet"])
                            - Convert.ToDecimal(drPolozka["mn_fakt_dosud"])
                            - Convert.ToDecimal(drPolozka["mn_fakt_obdobi"]),
                            desMnozstvi);
                        // stav viceprací
                        drPolozka["mn_prov_zbyva_akt"] = Math.Round(
                                Convert.ToDecimal(drPolozka["mn_rozpocet_akt"])
                                - Convert.ToDecimal(drPolozka["mn_prov_dosud_akt"])
                                - Convert.ToDecimal(drPolozka["mn_prov_obdobi"]),
                                desMnozstvi);

                        drPolozka["mn_fakt_zbyva_akt"] = Math.Round(
                            Convert.ToDecimal(drPolozka["mn_rozpocet_akt"])
                            - Convert.ToDecimal(drPolozka["mn_fakt_dosud_akt"])
                            - Convert.ToDecimal(drPolozka["mn_fakt_obdobi"]),
                            desMnozstvi);

                        drPolozka["cena_fakt_obdobi"] = Math.Round(
                        Convert.ToDecimal(drPolozka["joc"])
                        * Convert.ToDecimal(drPolozka["mn_fakt_obdobi"]),
                        desCena);

                        drPolozka["cena_fakt_zbyva"] = Math.Round(
                        Convert.ToDecimal(drPolozka["joc"])
                        * Convert.ToDecimal(drPolozka["mn_fakt_zbyva"]),
                        desCena);

                        drPolozka["pr_celkem"] = Math.Round(
                            (Convert.ToDecimal(drPolozka["mn_rozpocet"]) == 0) ? 0 :
                            (Convert.ToDecimal(drPolozka["mn_fakt_obdobi"])
                            + Convert.ToDecimal(drPolozka["mn_fakt_dosud"]))
                            / Convert.ToDecimal(drPolozka["mn_rozpocet"]) * 100,
                            3);

                        //-- sdruzeni

                        decimal dSdruzeniF;
                        decimal dSdruzeniP;

                        dSdruzeniF = 0;
                        dSdruzeniP = 0;
                        int iselKodPodPoleSdruzLidera = -1;
                        // Member shares are computed per item exactly as in the single-row branch,
                        // with the leader skipped and filled from the remainder.
                        foreach (DataRow dr in dsSdruzeni.Tables[0].Rows)
                        {
                            DataRow[] drsPolozkaClena =
                                dsPol.Tables["rozpis"].Select("k_clen =" + dr["k_kod"]
                                + " and k_polozka =" + drPolozka["kod"]);

                            if (drsPolozkaClena.Length > 0)
                            {
                                //preskoci je-li firma lider
                                if (Convert.ToInt32(dr["poradi"]) == 1)
                                {
                                    iselKodPodPoleSdruzLidera = Convert.ToInt32(dr["kod"]);
                                    int iKodCisloFirmy = Convert.ToInt32(dr["k_kod"]);
                                    continue;
                                }

                                // Member invoiced share, for example 20 × 30 / 100 = 6, rounded to
                                // `desMnozstviCerp` places.
                                decimal dSdruzeniFirmaF =
                                                Znacky.Round5(Convert.ToDecimal(drPolozka["mn_fakt_obdobi"])
                                                / 100 * Convert.ToDecimal(drsPolozkaClena[0]["procento"]), desMnozstviCerp);

                                decimal dSdruzeniFirmaP =
                                    Znacky.Round5(Convert.ToDecimal(drPolozka["mn_prov_obdobi"])
                                    / 100 * Convert.ToDecimal(drsPolozkaClena[0]["procento"]), desMnozstviCerp);

                                drPolozka[dr["kod"].ToString().TrimEnd() + "F"] = dSdruzeniFirmaF;
                                drPolozka[dr["kod"].ToString().TrimEnd() + "P"] = dSdruzeniFirmaP;

                                dSdruzeniF += dSdruzeniFirmaF;
                                dSdruzeniP += dSdruzeniFirmaP;
                            }
                        }
                        //-- sdruzeni lider
                        drPolozka[iselKodPodPoleSdruzLidera.ToString().TrimEnd() + "F"] =
                            Znacky.Round5(Convert.ToDecimal(drPolozka["mn_fakt_obdobi"]), desMnozstviCerp)
                            - dSdruzeniF;

                        // Leader's performed share is the rounded performed quantity minus the
                        // other members' performed shares.
                        drPolozka[iselKodPodPoleSdruzLidera.ToString().TrimEnd() + "P"] =
                            Znacky.Round5(Convert.ToDecimal(drPolozka["mn_prov_obdobi"]), desMnozstviCerp)
                           - dSdruzeniP;
                    }
                }
            // -- celkove ceny

            decimal decCena06Celk_ = decimal.Zero;
            // Two totals over selected rows only: performed price (`joc` × performed period
            // quantity) and the sum of the invoiced period prices.
            decimal decCena06CelkZbyva_ = decimal.Zero;
            if (dsPol != null && dsPol.Tables.Count > 0)
            {
                foreach (DataRow drPolozka in dsPol.Tables[0].Rows)
                {
                    // The `is bool` test skips rows whose flag is DBNull instead of throwing. Each
                    // term is rounded to `desCena` places before summing, matching the stored
                    // per-row values.
                    if (drPolozka["vybrano"] is bool && (bool)drPolozka["vybrano"] == true)
                    {
                        decCena06Celk_ +=
                            Math.Round(
                                Convert.ToDecimal(drPolozka["joc"])
                                * Convert.ToDecimal(drPolozka["mn_prov_obdobi"]),
                                desCena);

                        decCena06CelkZbyva_ +=
                            Math.Round(
                            Convert.ToDecimal(drPolozka["cena_fakt_obdobi"]),
                            desCena);
                    }
                }
            }

            // `c1TextBox1` receives the invoiced total. The overrun check-box handlers read this
            // same box as the price passed to `narviCenuDoPolozek`.
            c1TextBox1.Value = decCena06CelkZbyva_;

            // When performed and invoiced totals differ, the label shows the warning text followed
            // by the performed total with group separators and two decimals, e.g. 12345.6 →
            // "12,345.60" under a culture using comma grouping.
            if (decCena06Celk_ != decCena06CelkZbyva_)
            {
                lblChyba.Text = AspeClient.modulRealizace.Controls.StringResource.GetString("strProvCenaLisi")
                    + " " + decCena06Celk_.ToString("###########,0.00");
            }
            else
            {
                lblChyba.Text = "";
            }
            // Recolouring at the end means every caller of this recalculation also gets the rows
            // repainted by type.
            prebarviRadkyPodleTypu();
        }
        #endregion
    }
}
