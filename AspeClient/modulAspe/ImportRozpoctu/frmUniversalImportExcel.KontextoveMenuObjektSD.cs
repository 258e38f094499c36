/*
 * Reacts to a change of selection in the spreadsheet grid. It finds which marked row type applies
 * to the selected row, then adapts the side panels and the grid's context menu to that type. The
 * selection handler looks up the selected row, and if needed the rows above it, in DtMapaTypuRadku
 * for the active sheet. It then shows one of three column-mapping grids and calls one of the
 * context-menu builders; the object and SD builders are defined here. The handler sets the shared
 * flag vybranObarvenyRadek before it calls any builder, and the builders read that flag to decide
 * whether row-specific entries appear. So the flag must be computed before a menu is rebuilt.
 */
using Aldemex.Dms.Shared;
using Aspose.Cells;
using Aspose.Cells.GridDesktop;
using AspeClient.modulDMS;
using Crownwood.Magic.Menus;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using UtilityLibrary;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Runs on every change of the grid selection, and can also be called with null arguments
        /// to re-evaluate the current selection. It ends by making at most one mapping grid visible
        /// and rebuilding the context menu for the type it found.
        /// </summary>
        private void gridDesktop1_SelectedCellRangeChanged(object sender, Aspose.Cells.GridDesktop.CellRangeEventArgs e)
        {
            // -1 means no mapped row was found at or above the selection, which sends the final
            // switch to the default branch. The later values are 0 object, 1 SD, 2 P and 3 PN.
            int intVybranSloupecTypRadku = -1, intRadek = -1; ;
            bool blBreak = false;

            // Reset on each call so the flag describes only the current selection; the menu
            // builders read it afterwards.
            vybranObarvenyRadek = false;

            // All three grids start hidden; the final switch makes at most one visible, and the
            // default branch leaves all of them hidden.
            dataGridViewObjekt.Visible = false;
            dataGridViewSD.Visible = false;
            dataGridViewPolozka.Visible = false;

            // Generic caption, replaced further down only when the selected row itself is an
            // object row.
            ddbObjekt.ButtonText = StringResource.GetString("strUIObjekt");

            // Despite their names, startRowCol and endRowCol receive the first and last column of
            // the selected range. With null arguments they keep whatever values they had before.
            if (e != null)
            {
                startRowCol = e.CellRange.StartColumn;
                endRowCol = e.CellRange.EndColumn;
            }
            // With no event data the row comes from the grid's current selection; otherwise the
            // top row of the new range is used.
            if (e == null)
            {
                intRadek = this.getSelectedCellRow();
            }
            else
                intRadek = e.CellRange.StartRow;

            // Clamps a negative row, for example when nothing is selected, to 0 so the cell reads
            // and the upward scan below start at the first row.
            if (intRadek < 0)
                intRadek = 0;

            // Shows the text of the cell at the chosen row and the currently selected column, or
            // an empty string when the cell has no value.
            if (gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[intRadek, getSelectedCellColumn()].Value != null)
                this.atbStavovyRadek.Text = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[intRadek, getSelectedCellColumn()].Value.ToString();
            else
                this.atbStavovyRadek.Text = "";

            // Shows the grid's own name for the same cell, for example a column letter plus row
            // number.
            lBunka.Text = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].Cells[intRadek, getSelectedCellColumn()].Name;

            // Walks upward from the selected row to row 0, and the nearest mapped row decides the
            // type. For example, with selection at row 10, "SD" mapped at row 7 and "O1" at row 3,
            // rows 10 to 8 have no entry, row 7 gives type 1 and the scan stops, so the object row
            // is never reached.
            for (int i = intRadek; i >= 0; i--)
            {
                   
                // Builds the filter from the current row number and the active sheet index, so
                // marks made on other sheets are ignored.
                if (DtMapaTypuRadku.Select("radek = " + i + " AND list = " + this.gridDesktop1.ActiveSheetIndex).Length > 0)
                {
                        
                    // The flag is set only when the selected row itself has a mapping entry,
                    // whatever its type; an entry found above the selection leaves it false.
                    if (i == intRadek) vybranObarvenyRadek = true;
                    // If several entries match the same row and sheet, only the first returned one
                    // is used.
                    DataRow dr = DtMapaTypuRadku.Select("radek = " + i + " AND list = " + this.gridDesktop1.ActiveSheetIndex)[0];

                    // Any type starting with "O" counts as an object row, covering the levels "O"
                    // through "O4".
                    if (dr["typ"].ToString().Substring(0, 1) == "O")
                    {
                        intVybranSloupecTypRadku = 0;
                        // The level caption is shown only when the selected row is itself the
                        // object row, not when the object row lies above it.
                        if (i == intRadek)
                        {
                            // Trimmed before comparison. For example, a stored "O2" sets the
                            // caption for level 3; an O-type outside the five listed cases keeps
                            // the generic caption.
                            switch (dr["typ"].ToString().Trim())
                            {
                                case "O":
                                    ddbObjekt.ButtonText = StringResource.GetString("strUIObjektyUroven1");
                                    break;
                                case "O1":
                                    ddbObjekt.ButtonText = StringResource.GetString("strUIObjektyUroven2");
                                    break;
                                case "O2":
                                    ddbObjekt.ButtonText = StringResource.GetString("strUIObjektyUroven3");
                                    break;
                                case "O3":
                                    ddbObjekt.ButtonText = StringResource.GetString("strUIObjektyUroven4");
                                    break;
                                case "O4":
                                    ddbObjekt.ButtonText = StringResource.GetString("strUIObjektyUroven5");
                                    break;
                            }
                        }
                        // An object row always ends the scan, whatever its level.
                        blBreak = true;
                        break;
                    }
                    else
                    {
                        // Compared without trimming. Any other type value leaves blBreak false, so
                        // the scan keeps moving upward past that row.
                        switch (dr["typ"].ToString())
                        {
                            case "SD":
                                intVybranSloupecTypRadku = 1;
                                blBreak = true;
                                break;
                            case "P":
                                intVybranSloupecTypRadku = 2;
                                blBreak = true;
                                break;
                            case "PN":
                                intVybranSloupecTypRadku = 3;
                                blBreak = true;
                                break;
                        }
                        // Needed because the break statements inside the switch only leave the
                        // switch; this one leaves the for loop.
                        if (blBreak)
                            break;
                    }
                }
            }

            // Turns the type found into the visible mapping grid, the caption of the
            // column-placement label and the matching context menu.
            switch (intVybranSloupecTypRadku)
            {
                case 0:
                    dataGridViewObjekt.Visible = true;
                    lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniO");
                    NastaveniContextMenuGridDesktopObjekt();
                    break;
                case 1:
                    dataGridViewSD.Visible = true;
                    lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniSD");
                    NastaveniContextMenuGridDesktopSD();
                    break;
                case 2:
                    dataGridViewPolozka.Visible = true;
                    lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniP");
                    NastaveniContextMenuGridDesktopPolozka();
                    break;
                // PN rows are handled exactly like P rows and share the item grid and item menu.
                case 3:
                    dataGridViewPolozka.Visible = true;
                    lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniP");
                    NastaveniContextMenuGridDesktopPolozka();
                    break;
                // No mapped row at or above the selection: no mapping grid is shown and the
                // default menu is built.
                default:
                    lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteni");
                    NastaveniContextMenuGridDesktopDefault();
                    break;
            }

        }

        /// <summary>
        /// Rebuilds the grid's context menu for a selection governed by an object row. The order of
        /// additions matters, because the heading entries are then configured by fixed indices that
        /// depend on importZBV and vybranObarvenyRadek.
        /// </summary>
        private void NastaveniContextMenuGridDesktopObjekt()
        {
            // Submenu with one entry per object level, each wired to its own level handler.
            MenuItem buttonObjekty = new MenuItem(StringResource.GetString("strUIMenuObjekt"), new MenuItem[] {
                                                new MenuItem(StringResource.GetString("strUIObjektyUroven1"), new System.EventHandler(miClickO1)),
                                                new MenuItem(StringResource.GetString("strUIObjektyUroven2"), new System.EventHandler(miClickO2)),
                                                new MenuItem(StringResource.GetString("strUIObjektyUroven3"), new System.EventHandler(miClickO3)),
                                                new MenuItem(StringResource.GetString("strUIObjektyUroven4"), new System.EventHandler(miClickO4)),
                                                new MenuItem(StringResource.GetString("strUIObjektyUroven5"), new System.EventHandler(miClickO5))});
            MenuItem buttonSD = new MenuItem(StringResource.GetString("strUIMenuSD"), new System.EventHandler(buttonStavebniDil_Click));
            MenuItem buttonPoloz = new MenuItem(StringResource.GetString("strUIMenuP"), new System.EventHandler(buttonPolozka_Click));
            // The NP entry exists only when importZBV is false. Adding it shifts every later menu
            // index by one, which is why each heading below has two index variants.
            MenuItem buttonNavPoloz = null;
            if (!importZBV)
            {
                buttonNavPoloz = new MenuItem(StringResource.GetString("strUIMenuNP"), new System.EventHandler(buttonNavazujiciPolozka_Click));
            }
            MenuItem buttonVolnyRadek = new MenuItem(StringResource.GetString("strUIMenuVR"), new System.EventHandler(buttonVolnyRadek_Click));
            MenuItem buttonZnackaObj = new MenuItem(StringResource.GetString("strUIMenuZnackaObjektu"), new System.EventHandler(miZnackaObjektu_Click));
            MenuItem buttonNazevObj = new MenuItem(StringResource.GetString("strUIMenuNazevObjektu"), new System.EventHandler(miPopisObjektu_Click));
            MenuItem buttonDooznac = new MenuItem(StringResource.GetString("strUIMenuDooznacitAutomaticky"), new System.EventHandler(buttonDooznacitAutomaticky_Click));
            MenuItem buttonOdznaRadek = new MenuItem(StringResource.GetString("strUIMenuOdznacitRadek"), new System.EventHandler(buttonOdznacRadek_Click));
            MenuItem buttonZrusVybrOzna = new MenuItem(StringResource.GetString("strUIMenuZrusitVybranaOznac"), new System.EventHandler(buttonZrusitVybranaOznaceni_Click));
            MenuItem buttonZrusVsechOzna = new MenuItem(StringResource.GetString("strUIMenuZrusitVsechnaOznac"), new System.EventHandler(buttonZrusitVsechnaOznaceni_Click));
            MenuItem buttonOznacRadekNaVsechListech = new MenuItem(StringResource.GetString("strUIMenuOznacRadekNaVsechListech"), new System.EventHandler(buttonOznacRadekNaVsechListech_Click));

            // Creates the menu on first use and then clears it, so the menu is rebuilt from
            // scratch on every selection. The handlers below attach to newly created items and do
            // not stack up on old ones.
            if (gridDesktop1.ContextMenu == null)
                gridDesktop1.ContextMenu = new System.Windows.Forms.ContextMenu();
            gridDesktop1.ContextMenu.MenuItems.Clear();

            //nadpis nevybíratelný
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuOznaceniRadku"));
            // Index 0 is the heading just added. Disabled and owner-drawn, it shows as a
            // non-clickable title drawn by menuItem1_DrawItem and sized by
            // menuItem1_MeasureItemObjekt.
            gridDesktop1.ContextMenu.MenuItems[0].Enabled = false;
            gridDesktop1.ContextMenu.MenuItems[0].OwnerDraw = true;
            gridDesktop1.ContextMenu.MenuItems[0].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
            gridDesktop1.ContextMenu.MenuItems[0].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemObjekt);

            // Fixed order so far: heading 0, object submenu 1, SD 2, P 3, then NP 4 when importZBV
            // is false, then the free-row entry.
            gridDesktop1.ContextMenu.MenuItems.Add(buttonObjekty);
            gridDesktop1.ContextMenu.MenuItems.Add(buttonSD);
            gridDesktop1.ContextMenu.MenuItems.Add(buttonPoloz);
            if (!importZBV)
            {
                gridDesktop1.ContextMenu.MenuItems.Add(buttonNavPoloz);
            }
            gridDesktop1.ContextMenu.MenuItems.Add(buttonVolnyRadek);
            // Column-assignment heading. It lands at index 6 with the NP entry (0 to 5 are taken)
            // or at index 5 without it.
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuPrirazeniSloupceO"));
            if (!importZBV)
            {
                // Fixed index of the heading above when NP was added; the else branch uses 5 for
                // the importZBV case.
                gridDesktop1.ContextMenu.MenuItems[6].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[6].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[6].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[6].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemObjekt);
            }
            else
            {
                gridDesktop1.ContextMenu.MenuItems[5].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[5].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[5].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[5].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemObjekt);
            }
            // Object mark and object name entries follow the heading, at 7 and 8 with NP or 6 and
            // 7 without it.
            gridDesktop1.ContextMenu.MenuItems.Add(buttonZnackaObj);
            gridDesktop1.ContextMenu.MenuItems.Add(buttonNazevObj);

            // Unmarking heading, at index 9 with NP or 8 without it, matching the two branches
            // below.
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuMoznostiOdznaceni"));
            if (!importZBV)
            {
                gridDesktop1.ContextMenu.MenuItems[9].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[9].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[9].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[9].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemObjekt);
            }
            else
            {
                gridDesktop1.ContextMenu.MenuItems[8].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[8].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[8].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[8].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemObjekt);
            }

            // The single-row unmark entry appears only when the selected row itself is mapped.
            if (vybranObarvenyRadek)
                gridDesktop1.ContextMenu.MenuItems.Add(buttonOdznaRadek);
            gridDesktop1.ContextMenu.MenuItems.Add(buttonZrusVybrOzna);
            gridDesktop1.ContextMenu.MenuItems.Add(buttonZrusVsechOzna);
            // The marking heading and the two entries after it also depend on the flag. When they
            // are added, the unmark entry is present, so with NP the indices run 10 unmark, 11,
            // 12, heading 13; without NP everything shifts down by one and the heading is at 12.
            if (vybranObarvenyRadek)
            {
                gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuMoznostiOznaceni"));
                if (!importZBV)
                {
                    gridDesktop1.ContextMenu.MenuItems[13].Enabled = false;
                    gridDesktop1.ContextMenu.MenuItems[13].OwnerDraw = true;
                    gridDesktop1.ContextMenu.MenuItems[13].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                    gridDesktop1.ContextMenu.MenuItems[13].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemObjekt);
                }
                else
                {
                    gridDesktop1.ContextMenu.MenuItems[12].Enabled = false;
                    gridDesktop1.ContextMenu.MenuItems[12].OwnerDraw = true;
                    gridDesktop1.ContextMenu.MenuItems[12].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                    gridDesktop1.ContextMenu.MenuItems[12].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemObjekt);
                }
                // Auto-complete marking and marking the row on all sheets close the menu, but only
                // for a selected row that is itself mapped.
                gridDesktop1.ContextMenu.MenuItems.Add(buttonDooznac);
                gridDesktop1.ContextMenu.MenuItems.Add(buttonOznacRadekNaVsechListech);
            }
        }

        /// <summary>
        /// Same menu layout and index rules as the object builder. It differs only in the
        /// SD-specific labels for the mark, name and column-assignment entries, and in sizing the
        /// headings with menuItem1_MeasureItemSD.
        /// </summary>
        private void NastaveniContextMenuGridDesktopSD()
        {
            MenuItem buttonObjekty = new MenuItem(StringResource.GetString("strUIMenuObjekt"), new MenuItem[] {
                                                new MenuItem(StringResource.GetString("strUIObjektyUroven1"), new System.EventHandler(miClickO1)),
                                                new MenuItem(StringResource.GetString("strUIObjektyUroven2"), new System.EventHandler(miClickO2)),
                                                new MenuItem(StringResource.GetString("strUIObjektyUroven3"), new System.EventHandler(miClickO3)),
                                                new MenuItem(StringResource.GetString("strUIObjektyUroven4"), new System.EventHandler(miClickO4)),
                                                new MenuItem(StringResource.GetString("strUIObjektyUroven5"), new System.EventHandler(miClickO5))});
            MenuItem buttonSD = new MenuItem(StringResource.GetString("strUIMenuSD"), new System.EventHandler(buttonStavebniDil_Click));
            MenuItem buttonPoloz = new MenuItem(StringResource.GetString("strUIMenuP"), new System.EventHandler(buttonPolozka_Click));
            MenuItem buttonNavPoloz = null;
            if (!importZBV)
            {
                buttonNavPoloz = new MenuItem(StringResource.GetString("strUIMenuNP"), new System.EventHandler(buttonNavazujiciPolozka_Click));
            }
            MenuItem buttonVolnyRadek = new MenuItem(StringResource.GetString("strUIMenuVR"), new System.EventHandler(buttonVolnyRadek_Click));
            // Uses SD labels but the same click handlers as the object menu's mark and name
            // entries.
            MenuItem buttonZnackaObj = new MenuItem(StringResource.GetString("strUIMenuZnackaSD"), new System.EventHandler(miZnackaObjektu_Click));
            MenuItem buttonNazevObj = new MenuItem(StringResource.GetString("strUIMenuNazevSD"), new System.EventHandler(miPopisObjektu_Click));
            MenuItem buttonDooznac = new MenuItem(StringResource.GetString("strUIMenuDooznacitAutomaticky"), new System.EventHandler(buttonDooznacitAutomaticky_Click));
            MenuItem buttonOdznaRadek = new MenuItem(StringResource.GetString("strUIMenuOdznacitRadek"), new System.EventHandler(buttonOdznacRadek_Click));
            MenuItem buttonZrusVybrOzna = new MenuItem(StringResource.GetString("strUIMenuZrusitVybranaOznac"), new System.EventHandler(buttonZrusitVybranaOznaceni_Click));
            MenuItem buttonZrusVsechOzna = new MenuItem(StringResource.GetString("strUIMenuZrusitVsechnaOznac"), new System.EventHandler(buttonZrusitVsechnaOznaceni_Click));
            MenuItem buttonOznacRadekNaVsechListech = new MenuItem(StringResource.GetString("strUIMenuOznacRadekNaVsechListech"), new System.EventHandler(buttonOznacRadekNaVsechListech_Click));

            if (gridDesktop1.ContextMenu == null)
                gridDesktop1.ContextMenu = new System.Windows.Forms.ContextMenu();
            gridDesktop1.ContextMenu.MenuItems.Clear();

            //nadpis nevybíratelný
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuOznaceniRadku"));
            gridDesktop1.ContextMenu.MenuItems[0].Enabled = false;
            gridDesktop1.ContextMenu.MenuItems[0].OwnerDraw = true;
            gridDesktop1.ContextMenu.MenuItems[0].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
            // Title heading at index 0, sized by the SD measure handler instead of the object one.
            gridDesktop1.ContextMenu.MenuItems[0].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemSD);

            gridDesktop1.ContextMenu.MenuItems.Add(buttonObjekty);
            gridDesktop1.ContextMenu.MenuItems.Add(buttonSD); 
            gridDesktop1.ContextMenu.MenuItems.Add(buttonPoloz);
            if (!importZBV)
            {
                gridDesktop1.ContextMenu.MenuItems.Add(buttonNavPoloz);
            }
            gridDesktop1.ContextMenu.MenuItems.Add(buttonVolnyRadek);
            // Column-assignment heading for SD, again at index 6 with the NP entry or 5 without
            // it.
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuPrirazeniSloupceSD"));
            if (!importZBV)
            {
                gridDesktop1.ContextMenu.MenuItems[6].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[6].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[6].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[6].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemSD);
            }
            else
            {
                gridDesktop1.ContextMenu.MenuItems[5].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[5].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[5].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[5].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemSD);
            }
            gridDesktop1.ContextMenu.MenuItems.Add(buttonZnackaObj);
            gridDesktop1.ContextMenu.MenuItems.Add(buttonNazevObj);

            // Unmarking heading at 9 or 8, following the same index shift as in the object menu.
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuMoznostiOdznaceni"));
            if (!importZBV)
            {
                gridDesktop1.ContextMenu.MenuItems[9].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[9].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[9].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[9].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemSD);
            }
            else
            {
                gridDesktop1.ContextMenu.MenuItems[8].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[8].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[8].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[8].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemSD);
            }
            // Unmark entry only for a selected row that has its own mapping entry, as set by the
            // selection handler.
            if (vybranObarvenyRadek)
                gridDesktop1.ContextMenu.MenuItems.Add(buttonOdznaRadek);
            gridDesktop1.ContextMenu.MenuItems.Add(buttonZrusVybrOzna);
            gridDesktop1.ContextMenu.MenuItems.Add(buttonZrusVsechOzna);
            // With the flag set, the marking heading lands at 13 with NP or 12 without it, as
            // traced for the object menu.
            if (vybranObarvenyRadek)
            {
                gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuMoznostiOznaceni"));
                if (!importZBV)
                {
                    gridDesktop1.ContextMenu.MenuItems[13].Enabled = false;
                    gridDesktop1.ContextMenu.MenuItems[13].OwnerDraw = true;
                    gridDesktop1.ContextMenu.MenuItems[13].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                    gridDesktop1.ContextMenu.MenuItems[13].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemSD);
                }
                else
                {
                    gridDesktop1.ContextMenu.MenuItems[12].Enabled = false;
                    gridDesktop1.ContextMenu.MenuItems[12].OwnerDraw = true;
                    gridDesktop1.ContextMenu.MenuItems[12].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.menuItem1_DrawItem);
                    gridDesktop1.ContextMenu.MenuItems[12].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.menuItem1_MeasureItemSD);
                }
                // Final two entries, present only when the selected row itself is mapped.
                gridDesktop1.ContextMenu.MenuItems.Add(buttonDooznac);
                gridDesktop1.ContextMenu.MenuItems.Add(buttonOznacRadekNaVsechListech);
            }
        }
    }
}
