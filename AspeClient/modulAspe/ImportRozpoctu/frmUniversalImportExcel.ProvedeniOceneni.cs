/*
 * Prices the item rows of an imported Excel workbook shown in gridDesktop1 and saves a priced
 * copy. provedAkciOceneni walks each checked sheet's rows in order using DtMapaTypuRadku. It
 * carries an object path and a part-state text from the O..O4 and SD rows into every following P
 * or PN row, and sorts those items into two request tables that the import helper prices. The
 * returned rows name the sheet row they belong to, so prirazeniCenyZDSdoGridu and
 * prirazeniCenyZDSdoGridu2 write amounts straight into the mapped columns, while unmatched items
 * are collected in zprava and set nesparPol. Column letters for each sheet come from the
 * semicolon-separated strings pametSloupceObjekt, pametSloupceSD and pametSloupcePolozka, indexed
 * by sheet position, where an entry's place in the string fixes its role. Saving runs the copy of
 * the priced columns into gridDesktop3 on the UI thread, through a worker and Invoke, while a
 * modal progress window is shown, then recalculates and exports gridDesktop3.
 */
using System;
using System.Data;
using AspeServer;
using AspeClient.Tools;
using Aspose.Cells.GridDesktop;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Runtime.Remoting.Messaging;
using AspeClient.SdileneCtrls.PS;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using AspeShared.Dodatky;
using Aspose.Cells;
using Aspose.Cells.Rendering;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Builds price requests from every checked sheet of gridDesktop1, sends them to the import
        /// helper and writes the returned prices back into the sheet. Row types from
        /// DtMapaTypuRadku drive a small state machine: O..O4 rows set the object path, SD rows set
        /// the part-state text, and P/PN rows copy the current values of both into a request row.
        /// Items the server does not match end up as messages in zprava, with nesparPol set.
        /// </summary>
        private void provedAkciOceneni()
        {
            // _list is the sheet index. It advances for every row of dataGridViewSesity, checked
            // or not, so it stays aligned with the worksheet index and with the per-sheet mapping
            // strings.
            int _list = 0;
            // cisloBunky holds the A1-style address being read. It is reused for object,
            // part-state and message-name lookups.
            String cisloBunky = null;
            // For each request row, ok records whether the server returned a matching result row.
            bool ok = false;

            // tabulky pro data pripravena na vyhledani ceny
            DataTable TbCenaPlna = new DataTable();
            // kodExcel is the item's sheet row as used in addresses; result rows are matched back
            // by this value and use it as the row number when prices are written. objekt, stavDil,
            // polozka and varianta carry the truncated texts read from the sheet. kodPol comes
            // from the row map, and kodPolDod is set to -1 for every row of this table.
            TbCenaPlna.Columns.Add("kodExcel", typeof (Int32));
            TbCenaPlna.Columns.Add("objekt", typeof(string));
            TbCenaPlna.Columns.Add("stavDil", typeof(string));
            TbCenaPlna.Columns.Add("polozka", typeof(string));
            TbCenaPlna.Columns.Add("varianta", typeof(string));
            TbCenaPlna.Columns.Add("kodPol", typeof(Int32));
            TbCenaPlna.Columns.Add("kodPolDod", typeof(Int32));

            // Same layout as TbCenaPlna but with kodPolMon, and both code columns are copied from
            // the row map. This table is sent with a last argument of 1 and priced into the
            // columns at indices 18 and 19. TbCenaPlna is sent with 0 and priced into indices 6 to
            // 8.
            DataTable TbCenaMonter = new DataTable();
            TbCenaMonter.Columns.Add("kodExcel", typeof(Int32));
            TbCenaMonter.Columns.Add("objekt", typeof(string));
            TbCenaMonter.Columns.Add("stavDil", typeof(string));
            TbCenaMonter.Columns.Add("polozka", typeof(string));
            TbCenaMonter.Columns.Add("varianta", typeof(string));
            TbCenaMonter.Columns.Add("kodPolMon", typeof(Int32));
            TbCenaMonter.Columns.Add("kodPolDod", typeof(Int32));

            // Each row of dataGridViewSesity stands for one worksheet, in order, and cell 1 holds
            // a bool that selects the sheet for pricing.
            foreach (DataGridViewRow dt in dataGridViewSesity.Rows)
            {
                // The cast requires a bool in the checkbox cell. Only checked sheets are priced,
                // but the sheet index still advances for the others.
                if ((bool)dt.Cells[1].Value)
                {
                    // Splitting "A;B" gives index 0 "A" and index 1 "B". The fixed positions read
                    // below require at least 2 entries for the object and part-state strings and
                    // at least 20 for the item string; fewer entries throw
                    // IndexOutOfRangeException. An empty entry means that role has no column
                    // mapped.
                    String[] pametObjekt = pametSloupceObjekt[_list].ToString().Split(new Char[] { ';' });
                    String[] pametSD = pametSloupceSD[_list].ToString().Split(new Char[] { ';' });
                    String[] pametPol = pametSloupcePolozka[_list].ToString().Split(new Char[] { ';' });

                    // pomOs records the object level set by the latest O..O4 row, 0 for O up to 4
                    // for O4, and item rows use it to pick which path string to store. It starts
                    // at 4, so items before any object row take vystObj4, which is still "" at
                    // that point.
                    int pomOs = 4;

                    // Each level's path is the previous level's path plus its own bracketed code,
                    // e.g. vystObj2 "[SO1][A][B]". These strings are declared per checked sheet,
                    // so every sheet starts with empty paths.
                    String vystObj = "";
                    String vystObj1 = "";
                    String vystObj2 = "";
                    String vystObj3 = "";
                    String vystObj4 = "";

                    // vystSD keeps the last part-state text until another SD row replaces it, so
                    // every following item inherits it. Items before the first SD row of the sheet
                    // get "".
                    String vystSD = "";


                    // Rows are taken in ascending sheet-row order because object and part-state
                    // rows must be seen before the items below them. In any other order, items
                    // would pick up the wrong path or part state.
                    foreach (DataRow dr in DtMapaTypuRadku.Select("list = '" + _list + "'", "radek ASC"))
                    {
                        // Every address below is column letters plus radek + 1, so column "C" with
                        // radek 9 gives "C10".
                        int excelRadek = Convert.ToInt32(dr["radek"]);

                        // Trimming lets a padded code such as "P " still match its case.
                        String dataTyp = dr["typ"].ToString().Trim();

                        // A type code matching no case changes no state and produces no request.
                        switch (dataTyp)
                        {
                            //-------Nadrazeny-titol---------- 
                            case "O":

                                // The object text comes from the column at mapping index 0. If
                                // that entry is empty, the address is only the row number.
                                cisloBunky = pametObjekt[0].Trim() + (excelRadek + 1).ToString();


                                // When index 0 is set and equal to index 1, a cell containing a
                                // dash keeps only the part before the first dash, capped at 15
                                // characters. Otherwise the whole trimmed text is capped at 15.
                                // Example: "SO 101 - Most" gives "[SO 101]" with equal columns and
                                // "[SO 101 - Most]" without.
                                if (pametObjekt[0] != "" && pametObjekt[0] == pametObjekt[1])
                                {
                                    // A null cell or one without a dash falls to the plain
                                    // truncation in the else branch.
                                    if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null &&
                                        gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') != -1)
                                    {
                                        // A dash at index 15 or later falls back to the first 15
                                        // characters. A leading dash gives an empty code and the
                                        // result "[]".
                                        if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') < 15)
                                        {
                                            vystObj = "[" + gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(
                                                0, gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-')).Trim() + "]";
                                        }
                                        else
                                        {
                                            // The cut is made before trimming, so leading spaces
                                            // count toward the 15 characters and the result can be
                                            // shorter.
                                            vystObj = "[" + gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(
                                                0, 15).Trim() + "]";
                                        }
                                    }
                                    else
                                    {
                                        // A null cell yields "[]" because only the closing bracket
                                        // is appended. Example: "   Objekt A   " gives "[Objekt
                                        // A]", and text longer than 15 characters after trimming
                                        // keeps its first 15.
                                        vystObj = "[" + (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null ?
                                           gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length > 15 ?
                                           gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 15) + "]" :
                                           gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() + "]" : "]");
                                    }
                                }
                                else
                                {
                                    // Plain truncation, used when index 0 is empty or the two
                                    // object columns differ.
                                    vystObj = "[" + (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null ?
                                         gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length > 15 ?
                                         gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 15) + "]" :
                                         gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() + "]" : "]");
                                }

                                // Level 0 makes the following items store only the top-level path,
                                // even if deeper level strings still hold older values.
                                pomOs = 0;

                                break;

                            //-------Nadrazeny-1-titol---------- 
                            case "O1":

                             
                                    // O1 reads the same object column by the same rules but
                                    // appends its bracketed code to the current vystObj. Example:
                                    // vystObj "[SO1]" and cell "A - Zemni" with equal object
                                    // columns give vystObj1 "[SO1][A]".
                                    cisloBunky = pametObjekt[0].Trim() + (excelRadek + 1).ToString();

                                    if (pametObjekt[0] != "" && pametObjekt[0] == pametObjekt[1])
                                    {
                                        if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null &&
                                            gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') != -1)
                                        {
                                            if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') < 15)
                                            {
                                                vystObj1 = vystObj + "[" + gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(
                                                    0, gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-')).Trim() + "]";
                                            }
                                            else
                                            {
                                                vystObj1 = vystObj + "[" + gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(
                                                    0, 15).Trim() + "]";
                                            }
                                        }
                                        else
                                        {
                                            vystObj1 = vystObj + "[" + (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null ?
                                               gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length > 15 ?
                                               gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 15) + "]" :
                                               gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() + "]" : "]");
                                        }
                                    }
                                    else
                                    {
                                        vystObj1 = vystObj + "[" + (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null ?
                                             gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length > 15 ?
                                             gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 15) + "]" :
                                             gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() + "]" : "]");
                                    }
    

                                // Items after an O1 row store vystObj1.
                                pomOs = 1;
                                break;

                            //-------Nadrazeny-2-titol---------- 
                            case "O2":

                                
                                        // O2 appends to whatever vystObj1 holds now. With no
                                        // earlier O1 row on this sheet that is "", so the path
                                        // begins with the O2 code alone.
                                        cisloBunky = pametObjekt[0].Trim() + (excelRadek + 1).ToString();

                                        if (pametObjekt[0] != "" && pametObjekt[0] == pametObjekt[1])
                                        {
                                            if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null &&
                                                gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') != -1)
                                            {
                                                if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') < 15)
                                                {
                                                    vystObj2 = vystObj1 + "[" + gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(
                                                        0, gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-')).Trim() + "]";
                                                }
                                                else
                                                {
                                                    vystObj2 = vystObj1 + "[" + gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(
                                                        0, 15).Trim() + "]";
                                                }
                                            }
                                            else
                                            {
                                                vystObj2 = vystObj1 + "[" + (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null ?
                                                   gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length > 15 ?
                                                   gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 15) + "]" :
                                                   gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() + "]" : "]");
                                            }
                                        }
                                        else
                                        {
                                            vystObj2 = vystObj1 + "[" + (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null ?
                                                 gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length > 15 ?
                                                 gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 15) + "]" :
                                                 gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() + "]" : "]");
                                        }
                                  

                                // Level 2 makes the following items store vystObj2.
                                pomOs = 2;
                                break;

                            //-------Nadrazeny-3-titol---------- 
                            case "O3":

                                
                                        // O3 builds on vystObj2 by the same rules, and O4 below
                                        // builds on vystObj3.
                                        cisloBunky = pametObjekt[0].Trim() + (excelRadek + 1).ToString();

                                        if (pametObjekt[0] != "" && pametObjekt[0] == pametObjekt[1])
                                        {
                                            if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null &&
                                                gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') != -1)
                                            {
                                                if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') < 15)
                                                {
                                                    vystObj3 = vystObj2 + "[" + gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(
                                                        0, gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-')).Trim() + "]";
                                                }
                                                else
                                                {
                                                    vystObj3 = vystObj2 + "[" + gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(
                                                        0, 15).Trim() + "]";
                                                }
                                            }
                                            else
                                            {
                                                vystObj3 = vystObj2 + "[" + (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null ?
                                                   gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length > 15 ?
                                                   gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 15) + "]" :
                                                   gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() + "]" : "]");
                                            }
                                        }
                                        else
                                        {
                                            vystObj3 = vystObj2 + "[" + (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null ?
                                                 gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length > 15 ?
                                                 gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 15) + "]" :
                                                 gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() + "]" : "]");
                                        }
                                 
                                pomOs = 3;
                                break;

                            //-------Nadrazeny-4-titol---------- 
                            case "O4":


                                // O4 is the deepest level, and its pomOs value 4 is also the value
                                // items see before any object row.
                                cisloBunky = pametObjekt[0].Trim() + (excelRadek + 1).ToString();

                                if (pametObjekt[0] != "" && pametObjekt[0] == pametObjekt[1])
                                {
                                    if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null &&
                                        gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') != -1)
                                    {
                                        if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') < 15)
                                        {
                                            vystObj4 = vystObj3 + "[" + gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(
                                                0, gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-')).Trim() + "]";
                                        }
                                        else
                                        {
                                            vystObj4 = vystObj3 + "[" + gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(
                                                0, 15).Trim() + "]";
                                        }
                                    }
                                    else
                                    {
                                        vystObj4 = vystObj3 + "[" + (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null ?
                                           gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length > 15 ?
                                           gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 15) + "]" :
                                           gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() + "]" : "]");
                                    }
                                }
                                else
                                {
                                    vystObj4 = vystObj3 + "[" + (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null ?
                                         gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length > 15 ?
                                         gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 15) + "]" :
                                         gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() + "]" : "]");
                                }


                                pomOs = 4;
                                break;

                            //---------Stav-dilu-------------
                            case "SD":
                                

                                        // Part state comes from index 0 of the part-state mapping.
                                        // The cap is 10 characters instead of 15, and no brackets
                                        // are added.
                                        cisloBunky = pametSD[0].Trim() + (excelRadek + 1).ToString();
                                        // With equal columns at index 0 and 1, the text before the
                                        // first dash is used, e.g. "001 - Zemni prace" gives
                                        // "001".
                                        if (pametSD[0] != "" && pametSD[0] == pametSD[1])
                                        {
                                            if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null &&
                                                gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') != -1)
                                            {
                                                // A dash at index 10 or later falls back to the
                                                // first 10 characters, trimmed after the cut.
                                                if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-') < 10)
                                                {
                                                    vystSD = gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(0, gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().IndexOf('-')).Trim();
                                                }
                                                else
                                                {
                                                    vystSD = gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Substring(0, 10).Trim();
                                                }
                                            }
                                            else
                                            {
                                                // A null cell here gives the literal "null_sloupec_"
                                                // rather than the empty brackets of the object path.
                                                // The same marker stands in for a missing item code
                                                // or variant.
                                                vystSD = gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value !=
                                                    null ? gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length >
                                                    10 ? gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 10)
                                                    : gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() :
                                                    "null_sloupec_";
                                            }
                                        }
                                        else
                                        {
                                            // Plain case: trimmed text capped at 10 characters, or
                                            // "null_sloupec_" for a null cell.
                                            vystSD = gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value !=
                                                null ? gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Length >
                                                10 ? gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim().Substring(0, 10)
                                                : gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().Trim() :
                                                "null_sloupec_";
                                        }
                                   
                                break;
                            //-------Polozka-vratit-cenu-------



                            case "P":

                                // pokud je nastaveno zapsani excelovych cen sekce Harmonogram	
                                if (pametPol[1].ToString() != "" &&
                                    (pametPol[19].ToString() != "" && gridDesktop1.Worksheets[_list].Cells[pametPol[19].Trim() + (excelRadek + 1)].Value != null &&
                                    gridDesktop1.Worksheets[_list].Cells[pametPol[19].Trim() + (excelRadek + 1)].Value.ToString().Trim() != "" ||
                                    pametPol[18].ToString() != "" && gridDesktop1.Worksheets[_list].Cells[pametPol[18].Trim() + (excelRadek + 1)].Value != null
                                    && gridDesktop1.Worksheets[_list].Cells[pametPol[18].Trim() + (excelRadek + 1)].Value.ToString().Trim() != ""))
                                {
                                    // Reached when the item column at index 1 is mapped and the
                                    // cell at index 19 or the one at index 18 holds non-blank text
                                    // in this row; either column alone qualifies. The item then
                                    // goes to TbCenaMonter. kod is the address of the item code
                                    // cell.
                                    String kod = pametPol[1].Trim() + (excelRadek + 1);

                                    // The row joins the table only at Rows.Add, after every column
                                    // is filled.
                                    DataRow dr12 = TbCenaMonter.NewRow();
                                    // kodExcel is the row number that later routes the returned
                                    // prices back to this row.
                                    dr12["kodExcel"] = excelRadek + 1;

                                    // Only the O cases assign pomOs, and always a value from 0 to
                                    // 4, so one of these branches always fills objekt.
                                    if (pomOs == 0)
                                    {
                                        dr12["objekt"] = vystObj;
                                    }
                                    else if (pomOs == 1)
                                    {
                                        dr12["objekt"] = vystObj1;
                                    }
                                    else if (pomOs == 2)
                                    {
                                        dr12["objekt"] = vystObj2;
                                    }
                                    else if (pomOs == 3)
                                    {
                                        dr12["objekt"] = vystObj3;
                                    }
                                    else if (pomOs == 4)
                                    {
                                        dr12["objekt"] = vystObj4;
                                    }

                                    dr12["stavDil"] = vystSD;

                                    // The item code is capped at 15 characters, or "null_sloupec_"
                                    // for a null cell. Example: " 0123456789ABCDEFG " trims to 17
                                    // characters and is cut to "0123456789ABCDE".
                                    dr12["polozka"] = gridDesktop1.Worksheets[_list].Cells[kod].Value !=
                                        null ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Length >
                                        15 ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Substring(0, 15)
                                        : gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim() : "null_sloupec_";

                                    // The variant comes from the column at index 2 and is capped
                                    // at 3 characters, e.g. "ABCD" gives "ABC". If no column is
                                    // mapped or the cell is null, "null_sloupec_" is stored.
                                    if (pametPol[2].Trim() != "")
                                    {
                                        kod = pametPol[2].Trim() + (excelRadek + 1).ToString();
                                        dr12["varianta"] = gridDesktop1.Worksheets[_list].Cells[kod].Value !=
                                            null ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Length >
                                            3 ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Substring(0, 3)
                                            : gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim() : "null_sloupec_";
                                    }
                                    else
                                    {
                                        dr12["varianta"] = "null_sloupec_";
                                    }

                                    // Both code columns are copied from this row's entry in
                                    // DtMapaTypuRadku.
                                    if (dr["kodPolMon"] != null)
                                    {
                                        dr12["kodPolMon"] = dr["kodPolMon"];
                                    }
                                    else
                                    {
                                        dr12["kodPolMon"] = -1;
                                    }

                                    if (dr["kodPolDod"] != null)
                                    {
                                        dr12["kodPolDod"] = dr["kodPolDod"];
                                    }
                                    else
                                    {
                                        dr12["kodPolDod"] = -1;
                                    }

                                    // Rows accumulate over the whole sheet and are sent in one
                                    // request after the row loop.
                                    TbCenaMonter.Rows.Add(dr12);
                                }
                                else
                                {
                                    // pokud je nastaveno zapsani excelovych cen sekce Odberna	
                                    bool pridatPlnou;

                                    // Decides whether the item goes to TbCenaPlna. With indices 1
                                    // and 8 and at least one of 18 or 19 mapped, the item is added
                                    // when the column-8 cell is non-null. A cell holding only
                                    // spaces counts here, unlike in the last branch. Example: A, H
                                    // and R mapped with R5 blank adds the item only if H5 has a
                                    // value.
                                    if (pametPol[1].ToString() != "" && pametPol[8].ToString() != "" &&
                                        (pametPol[18].ToString() != "" || pametPol[19].ToString() != ""))
                                    {
                                        pridatPlnou = gridDesktop1.Worksheets[_list].Cells[pametPol[8].Trim() + (excelRadek + 1)].Value != null;
                                    }
                                    else if (pametPol[18].ToString() == "" && pametPol[19].ToString() == "")
                                    {
                                        // With neither 18 nor 19 mapped, every item row is added,
                                        // even when index 1 or 8 is empty. Such rows are sent only
                                        // when both are mapped; otherwise the clear at the end of
                                        // the sheet drops them.
                                        pridatPlnou = true;
                                    }
                                    else
                                    {
                                        // This branch needs column 8 set and its cell holding a
                                        // non-blank value.
                                        pridatPlnou = pametPol[8].ToString() != "" && gridDesktop1.Worksheets[_list].Cells[pametPol[8].Trim() + (excelRadek + 1)].Value != null &&
                                            gridDesktop1.Worksheets[_list].Cells[pametPol[8].Trim() + (excelRadek + 1)].Value.ToString().Trim() != "";
                                    }

                                    if (pridatPlnou)
                                    {
                                        // The fields are filled as in the TbCenaMonter branch:
                                        // path chosen by pomOs, current part state, item code
                                        // capped at 15 and variant capped at 3.
                                        String kod = pametPol[1].Trim() + (excelRadek + 1);

                                        DataRow dr11 = TbCenaPlna.NewRow();
                                        dr11["kodExcel"] = excelRadek + 1;

                                        if (pomOs == 0)
                                        {
                                            dr11["objekt"] = vystObj;
                                        }
                                        else if (pomOs == 1)
                                        {
                                            dr11["objekt"] = vystObj1;
                                        }
                                        else if (pomOs == 2)
                                        {
                                            dr11["objekt"] = vystObj2;
                                        }
                                        else if (pomOs == 3)
                                        {
                                            dr11["objekt"] = vystObj3;
                                        }
                                        else if (pomOs == 4)
                                        {
                                            dr11["objekt"] = vystObj4;
                                        }

                                        dr11["stavDil"] = vystSD;

                                        dr11["polozka"] = gridDesktop1.Worksheets[_list].Cells[kod].Value !=
                                            null ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Length >
                                            15 ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Substring(0, 15)
                                            : gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim() : "null_sloupec_";

                                        if (pametPol[2].Trim() != "")
                                        {
                                            kod = pametPol[2].Trim() + (excelRadek + 1).ToString();
                                            dr11["varianta"] = gridDesktop1.Worksheets[_list].Cells[kod].Value !=
                                                null ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Length >
                                                3 ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Substring(0, 3)
                                                : gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim() : "null_sloupec_";
                                        }
                                        else
                                        {
                                            dr11["varianta"] = "null_sloupec_";
                                        }

                                        // kodPol is taken from the row map entry for this sheet
                                        // row.
                                        if (dr["kodPol"] != null)
                                        {
                                            dr11["kodPol"] = dr["kodPol"];
                                        }
                                        else
                                        {
                                            dr11["kodPol"] = -1;
                                        }

                                        // No kodPolDod is carried from the map for this table; -1
                                        // is stored on every row.
                                        dr11["kodPolDod"] = -1;

                                        TbCenaPlna.Rows.Add(dr11);
                                    }
                                }

                                break;
                                
                            // PN rows follow exactly the P logic: the same split between
                            // TbCenaMonter and TbCenaPlna, the same fields and the same caps.
                            case "PN":


                                // pokud je nastaveno zapsani excelovych cen sekce Harmonogram	
                                if (pametPol[1].ToString() != "" &&
                                    (pametPol[19].ToString() != "" && gridDesktop1.Worksheets[_list].Cells[pametPol[19].Trim() + (excelRadek + 1)].Value != null &&
                                    gridDesktop1.Worksheets[_list].Cells[pametPol[19].Trim() + (excelRadek + 1)].Value.ToString().Trim() != "" ||
                                    pametPol[18].ToString() != "" && gridDesktop1.Worksheets[_list].Cells[pametPol[18].Trim() + (excelRadek + 1)].Value != null
                                    && gridDesktop1.Worksheets[_list].Cells[pametPol[18].Trim() + (excelRadek + 1)].Value.ToString().Trim() != ""))
                                {
                                    String kod = pametPol[1].Trim() + (excelRadek + 1);

                                    DataRow dr12 = TbCenaMonter.NewRow();
                                    dr12["kodExcel"] = excelRadek + 1;

                                    if (pomOs == 0)
                                    {
                                        dr12["objekt"] = vystObj;
                                    }
                                    else if (pomOs == 1)
                                    {
                                        dr12["objekt"] = vystObj1;
                                    }
                                    else if (pomOs == 2)
                                    {
                                        dr12["objekt"] = vystObj2;
                                    }
                                    else if (pomOs == 3)
                                    {
                                        dr12["objekt"] = vystObj3;
                                    }
                                    else if (pomOs == 4)
                                    {
                                        dr12["objekt"] = vystObj4;
                                    }

                                    dr12["stavDil"] = vystSD;

                                    dr12["polozka"] = gridDesktop1.Worksheets[_list].Cells[kod].Value !=
                                        null ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Length >
                                        15 ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Substring(0, 15)
                                        : gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim() : "null_sloupec_";

                                    if (pametPol[2].Trim() != "")
                                    {
                                        kod = pametPol[2].Trim() + (excelRadek + 1).ToString();
                                        dr12["varianta"] = gridDesktop1.Worksheets[_list].Cells[kod].Value !=
                                            null ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Length >
                                            3 ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Substring(0, 3)
                                            : gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim() : "null_sloupec_";
                                    }
                                    else
                                    {
                                        dr12["varianta"] = "null_sloupec_";
                                    }

                                    if (dr["kodPolMon"] != null)
                                    {
                                        dr12["kodPolMon"] = dr["kodPolMon"];
                                    }
                                    else
                                    {
                                        dr12["kodPolMon"] = -1;
                                    }

                                    if (dr["kodPolDod"] != null)
                                    {
                                        dr12["kodPolDod"] = dr["kodPolDod"];
                                    }
                                    else
                                    {
                                        dr12["kodPolDod"] = -1;
                                    }

                                    TbCenaMonter.Rows.Add(dr12);
                                }
                                else
                                {
                                    // pokud je nastaveno zapsani excelovych cen sekce Odberna	
                                    bool pridatPlnou;

                                    if (pametPol[1].ToString() != "" && pametPol[8].ToString() != "" &&
                                        (pametPol[18].ToString() != "" || pametPol[19].ToString() != ""))
                                    {
                                        pridatPlnou = gridDesktop1.Worksheets[_list].Cells[pametPol[8].Trim() + (excelRadek + 1)].Value != null;
                                    }
                                    else if (pametPol[18].ToString() == "" && pametPol[19].ToString() == "")
                                    {
                                        pridatPlnou = true;
                                    }
                                    else
                                    {
                                        pridatPlnou = pametPol[8].ToString() != "" && gridDesktop1.Worksheets[_list].Cells[pametPol[8].Trim() + (excelRadek + 1)].Value != null &&
                                            gridDesktop1.Worksheets[_list].Cells[pametPol[8].Trim() + (excelRadek + 1)].Value.ToString().Trim() != "";
                                    }

                                    if (pridatPlnou)
                                    {
                                        String kod = pametPol[1].Trim() + (excelRadek + 1);

                                        DataRow dr11 = TbCenaPlna.NewRow();
                                        dr11["kodExcel"] = excelRadek + 1;

                                        if (pomOs == 0)
                                        {
                                            dr11["objekt"] = vystObj;
                                        }
                                        else if (pomOs == 1)
                                        {
                                            dr11["objekt"] = vystObj1;
                                        }
                                        else if (pomOs == 2)
                                        {
                                            dr11["objekt"] = vystObj2;
                                        }
                                        else if (pomOs == 3)
                                        {
                                            dr11["objekt"] = vystObj3;
                                        }
                                        else if (pomOs == 4)
                                        {
                                            dr11["objekt"] = vystObj4;
                                        }

                                        dr11["stavDil"] = vystSD;

                                        dr11["polozka"] = gridDesktop1.Worksheets[_list].Cells[kod].Value !=
                                            null ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Length >
                                            15 ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Substring(0, 15)
                                            : gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim() : "null_sloupec_";

                                        if (pametPol[2].Trim() != "")
                                        {
                                            kod = pametPol[2].Trim() + (excelRadek + 1).ToString();
                                            dr11["varianta"] = gridDesktop1.Worksheets[_list].Cells[kod].Value !=
                                                null ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Length >
                                                3 ? gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim().Substring(0, 3)
                                                : gridDesktop1.Worksheets[_list].Cells[kod].Value.ToString().Trim() : "null_sloupec_";
                                        }
                                        else
                                        {
                                            dr11["varianta"] = "null_sloupec_";
                                        }

                                        if (dr["kodPol"] != null)
                                        {
                                            dr11["kodPol"] = dr["kodPol"];
                                        }
                                        else
                                        {
                                            dr11["kodPol"] = -1;
                                        }

                                        dr11["kodPolDod"] = -1;

                                        TbCenaPlna.Rows.Add(dr11);
                                    }
                                }

                                break;
                        }//switch
                    }//foreach2

                    // TbCenaMonter is sent only when the item column is mapped. Rows can only have
                    // been added under that same condition.
                    if (pametPol[1].ToString() != "")
                    {
                        if (TbCenaMonter.Rows.Count > 0)
                        {
                            // The helper is fetched again for each request and kept in _impHelper.
                            _impHelper = modulR.VratImportHelper;

                            // The last argument is 1 for this request and 0 for the full-price
                            // request below. kodVarianty is passed unchanged to both.
                            DataSet ds = _impHelper.VratCenyProOceneniExcel(TbCenaMonter, kodVarianty, 1);

                            // Prices are written before the match check, so every returned row
                            // reaches the grid even when other items are missing.
                            prirazeniCenyZDSdoGridu2(ds, _list); 

                            // An item counts as priced only when some result row has the same
                            // kodExcel in its first column and a non-empty value in column 1 or 2.
                            // A result row with both columns empty leaves the item reported as
                            // unmatched.
                            foreach (DataRow dr1 in TbCenaMonter.Rows)
                            {
                                ok = false;
                                // The scan does not stop at the first hit, so duplicate result
                                // rows for one kodExcel do no harm. Each item costs a full pass
                                // over the results.
                                foreach (DataRow dr2 in ds.Tables[0].Rows)
                                {
                                    if (dr1[0].ToString() == dr2[0].ToString())
                                    {
                                        if (dr2[1].ToString() != "" || dr2[2].ToString() != "")
                                        {
                                            ok = true; 
                                        }
                                    }
                                }

                                if (!ok)
                                {
                                    // This method only ever sets nesparPol to true and never back
                                    // to false.
                                    nesparPol = true;

                                    // When a name column is mapped at index 3, the message also
                                    // includes that cell's text from the item row. Example: column
                                    // "D" and kodExcel 12 read D12.
                                    if (pametPol[3].ToString() != "")
                                    {
                                        cisloBunky = pametPol[3].ToString() + dr1["kodExcel"].ToString();
                                        if(gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null)
                                        {
                                            // TrimEnd followed by TrimStart removes whitespace
                                            // from both ends of the name.
                                            String nazev = gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().TrimEnd().TrimStart();
                                            // Each message joins resource labels with the stored
                                            // object path, part state and item code, followed by
                                            // the name.
                                            zprava.Add(AspeClient.modulAspe.StringResource.GetString("strTextMsgObjekt") + dr1["objekt"] + " "
                                                + AspeClient.modulAspe.StringResource.GetString("strTextMsgStavDil") + dr1["stavDil"] + " "
                                                + AspeClient.modulAspe.StringResource.GetString("strTextMsgZnacka") + dr1["polozka"] + " " +
                                                AspeClient.modulAspe.StringResource.GetString("strTextMsgNazev") + nazev);
                                        }
                                        else
                                        {
                                            zprava.Add(AspeClient.modulAspe.StringResource.GetString("strTextMsgObjekt") + dr1["objekt"] + " "
                                                + AspeClient.modulAspe.StringResource.GetString("strTextMsgStavDil") + dr1["stavDil"] + " "
                                                + AspeClient.modulAspe.StringResource.GetString("strTextMsgZnacka") + dr1["polozka"]);
                                        }
                                    }
                                    else
                                    {
                                        // With no name column mapped, the message carries only the
                                        // object path, part state and item code.
                                        zprava.Add(AspeClient.modulAspe.StringResource.GetString("strTextMsgObjekt") + dr1["objekt"] + " "
                                               + AspeClient.modulAspe.StringResource.GetString("strTextMsgStavDil") + dr1["stavDil"] + " "
                                               + AspeClient.modulAspe.StringResource.GetString("strTextMsgZnacka") + dr1["polozka"]);
                                    }
                                }
                            }

                            // Clearing after the request stops the next checked sheet from
                            // resending these rows.
                            TbCenaMonter.Clear(); // nahrena
                        }
                    }

                    // The full-price request needs both the item column and index 8, because
                    // prirazeniCenyZDSdoGridu writes the invoiced amount into column 8 without
                    // checking the mapping.
                    if (pametPol[1].ToString() != "")
                    {
                        if (pametPol[8].ToString() != "")
                        {
                            if (TbCenaPlna.Rows.Count > 0)
                            {
                                _impHelper = modulR.VratImportHelper;

                                // A last argument of 0 selects this request, the counterpart of
                                // the 1 used above.
                                DataSet ds = _impHelper.VratCenyProOceneniExcel(TbCenaPlna, kodVarianty, 0);

                                // Writes the budget, percentage and invoiced amount into the
                                // mapped columns of the rows the results name.
                                prirazeniCenyZDSdoGridu(ds, _list); 

                                // Here any result row with the same kodExcel counts as a match,
                                // whatever its values, unlike the check for TbCenaMonter.
                                foreach (DataRow dr1 in TbCenaPlna.Rows)
                                {
                                    ok = false;
                                    foreach (DataRow dr2 in ds.Tables[0].Rows)
                                    {
                                        if (dr1[0].ToString() == dr2[0].ToString())
                                        {
                                            ok = true;
                                        }
                                    }

                                    if (!ok)
                                    {
                                        nesparPol = true;

                                        if (pametPol[3].ToString() != "")
                                        {
                                            cisloBunky = pametPol[3].ToString() + dr1["kodExcel"].ToString();
                                            if (gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value != null)
                                            {
                                                String nazev = gridDesktop1.Worksheets[_list].Cells[cisloBunky].Value.ToString().TrimEnd().TrimStart();
                                                zprava.Add(AspeClient.modulAspe.StringResource.GetString("strTextMsgObjekt") + dr1["objekt"] + " "
                                                    + AspeClient.modulAspe.StringResource.GetString("strTextMsgStavDil") + dr1["stavDil"] + " "
                                                    + AspeClient.modulAspe.StringResource.GetString("strTextMsgZnacka") + dr1["polozka"] + " " +
                                                    AspeClient.modulAspe.StringResource.GetString("strTextMsgNazev") + nazev);
                                            }
                                            else
                                            {
                                                zprava.Add(AspeClient.modulAspe.StringResource.GetString("strTextMsgObjekt") + dr1["objekt"] + " "
                                                    + AspeClient.modulAspe.StringResource.GetString("strTextMsgStavDil") + dr1["stavDil"] + " "
                                                    + AspeClient.modulAspe.StringResource.GetString("strTextMsgZnacka") + dr1["polozka"]);
                                            }
                                        }
                                        else
                                        {
                                            zprava.Add(AspeClient.modulAspe.StringResource.GetString("strTextMsgObjekt") + dr1["objekt"] + " "
                                                   + AspeClient.modulAspe.StringResource.GetString("strTextMsgStavDil") + dr1["stavDil"] + " "
                                                   + AspeClient.modulAspe.StringResource.GetString("strTextMsgZnacka") + dr1["polozka"]);
                                        }
                                    }
                                }

                                // Rows are cleared once sent. The clear at the end of the sheet
                                // covers the cases where no request was made.
                                TbCenaPlna.Clear(); // nahrena
                            }
                        }
                    }
                }

                // This runs for every sheet row, checked or not. TbCenaPlna rows collected while
                // index 1 or 8 was unmapped are dropped instead of joining the next sheet's
                // request. TbCenaMonter needs no clear here: it is filled only when index 1 is
                // mapped, and then it is always sent and cleared above.
                TbCenaPlna.Clear();
                // The index is incremented outside the checkbox test, so unchecked sheets still
                // use up an index.
                _list++;
            }


            // Redraws gridDesktop1 once, after every sheet has been written.
            gridDesktop1.Refresh();

        }

        /// <summary>
        /// Writes the full-price results of one sheet into gridDesktop1. Each result row carries
        /// the target sheet row in column 0 and two decimals in columns 1 and 2. The direct casts
        /// need exactly those types and non-null values, unlike the DBNull handling in
        /// prirazeniCenyZDSdoGridu2. Amounts go to the columns mapped at indices 6 and 8, and a
        /// derived percentage goes to index 7.
        /// </summary>
        private void prirazeniCenyZDSdoGridu(DataSet ds, int _list)
        {
            int kodPol;
            decimal rozpocetPol;
            decimal fakturacePol;
            decimal procento;
            string cislo;

            // The sheet's item mapping is split again here, so the same index positions as in the
            // request apply.
            String[] pametPol = pametSloupcePolozka[_list].ToString().Split(new Char[] { ';' });

            foreach (DataRow dr2 in ds.Tables[0].Rows)
            {
                // kodPol is the kodExcel value sent in the request, so column letters plus this
                // number address the item's own row.
                kodPol = (int)dr2[0];
                rozpocetPol = (decimal)dr2[1];
                fakturacePol = (decimal)dr2[2];

                // Decimal division by zero throws, so a zero budget sets the percentage to 0
                // instead.
                if (rozpocetPol != 0)
                {
                    // The percentage is the invoiced amount relative to the budget, minus 100,
                    // rounded to 2 places. Budget 200 and invoiced 250 give 1.25 * 100 - 100 =
                    // 25.00; invoiced 150 gives -25.00.
                    procento = Math.Round((decimal)(fakturacePol / rozpocetPol) * 100 - 100, 2);
                }
                else
                {
                    procento = (decimal)0;
                }

                // Columns at indices 6 and 7 are optional and are skipped when unmapped.
                if (pametPol[6].ToString() != "")
                {
                    cislo = pametPol[6].ToString() + kodPol.ToString();
                    gridDesktop1.Worksheets[_list].Cells[cislo].Value = rozpocetPol; // + kod
                }

                if (pametPol[7].ToString() != "")
                {
                    cislo = pametPol[7].ToString() + kodPol.ToString();
                    gridDesktop1.Worksheets[_list].Cells[cislo].Value = procento; // + kod
                }

                // Column 8 is written unconditionally. provedAkciOceneni calls this method only
                // when that mapping entry is non-empty.
                cislo = pametPol[8].ToString() + kodPol.ToString();
                gridDesktop1.Worksheets[_list].Cells[cislo].Value = fakturacePol; // + kod
            }
        }

        /// <summary>
        /// Writes the TbCenaMonter results of one sheet into gridDesktop1. Empty result values
        /// count as 0, and both amounts pass through Znacky.Round5 with 2 as the second argument.
        /// An amount replaces a cell only when that cell already holds non-blank text, which
        /// mirrors the cells that qualified the item for this request.
        /// </summary>
        private void prirazeniCenyZDSdoGridu2(DataSet ds, int _list)
        {
            int kodPol;
            decimal rozpocetMonter;
            decimal fakturacMonter;
            string cislo;

            String[] pametPol = pametSloupcePolozka[_list].ToString().Split(new Char[] { ';' });

            foreach (DataRow dr2 in ds.Tables[0].Rows)
            {
                kodPol = (int)dr2[0];
                // DBNull gives "" through ToString, so a missing amount becomes 0 instead of
                // failing the decimal cast.
                rozpocetMonter = dr2[1].ToString() != "" ? (decimal)dr2[1] : 0;
                fakturacMonter = dr2[2].ToString() != "" ? (decimal)dr2[2] : 0;

                rozpocetMonter = Znacky.Round5(rozpocetMonter, 2);
                fakturacMonter = Znacky.Round5(fakturacMonter, 2);

                // Column 19 receives result column 1 and column 18 receives result column 2.
                if (pametPol[19].ToString() != "")
                {
                    cislo = pametPol[19].ToString() + kodPol.ToString();
                    
                    // Only a cell with non-blank content is overwritten; an empty cell in a mapped
                    // column stays empty. A row that qualified through column 18 alone therefore
                    // gets no value in column 19.
                    if(gridDesktop1.Worksheets[_list].Cells[cislo].Value != null && gridDesktop1.Worksheets[_list].Cells[cislo].Value.ToString().Trim() != "")
                    {
                        gridDesktop1.Worksheets[_list].Cells[cislo].Value = rozpocetMonter;
                    }
                }

                if (pametPol[18].ToString() != "")
                {
                    cislo = pametPol[18].ToString() + kodPol.ToString();
                    
                    if (gridDesktop1.Worksheets[_list].Cells[cislo].Value != null && gridDesktop1.Worksheets[_list].Cells[cislo].Value.ToString().Trim() != "")
                    {
                        gridDesktop1.Worksheets[_list].Cells[cislo].Value = fakturacMonter;
                    }
                }
            }
        }

        /// <summary>
        /// Has a worker thread run the copy of the priced columns to gridDesktop3 on the UI thread,
        /// shows the progress window modally meanwhile, then recalculates and exports gridDesktop3
        /// to the chosen file.
        /// </summary>
        private void buttonUlozit_Click(object sender, EventArgs e)
        {
            // The filter comes from a resource string. The chosen path is read again after the
            // progress window closes.
            saveFileDialog1.Filter = StringResource.GetString("strUISouborMSExcel");

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The "ASPE" call-context data is read here on the UI thread and handed to the
                // worker, which sets it on its own thread before invoking the copy.
                Object context = CallContext.GetData("ASPE");

                // th_end is set to false here and again at the start of the worker callback.
                th_end = false;

                // Both handlers are attached before the thread starts, so they are in place by the
                // time operace.Starter runs.
                ObecnyThread operace = new ObecnyThread(context);
                operace.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(threadPrenescenyDoVystupnihoGridu);
                operace.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(VlaknoHotovo);

                // spuštění threadu
                Thread testThread = new Thread(new ThreadStart(operace.Starter));
                // Number formatting and resource lookups on the worker use the culture from
                // SdileneObjekty.VratAktualniCulture instead of the thread's default.
                String culture = SdileneObjekty.VratAktualniCulture();
                testThread.CurrentCulture = new CultureInfo(culture);
                testThread.CurrentUICulture = new CultureInfo(culture);
                testThread.Start();

                // výchozí nastavení progress baru pro všechna volání
                AspeClient.SdileneCtrls.Progress.ProgressWindow prbarStatic = new AspeClient.SdileneCtrls.Progress.ProgressWindow();

                // podle typu operace nastavím progress bar
                hlaska_progressu = AspeClient.modulAspe.StringResource.GetString("strUIProbihaUkladaniDoExcel");
                prbarStatic.InfiniteMode = true;
                
                // spuštění Progress baru
                ThreadPool.QueueUserWorkItem(DoSomeWorkZalozHarm, prbarStatic);
                
                // zobrazení progress baru
                prbarStatic.ShowDialog(this);

                // The copy is invoked onto the UI thread, whose messages the modal loop of
                // ShowDialog keeps processing. Once the dialog returns, formulas are recalculated
                // before the export so that computed cells take in the copied prices.
                gridDesktop3.RunAllFormulas(); //probehnou vsechny vzorce

                // Exports to the path chosen in the dialog at the start of this handler.
                gridDesktop3.ExportExcelFile(saveFileDialog1.FileName);

                Ulozit = false;
            }
        }

        /// <summary>
        /// Worker-thread callback raised through ObecnyThread. It restores the call-context data on
        /// this thread, then marshals the copy onto the UI thread, because gridDesktop1 and
        /// gridDesktop3 are controls owned by that thread. Invoke blocks the worker until
        /// PrenescenyDoVystupnihoGridu returns.
        /// </summary>
        private void threadPrenescenyDoVystupnihoGridu(Object context, Object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);

            // MethodInvoker wraps the parameterless copy, so no arguments need to cross threads.
            this.Invoke(new MethodInvoker(PrenescenyDoVystupnihoGridu));
        }

        /// <summary>
        /// Copies the priced cells of every checked sheet from gridDesktop1 to the same addresses
        /// in gridDesktop3. Only rows typed P or PN are copied, and only in the columns mapped at
        /// indices 18, 19, 6, 7 and 8. The sheet index and row walk mirror provedAkciOceneni, so
        /// exactly the cells that pricing can write are carried over.
        /// </summary>
        private void PrenescenyDoVystupnihoGridu()
        {
            // Formulas are recalculated first, so formula cells among the copied columns carry
            // current values.
            gridDesktop1.RunAllFormulas(); //probehnou vsechny vzorce

            String kod;

            int _list = 0;

            foreach (DataGridViewRow dt in dataGridViewSesity.Rows)
            {
                if (((bool)dt.Cells[1].Value) == true)
                {
                    String[] pametPol = pametSloupcePolozka[_list].ToString().Split(new Char[] { ';' });

                    // The row map is read with the same filter and order as in pricing.
                    foreach (DataRow dr in DtMapaTypuRadku.Select("list = '" + _list + "'", "radek ASC"))
                    {
                        int excelRadek = Convert.ToInt32(dr["radek"]);

                        String dataTyp = dr["typ"].ToString().Trim();

                        // Object and part-state rows are skipped; only item rows carry prices.
                        if (dataTyp == "P" || dataTyp == "PN")
                        {
                            if (pametPol[18].ToString() != "")
                            {
                                kod = pametPol[18].ToString() + (excelRadek + 1).ToString();
                                // Each value goes to the same address in both grids, so
                                // gridDesktop3 needs a worksheet at every index a checked sheet
                                // uses.
                                gridDesktop3.Worksheets[_list].Cells[kod].Value = gridDesktop1.Worksheets[_list].Cells[kod].Value;
                            }

                            if (pametPol[19].ToString() != "")
                            {
                                kod = pametPol[19].ToString() + (excelRadek + 1).ToString();
                                gridDesktop3.Worksheets[_list].Cells[kod].Value = gridDesktop1.Worksheets[_list].Cells[kod].Value;
                            }

                            if (pametPol[6].ToString() != "")
                            {
                                kod = pametPol[6].ToString() + (excelRadek + 1).ToString();
                                gridDesktop3.Worksheets[_list].Cells[kod].Value = gridDesktop1.Worksheets[_list].Cells[kod].Value;
                            }

                            if (pametPol[7].ToString() != "")
                            {
                                kod = pametPol[7].ToString() + (excelRadek + 1).ToString();
                                gridDesktop3.Worksheets[_list].Cells[kod].Value = gridDesktop1.Worksheets[_list].Cells[kod].Value;
                            }

                            if (pametPol[8].ToString() != "")
                            {
                                kod = pametPol[8].ToString() + (excelRadek + 1).ToString();
                                gridDesktop3.Worksheets[_list].Cells[kod].Value = gridDesktop1.Worksheets[_list].Cells[kod].Value;
                            }
                        }
                    }
                }

                // As in pricing, the index advances for unchecked sheets too.
                _list++;
            }
        }

      
        /// <summary>
        /// Lets Tab in gridDesktop1 move the selection to the next row of whichever mapping grid is
        /// visible, checked in the order object, part state, item; other keys are ignored. Tab
        /// stops advancing at row index 1 in the object and part-state grids and at 19 in the item
        /// grid. These limits equal the highest indices read from pametObjekt, pametSD and pametPol
        /// above.
        /// </summary>
        private void gridDesktop1_CellKeyPressed(object sender, CellKeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Tab)
            {
                if (dataGridViewObjekt.Visible)
                {
                    if (dataGridViewObjekt.CurrentCell.RowIndex == 1)
                    {
                        return;
                    }
                    else
                    {
                        // Setting Selected does not move CurrentCell, so the next line still
                        // computes the same next row from the old current cell. Example: current
                        // row 0 selects row 1 and then moves to it.
                        dataGridViewObjekt.Rows[dataGridViewObjekt.CurrentCell.RowIndex + 1].Selected = true;
                        dataGridViewObjekt.CurrentCell = dataGridViewObjekt.Rows[dataGridViewObjekt.CurrentCell.RowIndex + 1].Cells[0];
                    }
                }
                else if (dataGridViewSD.Visible)
                {
                    if (dataGridViewSD.CurrentCell.RowIndex == 1)
                    {
                        return;
                    }
                    else
                    {
                        dataGridViewSD.Rows[dataGridViewSD.CurrentCell.RowIndex + 1].Selected = true;
                        dataGridViewSD.CurrentCell = dataGridViewSD.Rows[dataGridViewSD.CurrentCell.RowIndex + 1].Cells[0];
                    }
                }
                else if (dataGridViewPolozka.Visible)
                {
                    // Tab reaches item rows 0 through 19 and stays put once on row 19.
                    if (dataGridViewPolozka.CurrentCell.RowIndex == 19)
                    {
                        return;
                    }
                    else
                    {
                        dataGridViewPolozka.Rows[dataGridViewPolozka.CurrentCell.RowIndex + 1].Selected = true;
                        dataGridViewPolozka.CurrentCell = dataGridViewPolozka.Rows[dataGridViewPolozka.CurrentCell.RowIndex + 1].Cells[0];
                    }
                }
            }
        }
    }
}
