/*
 * Builds, saves and reacts to the column layout of two grids kept in step, flex and
 * c1FlexGridFiltrace, and handles their editing, sorting, tooltip and text-box events.
 * nactiKonfiguraci reads a stored list of SloupecGridu under a key chosen by CerpatVsechny. It
 * rebuilds both grids with identical columns, then appends two Decimal columns per row of
 * dsSdruzeni. ulozKonfiguraci writes the current layout back under the same key, and a column
 * resize saves it unless nacitaSeKonfigurace marks a load in progress. The text-box leave handlers
 * pass entered values to the narviCenu methods, with over-draw percentages only when the matching
 * check boxes are checked.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Menus;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using System.Data;
using AspeClient.Tools;
using Aldemex.Dms.Shared;
using AspeClient.modulAspe;
using AspeShared;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.C1Ex;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmTvorbaZPProcentem : AspeBaseForm
    {
        #region Konfigurace

        /// <summary>
        /// Sloupec gridu z konfigurace (jako frmHromadneCerpani.SloupecGridu)
        /// </summary>
        public struct SloupecGridu
        {
            /// <summary>
            /// One stored column entry; nactiKonfiguraci copies every field onto the matching
            /// column of both grids and keeps the whole struct in the column's UserData.
            /// </summary>
            public string id;
            public bool visible;
            public string nazev_sloupce;
            public int iSirkaSloupce;
            public System.Type DataType;
            public C1.Win.C1FlexGrid.TextAlignEnum TextAlign;
        }

        private void nactiKonfiguraci()
        {
            // While this flag is set, flex_AfterResizeColumn does not save, so a layout that is
            // only half rebuilt is not written back.
            nacitaSeKonfigurace = true;

            // Starts empty, so a failed read or a failed cast leaves Count at 0 and the grids keep
            // their current columns.
            ArrayList ktp = new ArrayList();

            try
            {
                // The two modes use separate keys, so each keeps its own layout; ulozKonfiguraci
                // picks the key the same way.
                if (CerpatVsechny)
                    obj_konfig = Konfigurace.VratKonfiguraci("HromCerpaniV2P", false);
                else
                    obj_konfig = Konfigurace.VratKonfiguraci("HromCerpaniR2P", false);
            }
            catch (Exception)
            {
                // Any error while reading is handled the same as having no stored configuration.
                obj_konfig = null;
            }

            if (obj_konfig != null)
            {
                try
                {
                    // If the stored object is not an ArrayList, ktp stays the empty list created
                    // above.
                    ktp = (ArrayList)obj_konfig;
                }
                catch (Exception)
                {
                    obj_konfig = null;
                }
                // An empty stored list is treated as a failed read, and neither grid is rebuilt.
                if (ktp.Count > 0)
                    confReadSucc = true;
            }
            if (confReadSucc)
            {
                // vymazat nactene sloupce
                flex.Cols.RemoveRange(0, flex.Cols.Count);
                // Both grids are emptied and rebuilt in the same order because other handlers
                // address columns by index in both grids at once.
                flex.Clear();
                // vymazat nactene sloupce
                c1FlexGridFiltrace.Cols.RemoveRange(0, c1FlexGridFiltrace.Cols.Count);
                c1FlexGridFiltrace.Clear();
                // pridat sloupce
                foreach (SloupecGridu sloupec in ktp)
                {
                    // k flexu
                    Column c = flex.Cols.Add();
                    c.Name = sloupec.id;
                    c.Caption = sloupec.nazev_sloupce;
                    c.TextAlign = sloupec.TextAlign;
                    c.Width = sloupec.iSirkaSloupce;
                    c.Visible = sloupec.visible;
                    c.DataType = sloupec.DataType;
                    // The configuration entry travels with the column, so the column carries its
                    // full settings.
                    c.UserData = sloupec;
                    // i k filtracnimu flex
                    Column c1 = c1FlexGridFiltrace.Cols.Add();
                    c1.Name = sloupec.id;
                    c1.Caption = sloupec.nazev_sloupce;
                    c1.TextAlign = sloupec.TextAlign;
                    c1.Width = sloupec.iSirkaSloupce;
                    c1.Visible = sloupec.visible;
                    c1.DataType = sloupec.DataType;
                    c1.UserData = sloupec;
                }
                // For each row of the first table of dsSdruzeni, two Decimal columns are added
                // after the configured ones, named from the trimmed kod plus F and P; for example,
                // kod "AB  " gives "ABF" and "ABP".
                foreach (DataRow r in dsSdruzeni.Tables[0].Rows)
                {
                    Column c = flex.Cols.Add();
                    c.Name = r["kod"].ToString().TrimEnd() + "F";
                    c.Visible = true;
                    c.DataType = typeof(Decimal);
                    c = flex.Cols.Add();
                    c.Name = r["kod"].ToString().TrimEnd() + "P";
                    c.Visible = true;
                    c.DataType = typeof(Decimal);

                    // The same pair is added to the filter grid so that its column indexes stay
                    // aligned with flex.
                    c = c1FlexGridFiltrace.Cols.Add();
                    c.Name = r["kod"].ToString().TrimEnd() + "F";
                    c.Visible = true;
                    c.DataType = typeof(Decimal);
                    c = c1FlexGridFiltrace.Cols.Add();
                    c.Name = r["kod"].ToString().TrimEnd() + "P";
                    c.Visible = true;
                    c.DataType = typeof(Decimal);
                }
            }
            nacitaSeKonfigurace = false;

        }

        /// <summary>
        /// The current layout is written with the last argument true under the key for the active
        /// mode; an empty list is not written, so any stored layout stays as it is.
        /// </summary>
        private void ulozKonfiguraci()
        {
            ArrayList ktp = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            if (ktp.Count > 0)
            {
                if (CerpatVsechny)
                    Konfigurace.ZapisKonfiguraci("HromCerpaniV2P", ktp, true);
                else
                    Konfigurace.ZapisKonfiguraci("HromCerpaniR2P", ktp, true);
            }
        }

        # endregion

        #region Eventy QFlexu

        private void flex_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            // The width is copied by index, which relies on both grids having the same columns in
            // the same order.
            c1FlexGridFiltrace.Cols[e.Col].Width = flex.Cols[e.Col].Width;
            if (!nacitaSeKonfigurace)
                ulozKonfiguraci();
        }

        private void flex_AfterSort(object sender, SortColEventArgs e)
        {
            // Sorting moves rows, so the colouring by row type is applied again to the new order.
            prebarviRadkyPodleTypu();
        }



        #endregion




        #region CheckBoxy

        /// <summary>
        /// Recalculates only if the text changed since the box got focus: Enter sets Tag to false,
        /// TextChanged sets it to true, and the flag is cleared again afterwards.
        /// </summary>
        private void c1TextBox1_Leave(object sender, EventArgs e)
        {
            // The is-Boolean test also covers a Tag that was never set.
            if (c1TextBox1.Tag is Boolean && ((Boolean)c1TextBox1.Tag))
            {
                decimal dMnozstviCely = new decimal();
                // If the percentage cannot be read, the swallowed exception leaves it at 0.
                try
                {
                    dMnozstviCely = ((CheckBox)chBPrecerpFakt).Checked ? AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpFakt.Value) : 0;
                }
                catch { }
                // The value of c1TextBox1 goes in the first position with -1 in the second;
                // c1TextBox2_Leave uses the opposite order.
                narviCenuDoPolozekProCenuPodleZbyvajicihomnozstvi(AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1TextBox1.Value), -1, dMnozstviCely, false);

                c1TextBox1.Tag = false;
            }
        }

        private void c1TextBox2_Leave(object sender, EventArgs e)
        {
            // Unlike c1TextBox1 there is no dirty flag, so every leave recalculates; an unchecked
            // percentage check box contributes 0.
            decimal dMnozstviCelyFakt = ((CheckBox)chBPrecerpFakt).Checked ? AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpFakt.Value) : 0;
            decimal dMnozstviCelyProv = ((CheckBox)chBPrecerpProv).Checked ? AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1TBProcPrecerpProv.Value) : 0;

            narviCenuDoPolozek(-1, AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(c1TextBox2.Value), dMnozstviCelyFakt, dMnozstviCelyProv, false);
            flex.Refresh();
        }

        private void c1TextBox1_TextChanged(object sender, EventArgs e)
        {
            c1TextBox1.Tag = true;
        }

        private void c1TextBox1_Enter(object sender, EventArgs e)
        {
            c1TextBox1.Tag = false;
        }

        #endregion

        private void flex_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
        }

        /// <summary>
        /// checkBox3 excludes checkBox1: when checked, checkBox1 is cleared and disabled, only
        /// c1TextBox1 accepts input, and the period columns are locked and greyed.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            {
                checkBox1.Checked = !checkBox3.Checked;
                checkBox1.Enabled = false;
                c1TextBox2.Enabled = false;
                c1TextBox1.Enabled = true;

                // The period columns exist only after a configuration load; mn_prov_obdobi is
                // tested as a sign that all three are present.
                if (flex.Cols.Contains("mn_prov_obdobi"))
                {
                    flex.Cols["mn_prov_obdobi"].AllowEditing = false;
                    flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                    flex.Cols["pr_fakt_obdobi"].AllowEditing = false;

                    flex.Cols["mn_prov_obdobi"].Style.BackColor = Color.LightGray;
                    flex.Cols["mn_fakt_obdobi"].Style.BackColor = Color.LightGray;
                    flex.Cols["pr_fakt_obdobi"].Style.BackColor = Color.LightGray;
                }
            }
            else
            {
                c1TextBox1.Enabled = false;
                checkBox1.Enabled = true;

                if (flex.Cols.Contains("mn_prov_obdobi"))
                {
                    // For typ_dodatku 1, only mn_prov_obdobi becomes editable again, and the other
                    // two keep their locked grey state.
                    if (typ_dodatku == 1)
                    {
                        flex.Cols["mn_prov_obdobi"].AllowEditing = true;
                        flex.Cols["mn_prov_obdobi"].Style.BackColor = Color.FromArgb(255, 255, 153);
                    }
                    else
                    {
                        flex.Cols["mn_prov_obdobi"].AllowEditing = true;
                        flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
                        flex.Cols["pr_fakt_obdobi"].AllowEditing = true;

                        flex.Cols["mn_prov_obdobi"].Style.BackColor = Color.FromArgb(255, 255, 153);
                        flex.Cols["mn_fakt_obdobi"].Style.BackColor = Color.FromArgb(255, 255, 153);
                        flex.Cols["pr_fakt_obdobi"].Style.BackColor = Color.FromArgb(255, 255, 153);
                    }
                }
            }
        }

        private void chbSubd_CheckedChanged(object sender, EventArgs e)
        {
            UlozJesteKonfiguraci();
        }

        private void c1TextBox3_TextChanged(object sender, EventArgs e)
        {
            UlozJesteKonfiguraci();
        }

        private void flex_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Keeps the cell's value before editing, converted to decimal, in PuvodniHodnota.
            PuvodniHodnota = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(flex[e.Row, e.Col]);
        }

        private void flex_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter opens the editor only when exactly one cell is selected.
            if (e.KeyCode == Keys.Return && flex.CursorCell.IsSingleCell)
                flex.StartEditing(flex.Row, flex.Col);
            // Key values 37 to 40 are the arrow keys, so moving between cells opens the editor at
            // once in editable columns; Boolean columns are left out.
            if (e.KeyValue == 37 || e.KeyValue == 38 || e.KeyValue == 39 || e.KeyValue == 40)
                if (flex.Cols[flex.Col].AllowEditing && flex.Cols[flex.Col].DataType.ToString() != "System.Boolean")
                flex.StartEditing(flex.Row, flex.Col);
        }
        private void frmHromadneCerpani_Resize(object sender, EventArgs e)
        {
            UlozJesteKonfiguraci();
        }

        private void flex_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                string toolTipText;
                // The tooltip shows znacka and nazev of the row under the mouse, joined by a
                // hyphen; for example, "A1" and "Beton" give "A1-Beton".
                C1FlexGrid cgrid = (C1FlexGrid)sender;
                HitTestInfo ht = cgrid.HitTest(e.X, e.Y);

                // Only real cell hits count; Row -1 means the pointer is outside every row.
                if (ht.Row < cgrid.Rows.Count && ht.Type == HitTestTypeEnum.Cell && ht.Row != -1)
                {
                    try
                    {
                        toolTip.Active = true;
                        toolTipText = flex[ht.Row,"znacka"].ToString().Trim() + "-" + flex[ht.Row,"nazev"].ToString().Trim();

                        toolTip.SetToolTip(cgrid, toolTipText);
                    }
                    catch { toolTip.Active = false; }

                }
            }
            catch(Exception ex) { ex.ToString(); }
        }

    }
}
