using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using Aspose.Cells;
using Aspose.Cells.GridDesktop;
using System.Runtime.Remoting.Messaging;
using ICSharpCode.SharpZipLib.Zip;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeBaseForm
    {
        #region nacteni excel souboru
        /// <summary>
        /// Thread entry point. It clears the end flag and stores the caller's context under "ASPE"
        /// in the logical call context before the check runs. Code on this thread that reads that
        /// slot then sees the caller's session.
        /// </summary>
        private void threadKontrolaOceneni(object context,object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);
            zkontrolujProOceneni();
        }

        /// <summary>
        /// Two passes over the selected sheets. The first pass checks that the marking columns are
        /// assigned and that mapped rows have their marking cell filled; it also warns about rows
        /// with content but no type. The second pass walks the typed rows in order and checks
        /// section nesting and item parents. Findings are appended to dtKontrola, and the found
        /// flags are set.
        /// </summary>
        private void zkontrolujProOceneni()
        {
            int index = -1;
            bool zacatek = false;

            foreach (DataRow rw in ((DataTable)this.dataGridViewSesity.DataSource).Rows)
            {
                index += 1;
                // The flag is set again for every sheet, so the first-row check below applies to
                // each sheet separately.
                zacatek = true;
                //nastavi se pokud je radek oznacen pro akci
                if ((bool)rw["check"])
                {
                    // The section marking column is required only when the sheet actually has a
                    // section row of some level.
                    if (DtMapaTypuRadku.Select("(typ = 'O' OR typ = 'O1' OR typ = 'O2' OR typ = 'O3' OR typ = 'O4') AND list = " + index).Length > 0)
                    {
                        // Each stored column setting is a semicolon-separated list. The section
                        // marking column is field 0, and an empty field 0 means no column was
                        // assigned. The whole sheet is reported once, with row 0.
                        if (this.pametSloupceObjekt[index].ToString().Trim().Split(new char[] { ';' })[0].ToString().Trim() == "")
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 2;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = 0;//cislo radku, 0 pokud plati pro celou zalozku
                                            //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaChybiSloupecZnackaObjektu");
                            dtKontrola.Rows.Add(rowError);
                        }
                    }
                    // An SD marking column is required only when the sheet has an SD row.
                    if (DtMapaTypuRadku.Select("typ = 'SD' AND list = " + index).Length > 0)
                    {
                        if (this.pametSloupceSD[index].ToString().Trim().Split(new char[] { ';' })[0].ToString().Trim() == "")
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 2;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = 0;//cislo radku, 0 pokud plati pro celou zalozku
                                            //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaChybiSloupecZnackaSD");
                            dtKontrola.Rows.Add(rowError);
                        }
                    }
                    if (DtMapaTypuRadku.Select("(typ = 'P' OR typ = 'NP') AND list = " + index).Length > 0)
                    {

                        // For items the marking column is field 1 of the list, not field 0. Here
                        // an empty field 1 is a sheet-wide error.
                        if (this.pametSloupcePolozka[index].ToString().Trim().Split(new char[] { ';' })[1].ToString().Trim() == "")
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 2;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = 0;//cislo radku, 0 pokud plati pro celou zalozku
                                            //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaChybiSloupecZnackaP");
                            dtKontrola.Rows.Add(rowError);
                        }
                    }
                    // The upper bound is inclusive, so rows 0 through the stored maximum row are
                    // scanned.
                    for (Int32 index2 = 0; index2 <= (int)pametMaxRadek[index]; index2++)
                    {
                        // A row counts as typed when the map holds an entry for this sheet and
                        // row. The first matching entry is used as the row's type.
                        if (DtMapaTypuRadku.Select("radek = " + index2 + " AND list = " + index).Length > 0)
                        {
                            if (zacatek)
                            {
                                // Only the first mapped row of a sheet is checked here. Before it,
                                // zacatek is true; VR rows keep it true, and any other mapped row
                                // turns it off. The first row that is not VR must therefore be a
                                // top-level O section, or the sheet is reported as missing its
                                // opening section.
                                if (DtMapaTypuRadku.Select("radek = " + index2 + " AND list = " + index)[0]["typ"].ToString().Trim() != "O" && DtMapaTypuRadku.Select("radek = " + index2 + " AND list = " + index)[0]["typ"].ToString().Trim() != "VR")
                                {
                                    nalezenaKritickaChyba = true;
                                    DataRow rowError = this.dtKontrola.NewRow();
                                    rowError[0] = 1;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                                    rowError[1] = index;//index gridu
                                    rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                                    rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                                    rowError[4] = index2 + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                             //text hlasky lze doplnit dle potřeby
                                    rowError[5] = StringResource.GetString("strUIKontrolaChybiObjekt");
                                    dtKontrola.Rows.Add(rowError);
                                }
                            }
                            // This runs after the check above, so the row that turns zacatek off
                            // has already been checked. A VR row leaves the flag on, and the next
                            // mapped row is checked again.
                            if (zacatek)
                            {
                                if (DtMapaTypuRadku.Select("radek = " + index2 + " AND list = " + index)[0]["typ"].ToString().Trim() != "VR")
                                {
                                    zacatek = false;
                                }
                            }
                            // Only the first character of the type is compared, so O, O1, O2, O3
                            // and O4 rows all need a value in the section marking column.
                            // Substring(0, 1) assumes the stored type is at least one character
                            // long.
                            if (DtMapaTypuRadku.Select("radek = " + index2 + " AND list = " + index)[0]["typ"].ToString().Trim().Substring(0, 1) == "O" && this.pametSloupceObjekt[index].ToString().Trim().Split(new char[] { ';' })[0].ToString().Trim() != "")
                            {
                                // The cell address is built from a column letter plus a one-based
                                // row number. For example, column "B" and zero-based row 4 give
                                // "B5".
                                if (gridDesktop1.Worksheets[index].Cells[this.pametSloupceObjekt[index].ToString().Trim().Split(new char[] { ';' })[0].ToString().Trim() + (index2 + 1)].Value == null || gridDesktop1.Worksheets[index].Cells[this.pametSloupceObjekt[index].ToString().Trim().Split(new char[] { ';' })[0].ToString().Trim() + (index2 + 1)].Value.ToString().Trim() == "")
                                {
                                    nalezenaKritickaChyba = true;
                                    DataRow rowError = this.dtKontrola.NewRow();
                                    rowError[0] = 3;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                                    rowError[1] = index;//index gridu
                                    rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                                    rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                                    rowError[4] = index2 + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                             //text hlasky lze doplnit dle potřeby
                                    rowError[5] = StringResource.GetString("strUIKontrolaChybiZnackaObjektu");
                                    dtKontrola.Rows.Add(rowError);
                                }
                            }
                            if (DtMapaTypuRadku.Select("radek = " + index2 + " AND list = " + index)[0]["typ"].ToString().Trim() == "SD" && this.pametSloupceSD[index].ToString().Trim().Split(new char[] { ';' })[0].ToString().Trim() != "")
                            {
                                if (gridDesktop1.Worksheets[index].Cells[this.pametSloupceSD[index].ToString().Trim().Split(new char[] { ';' })[0].ToString().Trim() + (index2 + 1)].Value == null || gridDesktop1.Worksheets[index].Cells[this.pametSloupceSD[index].ToString().Trim().Split(new char[] { ';' })[0].ToString().Trim() + (index2 + 1)].Value.ToString().Trim() == "")
                                {
                                    nalezenaKritickaChyba = true;
                                    DataRow rowError = this.dtKontrola.NewRow();
                                    rowError[0] = 3;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                                    rowError[1] = index;//index gridu
                                    rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                                    rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                                    rowError[4] = index2 + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                             //text hlasky lze doplnit dle potřeby
                                    rowError[5] = StringResource.GetString("strUIKontrolaChybiZnackaSD");
                                    dtKontrola.Rows.Add(rowError);
                                }
                            }
                            if ((DtMapaTypuRadku.Select("radek = " + index2 + " AND list = " + index)[0]["typ"].ToString().Trim() == "P" || DtMapaTypuRadku.Select("radek = " + index2 + " AND list = " + index)[0]["typ"].ToString().Trim() == "PN") && this.pametSloupcePolozka[index].ToString().Trim().Split(new char[] { ';' })[1].ToString().Trim() != "")
                            {
                                if (gridDesktop1.Worksheets[index].Cells[this.pametSloupcePolozka[index].ToString().Trim().Split(new char[] { ';' })[1].ToString().Trim() + (index2 + 1)].Value == null || gridDesktop1.Worksheets[index].Cells[this.pametSloupcePolozka[index].ToString().Trim().Split(new char[] { ';' })[1].ToString().Trim() + (index2 + 1)].Value.ToString().Trim() == "")
                                {
                                    nalezenaKritickaChyba = true;
                                    DataRow rowError = this.dtKontrola.NewRow();
                                    rowError[0] = 3;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                                    rowError[1] = index;//index gridu
                                    rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                                    rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                                    rowError[4] = index2 + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                             //text hlasky lze doplnit dle potřeby
                                    rowError[5] = StringResource.GetString("strUIKontrolaChybiZnackaP");
                                    dtKontrola.Rows.Add(rowError);
                                }
                            }
                        }
                        else
                        {
                            // A row with no assigned type gets one warning if any visible column
                            // holds text. The break stops after the first such cell, so each row
                            // is reported at most once. Hidden columns are ignored, so content in
                            // them never triggers the warning.
                            for (var index3 = 0; index3 < gridDesktop1.Worksheets[index].ColumnsCount; index3++)
                            {
                                if ((gridDesktop1.Worksheets[index].Columns[index3].Hidden) == false && gridDesktop1.Worksheets[index].Cells[index2, index3].Value != null && gridDesktop1.Worksheets[index].Cells[index2, index3].Value.ToString().Trim() != "")
                                {
                                    nalezenoVarovani = true;
                                    DataRow rowError = this.dtKontrola.NewRow();
                                    rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                                    rowError[1] = index;//index gridu
                                    rowError[2] = StringResource.GetString("strUIKontrolaVarovani");//hlavicek hlasky, zjednodušeně typ
                                    rowError[3] = gridDesktop1.Worksheets[index].Name; ;//jmeno záložky
                                    rowError[4] = index2 + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                    rowError[5] = StringResource.GetString("strUIKontrolaChybiPrirazeniRadku");
                                    dtKontrola.Rows.Add(rowError);
                                    break;
                                }
                            }
                        }

                    }
                }
            }
            int index2_02 = 0;
            string list = "";
            // Block state: -1 before any section, 0 right after a section, 1 after SD, 2 after a
            // plain item, 4 after an item with a sub-block column filled, 3 after PN. P and PN
            // rows read this value to check their parent.
            Int32 indexOdstavce = -1;
            // 5 is the value meaning no section has been seen yet. The values 0 to 4 record the
            // depth of the last section row (O through O4). Each deeper level is valid only
            // directly under the level just above it.
            int korenovyOddil = 5;
            foreach (DataGridViewRow rw in this.dataGridViewSesity.Rows)
            {
                if ((bool)rw.Cells[1].Value == true)
                {
                    // The filter is built from the DataGridView rows, while the first pass used
                    // the bound DataTable rows. Both are counted by position, so both sets of
                    // indexes line up only while the grid shows the table rows in the same order.
                    list = list + "list = '" + index2_02 + "' OR ";
                }
                index2_02++;
            }
            if (list != "")
            {
                // The last four characters removed are the trailing " OR ". For example, sheets 0
                // and 2 checked give "list = '0' OR list = '2'".
                list = list.Substring(0, list.Length - 4);
            }


            // The sort puts rows in sheet order and then row order. Because of this the section
            // state walks each sheet top to bottom. The state is not reset between sheets, so a
            // sheet can inherit the last section of the previous checked sheet.
            foreach (DataRow rw in this.DtMapaTypuRadku.Select(list, "list ASC, radek ASC"))
            {
                index = Convert.ToInt32(rw["list"]);
                int row = Convert.ToInt32(rw["radek"]);
                switch (rw["typ"].ToString().Trim())
                {
                    case "O":
                        // A top-level section resets the depth and starts a new block. Any level
                        // may follow it.
                        korenovyOddil = 0;
                        indexOdstavce = 0;
                        break;
                    case "O1":
                        // O1 is valid under any seen section. It is flagged only when no section
                        // has appeared at all.
                        if (korenovyOddil == 5)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaO1Chybi1urovenO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        korenovyOddil = 1;
                        indexOdstavce = 0;
                        break;
                    case "O2":
                        if (korenovyOddil == 5)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaO2Chybi1a2urovenO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        else if (korenovyOddil == 0)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaO2Chybi2urovenO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        korenovyOddil = 2;
                        indexOdstavce = 0;
                        break;
                    case "O3":
                        if (korenovyOddil == 5)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaO3Chybi1a2a3urovenO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        else if (korenovyOddil == 0)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaO3Chybi2a3urovenO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        else if (korenovyOddil == 1)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaO3Chybi3urovenO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        korenovyOddil = 3;
                        indexOdstavce = 0;
                        break;
                    case "O4":
                        if (korenovyOddil == 5)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaO4Chybi1a2a3a4urovenO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        else if (korenovyOddil == 0)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaO4Chybi2a3a4urovenO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        else if (korenovyOddil == 1)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaO4Chybi3a4urovenO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        else if (korenovyOddil == 2)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaO4Chybi4urovenO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        korenovyOddil = 4;
                        indexOdstavce = 0;
                        break;
                    case "SD":
                        // SD sets the block state before the parent check, so items after it are
                        // checked against SD even when the SD itself was reported.
                        indexOdstavce = 1;
                        if (korenovyOddil == 5)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaSDChybiO");
                            dtKontrola.Rows.Add(rowError);
                        }
                        break;
                    case "P":
                        // An item directly after a section, with no SD in between, is reported.
                        // States 1 to 4 all count as having an SD above. State -1, before any
                        // section, is not reported here.
                        if (indexOdstavce == 0)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaPChybiSD");
                            dtKontrola.Rows.Add(rowError);
                        }
                        // Whether an item row opened its own sub-block depends on two of its
                        // marking columns, split fields 18 and 19 of the stored item column list.
                        // If either field names a column and that column's cell in this row is
                        // non-null, the block state becomes 4; otherwise it becomes 2. A following
                        // PN row then reacts differently to each state.
                        if (this.pametSloupcePolozka[index].ToString().Trim().Split(new char[] { ';' })[18] != "" && gridDesktop1.Worksheets[index].Cells[this.pametSloupcePolozka[index].ToString().Trim().Split(new char[] { ';' })[18].ToString().Trim() + (row + 1)].Value != null || this.pametSloupcePolozka[index].ToString().Trim().Split(new char[] { ';' })[19] != "" && gridDesktop1.Worksheets[index].Cells[this.pametSloupcePolozka[index].ToString().Trim().Split(new char[] { ';' })[19].ToString().Trim() + (row + 1)].Value != null)
                        {
                            indexOdstavce = 4;
                        }
                        else
                        {
                            indexOdstavce = 2;
                        }
                        break;
                    case "PN":
                        if (indexOdstavce == 0)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaPNChybiSDaP");
                            dtKontrola.Rows.Add(rowError);
                        }
                        else if (indexOdstavce == 1)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaPNChybiP");
                            dtKontrola.Rows.Add(rowError);
                        }
                        else if (indexOdstavce == 4)
                        {
                            nalezenaKritickaChyba = true;
                            DataRow rowError = this.dtKontrola.NewRow();
                            rowError[0] = 0;//typ hlasky, 0 varování, 1 nekritická chyba, 2 kritická chyba
                            rowError[1] = index;//index gridu
                            rowError[2] = StringResource.GetString("strUIKontrolaChyba");//hlavicek hlasky, zjednodušeně typ
                            rowError[3] = gridDesktop1.Worksheets[index].Name;//jmeno záložky
                            rowError[4] = row + 1;//cislo radku, 0 pokud plati pro celou zalozku
                                                  //text hlasky lze doplnit dle potřeby
                            rowError[5] = StringResource.GetString("strUIKontrolaNavPolPodMonDod");
                            dtKontrola.Rows.Add(rowError);
                        }
                        // After a PN the state is 3, so consecutive PN rows are accepted.
                        indexOdstavce = 3;
                        break;
                }


            }
        }

        #endregion nacteni excel souboru

        /// <summary>
        /// Same thread setup as the check above, but it runs the pricing action instead.
        /// </summary>
        private void ProvedOceneniVeVlakne(object context, object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);
            provedAkciOceneni();
        }
    }
}
