/*
 * Loads cost records from a DataTable into a two-level collapsible C1FlexGrid tree and lets the
 * user edit the correction of a single period row. ZobrazData filters and sorts the records, then
 * groups them into level-0 item rows and level-1 period rows whose amounts are sums of the merged
 * records. AfterEdit sets the shared edited flag. When the selected row changes,
 * BeforeRowColChange calls SaveData, which asks whether to save, raises SaveNeeded so the host can
 * persist, and updates the period's first DataRow and the parent item row. The control does not
 * write to a database itself; it only updates the grid and the cached DataRow.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using C1.Win.C1FlexGrid;
using System.CodeDom.Compiler;
using AspeClient.modulVyrobniPlan.Controlling;

namespace AspeClient.modulVyrobniPlan.Controlling
{
    public class ucSkutecnost : UserControl
    {
        /// <summary>
        /// Receives the "kod" of the first record merged into the edited period row and that
        /// record's new correction, which already absorbs the whole change for the period.
        /// </summary>
        public delegate void OnSaveNeeded(int k_korekce, decimal korekce);
        public event OnSaveNeeded SaveNeeded;

        /// <summary>
        /// Becomes true once AfterEdit sees a correction that differs from the stored one. Only
        /// ZobrazData, ClearData and a Yes or No answer in SaveData reset it; a Cancel leaves it
        /// set.
        /// </summary>
        bool edited = false;

        private System.ComponentModel.IContainer components = null;
        public C1FlexGrid fgSkutecnost;
        private ContextMenuStrip menuGrid;
        private ToolStripMenuItem miExpandAll;
        private ToolStripMenuItem miCollapseAll;
        
        public ucSkutecnost()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid from scratch. The PLUS column is editable only when editable is true
        /// and either the data is detailed (some selected record has a non-null k_etapa) with
        /// exactly one code in kody, or the data is not detailed and kody is null. Example: with
        /// summary data and an empty (non-null) kody list, nothing can be edited.
        /// </summary>
        public void ZobrazData(DateTime dtOd, DateTime dtDo, System.Data.DataTable dtSkutecnost, ArrayList kody, int k_typ_pkv, Image ikona, bool jenCenu, bool editable, bool showKorekce)
        {
            edited = false;
            bool detailniData = false;
            fgSkutecnost.BeginInit();
            try
            {
                // Row 0 is the header, so only the data rows below it are removed.
                fgSkutecnost.Rows.RemoveRange(1, fgSkutecnost.Rows.Count - 1);
                fgSkutecnost.Cols["mnozstvi"].Visible = !jenCenu;
                fgSkutecnost.Cols["jc"].Visible = !jenCenu;
                fgSkutecnost.Cols["mj"].Visible = !jenCenu;
                // Adding one day to dtDo and using a strict less-than keeps records that end on
                // dtDo itself. The dates are formatted as short-date strings in the current
                // culture inside the filter expression.
                string flt = string.Format("od >= '{0}' and do < '{1}'", dtOd.ToString("d"), dtDo.AddDays(1).ToString("d"));
                flt += string.Format(" and k_typ_pkv = {0}", k_typ_pkv);
                // Example: kody holding 3 and 7 adds " and (k_etapa = 3 or k_etapa = 7)". A null
                // or empty list adds no k_etapa condition.
                if (kody != null && kody.Count > 0)
                {
                    flt += " and (";
                    for (int i = 0; i < kody.Count; i++)
                    {
                        flt += string.Format("k_etapa = {0}", (int)kody[i]);
                        if (i < kody.Count - 1)
                        {
                            flt += " or ";
                        }
                    }
                    flt += ")";
                }
                // The sort order is what makes grouping work: consecutive records with the same
                // znacka and k_mj form one item, and within an item, consecutive records with the
                // same "od" form one period.
                System.Data.DataRow[] rows = dtSkutecnost.Select(flt, "znacka, mj, od, do, k_etapa");
                if (rows.Length > 0)
                {
                    string znacka = string.Empty;
                    int mj = -1;
                    DateTime dtNVod = DateTime.MinValue;
                    // cena, mnozstvi and korekce sum the current period; the *_sum values sum the
                    // current item. Each running total is written into its row only when its group
                    // closes.
                    decimal cena = 0, mnozstvi = 0, korekce = 0, cena_sum = 0, mnozstvi_sum = 0, korekce_sum = 0;
                    Row rowNVOD = null, rowPOL = null;
                    for (int i = 0; i < rows.Length; i++)
                    {
                        System.Data.DataRow r = rows[i];
                        if (!detailniData && r["k_etapa"] is int)
                        {
                            detailniData = true;
                        }
                        // A change of znacka or unit starts a new item. A null k_mj compares as 0,
                        // so items that differ only by a null versus a 0 unit are merged.
                        if (znacka != r["znacka"].ToString().Trim() || mj != (r["k_mj"] is int ? (int)r["k_mj"] : 0))
                        {
                            if (rowNVOD != null)
                            {
                                fgSkutecnost[rowNVOD.Index, "CENA"] = cena;
                                fgSkutecnost[rowNVOD.Index, "mnozstvi"] = mnozstvi;
                                fgSkutecnost[rowNVOD.Index, "jc"] = (mnozstvi == 0 ? 0 : cena / mnozstvi);
                                fgSkutecnost[rowNVOD.Index, "PLUS"] = korekce;
                                fgSkutecnost[rowNVOD.Index, "CELKEM"] = cena + korekce;
                            }
                            if (rowPOL != null)
                            {
                                fgSkutecnost[rowPOL.Index, "CENA"] = cena_sum;
                                fgSkutecnost[rowPOL.Index, "mnozstvi"] = mnozstvi_sum;
                                fgSkutecnost[rowPOL.Index, "jc"] = (mnozstvi_sum == 0 ? 0 : cena_sum / mnozstvi_sum);
                                fgSkutecnost[rowPOL.Index, "PLUS"] = korekce_sum;
                                fgSkutecnost[rowPOL.Index, "CELKEM"] = cena_sum + korekce_sum;
                            }

                            // The amounts passed here still belong to the previous group. They are
                            // overwritten when this group is flushed, either at the next group
                            // change or after the loop.
                            rowPOL = pridejRadek(r["znacka"].ToString().Trim() + " - " + r["nazev"].ToString().Trim(), r["mj"] is string ? r["mj"].ToString().Trim() : string.Empty, cena, mnozstvi, korekce, ikona, 0);
                            rowNVOD = pridejRadek(((DateTime)r["od"]).ToString("d") + " - " + ((DateTime)r["do"]).ToString("d"), r["mj"] is string ? r["mj"].ToString().Trim() : string.Empty, cena, mnozstvi, korekce, null, 1);
                            // The period row keeps only the first DataRow of its merged group.
                            // SaveData reads "korekce" and "kod" from it.
                            rowNVOD.UserData = r;

                            znacka = r["znacka"].ToString().Trim();
                            mj = r["k_mj"] is int ? (int)r["k_mj"] : 0;
                            dtNVod = (DateTime)r["od"];
                            cena = (decimal)r["castka"];
                            mnozstvi = (decimal)r["mnozstvi"];
                            korekce = (decimal)r["korekce"];

                            cena_sum = cena;
                            mnozstvi_sum = mnozstvi;
                            korekce_sum = korekce;
                        }
                        else if (dtNVod != (DateTime)r["od"])
                        {
                            // Same item, new period start. The finished period is flushed and a
                            // new period row is added, while the item totals keep accumulating.
                            if (rowNVOD != null)
                            {
                                fgSkutecnost[rowNVOD.Index, "CENA"] = cena;
                                fgSkutecnost[rowNVOD.Index, "mnozstvi"] = mnozstvi;
                                fgSkutecnost[rowNVOD.Index, "jc"] = (mnozstvi == 0 ? 0 : cena / mnozstvi);
                                fgSkutecnost[rowNVOD.Index, "PLUS"] = korekce;
                                fgSkutecnost[rowNVOD.Index, "CELKEM"] = cena + korekce;
                            }
                            rowNVOD = pridejRadek(((DateTime)r["od"]).ToString("d") + " - " + ((DateTime)r["do"]).ToString("d"), r["mj"] is string ? r["mj"].ToString().Trim() : string.Empty, cena, mnozstvi, korekce, null, 1);
                            rowNVOD.UserData = r; dtNVod = (DateTime)r["od"];
                            cena = (decimal)r["castka"];
                            mnozstvi = (decimal)r["mnozstvi"];
                            korekce = (decimal)r["korekce"];

                            cena_sum += cena;
                            mnozstvi_sum += mnozstvi;
                            korekce_sum += korekce;
                        }
                        else
                        {
                            // Same item and same "od": the record is merged into the current
                            // period and added to the item totals.
                            cena += (decimal)r["castka"];
                            mnozstvi += (decimal)r["mnozstvi"];
                            korekce += (decimal)r["korekce"];

                            cena_sum += (decimal)r["castka"];
                            mnozstvi_sum += (decimal)r["mnozstvi"];
                            korekce_sum += (decimal)r["korekce"];
                        }
                    }
                    // Flushes the last open period and item, which no group change inside the loop
                    // would otherwise close.
                    if (rowNVOD != null)
                    {
                        fgSkutecnost[rowNVOD.Index, "CENA"] = cena;
                        fgSkutecnost[rowNVOD.Index, "mnozstvi"] = mnozstvi;
                        fgSkutecnost[rowNVOD.Index, "jc"] = (mnozstvi == 0 ? 0 : cena / mnozstvi);
                        fgSkutecnost[rowNVOD.Index, "PLUS"] = korekce;
                        fgSkutecnost[rowNVOD.Index, "CELKEM"] = cena + korekce;
                    }
                    if (rowPOL != null)
                    {
                        fgSkutecnost[rowPOL.Index, "CENA"] = cena_sum;
                        fgSkutecnost[rowPOL.Index, "mnozstvi"] = mnozstvi_sum;
                        fgSkutecnost[rowPOL.Index, "jc"] = (mnozstvi_sum == 0 ? 0 : cena_sum / mnozstvi_sum);
                        fgSkutecnost[rowPOL.Index, "PLUS"] = korekce_sum;
                        fgSkutecnost[rowPOL.Index, "CELKEM"] = cena_sum + korekce_sum;
                    }
                    // Every item row starts collapsed, so only the level-0 rows are visible at
                    // first.
                    setCollapsedState(true);
                    bool edit = editable && ((detailniData && kody != null && kody.Count == 1) || (!detailniData && kody == null));
                    fgSkutecnost.Cols["PLUS"].AllowEditing = edit;
                    fgSkutecnost.Cols["PLUS"].Visible = showKorekce;
                    // Item rows are locked when editing is on, so corrections can only be typed on
                    // period rows. SaveData relies on this, because it looks for the parent item
                    // above the edited row.
                    foreach (Row r in fgSkutecnost.Rows)
                    {
                        if (r.Index > 0)
                        {
                            if (r.IsNode && r.Node.Level == 0)
                            {
                                if (edit)
                                {
                                    fgSkutecnost.Rows[r.Index].AllowEditing = false;
                                }
                                fgSkutecnost.SetCellStyle(r.Index, fgSkutecnost.Cols["POL"].Index, fgSkutecnost.Styles["Frozen"]);
                            }
                            else
                            {
                                if (edit)
                                {
                                    fgSkutecnost.SetCellStyle(r.Index, fgSkutecnost.Cols["PLUS"].Index, fgSkutecnost.Styles["Editable"]);
                                }
                                fgSkutecnost.SetCellStyle(r.Index, fgSkutecnost.Cols["POL"].Index, fgSkutecnost.Styles["Frozen2"]);
                            }
                        }
                    }
                    // The decimal type makes an edited PLUS cell hold a decimal, which the casts
                    // in AfterEdit and SaveData expect.
                    fgSkutecnost.Cols["PLUS"].DataType = typeof(decimal);
                    fgSkutecnost.Cols.Frozen = 1;
                }
            }
            finally
            {
                fgSkutecnost.EndInit();
                fgSkutecnost.Refresh();
            }
        }

        /// <summary>
        /// Returns false only when the user cancels the prompt. It returns true when there is
        /// nothing to save, when no data row is selected, or after a Yes or No answer. Passing
        /// dotaz = false saves without asking.
        /// </summary>
        public bool SaveData(bool dotaz)
        {
            // Committing an open editor first runs AfterEdit, so edited reflects the last typed
            // value.
            if (fgSkutecnost.Editor != null)
            {
                fgSkutecnost.FinishEditing();
            }
            bool ret = true;
            if (edited && fgSkutecnost.Row > 0)
            {
                DialogResult dr = DialogResult.Yes;
                if (dotaz)
                {
                    dr = MessageBox.Show(StringResource.GetString("strSaveActualData"), "Aspe", MessageBoxButtons.YesNoCancel);
                }
                // Because BeforeRowColChange runs before the move, fgSkutecnost.Row is still the
                // row the user edited.
                int index = fgSkutecnost.Row;
                switch (dr)
                {
                    case DialogResult.Yes:
                        // Read the stored correction of the period (the sum over its merged
                        // records) before it is overwritten below: the difference between the new
                        // value and this one is what gets added to the first record and to the
                        // parent item row.
                        decimal korekce = (decimal)fgSkutecnost[index, "PLUS"];
                        decimal korekceDb = (decimal)fgSkutecnost[index, "CELKEM"] - (decimal)fgSkutecnost[index, "CENA"];
                        // Example: a period merges two records with corrections 10 and 5, so it
                        // shows PLUS 15 and CELKEM minus CENA is 15. If the user enters 20, the
                        // difference is 5, and the first record's correction becomes 10 + 5 = 15.
                        decimal korekcePrvni = (decimal)(fgSkutecnost.Rows[index].UserData as System.Data.DataRow)["korekce"] + (korekce - korekceDb);
                        if (SaveNeeded != null)
                        {
                            SaveNeeded((int)(fgSkutecnost.Rows[index].UserData as System.Data.DataRow)["kod"], korekcePrvni);
                        }
                        fgSkutecnost[index, "CELKEM"] = (decimal)fgSkutecnost[index, "CENA"] + korekce;
                        (fgSkutecnost.Rows[index].UserData as System.Data.DataRow)["korekce"] = korekcePrvni;
                        // Walks upward from the row above the edited one to the nearest level-0
                        // row, which is the parent item, and adds the same difference to its
                        // correction and total.
                        index--;
                        for (; index > 0; index--)
                        {
                            if (fgSkutecnost.Rows[index].Node.Level == 0)
                            {
                                fgSkutecnost[index, "PLUS"] = (decimal)fgSkutecnost[index, "PLUS"] + (korekce - korekceDb);
                                fgSkutecnost[index, "CELKEM"] = (decimal)fgSkutecnost[index, "CELKEM"] + (korekce - korekceDb);
                                break;
                            }
                        }
                        edited = false;
                        break;
                    // Discards the typed value by restoring PLUS from the unchanged CELKEM minus
                    // CENA.
                    case DialogResult.No:
                        fgSkutecnost[index, "PLUS"] = (decimal)fgSkutecnost[index, "CELKEM"] - (decimal)fgSkutecnost[index, "CENA"];
                        edited = false;
                        break;
                    // Cancel, or a closed dialog, keeps edited set and returns false, which makes
                    // BeforeRowColChange block the row change.
                    default:
                        ret = false;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Keeps the header row and drops the unsaved-change flag, so no save prompt follows.
        /// </summary>
        public void ClearData()
        {
            edited = false;
            fgSkutecnost.Rows.RemoveRange(1, fgSkutecnost.Rows.Count - 1);
        }

        /// <summary>
        /// Appends a row as a tree node at the given level and fills every amount column. The unit
        /// price is 0 when the quantity is 0, which avoids a division by zero.
        /// </summary>
        private Row pridejRadek(string popis, string mj, decimal cena, decimal mnozstvi, decimal korekce, Image ikona, int level)
        {
            Row r = fgSkutecnost.Rows.Add();
            r.IsNode = true;
            r.Node.Level = level;
            if (ikona != null)
            {
                r.Node.Image = ikona;
            }
            fgSkutecnost[r.Index, "POL"] = popis;
            fgSkutecnost[r.Index, "CENA"] = cena;
            fgSkutecnost[r.Index, "mj"] = mj;
            fgSkutecnost[r.Index, "mnozstvi"] = mnozstvi;
            fgSkutecnost[r.Index, "jc"] = (mnozstvi == 0 ? 0 : cena / mnozstvi);
            fgSkutecnost[r.Index, "PLUS"] = korekce;
            fgSkutecnost[r.Index, "CELKEM"] = cena + korekce;

            return r;
        }

        /// <summary>
        /// Only level-0 nodes are toggled, so collapsing hides the period rows under each item, and
        /// expanding shows them.
        /// </summary>
        private void setCollapsedState(bool state)
        {
            foreach (Row r in fgSkutecnost.Rows)
            {
                if (r.IsNode && r.Node.Level == 0)
                {
                    r.Node.Collapsed = state;
                }
            }
        }

        /// <summary>
        /// The typed correction is compared with CELKEM minus CENA, which still holds the stored
        /// correction until SaveData runs. Typing back the stored value does not clear a flag that
        /// is already set.
        /// </summary>
        private void fgSkutecnost_AfterEdit(object sender, RowColEventArgs e)
        {
            if (e.Row > 0)
            {
                if ((decimal)fgSkutecnost[e.Row, "PLUS"] != (decimal)fgSkutecnost[e.Row, "CELKEM"] - (decimal)fgSkutecnost[e.Row, "CENA"])
                {
                    edited = true;
                }
            }
        }

        /// <summary>
        /// Only a change of row triggers saving; moving between columns of the same row does not.
        /// Cancelling the prompt keeps the selection on the edited row.
        /// </summary>
        private void fgSkutecnost_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            if (e.OldRange.r1 != e.NewRange.r1)
            {
                e.Cancel = !SaveData(true);
            }
        }

        /// <summary>
        /// Converts the click position with this control's PointToScreen before showing the
        /// expand/collapse menu at that screen point.
        /// </summary>
        private void fgSkutecnost_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                System.Drawing.Point p = this.PointToScreen(new System.Drawing.Point(e.X, e.Y));
                menuGrid.Show(p.X, p.Y);
            }
        }

        private void miExpandAll_Click(object sender, EventArgs e)
        {
            setCollapsedState(false);
        }

        private void miCollapseAll_Click(object sender, EventArgs e)
        {
            setCollapsedState(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row count 1 leaves only the header row, which ZobrazData and ClearData keep. Tree.Column
        /// 1 places the node indentation and item icons in the second column. The three event
        /// hookups here drive the save prompt, the change tracking and the context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSkutecnost));
            this.fgSkutecnost = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.menuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.miCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.fgSkutecnost)).BeginInit();
            this.menuGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // fgSkutecnost
            // 
            this.fgSkutecnost.AccessibleDescription = null;
            this.fgSkutecnost.AccessibleName = null;
            this.fgSkutecnost.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fgSkutecnost.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.fgSkutecnost, "fgSkutecnost");
            this.fgSkutecnost.BackColor = System.Drawing.SystemColors.Window;
            this.fgSkutecnost.BackgroundImage = null;
            this.fgSkutecnost.Font = null;
            this.fgSkutecnost.Name = "fgSkutecnost";
            this.fgSkutecnost.Rows.Count = 1;
            this.fgSkutecnost.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgSkutecnost.Styles"));
            this.fgSkutecnost.Tree.Column = 1;
            this.fgSkutecnost.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgSkutecnost_BeforeRowColChange);
            this.fgSkutecnost.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgSkutecnost_AfterEdit);
            this.fgSkutecnost.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fgSkutecnost_MouseUp);
            // 
            // menuGrid
            // 
            this.menuGrid.AccessibleDescription = null;
            this.menuGrid.AccessibleName = null;
            resources.ApplyResources(this.menuGrid, "menuGrid");
            this.menuGrid.BackgroundImage = null;
            this.menuGrid.Font = null;
            this.menuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miExpandAll,
            this.miCollapseAll});
            this.menuGrid.Name = "menuGrid";
            // 
            // miExpandAll
            // 
            this.miExpandAll.AccessibleDescription = null;
            this.miExpandAll.AccessibleName = null;
            resources.ApplyResources(this.miExpandAll, "miExpandAll");
            this.miExpandAll.BackgroundImage = null;
            this.miExpandAll.Name = "miExpandAll";
            this.miExpandAll.ShortcutKeyDisplayString = null;
            this.miExpandAll.Click += new System.EventHandler(this.miExpandAll_Click);
            // 
            // miCollapseAll
            // 
            this.miCollapseAll.AccessibleDescription = null;
            this.miCollapseAll.AccessibleName = null;
            resources.ApplyResources(this.miCollapseAll, "miCollapseAll");
            this.miCollapseAll.BackgroundImage = null;
            this.miCollapseAll.Name = "miCollapseAll";
            this.miCollapseAll.ShortcutKeyDisplayString = null;
            this.miCollapseAll.Click += new System.EventHandler(this.miCollapseAll_Click);
            // 
            // ucSkutecnost
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.fgSkutecnost);
            this.Font = null;
            this.Name = "ucSkutecnost";
            ((System.ComponentModel.ISupportInitialize)(this.fgSkutecnost)).EndInit();
            this.menuGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
