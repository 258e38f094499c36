/*
 * Builds an Excel workbook that lists construction items per object, budget and section, with one
 * column for each node of a price-group tree. The constructor asks for print options and climbs
 * from the given element to its IVarianta ancestor. It then loads the item data and the group
 * tree, adds a group mark to each item, and passes the data through UpravDataset and ZobrazExcel.
 * UpravDataset fills null text and number cells, merges the cover-sheet tables, and moves child
 * items into a separate Pod_polozky table. VytvorDS_SR and NaplnTableSRRekurz turn the group
 * template into a flat, depth-first list with levels. ZobrazExcel lays out the header, rows,
 * per-group formulas and subtotals, then shows the workbook to the user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using AspeServer.Interface;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Each instance does its whole job in the constructor: it shows a dialog, collects data and
    /// opens Excel. Nothing is left to call afterwards.
    /// </summary>
    public class SoupisPraciRenvevoSR
    {
        /// <summary>
        /// Index 0 is a placeholder, so an index equals the Excel column number (1 = A … 26 = Z).
        /// Only single-letter columns can be addressed, so every column number used below must stay
        /// within 1..26.
        /// </summary>
        string[] chr_sloupec = new string[] { "0","A","B","C","D","E","F",
                                              "G","H","I","J","K","L","M",
                                              "N","O","P","Q","R","S","T",
                                              "U","V","W","X","Y","Z" };
        /// <summary>
        /// When true, child items are printed as their own rows under the parent. When false, their
        /// amounts are added into the parent's row.
        /// </summary>
        private bool tisk_podrizene = false;
        /// <summary>
        /// Passed to VratDatasetProTiskSoupPraciDorrivo to choose the data scope. It is set from
        /// the second dialog parameter.
        /// </summary>
        private bool tisk_za_stavbu = false;

        private bool sortovat_dle_por_c = true;

        /// <summary>
        /// The element, or one of its ancestors, must implement IVarianta. The loop stops at the
        /// first such element, which may be the element itself.
        /// </summary>
        public SoupisPraciRenvevoSR(IPrvek prvek)
        {
            GC.Collect();
            bool pokracuj = true;

            // The defaults remain in place, and both flags stay false, unless the dialog returns
            // OK with exactly two parameters.
            object[] parametry = new object[2] { null, null };
            ParametryTiskXLS.SoupisPraciDorrivoParam frmTmp = new ParametryTiskXLS.SoupisPraciDorrivoParam(prvek);

            frmTmp.ShowDialog();
            if (frmTmp.DialogResult == DialogResult.OK)
            {
                parametry = frmTmp.param;
                if (parametry.Length == 2)
                {
                    tisk_podrizene = (bool)parametry[0];
                    tisk_za_stavbu = (bool)parametry[1];
                }

            }
            // Only an explicit Cancel stops the report. Any other dialog result continues with the
            // current flag values.
            if (frmTmp.DialogResult == DialogResult.Cancel)
                pokracuj = false;

            // Processes pending window messages before the long data loading starts and the wait
            // cursor is shown.
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;

            DataSet ds = null;

            IPrvek myPrvek = prvek;
            while (!(myPrvek is IVarianta))
                myPrvek = myPrvek.Parent;
            int kod_rstrom = ((IVarianta)myPrvek).KodRStrom;

            DataSet ds_nasledovnici = ((IVarianta)myPrvek).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + kod_rstrom.ToString() + ",15)");

            // The whole group-type table is loaded once and used as an in-memory lookup in the
            // item loop below.
            DataSet ds_typu_sr =
                ((IVarianta)myPrvek).ProvedPrikazVracejiciData("select * from c_sr_typy");


            // Built from the variant found above, not from the original element. The variant holds
            // the k_sr template key.
            DataSet dsSR = VytvorDS_SR(myPrvek);

            // An empty result from uf_nasledniky ends the report with no workbook.
            if (pokracuj && ds_nasledovnici.Tables[0].Rows.Count == 0)
                pokracuj = false;

            if (pokracuj)
            {

                ds = ((IVarianta)myPrvek).VratDatasetProTiskSoupPraciDorrivo(prvek, tisk_za_stavbu);

                // Nothing is shown if the dataset is null, lacks a Polozky table, or has no items.
                // The cursor is still restored at the end.
                if (ds != null)
                    if (ds.Tables.Contains("Polozky"))
                        if (ds.Tables["Polozky"].Rows.Count > 0)
                        {
                            // Columns.Add throws if typ_sr already exists, so the dataset returned
                            // by the call above must not contain it.
                            ds.Tables["Polozky"].Columns.Add("typ_sr", typeof(string));

                            DataRow[] drX;
                            for (int irKTYP = 0; irKTYP < ds.Tables["Polozky"].Rows.Count; irKTYP++ )
                            {
                                // Matches the item's k_typ_sr against kod in c_sr_typy. When no
                                // row matches, typ_sr stays null.
                                drX = ds_typu_sr.Tables[0].Select(String.Format("kod = {0}", ds.Tables["Polozky"].Rows[irKTYP]["k_typ_sr"]));
                                if (drX.Length > 0)
                                    ds.Tables["Polozky"].Rows[irKTYP]["typ_sr"] = drX[0]["znacka"].ToString().Trim();
                            }


                            // A DataTable can belong to only one DataSet, so a copy of the sr
                            // table is added. This lets ZobrazExcel find it as ds.Tables["sr"].
                            ds.Tables.Add(dsSR.Tables["sr"].Copy());

                            // The order matters. UpravDataset needs the typ_sr column and the sr
                            // table in place, and ZobrazExcel expects the Pod_polozky table that
                            // UpravDataset creates.
                            UpravDataset(ref ds);

                            this.ZobrazExcel(ref ds, prvek);

                            Cursor.Current = Cursors.Default;
                            Application.DoEvents();

                        }
            }
            // Reached on every path, including cancel and empty data, so the wait cursor never
            // stays on.
            Cursor.Current = Cursors.Default;
            Application.DoEvents();

        }

        /// <summary>
        /// Prepares the dataset in place for ZobrazExcel in three steps. First, null znacka and
        /// nazev become empty strings in the four detail tables; in Polozky, null varianta and mj
        /// also become empty strings, and null mnozstvi, joc and por_cislo become 0. Second, the
        /// cover-sheet and header tables from ModulASPESpravce.Tisk are merged in. Third, items
        /// that have a predecessor are moved to a new Pod_polozky table.
        /// </summary>
        private void UpravDataset(ref DataSet ds)
        {            

            #region dopocty nazvu a znacek ...
            // Replacing nulls here lets the later ToString().Trim() calls and arithmetic run on
            // plain values.
            for (int i=0; i < ds.Tables["Objekty"].Rows.Count; i++)
            {
                if (ds.Tables["Objekty"].Rows[i]["znacka"] == DBNull.Value)
                    ds.Tables["Objekty"].Rows[i]["znacka"] = "";
                if (ds.Tables["Objekty"].Rows[i]["nazev"] == DBNull.Value)
                    ds.Tables["Objekty"].Rows[i]["nazev"] = "";
            }
            for (int i = 0; i < ds.Tables["KryciListy"].Rows.Count; i++)
            {
                if (ds.Tables["KryciListy"].Rows[i]["znacka"] == DBNull.Value)
                    ds.Tables["KryciListy"].Rows[i]["znacka"] = "";
                if (ds.Tables["KryciListy"].Rows[i]["nazev"] == DBNull.Value)
                    ds.Tables["KryciListy"].Rows[i]["nazev"] = "";
            }
            for (int i = 0; i < ds.Tables["StavebniDily"].Rows.Count; i++)
            {
                if (ds.Tables["StavebniDily"].Rows[i]["znacka"] == DBNull.Value)
                    ds.Tables["StavebniDily"].Rows[i]["znacka"] = "";
                if (ds.Tables["StavebniDily"].Rows[i]["nazev"] == DBNull.Value)
                    ds.Tables["StavebniDily"].Rows[i]["nazev"] = "";
            }
            for (int i = 0; i < ds.Tables["Polozky"].Rows.Count; i++)
            {
                if (ds.Tables["Polozky"].Rows[i]["znacka"] == DBNull.Value)
                    ds.Tables["Polozky"].Rows[i]["znacka"] = "";
                if (ds.Tables["Polozky"].Rows[i]["nazev"] == DBNull.Value)
                    ds.Tables["Polozky"].Rows[i]["nazev"] = "";
                if (ds.Tables["Polozky"].Rows[i]["varianta"] == DBNull.Value)
                    ds.Tables["Polozky"].Rows[i]["varianta"] = "";
                if (ds.Tables["Polozky"].Rows[i]["mj"] == DBNull.Value)
                    ds.Tables["Polozky"].Rows[i]["mj"] = "";
                if (ds.Tables["Polozky"].Rows[i]["mnozstvi"] == DBNull.Value)
                    ds.Tables["Polozky"].Rows[i]["mnozstvi"] = 0;
                if (ds.Tables["Polozky"].Rows[i]["joc"] == DBNull.Value)
                    ds.Tables["Polozky"].Rows[i]["joc"] = 0;
                if (ds.Tables["Polozky"].Rows[i]["por_cislo"] == DBNull.Value)
                    ds.Tables["Polozky"].Rows[i]["por_cislo"] = 0;
            }
            #endregion

            #region vytvoreni kryciho listu a hlavicky ...
            // Merge is skipped when the call returns null, so the report then works with only the
            // tables already in ds.
            DataSet dsKL_Hlavicka = ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.TISK_TYP_RENVEVO_KL_A_HLAVICKA, null);
            if (dsKL_Hlavicka != null)
                ds.Merge(dsKL_Hlavicka);
            #endregion

            #region sdruzeni pod polozek ke var. polozkam hl. ...
            // Clone copies the Polozky schema without rows, so imported child items keep every
            // column, including typ_sr.
            DataTable dtP = ds.Tables["Polozky"].Clone();
            dtP.TableName = "Pod_polozky";
            for (int i = 0; i < ds.Tables["Polozky"].Rows.Count; i++)
            {
                DataRow drP = ds.Tables["Polozky"].Rows[i];
                // Any item with a non-null k_predch counts as a child. Items with no predecessor
                // stay in Polozky as top-level items.
                if (drP["k_predch"] != DBNull.Value)
                {
                    dtP.ImportRow(drP);
                    // DataTable.Select returns only current rows, so rows deleted here no longer
                    // match the item queries in ZobrazExcel. They exist only in Pod_polozky.
                    ds.Tables["Polozky"].Rows[i].Delete();
                }
            }
            // ds has no table named Pod_polozky yet, so Merge adds the table together with its
            // rows.
            ds.Merge(dtP);
            #endregion

        }

        #region vytvoreni DS pro SR ('skupiny ceny') ...
        /// <summary>
        /// Reads the k_sr template key from the variant's properties. It loads the c_sr_pol rows
        /// for that template sorted by setrid, then flattens them into a new table sr with columns
        /// k_typ_sr, level, znacka and nazev. The result becomes the column plan in ZobrazExcel.
        /// </summary>
        private DataSet VytvorDS_SR(IPrvek prvek)
        {
            DataSet dsRet = new DataSet("ds_sr");

            DataTable dtSR = new DataTable("sr");
            dsRet.Tables.Add(dtSR);
            dtSR.Columns.Add("k_typ_sr", typeof(int));
            dtSR.Columns.Add("level", typeof(int));
            dtSR.Columns.Add("znacka", typeof(string));
            dtSR.Columns.Add("nazev", typeof(string));

            DataSet dsVlOcet = ((IPrvek)(IVarianta)prvek).VratVlastnosti(new string[] { "k_sr", "k_kv" });

            // Only the first property row is read. The value must be a non-null int for the cast
            // in the filter below.
            object oKodSablonySR = dsVlOcet.Tables[0].Rows[0]["k_sr"];
            object oKodKV = dsVlOcet.Tables[0].Rows[0]["k_kv"];

            // uvazovana SR
            string[] validCols = new string[]  
                { 
                    "kod", "k_predch", "k_typ_sr",
                    "setrid", "typ_vypoctu"
                };
            // The filter includes an ORDER BY clause, which is handed to VratVlastnostiZTabulky
            // together with the column list.
            string sFilter = string.Format("k_sr = {0} ORDER BY setrid",
                (int)oKodSablonySR);
            DataTable dtSablonySRPolozkyRozpoctu = ((IVarianta)prvek).VratVlastnostiZTabulky("c_sr_pol",validCols,sFilter).Tables[0];

            // DBNull selects the root rows, and level 0 marks them. Their descendants get levels
            // 1, 2 and so on.
            NaplnTableSRRekurz(dtSR, dtSablonySRPolozkyRozpoctu, DBNull.Value, 0, prvek);

            return dsRet;
        }

        /// <summary>
        /// Adds each template row whose predecessor is KodPredchudce, and after each one recurses
        /// into its children. The output is therefore depth-first, parents before children.
        /// Example: root A with children B and C, and a child D under B, yields A(0), B(1), D(2),
        /// C(1). ZobrazExcel relies on this order for its column layout.
        /// </summary>
        private void NaplnTableSRRekurz(DataTable tablePolozky, DataTable tableSR, object KodPredchudce, int iLevel, IPrvek prvek)
        {
            DataRow[] rowsPredchudce = null;
            string sFilter;
            // A null or zero k_predch both count as top level. The isnull expression lets one
            // filter match both.
            if (KodPredchudce == DBNull.Value)
                sFilter = "isnull(k_predch,0)=0";
            else
                sFilter = string.Format("k_predch = {0}",(int)KodPredchudce);
            rowsPredchudce = tableSR.Select(sFilter);
            for (int i = 0; i < rowsPredchudce.Length; i++)
            {
                DataRow rPolozka = tablePolozky.NewRow();
                rPolozka["k_typ_sr"] = (int)rowsPredchudce[i]["k_typ_sr"];
                rPolozka["level"] = iLevel;

                // One query runs per node. The type must exist in c_sr_typy, because Rows[0] is
                // read without a check, and its znacka and nazev must be non-null strings for the
                // casts.
                DataRow dr = ((IVarianta)prvek).ProvedPrikazVracejiciData(string.Format("select znacka, nazev from c_sr_typy where kod = {0}",
                    (int)rowsPredchudce[i]["k_typ_sr"])).Tables[0].Rows[0];
                rPolozka["znacka"] = (string)dr["znacka"];
                rPolozka["nazev"] = (string)dr["nazev"];

                tablePolozky.Rows.Add(rPolozka);
                // The row's kod becomes the predecessor key for the next level, and the level goes
                // up by one.
                NaplnTableSRRekurz(tablePolozky, tableSR, rowsPredchudce[i]["kod"], iLevel + 1, prvek);

            }
        }
        #endregion


        /// <summary>
        /// Starts Excel through COM and draws a header of group columns from the sr table. It then
        /// walks Objekty, KryciListy (budgets), StavebniDily (sections) and Polozky, with
        /// Pod_polozky as children. Item rows get an amount formula in their group column and a row
        /// total. Section, budget and object rows sum the rows or subtotals beneath them. Any
        /// exception is shown in a message box, and the workbook is then not made visible.
        /// </summary>
        private void ZobrazExcel(ref DataSet ds, IPrvek prvek)
        {

            #region inicializace promennych ...
            GC.Collect();
            #endregion
            Excel.ApplicationClass oXL = null;
            try
            {
                #region inicializace tiskove sestavy pro Excel ...

                #region otevreni Excelu ...
                // ScreenUpdating is turned off right after the workbook is created and is turned
                // back on only once the sheet is complete.
                oXL = new Excel.ApplicationClass();
                Excel.Workbook oWB = oXL.Workbooks.Add(true);
                oXL.ScreenUpdating = false;
                
                // Font_Arial_Normal_Bold is the style applied later to budget heading and total
                // rows.
                Excel.Style styleTmp = oXL.Workbooks[1].Styles.Add("Font_Arial_Small", Type.Missing);
                styleTmp.Font.Color = ColorTranslator.ToOle(Color.Black);
                styleTmp.Font.Name = "Arial";
                styleTmp.Font.Size = 8;

                styleTmp = oXL.Workbooks[1].Styles.Add("Font_Arial_Small_Bold", Type.Missing);
                styleTmp.Font.Color = ColorTranslator.ToOle(Color.Black);
                styleTmp.Font.Name = "Arial";
                styleTmp.Font.Size = 8;
                styleTmp.Font.Bold = true;

                styleTmp = oXL.Workbooks[1].Styles.Add("Font_Arial_Normal_Bold", Type.Missing);
                styleTmp.Font.Color = ColorTranslator.ToOle(Color.Black);
                styleTmp.Font.Name = "Arial";
                styleTmp.Font.Size = 9;
                styleTmp.Font.Bold = true;
                styleTmp.Interior.Color = ColorTranslator.ToOle(Color.LightGray);

                Excel.Worksheet oSheet = (Excel.Worksheet)oWB.Worksheets[1];
                oSheet.Name = "List 1";
                oXL.ActiveWindow.DisplayGridlines = true;
                oSheet.Cells.Font.Size = 8;
                #endregion

                int iRow, iCol, iMaxRow;
                int iStartRow, iStartCol; // zadam pocatecni souradnice

                #region vykresleni SR s ohledem na SABLONY (level SR) ...

                // Holds the worksheet column given to each group. Level-0 rows get no column and
                // keep DBNull, which is why every lookup below checks for DBNull.
                ds.Tables["sr"].Columns.Add("sloupec_sr", typeof(int));

                // Group columns start at I (column 9), and the header starts in row 2.
                iStartCol = 9;
                iCol = iStartCol;
                iStartRow = 2;
                iRow = iStartRow;

                iMaxRow = iRow;

                // sloupce pro SR
                for (int iPol = 0; iPol < ds.Tables["sr"].Rows.Count; iPol++)
                {
                    DataRow dr = ds.Tables["sr"].Rows[iPol];
                    int iColLevel;

                    // Each non-root node gets the next column, and its mark is written in row 2 +
                    // level, so deeper nodes sit lower. Example: A(0), B(1), D(2), C(1) puts B in
                    // I3, D in J4 and C in K3. That leaves iCol at 12 (L) and iMaxRow at 4.
                    // Because the last column number must stay within 26, at most 17 non-root
                    // nodes fit.
                    if ((int)dr["level"] != 0)  // pokud to neni level 0
                    {
                        iColLevel = iStartRow + (int)dr["level"];
                        oSheet.Cells[iColLevel,iCol] = dr["znacka"].ToString().Trim();
                        dr["sloupec_sr"] = iCol;
                        if ((iStartRow + (int)dr["level"]) > iMaxRow)
                            iMaxRow = (iStartRow + (int)dr["level"]);
                        iCol++;
                    }
                }

                // The root's mark labels the column after the group columns, which holds each
                // row's total. Only the first level-0 row is used.
                DataRow[] drSR_root = ds.Tables["sr"].Select("level = 0");
                if (drSR_root.Length > 0)
                    oSheet.Cells[iStartRow, iCol] = drSR_root[0]["znacka"].ToString().Trim();

                // Covers the whole group header. In the example above, this is I2:L4.
                Excel.Range rngHlavicka = (Excel.Range)oSheet.get_Range(chr_sloupec[iStartCol] + iStartRow.ToString(), chr_sloupec[iCol] + iMaxRow.ToString());
                rngHlavicka.Cells.Font.Bold = true;
                rngHlavicka.Cells.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                #endregion

                // Item columns run from B to H: order number, mark, variant, name, unit, quantity,
                // unit price. Item rows always run one below the current detail row.
                int startColTab = 2;
                int iStartRowDetail = iMaxRow + 2;
                int iRowDetail = iStartRowDetail;
                int iRowSouhrn = iStartRowDetail + 1;
                int iRowCara = iRowSouhrn;

                string sSouhrn_za_rozp = "";
                string sSouhrn_za_objekt = "";

                // One entry per group column. Each entry collects the references to section-total
                // cells for the budget total and the object total.
                string[] arr_rngRozp = new string[iCol - iStartCol];
                string[] arr_rngObj = new string[iCol - iStartCol];

                // vykresleni nazvu kolonek
                oSheet.Cells[iMaxRow, startColTab] = "Poř.č.";
                oSheet.Cells[iMaxRow, startColTab + 1] = "Značka";
                oSheet.Cells[iMaxRow, startColTab + 2] = "Var.";
                oSheet.Cells[iMaxRow, startColTab + 3] = "Název";
                oSheet.Cells[iMaxRow, startColTab + 4] = "MJ";
                oSheet.Cells[iMaxRow, startColTab + 5] = "Množství";
                oSheet.Cells[iMaxRow, startColTab + 6] = "Jedn. cena";
                Excel.Range rngTLKolonky =
                    (Excel.Range)oSheet.get_Range(chr_sloupec[startColTab] + iMaxRow.ToString(), chr_sloupec[startColTab + 6] + iMaxRow.ToString());
                rngTLKolonky.Font.Bold = true;

                bool pritomny_root_pod_polozky = false;
                if (ds.Tables.Contains("Pod_polozky"))
                    pritomny_root_pod_polozky = true;
                bool pritKL = false;
                // Counts budgets across all objects. Budget heading and total rows are printed
                // only when there is more than one.
                if (ds.Tables["KryciListy"].Rows.Count > 1)
                    pritKL = true;

                for (int iPolObj = 0; iPolObj < ds.Tables["Objekty"].Rows.Count; iPolObj++)
                {
                    // The budgets of this object are matched by k_etapa equal to the object's kod.
                    DataRow[] rowsRozpocet = ds.Tables["KryciListy"].Select(String.Format("k_etapa = {0}", ds.Tables["Objekty"].Rows[iPolObj]["kod"]));

                    oSheet.Cells[iRowDetail, startColTab] = "Objekt - " + ds.Tables["Objekty"].Rows[iPolObj]["znacka"].ToString().Trim() + " - " + ds.Tables["Objekty"].Rows[iPolObj]["nazev"].ToString().Trim();
                    Excel.Range rngNzObj =
                        (Excel.Range)oSheet.get_Range(chr_sloupec[startColTab] + iRowDetail.ToString(), chr_sloupec[iCol] + iRowDetail.ToString());

                    rngNzObj.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Black));
                    rngNzObj.Cells.Font.Bold = true;
                    rngNzObj.Cells.Font.Size = 10;
                    rngNzObj.Interior.Color = ColorTranslator.ToOle(Color.FromArgb(100, 205, 205, 205));

                    // A row height of 3 makes the next row a thin spacer. The row counters skip
                    // past it by advancing 2.
                    oSheet.get_Range("A" + (iRowDetail + 1).ToString(), "A" + (iRowDetail + 1).ToString()).EntireRow.RowHeight = 3;

                    iRowDetail += 2;
                    iStartRowDetail = iRowDetail;
                    iRowSouhrn = iRowDetail + 1;
                    iRowCara = iRowSouhrn;
                    // An object with no budgets gets only its heading row, with no total.
                    if (rowsRozpocet.Length > 0)
                    {
                        for (int i = 0; i < rowsRozpocet.Length; i++)
                        {
                            DataRow[] rowsSD = ds.Tables["StavebniDily"].Select(string.Format("k_rozpocet = {0}", (int)rowsRozpocet[i]["kod"]));

                            // Per-budget accumulators are cleared for each budget. The per-object
                            // ones are kept until the object total is written.
                            sSouhrn_za_rozp = "";
                            for (int j = 0; j < arr_rngRozp.Length; j++ )
                            {
                                arr_rngRozp[j] = null;
                            }


                            if (pritKL)
                            {
                                oSheet.Cells[iRowDetail, startColTab] = "Rozpočet - " + rowsRozpocet[i]["znacka"].ToString().Trim() + " - " + rowsRozpocet[i]["nazev"].ToString().Trim();


                                oSheet.get_Range(chr_sloupec[startColTab] + iRowDetail.ToString(), chr_sloupec[iCol] + iRowDetail.ToString()).Style = oXL.Workbooks[1].Styles["Font_Arial_Normal_Bold"];
                                oSheet.get_Range("A" + (iRowDetail + 1).ToString(), "A" + (iRowDetail + 1).ToString()).EntireRow.RowHeight = 3;

                                iRowDetail += 2;
                                iStartRowDetail = iRowDetail;
                                iRowSouhrn = iRowDetail + 1;
                                iRowCara = iRowSouhrn;

                            }

                            for (int j = 0; j < rowsSD.Length; j++)
                            {
                                // The section heading sits on the detail row, and its items start
                                // on the row below (iRowSouhrn).
                                oSheet.Cells[iRowDetail, startColTab] = rowsSD[j]["znacka"].ToString().Trim();
                                if (rowsSD[j]["nazev"] != System.DBNull.Value)
                                    oSheet.Cells[iRowDetail, (startColTab + 1)] = rowsSD[j]["nazev"].ToString().Trim();
                                oSheet.get_Range(chr_sloupec[startColTab] + iRowDetail.ToString(), chr_sloupec[iCol] + iRowDetail.ToString()).Cells.Font.Bold = true;

                                #region vypis pro polozky CMZ ...
                                // Only items of this section that are still current are returned.
                                // Children moved to Pod_polozky are excluded.
                                DataRow[] rowsCMZK = ds.Tables["Polozky"].Select("k_stav_dil = " + rowsSD[j]["kod"].ToString());
                                for (int iCMZ = 0; iCMZ < rowsCMZK.Length; iCMZ++)
                                {
                                    oSheet.Cells[iRowSouhrn, startColTab] = rowsCMZK[iCMZ]["por_cislo"].ToString().Trim();
                                    // The leading apostrophe makes Excel keep the mark as text, so
                                    // marks that look like numbers are not converted.
                                    oSheet.Cells[iRowSouhrn, (startColTab + 1)] = "'" + rowsCMZK[iCMZ]["znacka"].ToString().Trim();
                                    oSheet.Cells[iRowSouhrn, (startColTab + 2)] = rowsCMZK[iCMZ]["varianta"].ToString().Trim();
                                    oSheet.Cells[iRowSouhrn, (startColTab + 3)] = rowsCMZK[iCMZ]["nazev"].ToString().Trim();
                                    oSheet.Cells[iRowSouhrn, (startColTab + 4)] = rowsCMZK[iCMZ]["mj"].ToString().Trim();
                                    oSheet.Cells[iRowSouhrn, (startColTab + 5)] = rowsCMZK[iCMZ]["mnozstvi"];
                                    Excel.Range rngORCENA =
                                        (Excel.Range)oSheet.get_Range(chr_sloupec[iStartCol - 1] + iRowSouhrn.ToString(),
                                                                                     chr_sloupec[iCol] + iRowSouhrn.ToString());
                                    // Fills H through the total column with 0 in two-decimal
                                    // format, so group columns without an amount show 0.00. The
                                    // unit price then overwrites H.
                                    rngORCENA.Cells.Value2 = "0";
                                    rngORCENA.Cells.NumberFormat = "#,##0.00";

                                    oSheet.Cells[iRowSouhrn, (startColTab + 6)] = rowsCMZK[iCMZ]["joc"];
                                    // Row total over all group columns. Example with iCol 12 in
                                    // row 11: =SUMA(I11:K11).
                                    oSheet.Cells[iRowSouhrn, iCol] = "=SUMA(" + chr_sloupec[iStartCol] + iRowSouhrn.ToString() + ":" + chr_sloupec[iCol - 1] + iRowSouhrn.ToString() + ")";

                                    if (pritomny_root_pod_polozky)
                                    {
                                        DataRow[] rowsPods = ds.Tables["Pod_polozky"].Select(String.Format("k_predch = {0}", rowsCMZK[iCMZ]["kod"]));

                                        if (rowsPods.Length > 0)
                                        {
                                            int iRow_sr;
                                            DataRow[] dr_sr;

                                            // A parent with children still gets =G*H (quantity ×
                                            // unit price) in its own group column, if that group
                                            // has a column.
                                            dr_sr = ds.Tables["sr"].Select(String.Format("k_typ_sr = {0}", rowsCMZK[iCMZ]["k_typ_sr"]));
                                            if (dr_sr.Length > 0 && dr_sr[0]["sloupec_sr"] != System.DBNull.Value)
                                            {
                                                iRow_sr = (int)dr_sr[0]["sloupec_sr"];
                                                oSheet.Cells[iRowSouhrn, iRow_sr] = "=" + chr_sloupec[startColTab + 5] + iRowSouhrn.ToString() + "*" + chr_sloupec[startColTab + 6] + iRowSouhrn.ToString();
                                            }

                                            #region podrizene se tisknou ...
                                            if (tisk_podrizene)
                                            {
                                                for (int iCMZPods = 0; iCMZPods < rowsPods.Length; iCMZPods++)
                                                {
                                                    // Both counters advance together, keeping iRowSouhrn
                                                    // one below iRowDetail, so the section total stays
                                                    // correctly placed.
                                                    iRowSouhrn++;
                                                    iRowDetail++;

                                                    oSheet.Cells[iRowSouhrn, startColTab] = rowsPods[iCMZPods]["por_cislo"].ToString().Trim();
                                                    // Four spaces after the apostrophe indent the
                                                    // child's mark under its parent.
                                                    oSheet.Cells[iRowSouhrn, (startColTab + 1)] = "'    " + rowsPods[iCMZPods]["znacka"].ToString().Trim();
                                                    oSheet.Cells[iRowSouhrn, (startColTab + 2)] = rowsPods[iCMZPods]["varianta"].ToString().Trim();
                                                    oSheet.Cells[iRowSouhrn, (startColTab + 3)] = rowsPods[iCMZPods]["nazev"].ToString().Trim();
                                                    oSheet.Cells[iRowSouhrn, (startColTab + 4)] = rowsPods[iCMZPods]["mj"].ToString().Trim();
                                                    oSheet.Cells[iRowSouhrn, (startColTab + 5)] = rowsPods[iCMZPods]["mnozstvi"];
                                                    Excel.Range rngORCENA_pod =
                                                        (Excel.Range)oSheet.get_Range(chr_sloupec[iStartCol - 1] + iRowSouhrn.ToString(), chr_sloupec[iCol] + iRowSouhrn.ToString());
                                                    rngORCENA_pod.Cells.Value2 = "0";
                                                    rngORCENA_pod.Cells.NumberFormat = "#,##0.00";
                                                    oSheet.Cells[iRowSouhrn, (startColTab + 6)] = rowsPods[iCMZPods]["joc"];
                                                    oSheet.Cells[iRowSouhrn, iCol] = "=SUMA(" + chr_sloupec[iStartCol] + iRowSouhrn.ToString() + ":" + chr_sloupec[iCol - 1] + iRowSouhrn.ToString() + ")";

                                                    dr_sr = ds.Tables["sr"].Select(String.Format("k_typ_sr = {0}", rowsPods[iCMZPods]["k_typ_sr"]));

                                                    if (dr_sr.Length > 0 && dr_sr[0]["sloupec_sr"] != System.DBNull.Value)
                                                    {
                                                        iRow_sr = (int)dr_sr[0]["sloupec_sr"];
                                                        oSheet.Cells[iRowSouhrn, iRow_sr] = "=" + chr_sloupec[startColTab + 5] + iRowSouhrn.ToString() + "*" + chr_sloupec[startColTab + 6] + iRowSouhrn.ToString();
                                                    }


                                                    oSheet.get_Range(chr_sloupec[startColTab] + iRowSouhrn.ToString(), chr_sloupec[iCol] + iRowSouhrn.ToString()).Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                                                }
                                            }
                                            #endregion
                                            #region ne podrizene ...
                                            else
                                            {
                                                // kdyz se netisknou pod, ale podle SR najde se odsud cislo a k tomu se nakopiruje suma
                                                for (int iCMZPods = 0; iCMZPods < rowsPods.Length; iCMZPods++)
                                                {
                                                    // Without printed children, each child's quantity ×
                                                    // unit price is added into the parent's row in the
                                                    // child's group column.
                                                    dr_sr = ds.Tables["sr"].Select(String.Format("k_typ_sr = {0}", rowsPods[iCMZPods]["k_typ_sr"]));
                                                    if (dr_sr.Length > 0 && dr_sr[0]["sloupec_sr"] != System.DBNull.Value)
                                                    {
                                                        iRow_sr = (int)dr_sr[0]["sloupec_sr"];
                                                        // Value2 returns the cell's current value, which is
                                                        // the 0 written above or an earlier sum. If a child
                                                        // shares the parent's group column, it is the
                                                        // calculated result of the =G*H formula, and that
                                                        // formula is then replaced by a plain number.
                                                        object bla = oSheet.get_Range(chr_sloupec[iRow_sr] + iRowSouhrn.ToString(), chr_sloupec[iRow_sr] + iRowSouhrn.ToString()).Value2;
                                                        decimal oldVal;
                                                        if (bla != null)
                                                            oldVal = Convert.ToDecimal(bla);
                                                        else
                                                            oldVal = 0;

                                                        // The unboxing casts require decimal mnozstvi and
                                                        // joc columns. Example: children 2 × 10 and 3 × 5 in
                                                        // the same column give 0 + 20 = 20, then 20 + 15 =
                                                        // 35.
                                                        oldVal += Convert.ToDecimal((decimal)rowsPods[iCMZPods]["mnozstvi"] * (decimal)rowsPods[iCMZPods]["joc"]);
                                                        oSheet.Cells[iRowSouhrn, iRow_sr] = oldVal;
                                                    }
                                                }
                                            }
                                            #endregion
                                        }
                                        #region root polozka bez svych podrizenych ...
                                        else
                                        {
                                            #region SR root  == soucin J.C.*MNOZSTVI ===> pouze, kdyz nema pod sebou nic
                                            int iRow_sr;
                                            DataRow[] dr_sr;
                                            // An item with no children gets quantity × unit price
                                            // as a live formula in its group column.
                                            dr_sr = ds.Tables["sr"].Select(String.Format("k_typ_sr = {0}", rowsCMZK[iCMZ]["k_typ_sr"]));
                                            if (dr_sr.Length > 0 && dr_sr[0]["sloupec_sr"] != System.DBNull.Value)
                                            {
                                                iRow_sr = (int)dr_sr[0]["sloupec_sr"];
                                                oSheet.Cells[iRowSouhrn, iRow_sr] = "=" + chr_sloupec[startColTab + 5] + iRowSouhrn.ToString() + "*" + chr_sloupec[startColTab + 6] + iRowSouhrn.ToString();

                                            }
                                            #endregion
                                        }
                                        #endregion


                                    }
                                    else
                                    {
                                        #region SR root  == soucin J.C.*MNOZSTVI
                                        int iRow_sr;
                                        DataRow[] dr_sr;
                                        dr_sr = ds.Tables["sr"].Select(String.Format("k_typ_sr = {0}", rowsCMZK[iCMZ]["k_typ_sr"]));
                                        if (dr_sr.Length > 0 && dr_sr[0]["sloupec_sr"] != System.DBNull.Value)
                                        {
                                            iRow_sr = (int)dr_sr[0]["sloupec_sr"];
                                            oSheet.Cells[iRowSouhrn, iRow_sr] = "=" + chr_sloupec[startColTab + 5] + iRowSouhrn.ToString() + "*" + chr_sloupec[startColTab + 6] + iRowSouhrn.ToString();

                                        }
                                        #endregion
                                    }

                                    // horni-dolni cara
                                    oSheet.get_Range(chr_sloupec[startColTab] + iRowCara.ToString(), chr_sloupec[iCol] + iRowCara.ToString()).Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                                    // Moves to the next item row. The border is drawn on the
                                    // item's own row, not on its printed children.
                                    iRowSouhrn++;
                                    iRowCara = iRowSouhrn;
                                    iRowDetail++;
                                }
                                #endregion

                                // The section total goes right after the last item row. At this
                                // point iRowDetail equals iRowSouhrn.
                                iRowDetail++;
                                // soucet celkem za stavebni dily v ramci jednoho rozpoctu
                                oSheet.get_Range(chr_sloupec[startColTab] + iRowDetail.ToString(), chr_sloupec[iCol] + iRowDetail.ToString()).Cells.Font.Bold = true;
                                oSheet.Cells[iRowDetail, startColTab] = rowsSD[j]["znacka"].ToString().Trim();
                                if (rowsSD[j]["nazev"] != System.DBNull.Value)
                                    oSheet.Cells[iRowDetail, (startColTab + 1)] = rowsSD[j]["nazev"].ToString().Trim() + " - CELKEM";
                                else
                                    oSheet.Cells[iRowDetail, (startColTab + 1)] = " - CELKEM";
                                // Sums the total column from the first item row to the last.
                                // Example: heading in row 10 with three items in rows 11–13 gives
                                // a total in row 14 of =SUMA(L11:L13).
                                oSheet.Cells[iRowDetail, iCol] = "=SUMA(" + chr_sloupec[iCol] + (iStartRowDetail + 1).ToString() + ":" + chr_sloupec[iCol] + (iRowDetail - 1).ToString() + ")";

                                // Builds an addition chain of section-total cells, such as
                                // L14+L20. The budget total and the object total later evaluate it
                                // as =L14+L20.
                                if (sSouhrn_za_rozp == "")
                                    sSouhrn_za_rozp = chr_sloupec[iCol] + iRowDetail.ToString();
                                else
                                    sSouhrn_za_rozp = sSouhrn_za_rozp + "+" + chr_sloupec[iCol] + iRowDetail.ToString();

                                if (sSouhrn_za_objekt == "")
                                    sSouhrn_za_objekt = chr_sloupec[iCol] + iRowDetail.ToString();
                                else
                                    sSouhrn_za_objekt = sSouhrn_za_objekt + "+" + chr_sloupec[iCol] + iRowDetail.ToString();

                                #region vypocty do colsu SR
                                // Each group column gets the same per-section sum, and its cell
                                // reference is appended to both the budget chain and the object
                                // chain.
                                for (int a = 0; a < (iCol - iStartCol); a++)
                                {
                                    oSheet.Cells[iRowDetail, (iStartCol + a)] = "=SUMA(" +
                                                                                    chr_sloupec[iStartCol + a] + (iStartRowDetail + 1).ToString() + ":" + chr_sloupec[iStartCol + a] + (iRowDetail - 1).ToString() + ")";
                                    if (arr_rngRozp[a] == null)
                                        arr_rngRozp[a] = chr_sloupec[iStartCol + a] + iRowDetail.ToString();
                                    else
                                        arr_rngRozp[a] += "+" + chr_sloupec[iStartCol + a] + iRowDetail.ToString();

                                    if (arr_rngObj[a] == null)
                                        arr_rngObj[a] = chr_sloupec[iStartCol + a] + iRowDetail.ToString();
                                    else
                                        arr_rngObj[a] += "+" + chr_sloupec[iStartCol + a] + iRowDetail.ToString();
                                }
                                #endregion

                                // Draws a medium border around the section block, from its heading
                                // row through its total row.
                                oSheet.get_Range(chr_sloupec[startColTab] + iStartRowDetail.ToString(), chr_sloupec[iCol] + iRowDetail.ToString()).BorderAround(
                                    Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Black));
                                
                                oSheet.get_Range("A" + (iRowDetail + 1).ToString(), "A" + (iRowDetail + 1).ToString()).EntireRow.RowHeight = 3;

                                // Restores the one-row offset after the spacer. With the total in
                                // row 14, the next heading lands in row 16 and its items start in
                                // row 17.
                                iRowSouhrn += 3;
                                iRowCara = iRowSouhrn;
                                iRowDetail += 2; // radek, kde zacina dalsi SD
                                iStartRowDetail = iRowDetail;
                            }
                            // The budget total reuses the chains built over this budget's
                            // sections. Both counters then advance by 2 to skip a spacer.
                            if (pritKL)
                            {
                                // soucet celkem za rozpocet
                                oSheet.Cells[iRowDetail, startColTab] = "Celkem za rozpočet - " + rowsRozpocet[i]["znacka"].ToString().Trim() + " - " + rowsRozpocet[i]["nazev"].ToString().Trim();
                                oSheet.Cells[iRowDetail, iCol] = "=" + sSouhrn_za_rozp;
                                for (int a = 0; a < (iCol - iStartCol); a++)
                                {
                                    oSheet.Cells[iRowDetail, (iStartCol + a)] = "=" + arr_rngRozp[a].ToString();
                                }
                                oSheet.get_Range(chr_sloupec[startColTab] + iRowDetail.ToString(), chr_sloupec[iCol] + iRowDetail.ToString()).Style = oXL.Workbooks[1].Styles["Font_Arial_Normal_Bold"];
                                // zaokrouhleni na dve desetinna mista
                                oSheet.get_Range(chr_sloupec[iStartCol] + iRowDetail.ToString(), chr_sloupec[iCol] + iRowDetail.ToString()).Cells.NumberFormat = "#,##0.00";
                                oSheet.get_Range("A" + (iRowDetail + 1).ToString(), "A" + (iRowDetail + 1).ToString()).EntireRow.RowHeight = 3;
                                iRowDetail += 2;
                                iStartRowDetail = iRowDetail;
                                iRowSouhrn += 2;
                                iRowCara = iRowSouhrn;
                            }
                        }

                        // souhrn celkem za objekt
                        oSheet.Cells[iRowDetail, startColTab] = "CELKEM ZA OBJEKT - " + ds.Tables["Objekty"].Rows[iPolObj]["znacka"].ToString().Trim() + " - " + ds.Tables["Objekty"].Rows[iPolObj]["nazev"].ToString().Trim();
                        // The object total adds up all section totals of all its budgets, so the
                        // sum is the same whether or not budget totals are printed.
                        oSheet.Cells[iRowDetail, iCol] = "=" + sSouhrn_za_objekt;
                        for (int a = 0; a < (iCol - iStartCol); a++)
                        {
                            oSheet.Cells[iRowDetail, (iStartCol + a)] = "=" + arr_rngObj[a].ToString();
                        }

                        Excel.Range rngObj =
                            (Excel.Range)oSheet.get_Range(chr_sloupec[startColTab] + iRowDetail.ToString(), chr_sloupec[iCol] + iRowDetail.ToString());
                        rngObj.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, ColorTranslator.ToOle(Color.Black));
                        rngObj.Cells.Font.Bold = true;
                        rngObj.Cells.Font.Size = 10;
                        rngObj.Interior.Color = ColorTranslator.ToOle(Color.FromArgb(100, 205, 205, 205));


                        // The chains are cleared after each object, so the next object's totals
                        // refer only to its own sections.
                        for (int itmp = 0; itmp < arr_rngRozp.Length; itmp++)
                        {
                            arr_rngRozp[itmp] = "";
                        }

                        for (int itmp = 0; itmp < arr_rngObj.Length; itmp++)
                        {
                            arr_rngObj[itmp] = "";
                        }

                        sSouhrn_za_rozp = "";
                        sSouhrn_za_objekt = "";

                        iRowDetail += 2;
                        iStartRowDetail = iRowDetail;
                        iRowSouhrn += 2;
                        iRowCara = iRowSouhrn;

                    }
                }

                #region Nastaveni sirek sloupcu ...

                // Column A is a narrow margin. The mark, name and value columns D to H are
                // auto-fitted after all data is written, and the group and total columns get a
                // fixed width.
                oSheet.get_Range("A1", "A1").ColumnWidth = 0.8;
                oSheet.get_Range(chr_sloupec[startColTab] + "1", chr_sloupec[startColTab] + "1").ColumnWidth = 4;
                oSheet.get_Range(chr_sloupec[startColTab + 2] + "1", chr_sloupec[startColTab + 6] + "1").EntireColumn.AutoFit();
                oSheet.get_Range(chr_sloupec[startColTab + 7] + "1", chr_sloupec[iStartCol + (iCol - iStartCol)] + "1").ColumnWidth = 14;
                #endregion

                #region nastaveni tisku ...
                DateTime oDatumTisku = DateTime.Now;
                // Landscape layout, scaled to one page wide with any number of pages tall.
                oSheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesTall = false;
                oSheet.PageSetup.FitToPagesWide = 1;

                oSheet.PageSetup.CenterHorizontally = true;
                oSheet.PageSetup.CenterVertically = false;

                // Margins are given in points.
                oSheet.PageSetup.LeftMargin = 25;
                oSheet.PageSetup.RightMargin = 25;
                oSheet.PageSetup.TopMargin = 60;
                oSheet.PageSetup.BottomMargin = 45;


                oSheet.PageSetup.LeftHeader = "Aspe";
                // &P and &N are Excel header codes for the current page and the page count.
                oSheet.PageSetup.RightFooter = "Strana &P / &N";
                // Rows 1 to 7 repeat at the top of every printed page.
                oSheet.PageSetup.PrintTitleRows = "$1:$7";

                // The dataset must contain Zakazka and Firma tables, each with at least one row.
                // The date is written as day.month.year without leading zeros.
                oSheet.PageSetup.CenterHeader = ds.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
                oSheet.PageSetup.RightHeader = ds.Tables["Firma"].Rows[0]["nazev"].ToString().Trim() + ", " + oDatumTisku.Day.ToString() + "." + oDatumTisku.Month.ToString() + "." + oDatumTisku.Year.ToString();
                #endregion

                #region otevreni hotoveho Excelu ...
                // The finished workbook is left open and unsaved for the user. The Excel instance
                // is not closed here.
                oXL.ScreenUpdating = true;
                oXL.Visible = true;
                #endregion
                #endregion

            }
            catch (Exception e)
            {
                // Shows the full exception text. In that case Excel stays hidden and is not closed
                // here.
                MessageBox.Show(e.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



    }
}
