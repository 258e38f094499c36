/*
 * Lets the user tag rows of the loaded workbook shown in gridDesktop1 with a row type ("O" and
 * "O1"–"O4", "SD", "P", "PN", "VR", "PP", "VV", "TS") and paints the tagged rows in that type's
 * background colour. Tags live in DtMapaTypuRadku, one record per (list, radek). Before a row is
 * first repainted, its original colours are saved to DtPuvodniObarveniRadku so they can be
 * restored later. Rows are tagged by the buttons, by matching templates on a worker thread, and
 * untagged type by type. A sheet change syncs the sheet list and reloads the column-assignment
 * grids for that sheet.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using Aspose.Cells.GridDesktop;
using AspeClient.SdileneCtrls.PS;
using AspeClient.Tools;
using System.Linq;
using AspeClient.SdileneCtrls.Progress;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeBaseForm
    {
        /// <summary>
        /// Tags one row visually. It saves the row's original colours if they are not saved yet,
        /// ticks the active sheet in the sheet list, and then gives every visible cell of the row
        /// thin silver borders and the background colour of stylRadku. Each cell starts from its
        /// own current style, so font and format are kept and only the borders and colour change.
        /// </summary>
        private void ObarviRadek(int _list, int _row, Style stylRadku) {
            // The filter text is built from two ints, e.g. _row 5 on _list 0 gives "radek = 5 AND
            // list = 0".
            DataRow[] drPuvObarveni =
                DtPuvodniObarveniRadku.Select("radek = " + _row + " AND list = " + _list);
            // The snapshot is saved only when none exists, so it always keeps the colours from
            // before the first tagging. Repainting a row again does not overwrite them with tag
            // colours, and the restore code reads this first record.
            if (drPuvObarveni.Length == 0)
                UlozDoPametiObarveniRadku(_list, _row); //kdyz se nachazi v _list

            // Row N of the sheet list's DataTable is treated as sheet N, so the ActiveSheetIndex
            // is used to index it directly.
            if (_list == gridDesktop1.ActiveSheetIndex) {
                if (!Convert.ToBoolean((((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex])["check"]))
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
            }

            Style styl1;
            // Hidden columns are skipped and keep their style.
            for (int i = 0; i < gridDesktop1.Worksheets[_list].ColumnsCount; i++) {
                if (gridDesktop1.Worksheets[_list].Columns[i].Hidden == false) {
                    styl1 = gridDesktop1.Worksheets[_list].Cells[_row, i].GetStyle();
                    styl1.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                    styl1.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                    styl1.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                    styl1.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);
                    styl1.SetBorderColor(BorderType.BottomBorder, Color.Silver);
                    styl1.SetBorderColor(BorderType.LeftBorder, Color.Silver);
                    styl1.SetBorderColor(BorderType.RightBorder, Color.Silver);
                    styl1.SetBorderColor(BorderType.TopBorder, Color.Silver);
                    // Only the colour is taken from stylRadku; the borders set above do not depend
                    // on it.
                    styl1.Color = stylRadku.Color;
                    gridDesktop1.Worksheets[_list].Cells[_row, i].SetStyle(styl1);
                }
            }

            // With chbGridVyslednyExcel checked, every call rebuilds the result through
            // NaplnNovyExcel. A multi-row selection therefore rebuilds once per row.
            if (chbGridVyslednyExcel.Checked) NaplnNovyExcel();
        }

        /// <summary>
        /// Repaints every tagged row of one sheet, or of all sheets when indexListu is -1.
        /// Whole-row types ("O…", "SD", "P", "VR", and "PN" when importZBV is false) fill every
        /// visible cell. For "PP", "VV" and "TS", the row gets borders and its original colours
        /// back, and then only the cell(s) in the column assigned to that field are coloured.
        /// </summary>
        private void Obarvi(int indexListu) {
            //indexList = -1 ... prebarvuje vse, jinak jen urceny list
            if (indexListu == gridDesktop1.ActiveSheetIndex) {
                // With indexListu -1 this never matches, because ActiveSheetIndex is not negative,
                // so no sheet gets ticked.
                if (!Convert.ToBoolean((((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex])["check"]))
                    ((DataTable)dataGridViewSesity.DataSource).Rows[gridDesktop1.ActiveSheetIndex]["check"] = true;
            }

            string[] pole;
            string typ;
            int list, radek;
            DataRow[] drPuvObarveni;

            foreach (DataRow dr in DtMapaTypuRadku.Rows) {
                // radek goes through Convert and accepts any numeric type. list is unboxed
                // directly, so the "list" column must hold Int32 values or the cast throws.
                radek = Convert.ToInt32(dr["radek"]);
                list = (int)dr["list"];
                typ = dr["typ"].ToString();

                if (indexListu == -1 || indexListu == list) {
                    // typ must not be empty because of Substring(0, 1). Any type starting with "O"
                    // ("O", "O1"…"O4") counts as an object row. When importZBV is true, a "PN" row
                    // matches neither this branch nor the next one, so it is left as it is.
                    if (typ.Substring(0, 1) == "O" || typ == "SD" || typ == "P" || (!importZBV && typ == "PN") || typ == "VR") {
                        // Same first-snapshot rule as in ObarviRadek: a record is added only for
                        // rows without one.
                        drPuvObarveni = DtPuvodniObarveniRadku.Select("radek = " + radek + " AND list = " + list);
                        if (drPuvObarveni.Length == 0)
                            UlozDoPametiObarveniRadku(list, radek); //kdyz se nachazi v _list

                        Style styl1;
                        for (int i = 0; i < gridDesktop1.Worksheets[list].ColumnsCount; i++) {
                            if (gridDesktop1.Worksheets[list].Columns[i].Hidden == false) { //jen pro sloupce zobrazenych
                                styl1 = gridDesktop1.Worksheets[list].Cells[radek, i].GetStyle();
                                styl1.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                                styl1.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                                styl1.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                                styl1.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);
                                styl1.SetBorderColor(BorderType.BottomBorder, Color.Silver);
                                styl1.SetBorderColor(BorderType.LeftBorder, Color.Silver);
                                styl1.SetBorderColor(BorderType.RightBorder, Color.Silver);
                                styl1.SetBorderColor(BorderType.TopBorder, Color.Silver);
                                // Exactly one of these five checks can match a type that reached
                                // this branch, so each cell gets one colour.
                                if (typ.Substring(0, 1) == "O") {
                                    styl1.Color = objektBackgroudStyle.Color;
                                    gridDesktop1.Worksheets[list].Cells[radek, i].SetStyle(styl1);
                                }
                                if (typ == "P") {
                                    styl1.Color = polozkaBackgroudStyle.Color;
                                    gridDesktop1.Worksheets[list].Cells[radek, i].SetStyle(styl1);
                                }
                                if (typ == "SD") {
                                    styl1.Color = stavebniDilBackgroudStyle.Color;
                                    gridDesktop1.Worksheets[list].Cells[radek, i].SetStyle(styl1);
                                }
                                if (typ == "PN") {
                                    styl1.Color = navazujiciPolozkaBackgroudStyle.Color;
                                    gridDesktop1.Worksheets[list].Cells[radek, i].SetStyle(styl1);
                                }
                                if (typ == "VR") {
                                    styl1.Color = volnyBackgroudStyle.Color;
                                    gridDesktop1.Worksheets[list].Cells[radek, i].SetStyle(styl1);
                                }
                            }
                        }
                    } else if (typ == "PP" || typ == "VV" || typ == "TS") {
                        string[] pametSl;
                        drPuvObarveni =
                            DtPuvodniObarveniRadku.Select("radek = " + radek + " AND list = " + list);
                        if (drPuvObarveni.Length == 0)
                            UlozDoPametiObarveniRadku(list, radek); //kdyz se nachazi v _list

                        Style styl;
                        for (int i = 0; i < gridDesktop1.Worksheets[list].ColumnsCount; i++) {
                            if (gridDesktop1.Worksheets[list].Columns[i].Hidden == false) {
                                styl = gridDesktop1.Worksheets[list].Cells[radek, i].GetStyle();
                                styl.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                                styl.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                                styl.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                                styl.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);
                                styl.SetBorderColor(BorderType.BottomBorder, Color.Silver);
                                styl.SetBorderColor(BorderType.LeftBorder, Color.Silver);
                                styl.SetBorderColor(BorderType.RightBorder, Color.Silver);
                                styl.SetBorderColor(BorderType.TopBorder, Color.Silver);
                                gridDesktop1.Worksheets[list].Cells[radek, i].SetStyle(styl);
                            }
                        }

                        // For each sheet, pametSloupcePolozka holds a ';'-separated list of the
                        // item fields' column references. Index 10 is used for "PP", 14 for "VV"
                        // and 16 for "TS". An empty entry means no column is assigned, and the row
                        // then keeps only the borders.
                        pole = pametSloupcePolozka[(int)dr["list"]].ToString().Split(new char[] { ';' });
                        if (typ == "PP") {
                            if (pole[10] != "") {
                                // The row is first reset to its original colours, which clears any
                                // earlier whole-row tag colour, and then only the assigned cell is
                                // coloured. This relies on the snapshot being ensured above.
                                ObarvyRadekNaPuvodniObarveni(list, radek);
                                // The cell name is the stored column reference plus the 1-based
                                // row number, because grid rows are 0-based. Column "C" with radek
                                // 4 gives "C5".
                                styl = gridDesktop1.Worksheets[list].Cells[pole[10] + (radek + 1)].GetStyle();
                                styl.Color = popisBackgroudStyle.Color;
                                styl.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                                styl.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                                styl.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                                styl.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);
                                styl.SetBorderColor(BorderType.BottomBorder, Color.Silver);
                                styl.SetBorderColor(BorderType.LeftBorder, Color.Silver);
                                styl.SetBorderColor(BorderType.RightBorder, Color.Silver);
                                styl.SetBorderColor(BorderType.TopBorder, Color.Silver);
                                gridDesktop1.Worksheets[list].Cells[pole[10] + (radek + 1)].SetStyle(styl);
                            }
                        } else if (typ == "VV") {
                            if (pole[14] != "") {
                                // For each sheet, pametStartEndRowColVV holds ';'-separated
                                // values, and its first two parts are read as the first and last
                                // column index of the measurement range.
                                pametSl = pametStartEndRowColVV[(int)dr["list"]].ToString().Split(new char[] { ';' });
                                int n = -1;
                                int m = -1;
                                // TryParse writes 0 on failure. So n or m stays -1 only when the
                                // stored part actually reads -1, and only then is the
                                // single-column branch below taken.
                                int.TryParse(pametSl[0].Trim(), out n);
                                int.TryParse(pametSl[1].Trim(), out m);
                                if (n == -1 || m == -1) {
                                    ObarvyRadekNaPuvodniObarveni(list, radek);
                                    styl = gridDesktop1.Worksheets[list].Cells[pole[14] + (radek + 1)].GetStyle();
                                    styl.Color = vykazVymerBackgroudStyle.Color;
                                    styl.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                                    styl.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                                    styl.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                                    styl.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);
                                    styl.SetBorderColor(BorderType.BottomBorder, Color.Silver);
                                    styl.SetBorderColor(BorderType.LeftBorder, Color.Silver);
                                    styl.SetBorderColor(BorderType.RightBorder, Color.Silver);
                                    styl.SetBorderColor(BorderType.TopBorder, Color.Silver);
                                    gridDesktop1.Worksheets[list].Cells[pole[14] + (radek + 1)].SetStyle(styl);
                                } else {
                                    ObarvyRadekNaPuvodniObarveni(list, radek);
                                    // The range is inclusive, and hidden columns are not skipped.
                                    // For example, n 3 and m 5 colour columns 3, 4 and 5 of the
                                    // row.
                                    for (int i = n; i <= m; i++) {
                                        styl = gridDesktop1.Worksheets[list].Cells[radek, i].GetStyle();
                                        styl.Color = vykazVymerBackgroudStyle.Color;
                                        styl.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                                        styl.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                                        styl.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                                        styl.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);
                                        styl.SetBorderColor(BorderType.BottomBorder, Color.Silver);
                                        styl.SetBorderColor(BorderType.LeftBorder, Color.Silver);
                                        styl.SetBorderColor(BorderType.RightBorder, Color.Silver);
                                        styl.SetBorderColor(BorderType.TopBorder, Color.Silver);
                                        gridDesktop1.Worksheets[list].Cells[radek, i].SetStyle(styl);
                                    }
                                }
                            }
                        } else if (typ == "TS") {
                            // Same pattern as "PP", using the technical-specification column at
                            // index 16 and TechSpecBackgroudStyle.
                            if (pole[16] != "") {
                                ObarvyRadekNaPuvodniObarveni(list, radek);
                                styl = gridDesktop1.Worksheets[list].Cells[pole[16] + (radek + 1)].GetStyle();
                                styl.Color = TechSpecBackgroudStyle.Color;
                                styl.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                                styl.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                                styl.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                                styl.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);
                                styl.SetBorderColor(BorderType.BottomBorder, Color.Silver);
                                styl.SetBorderColor(BorderType.LeftBorder, Color.Silver);
                                styl.SetBorderColor(BorderType.RightBorder, Color.Silver);
                                styl.SetBorderColor(BorderType.TopBorder, Color.Silver);
                                gridDesktop1.Worksheets[list].Cells[pole[16] + (radek + 1)].SetStyle(styl);
                            }
                        }
                    }
                }
            }

            // Rebuilds the result once after the whole pass, when chbGridVyslednyExcel is checked.
            if (chbGridVyslednyExcel.Checked) NaplnNovyExcel();
        }

        /// <summary>
        /// Puts back the saved colours of one row. The saved string has one '|'-separated entry per
        /// column index. The first matching record is read, so a snapshot must already exist, or
        /// indexing [0] throws. Visible columns with no entry, where i is at least the number of
        /// parts, are left unchanged.
        /// </summary>
        private void ObarvyRadekNaPuvodniObarveni(int list, int radek) {
            Style styl = null;
            string[] puvObarveni =
                (DtPuvodniObarveniRadku.Select("radek = " + radek + " AND list = " + list))[0]["retezec"].ToString().Split(
                    new char[] { '|' });
            for (int i = 0; i < gridDesktop1.Worksheets[list].ColumnsCount; i++) {
                if (gridDesktop1.Worksheets[list].Columns[i].Hidden == false && puvObarveni.Length > i) {
                    styl = gridDesktop1.Worksheets[list].Cells[radek, i].GetStyle();
                    // "0" is stored for a cell without a colour, and it is restored as white.
                    if (puvObarveni[i] == "0")
                        styl.Color = Color.White;
                    else
                    {
                        // An entry is first tried as a known colour name. Color.FromName gives all
                        // ARGB components zero for an unknown name. When A, B and G are all zero,
                        // the entry is read as a hex colour instead, e.g. "FFCC00" gives
                        // FromHtml("#FFCC00").
                        styl.Color = Color.FromName(puvObarveni[i]);
                        if (styl.Color.A == 0) {
                            if (styl.Color.B == 0) {
                                if (styl.Color.G == 0) {
                                    styl.Color = System.Drawing.ColorTranslator.FromHtml("#" + puvObarveni[i]);
                                }
                            }
                        }
                    }
                    gridDesktop1.Worksheets[list].Cells[radek, i].SetStyle(styl);
                }
            }
        }

        /// <summary>
        /// Tags every row of every selected range on the active sheet as "P". A new map record is
        /// added or an existing one is overwritten, and the row is repainted. Rows.Find with
        /// {sheet, row} relies on the table's primary key being (list, radek) in that order.
        /// Overlapping ranges visit a row twice, but Find prevents a duplicate record.
        /// </summary>
        private void buttonPolozka_Click(object sender, EventArgs e) {
            int acSheet = gridDesktop1.ActiveSheetIndex; //list na kterem jsem se dostal 
            CellRange[] CR = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges();
            foreach (CellRange cr in CR) {
                for (int i = cr.StartRow; i <= cr.EndRow; i++) {
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { acSheet, i });
                    if (dr == null) {
                        DataRow dr1 = DtMapaTypuRadku.NewRow();
                        dr1["list"] = acSheet;
                        dr1["radek"] = i;
                        dr1["typ"] = "P";
                        DtMapaTypuRadku.Rows.Add(dr1);
                    } else
                        dr["typ"] = "P";

                    // Repaints at once with the item colour. The map record is already updated, so
                    // a later Obarvi gives the same result.
                    ObarviRadek(acSheet, i, polozkaBackgroudStyle);
                }
            }

            // Shows the item column-assignment grid and its label, since "P" rows take their
            // fields from those columns.
            dataGridViewObjekt.Visible = false;
            dataGridViewSD.Visible = false;
            dataGridViewPolozka.Visible = true;
            lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniP");
            // Calls the selection handler directly, with null sender and args, so the panels
            // reflect the row just tagged.
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Same flow as the "P" button but tags "PN". It uses the item grid and label, and the
        /// navazujiciPolozka colour.
        /// </summary>
        private void buttonNavazujiciPolozka_Click(object sender, EventArgs e) {
            int acSheet = gridDesktop1.ActiveSheetIndex; //list na kterem jsem se dostal 
            CellRange[] CR = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges();
            foreach (CellRange cr in CR) {
                for (int i = cr.StartRow; i <= cr.EndRow; i++) {
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { acSheet, i });
                    if (dr == null) {
                        DataRow dr1 = DtMapaTypuRadku.NewRow();
                        dr1["list"] = acSheet;
                        dr1["radek"] = i;
                        dr1["typ"] = "PN";
                        DtMapaTypuRadku.Rows.Add(dr1);
                    } else
                        dr["typ"] = "PN";

                    ObarviRadek(acSheet, i, navazujiciPolozkaBackgroudStyle);
                }
            }

            dataGridViewObjekt.Visible = false;
            dataGridViewSD.Visible = false;
            dataGridViewPolozka.Visible = true;
            lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniP");
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Same flow but tags "SD". It shows the SD column grid instead of the item grid.
        /// </summary>
        private void buttonStavebniDil_Click(object sender, EventArgs e) {
            int acSheet = gridDesktop1.ActiveSheetIndex; //list na kterem jsem se dostal 
            CellRange[] CR = gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].GetAllSelectedRanges();
            foreach (CellRange cr in CR) {
                for (int i = cr.StartRow; i <= cr.EndRow; i++) {
                    DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { acSheet, i });
                    if (dr == null) {
                        DataRow dr1 = DtMapaTypuRadku.NewRow();
                        dr1["list"] = acSheet;
                        dr1["radek"] = i;
                        dr1["typ"] = "SD";
                        DtMapaTypuRadku.Rows.Add(dr1);
                    } else
                        dr["typ"] = "SD";

                    ObarviRadek(acSheet, i, stavebniDilBackgroudStyle);
                }
            }

            dataGridViewObjekt.Visible = false;
            dataGridViewSD.Visible = true;
            dataGridViewPolozka.Visible = false;
            lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteniSD");
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Records typRadku for (list, row) only when the template matrix string exactly equals the
        /// row's matrix computed by VratMatriciRadku for that type. A later match for the same row
        /// overwrites the earlier type. Nothing is painted here; the caller repaints afterwards.
        /// </summary>
        private void ulozDataZAutomatuSablona(string strMatrice, string typRadku, int list, int row) {
            //strMatrice->matrice podle sablon, list pro ktery list chci data
            if (strMatrice == VratMatriciRadku(list, row, typRadku, true)) {
                //pokud je vsechno vporadku
                DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { list, row });
                if (dr == null) {
                    DataRow dr1 = DtMapaTypuRadku.NewRow();
                    dr1["list"] = list;
                    dr1["radek"] = row;
                    dr1["typ"] = typRadku;
                    DtMapaTypuRadku.Rows.Add(dr1);
                } else
                    dr["typ"] = typRadku;
            }
        }

        /// <summary>
        /// Tries every template of every type on rows 0 to pametMaxRadek[list], inclusive. Types
        /// are tried in a fixed order, and each match overwrites the previous one, so the last
        /// matching type in that order wins. For example, a row matching both a "P" and a "PP"
        /// template ends up as "PP". The sheet is then repainted with Obarvi.
        /// </summary>
        private void DooznacAutomatickySablona(int list) {
            //jen konkretni list
            if (gridDesktop1.Worksheets[list] != null) {
                for (int radek = 0; radek <= (int)pametMaxRadek[list]; radek++) {
                    //objekt
                    foreach (string objekt in MatriceObjekt) {
                        ulozDataZAutomatuSablona(objekt, "O", list, radek);
                    }
                    foreach (string objekt1 in MatriceObjekt1) {
                        ulozDataZAutomatuSablona(objekt1, "O1", list, radek);
                    }
                    foreach (string objekt2 in MatriceObjekt2) {
                        ulozDataZAutomatuSablona(objekt2, "O2", list, radek);
                    }
                    foreach (string objekt3 in MatriceObjekt3) {
                        ulozDataZAutomatuSablona(objekt3, "O3", list, radek);
                    }
                    foreach (string objekt4 in MatriceObjekt4) {
                        ulozDataZAutomatuSablona(objekt4, "O4", list, radek);
                    }
                    //stavebni dil
                    foreach (string SD in MatriceStavebniDil) {
                        ulozDataZAutomatuSablona(SD, "SD", list, radek);
                    }
                    //polozka
                    foreach (string polozka in MatricePolozka) {
                        ulozDataZAutomatuSablona(polozka, "P", list, radek);
                    }
                    //navazujici polozka
                    foreach (string PN in MatriceNavazujiciPolozka) {
                        ulozDataZAutomatuSablona(PN, "PN", list, radek);
                    }
                    //popis
                    foreach (string PP in MatricePopisPol) {
                        ulozDataZAutomatuSablona(PP, "PP", list, radek);
                    }
                    //vykaz vymer
                    foreach (string VV in MatriceVykazVymer) {
                        ulozDataZAutomatuSablona(VV, "VV", list, radek);
                    }
                    //technicka specifikace TS
                    foreach (string TS in MatriceTechSpecifikace) {
                        ulozDataZAutomatuSablona(TS, "TS", list, radek);
                    }
                }
                // One repaint per sheet after all rows are tagged, instead of one per match.
                Obarvi(list);
            }
        }

        /// <summary>
        /// Runs the automatic tagging on a new thread through ObecnyThread.
        /// threadAutomatickeDooznacovani does the work and VlaknoHotovo handles completion.
        /// Meanwhile a modal, indeterminate ProgressWindow is shown and handed to
        /// DoSomeWorkZalozHarm on the thread pool. th_end is reset to false before the thread
        /// starts. The grid is hidden for the whole run.
        /// </summary>
        private void buttonDooznacitAutomaticky_Click(object sender, EventArgs e) {
            gridDesktop1.Visible = false;
            // The "ASPE" call-context value is read on the UI thread and passed to ObecnyThread
            // explicitly.
            object Identifikator = CallContext.GetData("ASPE");
            th_end = false;
            ObecnyThread m_obtAutomatOznDokument = new ObecnyThread(Identifikator);
            m_obtAutomatOznDokument.OnOperaceProved += threadAutomatickeDooznacovani;
            m_obtAutomatOznDokument.OnOperaceHotova += this.VlaknoHotovo;
            Thread t = new Thread(m_obtAutomatOznDokument.Starter);
            string culture = SdileneObjekty.VratAktualniCulture();
            // A new thread uses the system culture by default, so the application's culture is set
            // on it before Start.
            t.CurrentCulture = new System.Globalization.CultureInfo(culture);
            t.CurrentUICulture = new System.Globalization.CultureInfo(culture);
            t.Start();
            ProgressWindow pw = new ProgressWindow();
            hlaska_progressu = StringResource.GetString("strUIProbihaDooznacovaniRadku");
            pw.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(DoSomeWorkZalozHarm, pw);
            // ShowDialog blocks this handler until the progress window closes, so the grid becomes
            // visible again only after that.
            pw.ShowDialog((IWin32Window)this);
            gridDesktop1.Visible = true;
        }

        /// <summary>
        /// Removes one tag type everywhere. The type is taken from the row of the focused cell on
        /// the active sheet; if that row is untagged, nothing happens. In every ticked sheet, each
        /// row tagged with that same trimmed type gets its original colours back and its map record
        /// deleted. Obarvi then repaints the tags that remain on that sheet. Unticked sheets are
        /// skipped entirely.
        /// </summary>
        private void buttonZrusitVybranaOznaceni_Click(object sender, EventArgs e) {
            int indexSesitu = -1;
            Style styl = null;
            DataRow dr = DtMapaTypuRadku.Rows.Find(new object[] { gridDesktop1.ActiveSheetIndex, getSelectedCellRow() });
            if (dr == null)
                return;
            string vybranyTyp = dr["typ"].ToString().Trim();
            foreach (DataRow drSesit in ((DataTable)dataGridViewSesity.DataSource).Rows) {
                // The counter follows the sheet list's rows, so the list's row order must match
                // the sheet indexes, as it does elsewhere in this class.
                indexSesitu++;
                if (Convert.ToBoolean(drSesit["check"]))
                {
                    for (int i2 = 0; i2 <= (int)pametMaxRadek[indexSesitu]; i2++) {
                        dr = DtMapaTypuRadku.Rows.Find(new object[] { indexSesitu, i2 });
                        if (dr != null) {
                            if (dr["typ"].ToString().Trim() != vybranyTyp)
                                continue;
                            // Reads the first snapshot record for the row. The coloring methods
                            // create it on the first repaint, and it restores the colours in the
                            // same way as ObarvyRadekNaPuvodniObarveni.
                            string[] puvObarveni =
                                DtPuvodniObarveniRadku.Select("radek = " + i2 + " AND list = " + indexSesitu)[0]["retezec"].ToString().Split(
                                    new char[] { '|' });
                            for (int i = 0; i < gridDesktop1.Worksheets[indexSesitu].ColumnsCount; i++) {
                                if (gridDesktop1.Worksheets[indexSesitu].Columns[i].Hidden == false && puvObarveni.Length > i) {
                                    styl = gridDesktop1.Worksheets[indexSesitu].Cells[i2, i].GetStyle();
                                    if (puvObarveni[i] == "0")
                                        styl.Color = Color.White;
                                    else {
                                        styl.Color = Color.FromName(puvObarveni[i]);
                                        if (styl.Color.A == 0) {
                                            if (styl.Color.B == 0) {
                                                if (styl.Color.G == 0) {
                                                    styl.Color = System.Drawing.ColorTranslator.FromHtml("#" + puvObarveni[i]);
                                                }
                                            }
                                        }
                                    }
                                    gridDesktop1.Worksheets[indexSesitu].Cells[i2, i].SetStyle(styl);
                                }
                            }
                            // For a record that was already committed, Delete only marks it as
                            // Deleted.
                            dr.Delete();
                        }
                        // AcceptChanges removes Deleted records from the table. Without this,
                        // Obarvi's loop over DtMapaTypuRadku.Rows would read a Deleted record and
                        // throw.
                        DtMapaTypuRadku.AcceptChanges();
                    }
                }
                else
                    continue;
                // Repaints that sheet, because other tagged rows may still need their colours. For
                // example, field-level rows are repainted from their original colours.
                Obarvi(indexSesitu);
            }
            // Refreshes the panels for the current selection once all ticked sheets have been
            // handled.
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Column index of the focused cell on the active sheet.
        /// </summary>
        private int getSelectedCellColumn() {
            return gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].FocusedCellLocation.Column;
        }

        /// <summary>
        /// Row index of the focused cell on the active sheet, used to choose which tag type is
        /// removed.
        /// </summary>
        private int getSelectedCellRow() {
            return gridDesktop1.Worksheets[gridDesktop1.ActiveSheetIndex].FocusedCellLocation.Row;
        }

        /// <summary>
        /// Ignored while a workbook is loading. Otherwise it selects the sheet's row in the sheet
        /// list, loads that sheet's column assignments and refreshes the panels.
        /// </summary>
        private void gridDesktop1_SelectedSheetIndexChanged(object sender, EventArgs e) {
            if (probihaNacitaniExcelu) return;
            // The SelectionChanged handler is detached around the programmatic selection so that
            // this change does not run dataGridViewSesity_SelectionChanged. It is re-attached
            // right after.
            dataGridViewSesity.SelectionChanged -= this.dataGridViewSesity_SelectionChanged;
            dataGridViewSesity.Rows[gridDesktop1.ActiveSheetIndex].Selected = true;
            dataGridViewSesity.SelectionChanged += this.dataGridViewSesity_SelectionChanged;
            NastavSloupceSesitu();
            gridDesktop1_SelectedCellRangeChanged(null, null);
        }

        /// <summary>
        /// Fills the three column-assignment grids for the active sheet from its ';'-separated
        /// stored strings: two object columns, two SD columns and twenty item columns. Column 1 of
        /// each grid row shows the stored reference. Column 2 shows the delete icon when a column
        /// is assigned and a blank image when it is not. Each stored string must split into at
        /// least that many parts, or indexing throws.
        /// </summary>
        private void NastavSloupceSesitu() {
            #region START - objekt

            string[] pole = pametSloupceObjekt[gridDesktop1.ActiveSheetIndex].ToString().Split(new char[] { ';' });
            dataGridViewObjekt.Rows[0].Cells[1].Value = pole[0].ToString();
            dataGridViewObjekt.Rows[1].Cells[1].Value = pole[1].ToString();

            if (pole[0].ToString() != "") {
                dataGridViewObjekt.Rows[0].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;
            } else {
                // An empty 25×25 bitmap is used instead of the icon so the image cell shows
                // nothing for an unassigned column.
                dataGridViewObjekt.Rows[0].Cells[2].Value = new Bitmap(25, 25);
            }
            if (pole[1].ToString() != "") {
                dataGridViewObjekt.Rows[1].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;
            } else {
                dataGridViewObjekt.Rows[1].Cells[2].Value = new Bitmap(25, 25);
            }

            #endregion

            #region STAVEBNI DIL

            // Same two-entry layout as the object section.
            pole = pametSloupceSD[gridDesktop1.ActiveSheetIndex].ToString().Split(new char[] { ';' });
            dataGridViewSD.Rows[0].Cells[1].Value = pole[0].ToString();
            dataGridViewSD.Rows[1].Cells[1].Value = pole[1].ToString();

            if (pole[0].ToString() != "") {
                dataGridViewSD.Rows[0].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;
            } else {
                dataGridViewSD.Rows[0].Cells[2].Value = new Bitmap(25, 25);
            }
            if (pole[1].ToString() != "") {
                dataGridViewSD.Rows[1].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;
            } else {
                dataGridViewSD.Rows[1].Cells[2].Value = new Bitmap(25, 25);
            }

            #endregion

            #region POLOZKA

            // The item string holds twenty entries. Indexes 10, 14 and 16 are the same ones Obarvi
            // reads for "PP", "VV" and "TS".
            pole = pametSloupcePolozka[gridDesktop1.ActiveSheetIndex].ToString().Split(new char[] { ';' });
            dataGridViewPolozka.Rows[0].Cells[1].Value = pole[0].ToString();
            dataGridViewPolozka.Rows[1].Cells[1].Value = pole[1].ToString();
            dataGridViewPolozka.Rows[2].Cells[1].Value = pole[2].ToString();
            dataGridViewPolozka.Rows[3].Cells[1].Value = pole[3].ToString();
            dataGridViewPolozka.Rows[4].Cells[1].Value = pole[4].ToString();
            dataGridViewPolozka.Rows[5].Cells[1].Value = pole[5].ToString();
            dataGridViewPolozka.Rows[6].Cells[1].Value = pole[6].ToString();
            dataGridViewPolozka.Rows[7].Cells[1].Value = pole[7].ToString();
            dataGridViewPolozka.Rows[8].Cells[1].Value = pole[8].ToString();
            dataGridViewPolozka.Rows[9].Cells[1].Value = pole[9].ToString();
            dataGridViewPolozka.Rows[10].Cells[1].Value = pole[10].ToString();
            dataGridViewPolozka.Rows[11].Cells[1].Value = pole[11].ToString();
            dataGridViewPolozka.Rows[12].Cells[1].Value = pole[12].ToString();
            dataGridViewPolozka.Rows[13].Cells[1].Value = pole[13].ToString();
            dataGridViewPolozka.Rows[14].Cells[1].Value = pole[14].ToString();
            dataGridViewPolozka.Rows[15].Cells[1].Value = pole[15].ToString();
            dataGridViewPolozka.Rows[16].Cells[1].Value = pole[16].ToString();
            dataGridViewPolozka.Rows[17].Cells[1].Value = pole[17].ToString();
            dataGridViewPolozka.Rows[18].Cells[1].Value = pole[18].ToString();
            dataGridViewPolozka.Rows[19].Cells[1].Value = pole[19].ToString();

            // The delete icon follows each of the twenty item entries, as in the two sections
            // above.
            for (int i = 0; i <= 19; i++) {
                if (pole[i].ToString() != "")
                {
                    dataGridViewPolozka.Rows[i].Cells[2].Value = AspeClient.modulAspe.Properties.Resources.smazat;
                }
                else
                {
                    dataGridViewPolozka.Rows[i].Cells[2].Value = new Bitmap(25, 25);
                }
            }

            #endregion
        }

    }

}
