/*
 * Event handlers for a control that maps imported codes onto existing code-list records. Radio
 * buttons switch lookup boxes between the original value (read-only, cleared) and a chosen one.
 * Grid cell buttons open code-list dialogs and write the picked record's key, mark and name back
 * into the clicked row. The grids share the columns kod_nova, znacka_nova, nazev_nova and
 * vytvorit, and cells whose new mark or name differs from the original are painted red. BeforeEdit
 * and AfterEdit handlers keep the vytvorit flag consistent with kod_nova, so a row is either
 * mapped to an existing record or marked with -1 for creation.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulCiselniky._Midavo;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using AspeServer.Interface;
using Crownwood.Magic.Menus;

namespace AspeClient.modulAspe.ImportRozpoctu.iA8
{
    public partial class ucZameny8 : AspeBaseControl
    {    
        /// <summary>
        /// When the original-value option is checked, the lookup becomes read-only and its KodX is
        /// reset to DBNull, so a code picked earlier is not kept. Unchecking makes the lookup
        /// editable again, with KodX left empty.
        /// </summary>
        private void radioButtonKVpuv_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonKVpuv.Checked == true)
            {
                ucAutoLookUpKV.ReadOnly = true;
                ucAutoLookUpKV.likeTextBox.KodX = DBNull.Value;
            }
            else ucAutoLookUpKV.ReadOnly = false;
        }

        /// <summary>
        /// The state tested is radioButtonKLPuv's, whichever radio raised the event. Checked locks
        /// ucAutoLookUpKL and clears its KodX to DBNull; unchecked only unlocks it.
        /// </summary>
        private void radioButtonKLvlast_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonKLPuv.Checked == true)
            {
                ucAutoLookUpKL.ReadOnly = true;
                ucAutoLookUpKL.likeTextBox.KodX = DBNull.Value;
            }
            else ucAutoLookUpKL.ReadOnly = false;
        }    

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox4_Enter_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same pattern for the SRINV lookup: checked means read-only with KodX set to DBNull,
        /// unchecked means editable.
        /// </summary>
        private void radioButtonPuvInv_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPuvInv.Checked == true)
            {
                ucAutoLookUpTextBoxSRINV.ReadOnly = true;
                ucAutoLookUpTextBoxSRINV.likeTextBox.KodX = DBNull.Value;
            }
            else ucAutoLookUpTextBoxSRINV.ReadOnly = false;
        }

        private void c1FlexMJ_CellButtonClick(object sender, RowColEventArgs e)
        {
            using (modulCiselniky.frmCisMJ frm = new modulCiselniky.frmCisMJ())
            { 
                // A unit is preselected only when the grid cell holds a boxed int; text, null or
                // DBNull leave the dialog at its default. After OK, the cell takes the unit mark
                // (Veta[0]) rather than a key.
                if (this.c1FlexMJ[e.Row, e.Col] is int)
                    frm.pgsCisMJ1.KodVety=((int)this.c1FlexMJ[e.Row, e.Col]);
                            
                // The dialog is modal and owned by this control; any result other than OK leaves
                // the cell untouched.
                DialogResult objResult = frm.ShowDialog(this);
                if (objResult == DialogResult.OK)
                {
                    // Nacteni hodnot
                    string strZnacka = frm.pgsCisMJ1.Veta[0].ToString().Trim();
                    this.c1FlexMJ[e.Row, e.Col] = strZnacka;
                }

                frm.Dispose();
            }
        }

        /// <summary>
        /// Only columns whose ComboList is "..." (an ellipsis button) open the category dialog;
        /// button clicks in other columns do nothing here.
        /// </summary>
        private void c1FlexKategorie_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (this.c1FlexKategorie.Cols[e.Col].ComboList == "...")
            {
                using (modulCiselniky.frmCisKategDod frm = new modulCiselniky.frmCisKategDod())
                {
                    // The row's current kod_nova preselects the dialog record; the cast assumes
                    // any non-null value there is a boxed int.
                    if (this.c1FlexKategorie[e.Row, "kod_nova"] != null && this.c1FlexKategorie[e.Row, "kod_nova"] != DBNull.Value)
                    { frm.pgsCisKategDod.KodVety = ((int)this.c1FlexKategorie[e.Row, "kod_nova"]); }
                    frm.ShowDialog();
                    // The rights check runs after the dialog has closed. Without the right, a
                    // message is shown and the method returns before the row is changed or any
                    // cell is recoloured.
                    if (!frm.pgsCisKategDod.pravoZobrazeniCis())
                    {
                        MessageBox.Show(StringResource.GetString("strNematePravoNaCis"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    if (frm.DialogResult == DialogResult.OK)
                    {
                        // A KodVety of -1 is never written back, so OK without a usable record
                        // leaves kod_nova, mark and name as they were.
                        if (frm.pgsCisKategDod.KodVety != -1)
                        {
                            this.c1FlexKategorie[e.Row, "kod_nova"] = frm.pgsCisKategDod.KodVety;
                            this.c1FlexKategorie[e.Row, "znacka_nova"] = frm.pgsCisKategDod.Veta["znacka"];
                            this.c1FlexKategorie[e.Row, "nazev_nova"] = frm.pgsCisKategDod.Veta["nazev"];
                            // A row now mapped to an existing record must not also be marked for
                            // creation; BeforeEdit then keeps vytvorit locked because kod_nova is
                            // no longer -1.
                            this.c1FlexKategorie[e.Row, "vytvorit"] = false;
                        }
                    }
                    // Every row is recompared, not just the edited one. Data-table row i is
                    // painted at grid row i + 1, which assumes one fixed header row and identical
                    // row order in view and grid. Each ToTable call builds a fresh copy of the
                    // view, and the table's column index is used as the grid column index.
                    for (int i = 0; i < ((DataView)this.c1FlexKategorie.DataSource).ToTable().Rows.Count; i++)
                    {
                        // Both sides are trimmed and DBNull prints as an empty string, so "AB "
                        // versus "AB", or DBNull versus "", count as equal and the cell's style is
                        // reset to null.
                        if (((DataView)this.c1FlexKategorie.DataSource).ToTable().Rows[i]["znacka"].ToString().Trim() != ((DataView)this.c1FlexKategorie.DataSource).ToTable().Rows[i]["znacka_nova"].ToString().Trim())
                        {
                            C1.Win.C1FlexGrid.CellRange r = c1FlexKategorie.GetCellRange(i + 1, ((DataView)this.c1FlexKategorie.DataSource).ToTable().Columns.IndexOf("znacka_nova"));
                            r.Style = c1FlexKategorie.Styles["odlisne"];
                            // BackColor is set on the shared "odlisne" style object, so every cell
                            // using that style shows the same semi-transparent red (alpha 150).
                            r.Style.BackColor = Color.FromArgb(150, Color.Red);
                        }
                        else { C1.Win.C1FlexGrid.CellRange r = c1FlexKategorie.GetCellRange(i + 1, ((DataView)this.c1FlexKategorie.DataSource).ToTable().Columns.IndexOf("znacka_nova")); r.Style = null; }
                        if (((DataView)this.c1FlexKategorie.DataSource).ToTable().Rows[i]["nazev"].ToString().Trim() != ((DataView)this.c1FlexKategorie.DataSource).ToTable().Rows[i]["nazev_nova"].ToString().Trim())
                        {
                            C1.Win.C1FlexGrid.CellRange r = c1FlexKategorie.GetCellRange(i + 1, ((DataView)this.c1FlexKategorie.DataSource).ToTable().Columns.IndexOf("nazev_nova"));
                            r.Style = c1FlexKategorie.Styles["odlisne"];
                            r.Style.BackColor = Color.FromArgb(150, Color.Red);
                        }
                        else { C1.Win.C1FlexGrid.CellRange r = c1FlexKategorie.GetCellRange(i + 1, ((DataView)this.c1FlexKategorie.DataSource).ToTable().Columns.IndexOf("nazev_nova")); r.Style = null; }
                    }
                }
            }
        }
        
        /// <summary>
        /// For the vytvorit column, -1 in kod_nova allows the edit and any other int cancels it. If
        /// kod_nova is null or DBNull, or another column is edited, e.Cancel is left as the grid
        /// set it.
        /// </summary>
        private void c1FlexKategorie_BeforeEdit(object sender, RowColEventArgs e)
        {
            // sloupec 'vytvorit' je editovatelny pouze pokud 'kod_nova' je -1
            if (c1FlexKategorie.Cols[e.Col].Name == "vytvorit" && c1FlexKategorie[e.Row, "kod_nova"] != null && c1FlexKategorie[e.Row, "kod_nova"] != DBNull.Value)
                if ((int)c1FlexKategorie[e.Row, "kod_nova"] == -1)
                    e.Cancel = false;
                else
                    e.Cancel = true;
        }

        /// <summary>
        /// The chkChybDvojice checkbox is hidden on tabPage1 and tabPage5 and shown on every other
        /// tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage1 || tabControl1.SelectedTab == tabPage5)
            {
                this.chkChybDvojice.Visible = false;
            }
            else this.chkChybDvojice.Visible = true;
        }

        /// <summary>
        /// Repeats the tab rule at load, so the checkbox matches the initially selected tab before
        /// any SelectedIndexChanged fires.
        /// </summary>
        private void ucZameny8_Load(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage1 || tabControl1.SelectedTab == tabPage5)
            {
                this.chkChybDvojice.Visible = false;
            }
            else this.chkChybDvojice.Visible = true;
        }

        /// <summary>
        /// Same lock rule as the category grid: vytvorit is editable only while kod_nova is -1.
        /// </summary>
        private void c1FlexSkupiny_BeforeEdit(object sender, RowColEventArgs e)
        {
            // sloupec 'vytvorit' je editovatelny pouze pokud 'kod_nova' je -1
            if (c1FlexSkupiny.Cols[e.Col].Name == "vytvorit" && c1FlexSkupiny[e.Row, "kod_nova"] != null && c1FlexSkupiny[e.Row, "kod_nova"] != DBNull.Value)
                if ((int)c1FlexSkupiny[e.Row, "kod_nova"] == -1)
                    e.Cancel = false;
                else
                    e.Cancel = true;
        }

        private void c1FlexSkupiny_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (this.c1FlexSkupiny.Cols[e.Col].ComboList == "...")
            {
                // The flag in the first row of r_zakazky_var chooses between the two group
                // dialogs; DBNull counts as false. That row must exist, or Rows[0] throws.
                if (A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"] != DBNull.Value ? ((bool)A8ds.Tables["r_zakazky_var"].Rows[0]["SZ_pouzivat_skupiny_dod"]) == true : false)
                {
                    // Both branches run the same sequence: preselect kod_nova, show the dialog,
                    // check rights, copy the record on OK, then recolour every row.
                    using (modulCiselniky.frmCisSkupinyZBVSZ frm = new modulCiselniky.frmCisSkupinyZBVSZ())
                    {
                        if (this.c1FlexSkupiny[e.Row, "kod_nova"] != null && this.c1FlexSkupiny[e.Row, "kod_nova"] != DBNull.Value)
                        { frm.pgsCisSkupinyZBVSZ1.KodVety = ((int)this.c1FlexSkupiny[e.Row, "kod_nova"]); }
                        frm.ShowDialog();
                        if (!frm.pgsCisSkupinyZBVSZ1.pravoZobrazeniCis())
                        {
                            MessageBox.Show(StringResource.GetString("strNematePravoNaCis"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        if (frm.DialogResult == DialogResult.OK)
                        {
                            if (frm.pgsCisSkupinyZBVSZ1.KodVety != -1)
                            {
                                this.c1FlexSkupiny[e.Row, "kod_nova"] = frm.pgsCisSkupinyZBVSZ1.KodVety;
                                this.c1FlexSkupiny[e.Row, "znacka_nova"] = frm.pgsCisSkupinyZBVSZ1.Veta["znacka"];
                                this.c1FlexSkupiny[e.Row, "nazev_nova"] = frm.pgsCisSkupinyZBVSZ1.Veta["nazev"];
                                this.c1FlexSkupiny[e.Row, "vytvorit"] = false;
                            }
                        }
                        for (int i = 0; i < ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Rows.Count; i++)
                        {
                            if (((DataView)this.c1FlexSkupiny.DataSource).ToTable().Rows[i]["znacka"].ToString().Trim() != ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Rows[i]["znacka_nova"].ToString().Trim())
                            {
                                C1.Win.C1FlexGrid.CellRange r = c1FlexSkupiny.GetCellRange(i + 1, ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("znacka_nova"));
                                r.Style = c1FlexSkupiny.Styles["odlisne"];
                                r.Style.BackColor = Color.FromArgb(150, Color.Red);
                            }
                            else { C1.Win.C1FlexGrid.CellRange r=c1FlexSkupiny.GetCellRange(i + 1, ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("znacka_nova")); r.Style=null; }
                            if (((DataView)this.c1FlexSkupiny.DataSource).ToTable().Rows[i]["nazev"].ToString().Trim() != ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Rows[i]["nazev_nova"].ToString().Trim())
                            {
                                C1.Win.C1FlexGrid.CellRange r = c1FlexSkupiny.GetCellRange(i + 1, ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("nazev_nova"));
                                r.Style = c1FlexSkupiny.Styles["odlisne"];
                                r.Style.BackColor = Color.FromArgb(150, Color.Red);
                            }
                            else { C1.Win.C1FlexGrid.CellRange r = c1FlexSkupiny.GetCellRange(i + 1, ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("nazev_nova")); r.Style = null; }
                        }
                    }
                }
                else
                {
                    // Taken when the flag is false or DBNull; it uses the other group dialog but
                    // writes the same columns in the same way.
                    using (modulCiselniky.frmCisSkupinyZBV frm = new modulCiselniky.frmCisSkupinyZBV())
                    {
                        if (this.c1FlexSkupiny[e.Row, "kod_nova"] != null && this.c1FlexSkupiny[e.Row, "kod_nova"] != DBNull.Value)
                        { frm.pgsCisSkupinyZBV1.KodVety = ((int)this.c1FlexSkupiny[e.Row, "kod_nova"]); }
                        frm.ShowDialog();
                        if (!frm.pgsCisSkupinyZBV1.pravoZobrazeniCis())
                        {
                            MessageBox.Show(StringResource.GetString("strNematePravoNaCis"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                        if (frm.DialogResult == DialogResult.OK)
                        {
                            if (frm.pgsCisSkupinyZBV1.KodVety != -1)
                            {
                                this.c1FlexSkupiny[e.Row, "kod_nova"] = frm.pgsCisSkupinyZBV1.KodVety;
                                this.c1FlexSkupiny[e.Row, "znacka_nova"] = frm.pgsCisSkupinyZBV1.Veta["znacka"];
                                this.c1FlexSkupiny[e.Row, "nazev_nova"] = frm.pgsCisSkupinyZBV1.Veta["nazev"];
                                this.c1FlexSkupiny[e.Row, "vytvorit"] = false;
                            }
                        }
                        // The difference colouring matches the category grid: row i is painted at
                        // grid row i + 1, and trimmed mark and name are compared against their
                        // _nova columns.
                        for (int i = 0; i < ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Rows.Count; i++)
                        {
                            if (((DataView)this.c1FlexSkupiny.DataSource).ToTable().Rows[i]["znacka"].ToString().Trim() != ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Rows[i]["znacka_nova"].ToString().Trim())
                            {
                                C1.Win.C1FlexGrid.CellRange r = c1FlexSkupiny.GetCellRange(i + 1, ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("znacka_nova"));
                                r.Style = c1FlexSkupiny.Styles["odlisne"];
                                r.Style.BackColor = Color.FromArgb(150, Color.Red);
                            }
                            else { C1.Win.C1FlexGrid.CellRange r = c1FlexSkupiny.GetCellRange(i + 1, ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("znacka_nova")); r.Style = null; }
                            if (((DataView)this.c1FlexSkupiny.DataSource).ToTable().Rows[i]["nazev"].ToString().Trim() != ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Rows[i]["nazev_nova"].ToString().Trim())
                            {
                                C1.Win.C1FlexGrid.CellRange r = c1FlexSkupiny.GetCellRange(i + 1, ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("nazev_nova"));
                                r.Style = c1FlexSkupiny.Styles["odlisne"];
                                r.Style.BackColor = Color.FromArgb(150, Color.Red);
                            }
                            else { C1.Win.C1FlexGrid.CellRange r= c1FlexSkupiny.GetCellRange(i + 1, ((DataView)this.c1FlexSkupiny.DataSource).ToTable().Columns.IndexOf("nazev_nova")); r.Style = null; }
                        }
                    }
                }

            }
        }

        private void c1FlexPreruseni_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Unlike the unit dialog, no record is preselected from the cell; on OK the trimmed
            // first field of the chosen record replaces the clicked cell's value.
            using (modulCiselniky._Midavo.Preruseni.frmCisPreruseni frm = new modulCiselniky._Midavo.Preruseni.frmCisPreruseni())
            {
                DialogResult objResult = frm.ShowDialog(this);
                if (objResult == DialogResult.OK)
                {

                    // Nacteni hodnot
                    string strZnacka = frm.pgsCisPreruseni1.Veta[0].ToString().Trim();
                   
                    // Zmena hodnot
                    this.c1FlexPreruseni[e.Row, e.Col] = strZnacka;
                }

                frm.Dispose();
            }
        }
        private void c1FlexPreruseni_AfterEdit(object sender, RowColEventArgs e)
        {
            // Reacts only to edits in kod_nova and vytvorit; other columns pass through untouched.
            switch (c1FlexPreruseni.Cols[e.Col].Name)
            {
                case "kod_nova":
                    // Only a positive boxed int counts as a chosen record, which clears vytvorit
                    // and sets existuje. Zero, negatives such as -1, DBNull or text leave both
                    // flags unchanged.
                    if (c1FlexPreruseni[e.Row, "kod_nova"] is Int32 &&
                        (int)c1FlexPreruseni[e.Row, "kod_nova"] > 0)
                    {
                        c1FlexPreruseni[e.Row, "vytvorit"] = false;
                        c1FlexPreruseni[e.Row, "existuje"] = true;
                    }
                    break;
                case "vytvorit":
                    // Ticking vytvorit on a row whose existuje is exactly false sets kod_nova to
                    // -1, the create marker. If existuje is true or null, the tick is undone and
                    // existuje is forced to true.
                    if (object.Equals(c1FlexPreruseni[e.Row, "vytvorit"], true))
                    {
                        if (object.Equals(c1FlexPreruseni[e.Row, "existuje"], false))
                            c1FlexPreruseni[e.Row, "kod_nova"] = -1;
                        else
                        {
                            c1FlexPreruseni[e.Row, "vytvorit"] = false;
                            c1FlexPreruseni[e.Row, "existuje"] = true;
                        }
                    }
                    else if(object.Equals(c1FlexPreruseni[e.Row, "existuje"], true))
                    {
                        // Single quotes in the mark are doubled for the SQL literal; for example,
                        // a mark O'K becomes the condition znacka = 'O''K'.
                        object o = impHelper.VratHodnotu("kod", "p_preruseni", "znacka = '" + c1FlexPreruseni[e.Row, "znacka"].ToString().Replace("'", "''") + "'");
                        c1FlexPreruseni[e.Row, "kod_nova"] = o;
                    }
                    else
                    {
                        // A row without an existing record cannot be unticked: vytvorit is set
                        // back to true and kod_nova to -1.
                        c1FlexPreruseni[e.Row, "vytvorit"] = true;
                        c1FlexPreruseni[e.Row, "kod_nova"] = -1;
                    }
                    break;
                default:
                    break;
            }
        }

    }
}
