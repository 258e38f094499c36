/*
 * Validates the sheets ticked in dataGridViewSesity against the row-type map DtMapaTypuRadku and
 * the per-sheet column settings. When importZBV is set, it also builds linked tables of objects,
 * SD rows and items from the mapped rows. Every problem found is appended to dtKontrola and sets
 * nalezenaKritickaChyba or nalezenoVarovani. A first pass checks that mark columns are set and
 * filled, and warns about unmapped rows that hold visible data. A second pass walks the mapped
 * rows in sheet and row order as a state machine: it checks each row type against its predecessor
 * while building nested object paths, SD rows and item rows.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using UtilityLibrary;
using Aspose.Cells;
using System.Drawing.Printing;
using Aldemex.Dms.Shared;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using Excel = Microsoft.Office.Interop.Excel;
using GemBox.Spreadsheet;
using System.Security.Cryptography;
using System.Data.SqlClient;
using ICSharpCode.SharpZipLib.Zip;
using static System.Windows.Forms.TreeListView;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1TrueDBGrid.Util;
using C1.Win.C1Command;
using AspeSdilene;
using AspeClient.SdileneCtrls;
using System.Windows.Forms.VisualStyles;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeBaseForm
    {

        /// <summary>
        /// Needs dtKontrola to have at least six columns. DtMapaTypuRadku must hold rows with list
        /// (sheet index), radek (0-based row) and typ. Nothing here clears dtKontrola or resets the
        /// two flags, which are only ever set to true, so results add to whatever is already there.
        /// The three ZBV tables, by contrast, are recreated on every call, so their earlier
        /// contents are dropped.
        /// </summary>
        private void zkontrolujProImport()
        {
            // Sheet index taken from row position. It starts at -1 and is incremented before any
            // use, so the first DataSource row is sheet 0. The same index addresses
            // gridDesktop1.Worksheets and every pamet* collection, so those must list sheets in
            // the same order as this table.
            int list = -1;

            // Runs before any worksheet cell is read by the checks below.
            this.NaplnNovyExcel();

            foreach (DataRow dr in ((DataTable)dataGridViewSesity.DataSource).Rows)
            {
                list++;
                // Only ticked sheets are checked in this pass. The cast requires the check field
                // to hold a bool in every row; a DBNull value cannot be cast and would throw.
                if ((bool)dr["check"])
                {
                    // Sheet-level check: if any row on this sheet is mapped to an object type, the
                    // object mark column must be set. That is field 0 of the sheet's
                    // pametSloupceObjekt string; field 1 holds the name column. One missing
                    // setting yields one error for the whole sheet, not one per row.
                    if (DtMapaTypuRadku.Select("(typ = 'O' OR typ = 'O1' OR typ = 'O2' OR typ = 'O3' OR typ = 'O4') AND list = " + list).Length > 0)
                    {
                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == "")
                        {
                            // Missing column settings are critical, so the critical flag is raised
                            // as well as the entry being added.
                            nalezenaKritickaChyba = true;
                            DataRow drKontrola = dtKontrola.NewRow();
                            // Sheet-level entries use code 2 and row 0, since no single row is at
                            // fault. Row-level entries below use code 3 with the 1-based row;
                            // unmapped-row warnings use code 0.
                            drKontrola[0] = 2;
                            drKontrola[1] = list;
                            drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                            drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                            drKontrola[4] = 0;
                            drKontrola[5] = StringResource.GetString("strUIKontrolaChybiSloupecZnackaObjektu");
                            dtKontrola.Rows.Add(drKontrola);
                        }
                    }
                    // Same rule for SD rows, using field 0 of pametSloupceSD as the SD mark
                    // column.
                    if (DtMapaTypuRadku.Select("typ = 'SD' AND list = " + list).Length > 0)
                    {
                        if (this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() == "")
                        {
                            nalezenaKritickaChyba = true;
                            DataRow drKontrola = dtKontrola.NewRow();
                            drKontrola[0] = 2;
                            drKontrola[1] = list;
                            drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                            drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                            drKontrola[4] = 0;
                            drKontrola[5] = StringResource.GetString("strUIKontrolaChybiSloupecZnackaSD");
                            dtKontrola.Rows.Add(drKontrola);
                        }
                    }
                    // Item rows use field 1 of pametSloupcePolozka as their mark column; field 0
                    // of that string is the order-number column read later for P rows. The types
                    // tested here are P and NP, while the per-row check below tests P and PN.
                    if (DtMapaTypuRadku.Select("(typ = 'P' OR typ = 'NP') AND list = " + list).Length > 0)
                    {
                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[1].ToString().Trim() == "")
                        {
                            nalezenaKritickaChyba = true;
                            DataRow drKontrola = dtKontrola.NewRow();
                            drKontrola[0] = 2;
                            drKontrola[1] = list;
                            drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                            drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                            drKontrola[4] = 0;
                            drKontrola[5] = StringResource.GetString("strUIKontrolaChybiSloupecZnackaP");
                            dtKontrola.Rows.Add(drKontrola);
                        }
                    }

                    // Walks every row up to and including pametMaxRadek for this sheet, which is a
                    // 0-based index. For example, a value of 9 checks rows 0 to 9, which the user
                    // sees as rows 1 to 10.
                    for (int row = 0; row <= (int)this.pametMaxRadek[list]; row++)
                    {
                        // Mapped rows get a mark check for their type. Unmapped rows go to the
                        // else branch, which only looks for stray content.
                        if (DtMapaTypuRadku.Select("radek = " + row + " AND list = " + list).Length > 0)
                        {
                            // Only the first map row for this sheet and row is used. Any type
                            // whose first letter is O (so O and O1 to O4) needs a mark. The check
                            // is skipped when the mark column is not set, because the sheet-level
                            // error above already covers that case.
                            if (DtMapaTypuRadku.Select("radek = " + row + " AND list = " + list)[0]["typ"].ToString().Trim().Substring(0, 1) == "O" && this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() != "")
                            {
                                // Cells are addressed by name: the column letters from the setting
                                // plus the 1-based row. With mark column C and row index 4, the
                                // cell is C5. A cell that is null or only whitespace counts as
                                // missing.
                                if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (row + 1)].Value == null || this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (row + 1)].Value.ToString().Trim() == "")
                                {
                                    nalezenaKritickaChyba = true;
                                    DataRow drKontrola = dtKontrola.NewRow();
                                    // Row-level entries store row + 1 so the number matches what
                                    // the user sees in the sheet.
                                    drKontrola[0] = 3;
                                    drKontrola[1] = list;
                                    drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                                    drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                                    drKontrola[4] = row + 1;
                                    drKontrola[5] = StringResource.GetString("strUIKontrolaChybiZnackaObjektu");
                                    dtKontrola.Rows.Add(drKontrola);
                                }
                            }

                            // SD rows need a non-blank value in the SD mark column, read the same
                            // way as the object mark above.
                            if (DtMapaTypuRadku.Select("radek = " + row + " AND list = " + list)[0]["typ"].ToString().Trim() == "SD" && this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() != "")
                            {
                                if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() + (row + 1)].Value == null || this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() + (row + 1)].Value.ToString().Trim() == "")
                                {
                                    nalezenaKritickaChyba = true;
                                    DataRow drKontrola = dtKontrola.NewRow();
                                    drKontrola[0] = 3;
                                    drKontrola[1] = list;
                                    drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                                    drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                                    drKontrola[4] = row + 1;
                                    drKontrola[5] = StringResource.GetString("strUIKontrolaChybiZnackaSD");
                                    dtKontrola.Rows.Add(drKontrola);
                                }
                            }

                            // For P or PN rows the whole test sits in one condition. The error is
                            // raised only when the item mark column is set and the cell in it is
                            // null or blank.
                            if ((DtMapaTypuRadku.Select("radek = " + row + " AND list = " + list)[0]["typ"].ToString().Trim() == "P" || DtMapaTypuRadku.Select("radek = " + row + " AND list = " + list)[0]["typ"].ToString().Trim() == "PN") && this.pametSloupcePolozka[list].ToString().Trim().Split(';')[1].ToString().Trim() != "" && (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[1].ToString().Trim() + (row + 1)].Value == null || this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[1].ToString().Trim() + (row + 1)].Value.ToString().Trim() == ""))
                            {
                                nalezenaKritickaChyba = true;
                                DataRow drKontrola = dtKontrola.NewRow();
                                drKontrola[0] = 3;
                                drKontrola[1] = list;
                                drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                                drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                                drKontrola[4] = row + 1;
                                drKontrola[5] = StringResource.GetString("strUIKontrolaChybiZnackaP");
                                dtKontrola.Rows.Add(drKontrola);
                            }
                        }
                        else
                        {
                            // Unmapped row: scans columns 0 to ColumnsCount - 1 with the 0-based
                            // row and column indexer. This addresses the same cells as the 1-based
                            // names used above.
                            for (int col = 0; col < this.gridDesktop1.Worksheets[list].ColumnsCount; col++)
                            {
                                // Hidden columns are skipped, so content the user cannot see
                                // produces no warning.
                                if (!this.gridDesktop1.Worksheets[list].Columns[col].Hidden)
                                {
                                    // A cell counts as filled when it is non-null and not blank
                                    // after trimming.
                                    if (this.gridDesktop1.Worksheets[list].Cells[row, col].Value != null && this.gridDesktop1.Worksheets[list].Cells[row, col].Value.ToString().Trim() != "")
                                    {
                                        // This is only a warning: unmapped rows with data are
                                        // reported but do not set nalezenaKritickaChyba.
                                        nalezenoVarovani = true;
                                        DataRow drKontrola = dtKontrola.NewRow();
                                        drKontrola[0] = 0;
                                        drKontrola[1] = list;
                                        drKontrola[2] = StringResource.GetString("strUIKontrolaVarovani");
                                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                                        drKontrola[4] = row + 1;
                                        drKontrola[5] = StringResource.GetString("strUIKontrolaChybiPrirazeniRadku");
                                        dtKontrola.Rows.Add(drKontrola);
                                        // Stops at the first visible non-blank cell, so each
                                        // unmapped row gives at most one warning, however many
                                        // cells it fills.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //Datasource z vybranych listu
            int pos = 0;
            // Builds a DataTable filter that limits the second pass to ticked sheets. The tick is
            // read here from grid cell 1 of each row, not from the check field used in the first
            // pass.
            string vyber = "";
            // Grid row position is taken as the sheet index, matching the counter used in the
            // first pass.
            foreach (DataGridViewRow vyberL in dataGridViewSesity.Rows)
            {
                if ((bool)vyberL.Cells[1].Value)
                {
                    // Each ticked sheet adds one clause with a trailing " OR ". With sheets 0 and
                    // 2 ticked, the text before trimming is "list = '0' OR list = '2' OR ".
                    vyber += "list = '" + pos + "' OR ";
                }

                pos++;
            }
            if (vyber != "")
            {
                // Removes the last four characters, the trailing " OR ", which leaves "list = '0'
                // OR list = '2'" in the example above. When no sheet is ticked, the filter stays
                // empty and is passed to Select unchanged.
                vyber = vyber.Substring(0, vyber.Length - 4);
            }


            //------------------------
            //TABULKA ZBV
            //------------------------
            dtObjektyZBV = new DataTable();
            // One row per object. Each object first gets a provisional row holding only znacka,
            // nazev, uroven and islast = false. When the object is finalized, that row is replaced
            // by one with kod, the full cesta path and islast = true. Objects that turn out to
            // have children keep their provisional row.
            dtObjektyZBV.Columns.Add("kod", typeof(Int32));
            dtObjektyZBV.Columns.Add("cesta", typeof(string));
            dtObjektyZBV.Columns.Add("znacka", typeof(string));
            dtObjektyZBV.Columns.Add("nazev", typeof(string));
            dtObjektyZBV.Columns.Add("uroven", typeof(Int32));
            dtObjektyZBV.Columns.Add("islast", typeof(bool));

            // One row per SD row, linked to its object through kodObjekt, which is the kod of the
            // object finalized most recently.
            dtSDZBV = new DataTable();
            dtSDZBV.Columns.Add("kodObjekt", typeof(Int32));
            dtSDZBV.Columns.Add("kodSD", typeof(Int32));
            dtSDZBV.Columns.Add("znacka", typeof(string));
            dtSDZBV.Columns.Add("nazev", typeof(string));

            // One row per P row, linked through kodSD to the SD row counted most recently. PP, VV
            // and TS rows that follow a P append text to that item's doplnujici_popis, vyraz and
            // specifikace.
            dtPolozkyZBV = new DataTable();
            dtPolozkyZBV.Columns.Add("kodSD", typeof(Int32));
            dtPolozkyZBV.Columns.Add("znacka", typeof(string));
            dtPolozkyZBV.Columns.Add("varianta", typeof(string));
            dtPolozkyZBV.Columns.Add("nazev", typeof(string));
            dtPolozkyZBV.Columns.Add("por_cislo", typeof(Int32));
            dtPolozkyZBV.Columns.Add("mnozstvi", typeof(decimal));
            dtPolozkyZBV.Columns.Add("mj", typeof(string));
            dtPolozkyZBV.Columns.Add("nakl_cena", typeof(decimal));
            dtPolozkyZBV.Columns.Add("procento", typeof(decimal));
            dtPolozkyZBV.Columns.Add("jedn_cena", typeof(decimal));
            dtPolozkyZBV.Columns.Add("popis_anglicky", typeof(string));
            dtPolozkyZBV.Columns.Add("doplnujici_popis", typeof(string));
            dtPolozkyZBV.Columns.Add("doplnujici_popis_anglcky", typeof(string));
            dtPolozkyZBV.Columns.Add("jedn_hmot", typeof(decimal));
            dtPolozkyZBV.Columns.Add("jedn_hmot2", typeof(decimal));
            dtPolozkyZBV.Columns.Add("vyraz", typeof(string));
            dtPolozkyZBV.Columns.Add("vyraz2", typeof(string));
            dtPolozkyZBV.Columns.Add("specifikace", typeof(string));
            dtPolozkyZBV.Columns.Add("cenova_soustava", typeof(string));

            // Running counters. kodObjekt grows only when an object is finalized, and kodSD grows
            // at every SD row when importZBV is on. Codes therefore start at 1 and follow the
            // order of finalization and of SD rows.
            int kodObjekt = 0;
            int kodSD = 0;

            // Level of the most recent object row, 0 to 4. The value 5 means no object row has
            // been seen yet, which the checks below treat as missing parent objects.
            int aktualniUroven = 5;
            // Level written into the finalized object row; it is set whenever an object row is
            // read with importZBV on.
            int urovenObjektu = 0;
            // What the last structural row was: -1 nothing yet, 0 an object row, 1 an SD row, 2 a
            // P row, 4 a P row with a value in item field 18 or 19, 3 a PN row. P, PN, PP, VV and
            // TS rows are checked against this value.
            int predchoziStav = -1;
            // Mark path for each object level, with parts joined by "×". A level's path is built
            // from the path one level up, so marks A, B and C at levels 0, 1 and 2 give cestaO2 =
            // "A×B×C". Deeper paths are not cleared when a shallower object starts; they are
            // overwritten when a new object of that depth arrives.
            string cestaO0 = "";
            string cestaO1 = "";
            string cestaO2 = "";
            string cestaO3 = "";
            string cestaO4 = "";

            // Mark and name of the current object. They are overwritten only when the row's cell
            // is non-blank, so an object row with an empty mark or name cell inherits the values
            // of the previous object.
            string objektZNACKA = "";
            string objektNAZEV = "";

            // Becomes true once an SD row has finalized the current object, so the SD row can use
            // that object's kod. It stops the next object row, or the final step after the loop,
            // from finalizing the same object a second time.
            bool addLastRow = false;
            // Set by each P row so that the first following PP, VV or TS row replaces what the P
            // row stored in the matching text column, instead of appending to it.
            bool docasnyPopis = false;
            bool docasnyVyraz = false;
            bool docasnySpec = false;

            // The item row created most recently. It stays in dtPolozkyZBV after being added, so
            // later PP, VV and TS rows edit the stored row directly. It remains null until the
            // first P row is processed with importZBV on.
            DataRow currentRowPol = null;

            // Second pass over the mapped rows of the selected sheets, sorted by sheet and then by
            // row. The state variables above are not reset between sheets, so objects and items
            // left open at the end of one sheet carry over into the first rows of the next.
            foreach (DataRow drT in DtMapaTypuRadku.Select(vyber, "list ASC, radek ASC"))
            {
                // The sheet index variable from the first pass is reused here for the current map
                // row's sheet.
                list = Convert.ToInt32(drT["list"]);
                // radek is 0-based, matching the 0-based row indexer used by the VV range below.
                int radek = Convert.ToInt32(drT["radek"]);
                // 1-based row number as text, used by the PP, VV and TS sections to form A1-style
                // cell names.
                string radekS = (Convert.ToInt32(drT["radek"]) + 1).ToString();
                string typ = drT["typ"].ToString().Trim();

                #region "O0"
                // Top-level object row. No order check is made here, since level 0 may follow
                // anything.
                if (typ == "O")
                {
                    // Only table building depends on importZBV; the state updates and all order
                    // checks run either way. Because a level-0 object cannot be anyone's child,
                    // any open object that no SD row has finalized is finalized here, whatever its
                    // level.
                    if (importZBV)
                    {
                        //Uložení objektu předchozího
                        if (!addLastRow && aktualniUroven != 5)
                        {
                            // Finalizing gives the object the next code, drops its provisional row
                            // and adds a complete row in its place. Example: after rows O A, O1 B,
                            // O C with no SD rows, B is finalized here with kod 1, cesta "A×B" and
                            // uroven 1. A keeps its provisional row, because the O1 row did not
                            // finalize it.
                            kodObjekt++;
                            if (dtObjektyZBV.Rows.Count > 0)
                            {
                                // The last row is the open object's provisional row, because each
                                // object row adds its provisional row last and SD or item rows
                                // write to other tables.
                                dtObjektyZBV.Rows.RemoveAt(dtObjektyZBV.Rows.Count - 1);
                            }

                            DataRow newObjektDR = dtObjektyZBV.NewRow();

                            newObjektDR["kod"] = kodObjekt.ToString();

                            // The path is chosen by the open object's level, so the finalized row
                            // carries the full path down to that object.
                            if (aktualniUroven == 0)
                            {
                                newObjektDR["cesta"] = cestaO0;
                            }
                            else if (aktualniUroven == 1)
                            {
                                newObjektDR["cesta"] = cestaO1;
                            }
                            else if (aktualniUroven == 2)
                            {
                                newObjektDR["cesta"] = cestaO2;
                            }
                            else if (aktualniUroven == 3)
                            {
                                newObjektDR["cesta"] = cestaO3;
                            }
                            else if (aktualniUroven == 4)
                            {
                                newObjektDR["cesta"] = cestaO4;
                            }

                            newObjektDR["znacka"] = objektZNACKA;
                            newObjektDR["nazev"] = objektNAZEV;
                            newObjektDR["uroven"] = urovenObjektu;
                            // islast = true marks rows that were finalized; provisional rows left
                            // behind for parent objects keep false.
                            newObjektDR["islast"] = true;

                            dtObjektyZBV.Rows.Add(newObjektDR);
                        }

                        // A new object starts out unfinalized, whether or not the previous one was
                        // finalized by an SD row.
                        addLastRow = false;

                        //---------------------
                        //Začátek nového objektu

                        urovenObjektu = 0;

                        // Reads the mark only when the mark column is set and the cell is
                        // non-blank. Otherwise objektZNACKA and cestaO0 keep their previous
                        // values.
                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            // Marks longer than 15 characters are cut to their first 15, then
                            // trimmed again in case the cut ends on a space.
                            if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length > 15)
                            {
                                objektZNACKA = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(0, 15).Trim();
                            }
                            else
                            {
                                objektZNACKA = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }

                            // When mark and name share one column, the cell is read as mark, dash,
                            // name: "X12 - Walls" yields the mark "X12". The split happens after
                            // the 15-character cut, so a dash beyond that point is not found and
                            // the cut text is kept as the mark.
                            if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (objektZNACKA.IndexOf('-') != -1)
                                {
                                    objektZNACKA = objektZNACKA.Substring(0, objektZNACKA.IndexOf('-')).Trim();
                                }
                            }

                            // A top-level object starts a fresh path made of its mark alone.
                            cestaO0 = objektZNACKA;
                        }

                        // The name column is read under the same rule: it must be set and
                        // non-blank, or the previous name is kept.
                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') != -1)
                                {
                                    // Takes everything after the first dash of the full cell,
                                    // trimmed. For "X12 - Walls" the length is 11 and the dash is
                                    // at 4, so the substring starts at 5 with length 11 - 4 - 1 =
                                    // 6, giving " Walls", which trims to "Walls".
                                    objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') + 1, this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length - this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') - 1).Trim();
                                }
                                else
                                {
                                    // Shared column without a dash: the whole cell becomes the
                                    // name, and the mark step above kept the whole (possibly cut)
                                    // text as the mark too.
                                    objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                                }
                            }
                            else
                            {
                                objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }
                        }

                        // Provisional row for the new object, without kod or cesta. It is replaced
                        // when this object is finalized, or stays as it is if a child object
                        // follows first.
                        DataRow newObjektAktualDR = dtObjektyZBV.NewRow();
                        newObjektAktualDR["znacka"] = objektZNACKA;
                        newObjektAktualDR["nazev"] = objektNAZEV;
                        newObjektAktualDR["uroven"] = 0;
                        newObjektAktualDR["islast"] = false;

                        dtObjektyZBV.Rows.Add(newObjektAktualDR);
                    }

                    // Level and state are updated even when importZBV is off, so the order checks
                    // for later rows work in both modes.
                    aktualniUroven = 0;
                    predchoziStav = 0;

                    //konec nového objektu
                    //----------------
                }
                #endregion

                #region "O1"
                // Level-1 object row; it must follow an object of some level.
                if (typ == "O1")
                {
                    // No object seen yet. The entry uses code 0 with the error label, and
                    // processing carries on so later rows are still checked.
                    if (aktualniUroven == 5)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaO1Chybi1urovenO");
                        dtKontrola.Rows.Add(drKontrola);
                    }

                    // The previous object is finalized only if it is at level 1 or deeper. A
                    // level-0 object directly before this one is its parent, so it keeps its
                    // provisional row and never gets a kod. The same pattern repeats at every
                    // deeper level.
                    if (importZBV)
                    {
                        //Uložení objektu předchozího
                        if (!addLastRow && aktualniUroven != 5 && aktualniUroven != 0)
                        {
                            kodObjekt++;
                            if (dtObjektyZBV.Rows.Count > 0)
                            {
                                dtObjektyZBV.Rows.RemoveAt(dtObjektyZBV.Rows.Count - 1);
                            }

                            DataRow newObjektDR = dtObjektyZBV.NewRow();

                            newObjektDR["kod"] = kodObjekt.ToString();

                            if (aktualniUroven == 0)
                            {
                                newObjektDR["cesta"] = cestaO0;
                            }
                            else if (aktualniUroven == 1)
                            {
                                newObjektDR["cesta"] = cestaO1;
                            }
                            else if (aktualniUroven == 2)
                            {
                                newObjektDR["cesta"] = cestaO2;
                            }
                            else if (aktualniUroven == 3)
                            {
                                newObjektDR["cesta"] = cestaO3;
                            }
                            else if (aktualniUroven == 4)
                            {
                                newObjektDR["cesta"] = cestaO4;
                            }

                            newObjektDR["znacka"] = objektZNACKA;
                            newObjektDR["nazev"] = objektNAZEV;
                            newObjektDR["uroven"] = urovenObjektu;
                            newObjektDR["islast"] = true;

                            dtObjektyZBV.Rows.Add(newObjektDR);
                        }

                        addLastRow = false;

                        // Set before the cells are read, so it holds this object's level when the
                        // object is later finalized.
                        urovenObjektu = 1;

                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length > 15)
                            {
                                objektZNACKA = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(0, 15).Trim();
                            }
                            else
                            {
                                objektZNACKA = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }

                            if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (objektZNACKA.IndexOf('-') != -1)
                                {
                                    objektZNACKA = objektZNACKA.Substring(0, objektZNACKA.IndexOf('-')).Trim();
                                }
                            }

                            // The level-1 path extends the current level-0 path. If the mark cell
                            // is blank, cestaO1 keeps the path of the previous level-1 object.
                            cestaO1 = cestaO0 + "×" + objektZNACKA;
                        }

                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') != -1)
                                {
                                    objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') + 1, this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length - this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') - 1).Trim();
                                }
                                else
                                {
                                    objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                                }
                            }
                            else
                            {
                                objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }
                        }

                        DataRow newObjektAktualDR = dtObjektyZBV.NewRow();
                        newObjektAktualDR["znacka"] = objektZNACKA;
                        newObjektAktualDR["nazev"] = objektNAZEV;
                        // Provisional row at level 1.
                        newObjektAktualDR["uroven"] = 1;
                        newObjektAktualDR["islast"] = false;

                        dtObjektyZBV.Rows.Add(newObjektAktualDR);
                    }

                    // From here on, an O2 row is accepted without an error.
                    aktualniUroven = 1;
                    predchoziStav = 0;

                    //konec nového objektu
                    //----------------
                }
                #endregion

                #region "O2"
                // Level-2 object row: the open object must be at level 1 or deeper, otherwise an
                // error names the missing levels.
                if (typ == "O2")
                {
                    if (aktualniUroven == 5)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaO2Chybi1a2urovenO");
                        dtKontrola.Rows.Add(drKontrola);
                    }
                    else if (aktualniUroven == 0)
                    {
                        // Level 0 is open, so only level 1 is missing between it and this row.
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaO2Chybi2urovenO");
                        dtKontrola.Rows.Add(drKontrola);
                    }

                    // Finalization here excludes levels 0 and 1, which can be parents of a level-2
                    // object. Only an open object at level 2 or deeper, a sibling or the end of a
                    // deeper branch, is finalized.
                    if (importZBV)
                    {
                        //Uložení objektu předchozího
                        if (!addLastRow && aktualniUroven != 5 && aktualniUroven != 0 && aktualniUroven != 1)
                        {
                            kodObjekt++;
                            if (dtObjektyZBV.Rows.Count > 0)
                            {
                                dtObjektyZBV.Rows.RemoveAt(dtObjektyZBV.Rows.Count - 1);
                            }

                            DataRow newObjektDR = dtObjektyZBV.NewRow();

                            newObjektDR["kod"] = kodObjekt.ToString();

                            if (aktualniUroven == 0)
                            {
                                newObjektDR["cesta"] = cestaO0;
                            }
                            else if (aktualniUroven == 1)
                            {
                                newObjektDR["cesta"] = cestaO1;
                            }
                            else if (aktualniUroven == 2)
                            {
                                newObjektDR["cesta"] = cestaO2;
                            }
                            else if (aktualniUroven == 3)
                            {
                                newObjektDR["cesta"] = cestaO3;
                            }
                            else if (aktualniUroven == 4)
                            {
                                newObjektDR["cesta"] = cestaO4;
                            }

                            newObjektDR["znacka"] = objektZNACKA;
                            newObjektDR["nazev"] = objektNAZEV;
                            newObjektDR["uroven"] = urovenObjektu;
                            newObjektDR["islast"] = true;

                            dtObjektyZBV.Rows.Add(newObjektDR);
                        }

                        addLastRow = false;

                        urovenObjektu = 2;

                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length > 15)
                            {
                                objektZNACKA = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(0, 15).Trim();
                            }
                            else
                            {
                                objektZNACKA = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }

                            if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (objektZNACKA.IndexOf('-') != -1)
                                {
                                    objektZNACKA = objektZNACKA.Substring(0, objektZNACKA.IndexOf('-')).Trim();
                                }
                            }

                            // Example: cestaO1 "A×B" and mark "C" give "A×B×C".
                            cestaO2 = cestaO1 + "×" + objektZNACKA;
                        }

                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') != -1)
                                {
                                    objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') + 1, this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length - this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') - 1).Trim();
                                }
                                else
                                {
                                    objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                                }
                            }
                            else
                            {
                                objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }
                        }

                        DataRow newObjektAktualDR = dtObjektyZBV.NewRow();
                        newObjektAktualDR["znacka"] = objektZNACKA;
                        newObjektAktualDR["nazev"] = objektNAZEV;
                        newObjektAktualDR["uroven"] = 2;
                        newObjektAktualDR["islast"] = false;

                        dtObjektyZBV.Rows.Add(newObjektAktualDR);
                    }

                    aktualniUroven = 2;
                    predchoziStav = 0;

                    //konec nového objektu
                    //----------------
                }
                #endregion

                #region "O3"
                // Level-3 object row: reports missing levels for states 5, 0 and 1, each with its
                // own message.
                if (typ == "O3")
                {
                    if (aktualniUroven == 5)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaO3Chybi1a2a3urovenO");
                        dtKontrola.Rows.Add(drKontrola);
                    }
                    else if (aktualniUroven == 0)
                    {
                        // Level 0 is open, so levels 1 and 2 are missing.
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaO3Chybi2a3urovenO");
                        dtKontrola.Rows.Add(drKontrola);
                    }
                    else if (aktualniUroven == 1)
                    {
                        // Level 1 is open, so only level 2 is missing.
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaO3Chybi3urovenO");
                        dtKontrola.Rows.Add(drKontrola);
                    }

                    // Only an open object at level 3 or 4 is finalized here; open objects at
                    // levels 0 to 2 are ancestors.
                    if (importZBV)
                    {
                        //Uložení objektu předchozího
                        if (!addLastRow && aktualniUroven != 5 && aktualniUroven != 0 && aktualniUroven != 1 && aktualniUroven != 2)
                        {
                            kodObjekt++;
                            if (dtObjektyZBV.Rows.Count > 0)
                            {
                                dtObjektyZBV.Rows.RemoveAt(dtObjektyZBV.Rows.Count - 1);
                            }

                            DataRow newObjektDR = dtObjektyZBV.NewRow();

                            newObjektDR["kod"] = kodObjekt.ToString();

                            if (aktualniUroven == 0)
                            {
                                newObjektDR["cesta"] = cestaO0;
                            }
                            else if (aktualniUroven == 1)
                            {
                                newObjektDR["cesta"] = cestaO1;
                            }
                            else if (aktualniUroven == 2)
                            {
                                newObjektDR["cesta"] = cestaO2;
                            }
                            else if (aktualniUroven == 3)
                            {
                                newObjektDR["cesta"] = cestaO3;
                            }
                            else if (aktualniUroven == 4)
                            {
                                newObjektDR["cesta"] = cestaO4;
                            }

                            newObjektDR["znacka"] = objektZNACKA;
                            newObjektDR["nazev"] = objektNAZEV;
                            newObjektDR["uroven"] = urovenObjektu;
                            newObjektDR["islast"] = true;

                            dtObjektyZBV.Rows.Add(newObjektDR);
                        }

                        addLastRow = false;

                        urovenObjektu = 3;

                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length > 15)
                            {
                                objektZNACKA = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(0, 15).Trim();
                            }
                            else
                            {
                                objektZNACKA = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }

                            if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (objektZNACKA.IndexOf('-') != -1)
                                {
                                    objektZNACKA = objektZNACKA.Substring(0, objektZNACKA.IndexOf('-')).Trim();
                                }
                            }

                            // Extends the level-2 path by this row's mark.
                            cestaO3 = cestaO2 + "×" + objektZNACKA;
                        }

                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') != -1)
                                {
                                    objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') + 1, this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length - this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') - 1).Trim();
                                }
                                else
                                {
                                    objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                                }
                            }
                            else
                            {
                                objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }
                        }

                        DataRow newObjektAktualDR = dtObjektyZBV.NewRow();
                        newObjektAktualDR["znacka"] = objektZNACKA;
                        newObjektAktualDR["nazev"] = objektNAZEV;
                        newObjektAktualDR["uroven"] = 3;
                        newObjektAktualDR["islast"] = false;

                        dtObjektyZBV.Rows.Add(newObjektAktualDR);
                    }

                    aktualniUroven = 3;
                    predchoziStav = 0;

                    //konec nového objektu
                    //----------------
                }
                #endregion

                #region "O4"
                // Level-4 object row, the deepest level. Missing-level errors cover state 5 and
                // states 0 to 2.
                if (typ == "O4")
                {
                    if (aktualniUroven == 5)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaO4Chybi1a2a3a4urovenO");
                        dtKontrola.Rows.Add(drKontrola);
                    }
                    else if (aktualniUroven == 0)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaO4Chybi2a3a4urovenO");
                        dtKontrola.Rows.Add(drKontrola);
                    }
                    else if (aktualniUroven == 1)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaO4Chybi3a4urovenO");
                        dtKontrola.Rows.Add(drKontrola);
                    }
                    else if (aktualniUroven == 2)
                    {
                        // Level 2 is open, so only level 3 is missing; from level 3 or 4 an O4 row
                        // is accepted.
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaO4Chybi4urovenO");
                        dtKontrola.Rows.Add(drKontrola);
                    }

                    // Only an open level-4 object, which is a sibling, is finalized here.
                    if (importZBV)
                    {
                        //Uložení objektu předchozího
                        if (!addLastRow && aktualniUroven != 5 && aktualniUroven != 0 && aktualniUroven != 1 && aktualniUroven != 2 && aktualniUroven != 3)
                        {
                            kodObjekt++;
                            if (dtObjektyZBV.Rows.Count > 0)
                            {
                                dtObjektyZBV.Rows.RemoveAt(dtObjektyZBV.Rows.Count - 1);
                            }

                            DataRow newObjektDR = dtObjektyZBV.NewRow();

                            newObjektDR["kod"] = kodObjekt.ToString();

                            if (aktualniUroven == 0)
                            {
                                newObjektDR["cesta"] = cestaO0;
                            }
                            else if (aktualniUroven == 1)
                            {
                                newObjektDR["cesta"] = cestaO1;
                            }
                            else if (aktualniUroven == 2)
                            {
                                newObjektDR["cesta"] = cestaO2;
                            }
                            else if (aktualniUroven == 3)
                            {
                                newObjektDR["cesta"] = cestaO3;
                            }
                            else if (aktualniUroven == 4)
                            {
                                newObjektDR["cesta"] = cestaO4;
                            }

                            newObjektDR["znacka"] = objektZNACKA;
                            newObjektDR["nazev"] = objektNAZEV;
                            newObjektDR["uroven"] = urovenObjektu;
                            newObjektDR["islast"] = true;

                            dtObjektyZBV.Rows.Add(newObjektDR);
                        }

                        addLastRow = false;

                        urovenObjektu = 4;

                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length > 15)
                            {
                                objektZNACKA = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(0, 15).Trim();
                            }
                            else
                            {
                                objektZNACKA = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }

                            if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (objektZNACKA.IndexOf('-') != -1)
                                {
                                    objektZNACKA = objektZNACKA.Substring(0, objektZNACKA.IndexOf('-')).Trim();
                                }
                            }

                            // Extends the level-3 path. There is no deeper level, so nothing else
                            // builds on cestaO4.
                            cestaO4 = cestaO3 + "×" + objektZNACKA;
                        }

                        if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            if (this.pametSloupceObjekt[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') != -1)
                                {
                                    objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') + 1, this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length - this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') - 1).Trim();
                                }
                                else
                                {
                                    objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                                }
                            }
                            else
                            {
                                objektNAZEV = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceObjekt[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }
                        }

                        DataRow newObjektAktualDR = dtObjektyZBV.NewRow();
                        newObjektAktualDR["znacka"] = objektZNACKA;
                        newObjektAktualDR["nazev"] = objektNAZEV;
                        newObjektAktualDR["uroven"] = 4;
                        newObjektAktualDR["islast"] = false;

                        dtObjektyZBV.Rows.Add(newObjektAktualDR);
                    }

                    // A further O4 row is a sibling and will finalize this object.
                    aktualniUroven = 4;
                    predchoziStav = 0;

                    //konec nového objektu
                    //----------------
                }
                #endregion

                #region "SD"
                // SD row. The state is set to 1 first, so a following P is accepted, while a PN,
                // PP, VV or TS directly after it is reported as missing an item.
                if (typ == "SD")
                {
                    //Nastavení hodnoty pro možnost vkládání položek
                    predchoziStav = 1;

                    // An SD row with no object before it is a critical error. It is still added to
                    // the ZBV tables below when importZBV is on.
                    if (aktualniUroven == 5)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaSDChybiO");
                        dtKontrola.Rows.Add(drKontrola);
                    }

                    //import do ZBV
                    if (importZBV)
                    {
                        // An SD row finalizes the open object straight away so that it can carry
                        // that object's kod. Unlike the object sections, there is no level test
                        // here. If no object has been seen, the row is added without cesta and
                        // with the carried mark and name, which are still empty at that point.
                        if (!addLastRow)
                        {
                            kodObjekt++;

                            if (dtObjektyZBV.Rows.Count > 0)
                            {
                                dtObjektyZBV.Rows.RemoveAt(dtObjektyZBV.Rows.Count - 1);
                            }

                            DataRow newObjektDR = dtObjektyZBV.NewRow();

                            newObjektDR["kod"] = kodObjekt.ToString();

                            if (aktualniUroven == 0)
                            {
                                newObjektDR["cesta"] = cestaO0;
                            }
                            else if (aktualniUroven == 1)
                            {
                                newObjektDR["cesta"] = cestaO1;
                            }
                            else if (aktualniUroven == 2)
                            {
                                newObjektDR["cesta"] = cestaO2;
                            }
                            else if (aktualniUroven == 3)
                            {
                                newObjektDR["cesta"] = cestaO3;
                            }
                            else if (aktualniUroven == 4)
                            {
                                newObjektDR["cesta"] = cestaO4;
                            }

                            newObjektDR["znacka"] = objektZNACKA;
                            newObjektDR["nazev"] = objektNAZEV;
                            newObjektDR["uroven"] = urovenObjektu;
                            newObjektDR["islast"] = true;

                            dtObjektyZBV.Rows.Add(newObjektDR);

                            // Later SD rows of the same object reuse the kod set here and skip
                            // finalization until the next object row clears the flag.
                            addLastRow = true;
                        }

                        // SD codes run across all sheets and start at 1; the code links items to
                        // this SD row.
                        kodSD++;

                        DataRow newSD = dtSDZBV.NewRow();
                        // Links to the object finalized just above, or by an earlier SD row of the
                        // same object.
                        newSD["kodObjekt"] = kodObjekt;
                        newSD["kodSD"] = kodSD;

                        // Mark read from field 0 of the sheet's SD setting. If the column is unset
                        // or the cell is blank, znacka stays DBNull in the new row.
                        if (this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            // SD marks are limited to 10 characters, against 15 for objects and
                            // items.
                            if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length > 10)
                            {
                                newSD["znacka"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(0, 10).Trim();
                            }
                            else
                            {
                                newSD["znacka"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }

                            // Shared mark and name column: keeps the text before the first dash,
                            // within the already cut value.
                            if (this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (newSD["znacka"].ToString().Trim().IndexOf('-') != -1)
                                {
                                    newSD["znacka"] = newSD["znacka"].ToString().Substring(0, newSD["znacka"].ToString().IndexOf('-')).Trim();
                                }
                            }
                        }

                        // Name from field 1 of the SD setting. With a shared column it is the text
                        // after the first dash; otherwise it is the whole trimmed cell.
                        if (this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            if (this.pametSloupceSD[list].ToString().Trim().Split(';')[0].ToString().Trim() == this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim())
                            {
                                if (this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') != -1)
                                {
                                    newSD["nazev"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') + 1, this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length - this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().IndexOf('-') - 1).Trim();
                                }
                                else
                                {
                                    newSD["nazev"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                                }
                            }
                            else
                            {
                                newSD["nazev"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupceSD[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                            }
                        }

                        // The SD row is added even when both its mark and name were left empty.
                        dtSDZBV.Rows.Add(newSD);
                    }

                    //konec pro SD
                    //-------------------
                }
                #endregion

                #region "P"
                // Item row. Only a P directly after an object row (state 0) is reported. A P after
                // an SD row, another item or a PN is accepted, and so is a P before any structural
                // row.
                if (typ == "P")
                {
                    if (predchoziStav == 0)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaPChybiSD");
                        dtKontrola.Rows.Add(drKontrola);
                    }
                    //Import do ZBV
                    if (importZBV)
                    {
                        // Marks the three accumulating text columns to be reset by the first
                        // following PP, VV or TS row.
                        docasnyPopis = true;
                        docasnyVyraz = true;
                        docasnySpec = true;

                        // kodSD is the most recent SD code, or 0 if no SD row has been counted
                        // yet.
                        currentRowPol = dtPolozkyZBV.NewRow();
                        currentRowPol["kodSD"] = kodSD;

                        // Fields 0 to 19 of the item setting are read, so the string must split
                        // into at least 20 parts. Each column letter may be empty; an unset column
                        // or a blank cell leaves that field DBNull. Field 0 is the order number.
                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[0].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            int porCislo = 0;

                            // Int32.TryParse yields 0 when the text is not a whole number, so
                            // values such as "3a" or "2.5" are stored as 0 rather than rejected.
                            Int32.TryParse(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[0].ToString().Trim() + (radek + 1)].Value.ToString().Trim(), out porCislo);

                            currentRowPol["por_cislo"] = porCislo;
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[1].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            // Field 1, the item mark, is cut to its first 15 characters. Unlike
                            // objects and SD rows, there is no dash split and no trim after the
                            // cut.
                            currentRowPol["znacka"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length > 15 ? this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(0, 15) : this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[1].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[2].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[2].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[2].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            // Field 2 is cut to 3 characters.
                            currentRowPol["varianta"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[2].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Length > 3 ? this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[2].ToString().Trim() + (radek + 1)].Value.ToString().Trim().Substring(0, 3) : this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[2].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[3].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[3].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[3].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            // Fields 3 and 4 are copied as trimmed text with no length limit.
                            currentRowPol["nazev"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[3].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[4].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[4].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[4].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            currentRowPol["mj"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[4].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[5].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[5].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[5].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            decimal mnozstvi = 0;
                            // The numeric fields (5 to 8, 12 and 13) use decimal.TryParse with the
                            // current culture, so the decimal separator must match the user's
                            // settings. Unparsable text is stored as 0.
                            decimal.TryParse(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[5].ToString().Trim() + (radek + 1)].Value.ToString().Trim(), out mnozstvi);
                            currentRowPol["mnozstvi"] = mnozstvi;
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[6].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[6].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[6].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            decimal naklCena = 0;
                            decimal.TryParse(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[6].ToString().Trim() + (radek + 1)].Value.ToString().Trim(), out naklCena);
                            currentRowPol["nakl_cena"] = naklCena;
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[7].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[7].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[7].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            decimal procento = 0;
                            decimal.TryParse(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[7].ToString().Trim() + (radek + 1)].Value.ToString().Trim(), out procento);
                            currentRowPol["procento"] = procento;
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[8].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[8].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[8].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            decimal jednCena = 0;
                            decimal.TryParse(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[8].ToString().Trim() + (radek + 1)].Value.ToString().Trim(), out jednCena);
                            currentRowPol["jedn_cena"] = jednCena;
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[9].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[9].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[9].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            currentRowPol["popis_anglicky"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[9].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        // Field 10 is read from the P row itself only when the sheet has no PP
                        // rows at all. On sheets with PP rows, this column is built by appending
                        // the PP rows instead.
                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[10].ToString().Trim() != "" && DtMapaTypuRadku.Select("list = '" + list.ToString().Trim() + "' AND typ = 'PP'").Length == 0 && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[10].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[10].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            currentRowPol["doplnujici_popis"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[10].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[11].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[11].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[11].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            currentRowPol["doplnujici_popis_anglcky"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[11].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[12].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[12].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[12].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            decimal jednHmot = 0;
                            decimal.TryParse(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[12].ToString().Trim() + (radek + 1)].Value.ToString().Trim(), out jednHmot);
                            currentRowPol["jedn_hmot"] = jednHmot;
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[13].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[13].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[13].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            decimal jednHmot = 0;
                            decimal.TryParse(this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[13].ToString().Trim() + (radek + 1)].Value.ToString().Trim(), out jednHmot);
                            currentRowPol["jedn_hmot2"] = jednHmot;
                        }

                        // Same rule for field 14: on sheets with VV rows, vyraz is built from
                        // those rows.
                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[14].ToString().Trim() != "" && DtMapaTypuRadku.Select("list = '" + list.ToString().Trim() + "' AND typ = 'VV'").Length == 0 && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[14].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[14].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            currentRowPol["vyraz"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[14].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[15].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[15].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[15].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            currentRowPol["vyraz2"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[15].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        // Same rule for field 16: on sheets with TS rows, specifikace is built
                        // from those rows.
                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[16].ToString().Trim() != "" && DtMapaTypuRadku.Select("list = '" + list.ToString().Trim() + "' AND typ = 'TS'").Length == 0 && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[16].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[16].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            currentRowPol["specifikace"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[16].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[17].ToString().Trim() != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[17].ToString().Trim() + (radek + 1)].Value != null && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[17].ToString().Trim() + (radek + 1)].Value.ToString().Trim() != "")
                        {
                            currentRowPol["cenova_soustava"] = this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[17].ToString().Trim() + (radek + 1)].Value.ToString().Trim();
                        }

                        // The row is added now, before any PP, VV or TS rows are seen; those rows
                        // change it in place through currentRowPol.
                        dtPolozkyZBV.Rows.Add(currentRowPol);
                    }

                    //Konec položky
                    //---------------------
                    if (this.pametSloupcePolozka[list].ToString().Trim().Split(';')[18] != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[18].ToString().Trim() + (radek + 1)].Value != null || this.pametSloupcePolozka[list].ToString().Trim().Split(';')[19] != "" && this.gridDesktop1.Worksheets[list].Cells[this.pametSloupcePolozka[list].ToString().Trim().Split(';')[19].ToString().Trim() + (radek + 1)].Value != null)
                    {
                        // State 4 means field 18 or 19 is set and its cell on this P row is
                        // non-null, and a PN row right after it is then reported. The condition
                        // groups as (field 18 set and cell non-null) or (field 19 set and cell
                        // non-null), since && binds tighter than ||. This runs even when importZBV
                        // is off.
                        predchoziStav = 4;
                    }
                    else
                    {
                        // State 2 is a plain item, after which PN, PP, VV and TS rows are
                        // accepted.
                        predchoziStav = 2;
                    }
                }
                #endregion

                #region "PN"
                // PN row. It is reported after an object row (state 0), directly after an SD row
                // (1), or after a P with field 18 or 19 filled (4). Other states pass, and the row
                // then sets state 3. A PN row adds nothing to the ZBV tables.
                if (typ == "PN")
                {
                    //Pokud je stav == 0 (není žádná SD) ukáže se chyba
                    if (predchoziStav == 0)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaPNChybiSDaP");
                        dtKontrola.Rows.Add(drKontrola);
                    } //pokud není chyba SD ale pak Položka tak se hlásí chyba
                    else if (predchoziStav == 1)
                    {
                        // An SD row comes directly before, so the PN row has no item to follow.
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaPNChybiP");
                        dtKontrola.Rows.Add(drKontrola);
                    }
                    else if (predchoziStav == 4)
                    {
                        // The previous P used field 18 or 19, after which a PN row is not
                        // accepted.
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaNavPolPodMonDod");
                        dtKontrola.Rows.Add(drKontrola);
                    }

                    // State 3 lets a following PP, VV, TS or P row pass without an order error.
                    predchoziStav = 3;
                }
                #endregion

                #region "PP"
                // A PP row must follow an item, so it is reported after an object row or directly
                // after an SD row.
                if (typ == "PP")
                {
                    //Pokud je stav == 0 (není žádná SD) ukáže se chyba
                    if (predchoziStav == 0)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaPPChybiSDaP");
                        dtKontrola.Rows.Add(drKontrola);
                    } //pokud není chyba SD ale pak Položka tak se hlásí chyba
                    else if (predchoziStav == 1)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaPPChybiP");
                        dtKontrola.Rows.Add(drKontrola);
                    }

                    // Appends only when an item exists and the sheet's field 10 column is set.
                    // With no earlier P row, the text is dropped.
                    if (importZBV && currentRowPol != null)
                    {
                        string[] atributes = this.pametSloupcePolozka[(int)drT["list"]].ToString().Split(';');
                        if (atributes[10] != "")
                        {
                            // On the first PP row after a P, the flag clears what the P row wrote,
                            // so the description comes only from PP rows; later PP rows append.
                            if ((currentRowPol["doplnujici_popis"] == null) | (docasnyPopis))
                            {
                                currentRowPol["doplnujici_popis"] = "";
                                docasnyPopis = false;
                            }
                            // Each non-null cell adds its trimmed text plus a newline, and a null
                            // cell adds nothing. Two PP rows holding a and b give a, newline, b,
                            // newline.
                            currentRowPol["doplnujici_popis"] = currentRowPol["doplnujici_popis"].ToString() + (this.gridDesktop1.Worksheets[(int)drT["list"]].Cells[atributes[10] + radekS].Value == null ? "" : this.gridDesktop1.Worksheets[(int)drT["list"]].Cells[atributes[10] + radekS].Value.ToString().Trim() + "\n");
                        }
                    }
                }
                #endregion

                #region "VV"
                // VV row: same order rule as PP; its text goes to vyraz.
                if (typ == "VV")
                {
                    //Pokud je stav == 0 (není žádná SD) ukáže se chyba
                    if (predchoziStav == 0)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaVVChybiSDaP");
                        dtKontrola.Rows.Add(drKontrola);
                    } //pokud není chyba SD ale pak Položka tak se hlásí chyba
                    else if (predchoziStav == 1)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaVVChybiP");
                        dtKontrola.Rows.Add(drKontrola);
                    }

                    if (importZBV && currentRowPol != null)
                    {
                        string[] atributes = this.pametSloupcePolozka[(int)drT["list"]].ToString().Split(';');
                        if (atributes[14] != "")
                        {
                            // The first VV row after a P replaces any vyraz the P row stored;
                            // later VV rows append.
                            if ((currentRowPol["vyraz"] == null) | (docasnyVyraz))
                            {
                                currentRowPol["vyraz"] = "";
                                docasnyVyraz = false;
                            }
                            // The sheet's VV range setting holds two numbers separated by a
                            // semicolon. Both are used as 0-based column indexes into the VV row.
                            string[] startEndRowColVV = pametStartEndRowColVV[(int)drT["list"]].ToString().Split(';');

                            int startRow = -1;
                            int endRow = -1;
                            // Int32.TryParse writes 0 when parsing fails, so a missing or
                            // non-numeric bound becomes 0. The single-column branch therefore runs
                            // only when a bound parses as -1.
                            Int32.TryParse(startEndRowColVV[0].Trim(), out startRow);
                            Int32.TryParse(startEndRowColVV[1].Trim(), out endRow);

                            // A bound of -1 in either position selects the single-column branch;
                            // otherwise the range is read.
                            if (startRow == -1 || endRow == -1)
                            {
                                // Single-column case: appends the trimmed value of this row's
                                // field 14 cell plus a newline, or nothing if the cell is null.
                                currentRowPol["vyraz"] = currentRowPol["vyraz"].ToString() + (this.gridDesktop1.Worksheets[(int)drT["list"]].Cells[atributes[14] + radekS].Value == null ? "" : this.gridDesktop1.Worksheets[(int)drT["list"]].Cells[atributes[14] + radekS].Value.ToString().Trim() + "\n");
                            }
                            else
                            {
                                var currentValue = "";

                                // Range case: every cell from column startRow to endRow inclusive
                                // on this row adds its trimmed text and a space; null cells add
                                // nothing. With bounds 2 and 4 and cells holding 2, null and 3.5,
                                // the line is "2 3.5 " before the newline is added.
                                for (int i = startRow; i <= endRow; i++)
                                {
                                    // Each cell is looked up by the name of the cell at this row
                                    // and column, which addresses the same cell as the indexer.
                                    currentValue += this.gridDesktop1.Worksheets[(int)drT["list"]].Cells[this.gridDesktop1.Worksheets[(int)drT["list"]].Cells[radek, i].Name].Value == null ? "" : this.gridDesktop1.Worksheets[(int)drT["list"]].Cells[this.gridDesktop1.Worksheets[(int)drT["list"]].Cells[radek, i].Name].Value.ToString().Trim() + " ";
                                }
                                // Unlike the single-column branch, the newline is added even when
                                // every cell in the range was null.
                                currentRowPol["vyraz"] = currentRowPol["vyraz"].ToString() + currentValue + "\n";
                            }
                        }
                    }
                }
                #endregion

                #region "TS"
                // TS row: same order rule as PP; its text goes to specifikace.
                if (typ == "TS")
                {
                    //Pokud je stav == 0 (není žádná SD) ukáže se chyba
                    if (predchoziStav == 0)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaTSChybiSDaP");
                        dtKontrola.Rows.Add(drKontrola);
                    } //pokud není chyba SD ale pak Položka tak se hlásí chyba
                    else if (predchoziStav == 1)
                    {
                        nalezenaKritickaChyba = true;
                        DataRow drKontrola = dtKontrola.NewRow();
                        drKontrola[0] = 0;
                        drKontrola[1] = list;
                        drKontrola[2] = StringResource.GetString("strUIKontrolaChyba");
                        drKontrola[3] = this.gridDesktop1.Worksheets[list].Name;
                        drKontrola[4] = radek + 1;
                        drKontrola[5] = StringResource.GetString("strUIKontrolaTSChybiP");
                        dtKontrola.Rows.Add(drKontrola);
                    }

                    if (importZBV && currentRowPol != null)
                    {
                        string[] atributes = this.pametSloupcePolozka[(int)drT["list"]].ToString().Split(';');
                        if (atributes[16] != "")
                        {
                            // The first TS row after a P replaces any specifikace the P row
                            // stored; later TS rows append.
                            if ((currentRowPol["specifikace"] == null) | (docasnySpec))
                            {
                                currentRowPol["specifikace"] = "";
                                docasnySpec = false;
                            }
                            // Appends this row's trimmed field 16 cell and a newline, or nothing
                            // for a null cell.
                            currentRowPol["specifikace"] = currentRowPol["specifikace"].ToString() + (this.gridDesktop1.Worksheets[(int)drT["list"]].Cells[atributes[16] + radekS].Value == null ? "" : this.gridDesktop1.Worksheets[(int)drT["list"]].Cells[atributes[16] + radekS].Value.ToString().Trim() + "\n");
                        }
                    }
                }
                #endregion
            }

            // After the loop, the last object may still be open; it is finalized unless an SD row
            // already did so.
            if (importZBV)
            {
                // There is no level test here. With no object or SD rows at all, this still adds a
                // row with kod 1, no cesta and an empty mark and name.
                if (!addLastRow)
                {
                    kodObjekt++;

                    if (dtObjektyZBV.Rows.Count > 0)
                    {
                        dtObjektyZBV.Rows.RemoveAt(dtObjektyZBV.Rows.Count - 1);
                    }

                    DataRow objektDR = dtObjektyZBV.NewRow();

                    objektDR["kod"] = kodObjekt.ToString();

                    // The path is taken from the level of the last object row, as in the
                    // finalization inside the loop.
                    if (aktualniUroven == 0)
                    {
                        objektDR["cesta"] = cestaO0;
                    }
                    else if (aktualniUroven == 1)
                    {
                        objektDR["cesta"] = cestaO1;
                    }
                    else if (aktualniUroven == 2)
                    {
                        objektDR["cesta"] = cestaO2;
                    }
                    else if (aktualniUroven == 3)
                    {
                        objektDR["cesta"] = cestaO3;
                    }
                    else if (aktualniUroven == 4)
                    {
                        objektDR["cesta"] = cestaO4;
                    }

                    objektDR["znacka"] = objektZNACKA;
                    objektDR["nazev"] = objektNAZEV;
                    objektDR["uroven"] = urovenObjektu;
                    objektDR["islast"] = true;

                    dtObjektyZBV.Rows.Add(objektDR);
                }
            }
        }
    }
}
