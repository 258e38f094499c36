/*
 * Builds the right-click menu of the spreadsheet grid gridDesktop1 and handles its five
 * object-level entries. Two builders clear and refill the same ContextMenu, so whichever ran last
 * decides what the user sees. Section captions are added as disabled owner-drawn items that
 * menuItem1_DrawItem paints and a measure handler sizes. The object handlers write a type code for
 * each selected row into DtMapaTypuRadku, keyed by sheet and row, recolor those rows, and switch
 * the side panel to the object grid. The fields importZBV and vybranObarvenyRadek decide which
 * entries are added, and so the index of every caption.
 */
namespace AspeClient.modulAspe.ImportRozpoctu {
    #region Using:

    #region includes .NETFrameWork

    using System;
    using System.Windows.Forms;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.IO.Compression;

    using Aspose.Cells.GridDesktop;

    #endregion

    #region aspeklient

    using AspeClient;
    using AspeClient.Tools;
    using modulDMS;

    #endregion

    #endregion

    /// <summary>
    /// Shrnutí popisu pro frmUniversalní importExcel.
    /// </summary>
    public partial class frmUniversalImportExcel : AspeBaseForm {
        #region NastaveniContextMenu
        /// <summary>
        /// Fills the grid menu with row-type entries, column-assignment entries, extra-info entries
        /// and unmarking options. Captions are styled by index right after they are added, so
        /// adding, removing or reordering any entry above a caption means recomputing every
        /// hard-coded index below it.
        /// </summary>
        private void NastaveniContextMenuGridDesktopPolozka() {
            // Submenu of the five object levels; each level has its own handler, miClickO1 to
            // miClickO5.
            MenuItem miObjekt = new MenuItem(StringResource.GetString("strUIMenuObjekt"), new MenuItem[] {
                new MenuItem(StringResource.GetString("strUIObjektyUroven1"), new System.EventHandler(this.miClickO1)),
                new MenuItem(StringResource.GetString("strUIObjektyUroven2"), new System.EventHandler(this.miClickO2)),
                new MenuItem(StringResource.GetString("strUIObjektyUroven3"), new System.EventHandler(this.miClickO3)),
                new MenuItem(StringResource.GetString("strUIObjektyUroven4"), new System.EventHandler(this.miClickO4)),
                new MenuItem(StringResource.GetString("strUIObjektyUroven5"), new System.EventHandler(this.miClickO5))
            });
            MenuItem miSD = new MenuItem(StringResource.GetString("strUIMenuSD"), new System.EventHandler(this.buttonStavebniDil_Click));
            MenuItem miP = new MenuItem(StringResource.GetString("strUIMenuP"), new System.EventHandler(this.buttonPolozka_Click));
            // Stays null when importZBV is set; the matching check further down skips adding it,
            // so a null item is never put into the menu.
            MenuItem miNP = null;
            if (!importZBV) {
                miNP = new MenuItem(StringResource.GetString("strUIMenuNP"), new System.EventHandler(this.buttonNavazujiciPolozka_Click));
            }
            MenuItem miV = new MenuItem(StringResource.GetString("strUIMenuVR"), new System.EventHandler(this.buttonVolnyRadek_Click));
            MenuItem miPC = new MenuItem(StringResource.GetString("strUIMenuPoradoveCislo"), new System.EventHandler(this.miPorCislo_Click));
            MenuItem miPZ = new MenuItem(StringResource.GetString("strUIMenuZnackaPol"), new System.EventHandler(this.miZnackaObjektu_Click));
            MenuItem miVV = new MenuItem(StringResource.GetString("strUIMenuVariantaPol"), new System.EventHandler(this.miVariantaPol_Click));
            MenuItem miN = new MenuItem(StringResource.GetString("strUIMenuNazevPol"), new System.EventHandler(this.miPopisObjektu_Click));
            MenuItem miMJ = new MenuItem(StringResource.GetString("strUIMenuMJPol"), new System.EventHandler(this.miMJPol_Click));
            MenuItem miM = new MenuItem(StringResource.GetString("strUIMenuMnozstviPol"), new System.EventHandler(this.miMnozstviPol_Click));
            MenuItem miJC = new MenuItem(StringResource.GetString("strUIMenuJCPol"), new System.EventHandler(this.miJCPol_Click));
            MenuItem miPP = new MenuItem(StringResource.GetString("strUIMenuPopisPol"), new System.EventHandler(this.buttonPopisPol_Click));
            MenuItem miVVP = new MenuItem(StringResource.GetString("strUIMenuVVPol"), new System.EventHandler(this.buttonVykazVymerPol_Click));
            MenuItem miTSP = new MenuItem(StringResource.GetString("strUIMenuTechSpecPol"), new System.EventHandler(this.buttonTechnickaSpecPol_Click));
            MenuItem miDA = new MenuItem(StringResource.GetString("strUIMenuDooznacitAutomaticky"), new System.EventHandler(this.buttonDooznacitAutomaticky_Click));
            MenuItem miOR = new MenuItem(StringResource.GetString("strUIMenuOdznacitRadek"), new System.EventHandler(this.buttonOdznacRadek_Click));
            MenuItem miZV = new MenuItem(StringResource.GetString("strUIMenuZrusitVybranaOznac"), new System.EventHandler(this.buttonZrusitVybranaOznaceni_Click));
            MenuItem miZVs = new MenuItem(StringResource.GetString("strUIMenuZrusitVsechnaOznac"), new System.EventHandler(this.buttonZrusitVsechnaOznaceni_Click));
            MenuItem miORNVL = new MenuItem(StringResource.GetString("strUIMenuOznacRadekNaVsechListech"), new System.EventHandler(this.buttonOznacRadekNaVsechListech_Click));
            // Both variants share the first eleven entries; only the non-importZBV variant adds
            // the two unit-price entries at the end.
            MenuItem miO = null;
            if (importZBV) {
                miO = new MenuItem(StringResource.GetString("strUIMenuOstatni"), new MenuItem[] {
                    new MenuItem(StringResource.GetString("strUIMenuNakladovaCenaPol"), new System.EventHandler(this.miNCPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuProcentoPol"), new System.EventHandler(this.miProcentoPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuPopisAnglPol"), new System.EventHandler(this.miPopisAnglickyPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuDoplnujiciPopisPol"), new System.EventHandler(this.miPopisPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuDoplnujiciPopisAnglPol"), new System.EventHandler(this.miDoplnujiciPopisAnglickyPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuJhm1Pol"), new System.EventHandler(this.miJednotkovaHmotnostPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuJhm2Pol"), new System.EventHandler(this.miJednotkovaHmotnost2Pol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuVyrazPol"), new System.EventHandler(this.miVykazVymerPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuVyraz2Pol"), new System.EventHandler(this.miVyraz2Pol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuSpecifikacePol"), new System.EventHandler(this.miTechnickaSpecPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuCenovaSoustavaPol"), new System.EventHandler(this.miCenSoustavaPol_Click))
            });
            } else {
                miO = new MenuItem(StringResource.GetString("strUIMenuOstatni"), new MenuItem[] {
                    new MenuItem(StringResource.GetString("strUIMenuNakladovaCenaPol"), new System.EventHandler(this.miNCPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuProcentoPol"), new System.EventHandler(this.miProcentoPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuPopisAnglPol"), new System.EventHandler(this.miPopisAnglickyPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuDoplnujiciPopisPol"), new System.EventHandler(this.miPopisPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuDoplnujiciPopisAnglPol"), new System.EventHandler(this.miDoplnujiciPopisAnglickyPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuJhm1Pol"), new System.EventHandler(this.miJednotkovaHmotnostPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuJhm2Pol"), new System.EventHandler(this.miJednotkovaHmotnost2Pol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuVyrazPol"), new System.EventHandler(this.miVykazVymerPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuVyraz2Pol"), new System.EventHandler(this.miVyraz2Pol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuSpecifikacePol"), new System.EventHandler(this.miTechnickaSpecPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuCenovaSoustavaPol"), new System.EventHandler(this.miCenSoustavaPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuJCDodavkaPol"), new System.EventHandler(this.miDodavkaPol_Click)),
                    new MenuItem(StringResource.GetString("strUIMenuJCMontazPol"), new System.EventHandler(this.miMontazPol_Click))
            });
            }
            // The menu object is created once and then reused, so handlers attached to the grid's
            // existing menu survive a rebuild.
            if (gridDesktop1.ContextMenu == null) {
                gridDesktop1.ContextMenu = new ContextMenu();
            }
            // Clearing first lets this builder and the default builder be called repeatedly
            // without items piling up.
            gridDesktop1.ContextMenu.MenuItems.Clear();
            // Add(string) creates and appends a plain MenuItem, which is then reached by index to
            // turn it into a caption.
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuOznaceniRadku"));
            // Disabled so the caption cannot be clicked; OwnerDraw hands painting to
            // menuItem1_DrawItem and sizing to the measure handler.
            gridDesktop1.ContextMenu.MenuItems[0].Enabled = false;
            gridDesktop1.ContextMenu.MenuItems[0].OwnerDraw = true;
            gridDesktop1.ContextMenu.MenuItems[0].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
            // This builder sizes every caption with the 215-pixel-wide measure handler, wider than
            // the 130 used by the default menu.
            gridDesktop1.ContextMenu.MenuItems[0].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemPolozka);
            gridDesktop1.ContextMenu.MenuItems.Add(miObjekt);
            gridDesktop1.ContextMenu.MenuItems.Add(miSD);
            gridDesktop1.ContextMenu.MenuItems.Add(miP);
            if (!importZBV) {
                gridDesktop1.ContextMenu.MenuItems.Add(miNP);
            }
            gridDesktop1.ContextMenu.MenuItems.Add(miV);
            // Caption for the column-assignment entries. Without importZBV it lands at index 6
            // (caption, object, SD, P, NP, V before it); with importZBV, NP is missing and it
            // lands at 5.
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuPrirazeniSloupcePR"));
            if (!importZBV) {
                // Index 6 is the caption just added only because NP was added above under the same
                // flag.
                gridDesktop1.ContextMenu.MenuItems[6].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[6].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[6].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[6].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemPolozka);
            } else {
                gridDesktop1.ContextMenu.MenuItems[5].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[5].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[5].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[5].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemPolozka);
            }
            // Column-assignment entries: order number, mark, variant, name, unit, quantity, unit
            // price, then the other submenu.
            gridDesktop1.ContextMenu.MenuItems.Add(miPC);
            gridDesktop1.ContextMenu.MenuItems.Add(miPZ);
            gridDesktop1.ContextMenu.MenuItems.Add(miVV);
            gridDesktop1.ContextMenu.MenuItems.Add(miN);
            gridDesktop1.ContextMenu.MenuItems.Add(miMJ);
            gridDesktop1.ContextMenu.MenuItems.Add(miM);
            gridDesktop1.ContextMenu.MenuItems.Add(miJC);
            gridDesktop1.ContextMenu.MenuItems.Add(miO);

            // Caption for extra information. It follows the caption at 6 plus eight column
            // entries, giving 15, or 14 with importZBV.
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuDoplnujiciInfoPR"));
            if (!importZBV) {
                gridDesktop1.ContextMenu.MenuItems[15].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[15].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[15].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[15].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemPolozka);
            } else {
                gridDesktop1.ContextMenu.MenuItems[14].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[14].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[14].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[14].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemPolozka);
            }
            gridDesktop1.ContextMenu.MenuItems.Add(miPP);
            gridDesktop1.ContextMenu.MenuItems.Add(miVVP);
            gridDesktop1.ContextMenu.MenuItems.Add(miTSP);
            // Caption for unmarking options: 15 plus three text entries gives 19, or 18 with
            // importZBV.
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuMoznostiOdznaceni"));
            if (!importZBV) {
                gridDesktop1.ContextMenu.MenuItems[19].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[19].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[19].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[19].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemPolozka);
            } else {
                gridDesktop1.ContextMenu.MenuItems[18].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[18].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[18].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[18].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemPolozka);
            }
            // Unmarking the clicked row is offered only when vybranObarvenyRadek is set.
            if (vybranObarvenyRadek) {
                gridDesktop1.ContextMenu.MenuItems.Add(miOR);
            }
            // The two clear-marking entries are always present, whether or not the row entry above
            // was added.
            gridDesktop1.ContextMenu.MenuItems.Add(miZV);
            gridDesktop1.ContextMenu.MenuItems.Add(miZVs);
            // Same flag as the row entry above, so when this block runs that entry is present and
            // the caption falls at 19 + 4 = 23, or 22 with importZBV.
            if (vybranObarvenyRadek) {
                gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuMoznostiOznaceni"));
                if (!importZBV) {
                    gridDesktop1.ContextMenu.MenuItems[23].Enabled = false;
                    gridDesktop1.ContextMenu.MenuItems[23].OwnerDraw = true;
                    gridDesktop1.ContextMenu.MenuItems[23].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
                    gridDesktop1.ContextMenu.MenuItems[23].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemPolozka);
                } else {
                    gridDesktop1.ContextMenu.MenuItems[22].Enabled = false;
                    gridDesktop1.ContextMenu.MenuItems[22].OwnerDraw = true;
                    gridDesktop1.ContextMenu.MenuItems[22].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
                    gridDesktop1.ContextMenu.MenuItems[22].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemPolozka);
                }
                // Automatic completion of marking and marking the row on all sheets appear only
                // under this last caption.
                gridDesktop1.ContextMenu.MenuItems.Add(miDA);
                gridDesktop1.ContextMenu.MenuItems.Add(miORNVL);
            }
        }
        /// <summary>
        /// Shorter menu: the row-type entries plus the two clear-marking entries, with the same
        /// importZBV rule for the NP entry and the same index-based caption styling.
        /// </summary>
        private void NastaveniContextMenuGridDesktopDefault() {
            MenuItem miObjekt = new MenuItem(StringResource.GetString("strUIMenuObjekt"), new MenuItem[] {
                new MenuItem(StringResource.GetString("strUIObjektyUroven1"), new System.EventHandler(this.miClickO1)),
                new MenuItem(StringResource.GetString("strUIObjektyUroven2"), new System.EventHandler(this.miClickO2)),
                new MenuItem(StringResource.GetString("strUIObjektyUroven3"), new System.EventHandler(this.miClickO3)),
                new MenuItem(StringResource.GetString("strUIObjektyUroven4"), new System.EventHandler(this.miClickO4)),
                new MenuItem(StringResource.GetString("strUIObjektyUroven5"), new System.EventHandler(this.miClickO5))
            });
            MenuItem miSD = new MenuItem(StringResource.GetString("strUIMenuSD"), new System.EventHandler(this.buttonStavebniDil_Click));
            MenuItem miP = new MenuItem(StringResource.GetString("strUIMenuP"), new System.EventHandler(this.buttonPolozka_Click));
            MenuItem miNP = null;
            if (!importZBV) {
                miNP = new MenuItem(StringResource.GetString("strUIMenuNP"), new System.EventHandler(this.buttonNavazujiciPolozka_Click));
            }
            MenuItem miV = new MenuItem(StringResource.GetString("strUIMenuVR"), new System.EventHandler(this.buttonVolnyRadek_Click));
            MenuItem miZV = new MenuItem(StringResource.GetString("strUIMenuZrusitVybranaOznac"), new System.EventHandler(this.buttonZrusitVybranaOznaceni_Click));
            MenuItem miZVs = new MenuItem(StringResource.GetString("strUIMenuZrusitVsechnaOznac"), new System.EventHandler(this.buttonZrusitVsechnaOznaceni_Click));
            if (gridDesktop1.ContextMenu == null) {
                gridDesktop1.ContextMenu = new ContextMenu();
            }
            gridDesktop1.ContextMenu.MenuItems.Clear();
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuOznaceniRadku"));
            gridDesktop1.ContextMenu.MenuItems[0].Enabled = false;
            gridDesktop1.ContextMenu.MenuItems[0].OwnerDraw = true;
            gridDesktop1.ContextMenu.MenuItems[0].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
            // Captions here use the 130-pixel measure handler, so this menu is narrower than the
            // full one.
            gridDesktop1.ContextMenu.MenuItems[0].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemObjekt);
            gridDesktop1.ContextMenu.MenuItems.Add(miObjekt);
            gridDesktop1.ContextMenu.MenuItems.Add(miSD);
            gridDesktop1.ContextMenu.MenuItems.Add(miP);
            if (!importZBV) {
                gridDesktop1.ContextMenu.MenuItems.Add(miNP);
            }
            gridDesktop1.ContextMenu.MenuItems.Add(miV);

            // Unmarking caption after caption, object, SD, P, NP and V, so at index 6; with
            // importZBV, NP is absent and it is at 5.
            gridDesktop1.ContextMenu.MenuItems.Add(StringResource.GetString("strUIMenuMoznostiOdznaceni"));
            if (!importZBV) {
                gridDesktop1.ContextMenu.MenuItems[6].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[6].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[6].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[6].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemObjekt);
            } else {
                gridDesktop1.ContextMenu.MenuItems[5].Enabled = false;
                gridDesktop1.ContextMenu.MenuItems[5].OwnerDraw = true;
                gridDesktop1.ContextMenu.MenuItems[5].DrawItem += new DrawItemEventHandler(this.menuItem1_DrawItem);
                gridDesktop1.ContextMenu.MenuItems[5].MeasureItem += new MeasureItemEventHandler(this.menuItem1_MeasureItemObjekt);
            }

            // Always added, with no flag check, after the caption.
            gridDesktop1.ContextMenu.MenuItems.Add(miZV);
            gridDesktop1.ContextMenu.MenuItems.Add(miZVs);
        }
        /// <summary>
        /// Paints a caption item as bold black text on a light gray band; used for every disabled
        /// caption added by the two builders.
        /// </summary>
        private void menuItem1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
            // Shifted one pixel right and down and two pixels shorter, so a thin strip of the menu
            // background stays visible between stacked items.
            Rectangle bounds = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height - 2);
            e.Graphics.FillRectangle(new SolidBrush(Color.LightGray), bounds);
            // The text comes from the sender, so one handler serves every caption.
            string s = ((MenuItem)sender).Text;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(s, new System.Drawing.Font("Ariel", 10, FontStyle.Bold), new SolidBrush(Color.Black), bounds, sf);
            // Writes the item's draw state to the console output on every paint.
            Console.WriteLine(e.State.ToString());
            e.DrawFocusRectangle();
        }
        /// <summary>
        /// Fixed caption size of 130 by 19 pixels, used by the default menu.
        /// </summary>
        private void menuItem1_MeasureItemObjekt(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
            e.ItemWidth = 130;
            e.ItemHeight = 19;
        }
        /// <summary>
        /// Fixed caption size of 180 by 19 pixels.
        /// </summary>
        private void menuItem1_MeasureItemSD(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
            e.ItemWidth = 180;
            e.ItemHeight = 19;
        }
        /// <summary>
        /// Fixed caption size of 215 by 19 pixels, used by the full menu.
        /// </summary>
        private void menuItem1_MeasureItemPolozka(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
            e.ItemWidth = 215;
            e.ItemHeight = 19;
        }
        /// <summary>
        /// First object level: marks each selected row of the active sheet with type code "O",
        /// colors it, and shows the object grid in the side panel.
        /// </summary>
        private void miClickO1(object sender, System.EventArgs e) {
            int Sheet = gridDesktop1.ActiveSheetIndex;
            // A row inside several overlapping ranges is visited more than once; the second visit
            // finds the row added by the first, so nothing is duplicated.
            foreach (CellRange cr in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges()) {
                for (int i = cr.StartRow; i <= cr.EndRow; i++) {
                    // Find with two values requires DtMapaTypuRadku to have a two-column primary
                    // key in the order sheet then row; DataRowCollection.Find throws if the table
                    // has no primary key.
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { Sheet, i });
                    if (dr == null) {
                        DataRow dataRow = DtMapaTypuRadku.NewRow();
                        dataRow["list"] = Sheet;
                        dataRow["radek"] = i;
                        // Example: rows 3 to 5 selected on sheet 0 end up as three rows (0,3,"O"),
                        // (0,4,"O") and (0,5,"O"); existing rows only have their type overwritten.
                        dataRow["typ"] = "O";
                        DtMapaTypuRadku.Rows.Add(dataRow);
                    } else {
                        dr["typ"] = "O";
                    }
                    // Rows get the object background style whichever level was chosen; only the
                    // stored code tells the levels apart.
                    ObarviRadek((int)Sheet, (int)i, objektBackgroudStyle);
                }
            }
            // Only the object grid is visible afterwards, and the label asks where the object
            // columns are, so the next column assignment applies to objects.
            dataGridViewObjekt.Visible = true;
            dataGridViewSD.Visible = false;
            dataGridViewPolozka.Visible = false;
            lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniO");
            // Reruns the selection-change handler with null arguments to refresh everything that
            // depends on the newly typed rows, so that handler must not dereference its arguments.
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }
        /// <summary>
        /// Second object level: same steps as the first, but stores type code "O1".
        /// </summary>
        private void miClickO2(object sender, System.EventArgs e) {
            int Sheet = gridDesktop1.ActiveSheetIndex;
            foreach (CellRange cr in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges()) {
                for (int i = cr.StartRow; i <= cr.EndRow; i++) {
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { Sheet, i });
                    if (dr == null) {
                        DataRow dataRow = DtMapaTypuRadku.NewRow();
                        dataRow["list"] = Sheet;
                        dataRow["radek"] = i;
                        // The code for menu level N is "O" followed by N-1, and plain "O" for
                        // level 1.
                        dataRow["typ"] = "O1";
                        DtMapaTypuRadku.Rows.Add(dataRow);
                    } else {
                        dr["typ"] = "O1";
                    }
                    ObarviRadek((int)Sheet, (int)i, objektBackgroudStyle);
                }
            }
            dataGridViewObjekt.Visible = true;
            dataGridViewSD.Visible = false;
            dataGridViewPolozka.Visible = false;
            lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniO");
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }
        /// <summary>
        /// Third object level: same steps, storing type code "O2".
        /// </summary>
        private void miClickO3(object sender, System.EventArgs e) {
            int Sheet = gridDesktop1.ActiveSheetIndex;
            foreach (CellRange cr in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges()) {
                for (int i = cr.StartRow; i <= cr.EndRow; i++) {
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { Sheet, i });
                    if (dr == null) {
                        DataRow dataRow = DtMapaTypuRadku.NewRow();
                        dataRow["list"] = Sheet;
                        dataRow["radek"] = i;
                        dataRow["typ"] = "O2";
                        DtMapaTypuRadku.Rows.Add(dataRow);
                    } else {
                        dr["typ"] = "O2";
                    }
                    ObarviRadek((int)Sheet, (int)i, objektBackgroudStyle);
                }
            }
            dataGridViewObjekt.Visible = true;
            dataGridViewSD.Visible = false;
            dataGridViewPolozka.Visible = false;
            lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniO");
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }
        /// <summary>
        /// Fourth object level: same steps, storing type code "O3".
        /// </summary>
        private void miClickO4(object sender, System.EventArgs e) {
            int Sheet = gridDesktop1.ActiveSheetIndex;
            foreach (CellRange cr in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges()) {
                for (int i = cr.StartRow; i <= cr.EndRow; i++) {
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { Sheet, i });
                    if (dr == null) {
                        DataRow dataRow = DtMapaTypuRadku.NewRow();
                        dataRow["list"] = Sheet;
                        dataRow["radek"] = i;
                        dataRow["typ"] = "O3";
                        DtMapaTypuRadku.Rows.Add(dataRow);
                    } else {
                        dr["typ"] = "O3";
                    }
                    ObarviRadek((int)Sheet, (int)i, objektBackgroudStyle);
                }
            }
            dataGridViewObjekt.Visible = true;
            dataGridViewSD.Visible = false;
            dataGridViewPolozka.Visible = false;
            lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniO");
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }
        /// <summary>
        /// Fifth object level: same steps, storing type code "O4".
        /// </summary>
        private void miClickO5(object sender, System.EventArgs e) {
            int Sheet = gridDesktop1.ActiveSheetIndex;
            foreach (CellRange cr in gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges()) {
                for (int i = cr.StartRow; i <= cr.EndRow; i++) {
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { Sheet, i });
                    if (dr == null) {
                        DataRow dataRow = DtMapaTypuRadku.NewRow();
                        dataRow["list"] = Sheet;
                        dataRow["radek"] = i;
                        dataRow["typ"] = "O4";
                        DtMapaTypuRadku.Rows.Add(dataRow);
                    } else {
                        dr["typ"] = "O4";
                    }
                    ObarviRadek((int)Sheet, (int)i, objektBackgroudStyle);
                }
            }
            dataGridViewObjekt.Visible = true;
            dataGridViewSD.Visible = false;
            dataGridViewPolozka.Visible = false;
            lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniO");
            // Refresh after the selection has been marked, the same as in the other four level
            // handlers.
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }
        #endregion
    }
}
