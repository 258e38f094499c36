/*
 * Builds an Excel workbook with Aspose.Cells from the rows that varianta.ExportDoExceluSELDARO
 * returns, and saves it as xlsx to the path typed in ucAutoLookUpTextBox2. Rows are read in order:
 * an S row sets the construction heading, O and O<n> rows push a code path onto two stacks, the
 * first accepted SD row after them opens a new object sheet, and P or PN rows add priced items
 * under the latest SD heading. Two parallel lists record the type and Excel row of each heading,
 * so subtotal formulas are written onto an object sheet once the next one starts, and once more
 * after the loop. An optional summary sheet links to each object sheet's totals.
 */
using System;
using System.Text;
using AspeClient.Tools;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing;
using Crownwood.Magic.Menus;
using System.Security.Cryptography;
using Aspose.Cells;
using UtilityLibrary;
using Style = Aspose.Cells.Style;
using AspeServer.Interface;
using GemBox.Spreadsheet;
using System.Linq;
using AspeClient;
using Aspose.Cells.Drawing;

namespace AspeClient.Rozpocet.in_ex
{
    public partial class frmExpExcel : AspeClient.Tools.AspeBaseForm
    {
        #region ExportToExcelSELDARO
        /// <summary>
        /// Exportuje data do excelu pro SELDARO.
        /// </summary>
        private void ExportToExcelSELDARO()
        {
            // Any exception while building or saving ends the export. Save is the last step inside
            // the try, so a workbook that failed part way is never written to disk.
            try
            {
                // The license and both logos are set up before any sheet exists. The later
                // Pictures.Add calls on the summary sheet and on the object sheets read logoASPE
                // and logoSELDARO.
                Nastav_licenci_ASPOSE();
                Nastav_logo_ASPE2(nazevLogoAspe2);
                Nastav_logo_SELDARO(nazevLogoSELDARO);
                // Table 0 holds the ordered rows (typ_radku, polozka, nazev, kod and the item
                // columns). Table 1 holds extra rows matched to items by kodPol, which are used
                // only in the VV row. checkBox2 is passed to the query as it is.
                DataSet dataExportu = varianta.ExportDoExceluSELDARO(checkBox2.Checked);
                // Only row 0 of the rates table is read, for columns sazba1 to sazba3. They are
                // used as text in hidden cells and as percentages in the column O formula of each
                // item.
                DataTable sazby = varianta.VratSazbyZakazka();
                Style styl = null;
                string soString = "";
                string soNazev = "";
                // soradek is the next 0-based row on the current object sheet and is reset to 3
                // whenever a sheet is opened. soradek2 remembers the row of the latest SD heading,
                // which collects the item totals written below it.
                int soradek = 8;
                int soradek2 = 0;
                // pvradek is the next 0-based row on the summary sheet. Index 9 is Excel row 10,
                // just under the headings in A9 to E9. soOC keeps the row of the current top-level
                // summary line, whose SUM range is widened as detail lines are added under it.
                int pvradek = 9;
                int soOC = -1;
                // nextSO is raised by every O or O<n> row. The first accepted SD row clears it
                // after opening the sheet, so later SD rows of the same object only add headings.
                // exportujRozpocetPrvni records that sheet 0 has already been taken by an object
                // sheet.
                bool nextSO = false;
                bool exportujRozpocetPrvni = false;
                // kodObjektu is the kod of the latest object row. SD, P and PN rows are written
                // only while kodyObjektu contains it. When kod does not parse, TryParse leaves it
                // at 0.
                int kodObjektu = -1;
                string soNazevPom = "";
                // soNazev30 is the final sheet name and cislo30 is the suffix counter used when a
                // name repeats. names30 holds every sheet name already given in this export.
                string soNazev30 = "";
                int cislo30 = 1;
                // ver counts the P and PN items since the latest SD heading, and maxDepth is the
                // helper row offset that is currently being filled. Both restart at each SD row.
                int ver = 0;
                int maxDepth = -1;
                // lastIndex is the top-level object code last written to the summary sheet. A new
                // top-level line is made only when that code changes.
                string lastIndex = "";
                // depthTyps and rowIndexes are kept in step: entry k of each gives the type and
                // the 1-based Excel row of one heading on the current object sheet. Each new sheet
                // starts them with "O" and 1, and each SD row adds "SD" and its own row.
                ArrayList depthTyps = new ArrayList();
                ArrayList rowIndexes = new ArrayList();
                // alKodTemp and alNazevTemp hold the code and name path from the top-level object
                // down to the current one. Index n holds level n, and both stacks always change
                // together.
                ArrayList alNazevTemp = new ArrayList();
                ArrayList alKodTemp = new ArrayList();
                ArrayList names30 = new ArrayList();
                // A new Aspose workbook starts with one sheet at index 0. It becomes either the
                // summary sheet or the first object sheet.
                Workbook workbook = new Workbook();
                Worksheet exportPVSheet = null;
                Worksheet exportRozpoctySheet = null;
                // iWorkSheet is the index of the latest object sheet. The subtotal code reads the
                // finished sheet as iWorkSheet - 1, which works because sheets are only ever
                // appended in order.
                int iWorkSheet = 0;
                DataSet nazevFirmy = null;
                // The company name shown in the orange header band comes from one of two queries,
                // chosen by the radio buttons. Later code reads row 0 of the result whenever
                // either button is checked, so a result without rows gets one empty row here.
                if (rBZestavby.Checked)
                    nazevFirmy = varianta.ProvedPrikazVracejiciData("SELECT a.nazev AS nazev FROM c_utvary a INNER JOIN r_zakazky rz ON a.kod = rz.k_provadi INNER JOIN r_zakazky_var rzv ON (rz.kod = rzv.k_zakazka) where rzv.kod = " + varianta.KodVety);
                else if (rbZKorene.Checked)
                    nazevFirmy = varianta.ProvedPrikazVracejiciData("SELECT nazev FROM uv_utvar_z_korene");
                if (nazevFirmy != null && nazevFirmy.Tables.Count > 0 && nazevFirmy.Tables[0].Rows.Count == 0)
                    nazevFirmy.Tables[0].Rows.Add(nazevFirmy.Tables[0].NewRow());
                // checkBox4 turns on the summary sheet in sheet 0. Only the fixed header (logos,
                // orange band and sheet name) is made here; the titles and column headings follow
                // when an S row arrives.
                if (checkBox4.Checked)
                {
                    exportPVSheet = workbook.Worksheets[0];
                    // FitToPagesWide 1 together with FitToPagesTall 0 prints the sheet one page
                    // wide and as many pages tall as it needs.
                    exportPVSheet.PageSetup.FitToPagesWide = 1;
                    exportPVSheet.PageSetup.FitToPagesTall = 0;
                    exportPVSheet.Cells.Rows[1].Height = 57;
                    // Column A, rows 1 to 3, is merged into one cell. The SELDARO logo is placed
                    // at cell (0,0) over it below.
                    exportPVSheet.Cells.Merge(0, 0, 3, 1);
                    // Picture index 0 is this logo and index 1 is the SELDARO logo. The Pictures[0]
                    // and Pictures[1] lines below depend on that order of adding.
                    exportPVSheet.Pictures.Add(3, 4, logoASPE);
                    exportPVSheet.Pictures[0].Height = 5;
                    exportPVSheet.Pictures[0].Width = 7;
                    exportPVSheet.Pictures[0].Y = 116;
                    exportPVSheet.Pictures[0].X = 274;
                    exportPVSheet.Cells[3, 4].PutValue("Aspe");
                    Aspose.Cells.Style styleAspe = exportPVSheet.Cells[3, 4].GetStyle();
                    styleAspe.Font.IsBold = true;
                    styleAspe.HorizontalAlignment = TextAlignmentType.Center;
                    styleAspe.VerticalAlignment = TextAlignmentType.Center;
                    exportPVSheet.Cells[3, 4].SetStyle(styleAspe);
                    exportPVSheet.Pictures.Add(0, 0, logoSELDARO);
                    exportPVSheet.Pictures[1].Height = 110;
                    exportPVSheet.Pictures[1].Width = 64;
                    // The orange fill is built from the style of B1 and applied to rows 1 to 3,
                    // columns B to E. This forms the band behind the white company name and the
                    // title.
                    styl = exportPVSheet.Cells[0, 1].GetStyle();
                    styl.ForegroundColor = Color.FromArgb(255, 82, 0);
                    styl.Pattern = BackgroundType.Solid;
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 1; j < 5; j++)
                        {
                            exportPVSheet.Cells[i, j].SetStyle(styl);
                        }
                    }
                    exportPVSheet.Name = StringResource.GetString("strSELDAROTvorbaPodkladuRekapitulace");
                }
                // Each branch below depends on state left by earlier rows: the heading text, the
                // path stacks, the current sheet and the current SD row. Rows whose typ_radku
                // matches none of the branches are skipped.
                foreach (DataRow rowPV in dataExportu.Tables[0].Rows)
                {
                    // An S row stores the construction code and name. These are used in the
                    // summary header and on every object sheet opened after it.
                    if (rowPV["typ_radku"].ToString().Trim() == "S") // pokud se jedná o STAVBU SELDARO
                    {
                        soString = rowPV["polozka"].ToString().Trim();
                        soNazev = rowPV["nazev"].ToString().Trim();
                        #region EXPORT PV
                        // The summary header is rewritten for each S row. Its cell positions are
                        // fixed, so a later S row overwrites the text of an earlier one.
                        if (checkBox4.Checked)
                        {
                            // Both branches write the same text. They only guard the read of row 0
                            // of nazevFirmy, which is filled only when one of the two radio
                            // buttons is checked.
                            if (rBZestavby.Checked)
                                exportPVSheet.Cells["B1"].Value = StringResource.GetString("strSELDAROTvorbaPodkladuFirma") + nazevFirmy.Tables[0].Rows[0]["nazev"].ToString().Trim();
                            else if (rbZKorene.Checked)
                                exportPVSheet.Cells["B1"].Value = StringResource.GetString("strSELDAROTvorbaPodkladuFirma") + nazevFirmy.Tables[0].Rows[0]["nazev"].ToString().Trim();
                            // B1 takes white text so the company name stands out on the orange
                            // band.
                            styl = exportPVSheet.Cells["B1"].GetStyle();
                            styl.Font.Color = Color.White;
                            exportPVSheet.Cells["B1"].SetStyle(styl);
                            exportPVSheet.Cells["B2"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuSoupisObjektu"));
                            styl = exportPVSheet.Cells["B2"].GetStyle();
                            styl.Font.IsBold = true;
                            styl.Font.Size = 16;
                            styl.Font.Color = Color.White;
                            styl.HorizontalAlignment = TextAlignmentType.Center;
                            styl.VerticalAlignment = TextAlignmentType.Center;
                            exportPVSheet.Cells["B2"].SetStyle(styl);
                            // B2:B3 is merged for the title. B4:C4 and B5:C5 are merged so the
                            // wrapped construction and variant lines can spread over two columns.
                            exportPVSheet.Cells.Merge(1, 1, 2, 1);
                            exportPVSheet.Cells.Merge(3, 1, 1, 2);
                            exportPVSheet.Cells.Merge(4, 1, 1, 2);
                            exportPVSheet.Cells.Rows[2].Height = 20;
                            exportPVSheet.Cells["B4"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuStavba") + soString + " - " + soNazev);
                            styl = exportPVSheet.Cells["B4"].GetStyle();
                            styl.Font.IsBold = true;
                            styl.Font.Size = 16;
                            styl.IsTextWrapped = true;
                            exportPVSheet.Cells["B4"].SetStyle(styl);
                            exportPVSheet.Cells.Rows[3].Height = 40;
                            // The variant mark and name come from varianta properties. Only nazev
                            // is checked for DBNull and then shown as empty; znacka is used as it
                            // is.
                            object vNazev = varianta.VratVlastnost("nazev");
                            object vZnacka = varianta.VratVlastnost("znacka");
                            exportPVSheet.Cells["B5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuVarianta") + vZnacka.ToString().Trim() + " - " + (vNazev != DBNull.Value ? vNazev.ToString().Trim() : ""));
                            styl = exportPVSheet.Cells["B5"].GetStyle();
                            styl.IsTextWrapped = true;
                            exportPVSheet.Cells["B5"].SetStyle(styl);
                            exportPVSheet.Cells.Rows[4].Height = 30;
                            exportPVSheet.Cells["B6"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOdbytovaCena"));
                            exportPVSheet.Cells["B7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOCDPH"));
                            // One bold, right-aligned style is given to the two total labels and
                            // to the two total cells beside them, before those cells get their
                            // number format.
                            styl = exportPVSheet.Cells["B6"].GetStyle();
                            styl.Font.IsBold = true;
                            styl.HorizontalAlignment = TextAlignmentType.Right;
                            exportPVSheet.Cells["B6"].SetStyle(styl);
                            exportPVSheet.Cells["B7"].SetStyle(styl);
                            exportPVSheet.Cells["C6"].SetStyle(styl);
                            exportPVSheet.Cells["C7"].SetStyle(styl);
                            exportPVSheet.Cells["A9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuObjekt"));
                            exportPVSheet.Cells["B9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPopis"));
                            exportPVSheet.Cells["C9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOC"));
                            exportPVSheet.Cells["D9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuDPH"));
                            exportPVSheet.Cells["E9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOCDPH2"));
                            // The column heading row uses gray fill and thin black borders on A9
                            // to E9.
                            styl = exportPVSheet.Cells["A9"].GetStyle();
                            styl.HorizontalAlignment = TextAlignmentType.Center;
                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                            styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                            styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                            styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                            styl.ForegroundColor = Color.LightGray;
                            styl.Pattern = BackgroundType.Solid;
                            exportPVSheet.Cells["A9"].SetStyle(styl);
                            exportPVSheet.Cells["B9"].SetStyle(styl);
                            exportPVSheet.Cells["C9"].SetStyle(styl);
                            exportPVSheet.Cells["D9"].SetStyle(styl);
                            exportPVSheet.Cells["E9"].SetStyle(styl);
                            exportPVSheet.Cells.Columns[0].Width = 25;
                            exportPVSheet.Cells.Columns[1].Width = 66;
                            exportPVSheet.Cells.Columns[2].Width = 20;
                            exportPVSheet.Cells.Columns[3].Width = 20;
                            exportPVSheet.Cells.Columns[4].Width = 20;
                            // C6 and C7 use the total-price number format. They start as =0 and
                            // gain one term for each top-level object: C6 adds its column C and C7
                            // adds its column E. Example: top-level lines at Excel rows 10 and 13
                            // give C6 = =0+C10+C13.
                            styl = exportPVSheet.Cells["C6"].GetStyle();
                            styl.Custom = celkCenaZaokrouhleniStyle;
                            exportPVSheet.Cells["C6"].SetStyle(styl);
                            styl = exportPVSheet.Cells["C7"].GetStyle();
                            styl.Custom = celkCenaZaokrouhleniStyle;
                            exportPVSheet.Cells["C7"].SetStyle(styl);
                            // The =0 seeds let the later += calls append "+cell" terms and still
                            // leave a valid formula.
                            exportPVSheet.Cells["C6"].Formula = "=0";
                            exportPVSheet.Cells["C7"].Formula = "=0";
                            // With checkBox5 checked, the sheet is protected with the password
                            // from textBox2.
                            if (checkBox5.Checked)
                                exportPVSheet.Protect(ProtectionType.All, textBox2.Text, null);
                        }
                        #endregion
                    }
                    else // jiné typy
                        if (rowPV["typ_radku"].ToString().Trim() == "O") // pokud se jedná o objekt SELDARO
                        {
                            // An exact O row starts a new path. Both stacks are emptied and then
                            // hold only this object, so its code becomes level 0.
                            nextSO = true;
                            alKodTemp.Clear();
                            alNazevTemp.Clear();
                            alKodTemp.Add(rowPV["polozka"].ToString().Trim());
                            alNazevTemp.Add(rowPV["nazev"].ToString().Trim());
                            int.TryParse(rowPV["kod"].ToString().Trim(), out kodObjektu);
                        }
                        else // "OBJEKT V DŘEVĚ STAVBY"
                            if (rowPV["typ_radku"].ToString().Trim().Substring(0, 1) == "O" && rowPV["typ_radku"].ToString().Trim().Length > 1)
                            {
                                // An O<n> row puts the object at level n: both stacks are cut down
                                // to n entries and the object is pushed at index n. Example: [A]
                                // followed by O1 B gives [A,B]; another O1 C cuts back to [A] and
                                // gives [A,C]; O2 D then gives [A,C,D]. A suffix that does not
                                // parse counts as depth 0 and leaves only this object.
                                nextSO = true;
                                int depth = 0;
                                int.TryParse(rowPV["typ_radku"].ToString().Trim().Substring(1, rowPV["typ_radku"].ToString().Trim().Length - 1), out depth);
                                while (alKodTemp.Count > depth)
                                {
                                    alKodTemp.RemoveAt(alKodTemp.Count - 1);
                                    alNazevTemp.RemoveAt(alNazevTemp.Count - 1);
                                }
                                alKodTemp.Add(rowPV["polozka"].ToString().Trim());
                                alNazevTemp.Add(rowPV["nazev"].ToString().Trim());
                                int.TryParse(rowPV["kod"].ToString().Trim(), out kodObjektu);
                            }
                            else // pokud je to položka soupisu STAVBY SELDARO
                                if (rowPV["typ_radku"].ToString().Trim() == "SD")
                                {
                                    // An SD row is written only when the current object is listed
                                    // in kodyObjektu. Otherwise the SD row and the items after it
                                    // are dropped until an object row changes kodObjektu.
                                    if (kodyObjektu.Contains(kodObjektu))
                                    {
                                        #region PRIPRAVA HORNICH BUNEK
                                        // The item counter and the helper offset restart for each
                                        // SD heading, so the first item below it creates a fresh
                                        // helper cell on this heading's row.
                                        ver = 0;
                                        maxDepth = -1;
                                        if (nextSO) // začátek objektu SELDARO
                                        {
                                            // When a sheet is opened, rows 0 to 2 hold the header
                                            // and the object path rows start at index 3 (Excel row
                                            // 4).
                                            soradek = 3;
                                            // The first object sheet reuses the empty sheet 0 when
                                            // no summary sheet was made. Every other object sheet
                                            // is appended.
                                            if (((checkBox4.Checked) || (exportujRozpocetPrvni)))
                                            {
                                                // Worksheets.Add returns the index of the new sheet.
                                                // It is kept in iWorkSheet for the subtotal code
                                                // that runs when the next sheet opens.
                                                iWorkSheet = workbook.Worksheets.Add();
                                                exportRozpoctySheet = workbook.Worksheets[iWorkSheet];
                                            }
                                            else
                                            {
                                                exportRozpoctySheet = workbook.Worksheets[0];
                                                exportujRozpocetPrvni = true;
                                            }
                                            exportRozpoctySheet.PageSetup.FitToPagesWide = 1;
                                            exportRozpoctySheet.PageSetup.FitToPagesTall = 0;
                                            // With checkBox5 checked, each object sheet is
                                            // protected with the same password as the summary
                                            // sheet.
                                            if (checkBox5.Checked)
                                                exportRozpoctySheet.Protect(ProtectionType.All, textBox2.Text, null);
                                            // The sheet name joins the path codes with underscores
                                            // and keeps the last 31 characters, which is Excel's
                                            // limit for sheet names. Example: path [SO01, 101]
                                            // gives SO01_101.
                                            string pom = "";
                                            for (int i = 0; i < alKodTemp.Count; i++)
                                            {
                                                if (i != alKodTemp.Count - 1)
                                                    pom += alKodTemp[i].ToString().Trim() + "_";
                                                else
                                                    pom += alKodTemp[i].ToString().Trim();
                                            }
                                            if (pom.Length > 31)
                                                pom = pom.Substring(pom.Length - 31);
                                            // The characters Excel forbids in sheet names (: \ / ?
                                            // * [ ]) become underscores. soNazevPom keeps this
                                            // base for the retries below.
                                            soNazev30 = soNazevPom = pom.Replace(':', '_').Replace('\\', '_').Replace('/', '_').Replace('?', '_').Replace('*', '_').Replace('[', '_').Replace(']', '_');
                                            cislo30 = 1;
                                            // A repeated name gets _1, _2 and so on. Each try
                                            // starts again from the unsuffixed base and drops
                                            // characters from its front, so the result stays
                                            // within 31. Example: a 30-character base that is
                                            // already taken becomes its last 29 characters plus
                                            // _1.
                                            while (names30.Contains(soNazev30))
                                            {
                                                soNazev30 = soNazevPom;
                                                if ((soNazev30.Length + 1 + cislo30.ToString().Length) > 31)
                                                    soNazev30 = soNazev30.Substring((soNazev30.Length + 1 + cislo30.ToString().Length) - 31);
                                                soNazev30 += "_" + cislo30;
                                                cislo30++;
                                            }
                                            // The chosen name is recorded so later objects cannot
                                            // reuse it.
                                            names30.Add(soNazev30);
                                            exportRozpoctySheet.Name = soNazev30;
                                            // Picture index 0 on the object sheet is the small
                                            // logo next to the "Aspe" text in J3, and index 1 is
                                            // the SELDARO logo. The two Pictures lines that follow
                                            // rely on that order.
                                            exportRozpoctySheet.Pictures.Add(2, 9, logoASPE);
                                            exportRozpoctySheet.Pictures[0].Height = 5;
                                            exportRozpoctySheet.Pictures[0].Width = 7;
                                            exportRozpoctySheet.Pictures[0].Y = 40;
                                            exportRozpoctySheet.Pictures[0].X = 594;
                                            exportRozpoctySheet.Cells[2, 9].PutValue("Aspe");
                                            Aspose.Cells.Style styleAspe = exportRozpoctySheet.Cells[2, 9].GetStyle();
                                            styleAspe.Font.IsBold = true;
                                            styleAspe.HorizontalAlignment = TextAlignmentType.Center;
                                            styleAspe.VerticalAlignment = TextAlignmentType.Center;
                                            exportRozpoctySheet.Cells[2, 9].SetStyle(styleAspe);
                                            // The SELDARO logo sits at row 0, column C, which is
                                            // why the orange band below leaves column C out.
                                            exportRozpoctySheet.Pictures.Add(0, 2, logoSELDARO);
                                            exportRozpoctySheet.Pictures[1].Height = 34;
                                            exportRozpoctySheet.Pictures[1].Width = 64;
                                            exportRozpoctySheet.Cells.Rows[1].Height = 40;
                                            exportRozpoctySheet.Cells.Rows[2].Height = 15;
                                            exportRozpoctySheet.Cells.Rows[3].Height = 15;
                                            // Columns A, K to M and O to R are hidden by a width
                                            // of zero. They carry the row type codes, the
                                            // monitoring levels, the rate results, the settings
                                            // and the helper sums that feed the totals.
                                            exportRozpoctySheet.Cells.Columns[0].Width = 0;
                                            exportRozpoctySheet.Cells.Columns[10].Width = 0;
                                            exportRozpoctySheet.Cells.Columns[11].Width = 0;
                                            exportRozpoctySheet.Cells.Columns[12].Width = 0;
                                            exportRozpoctySheet.Cells.Columns[14].Width = 0;
                                            exportRozpoctySheet.Cells.Columns[15].Width = 0;
                                            exportRozpoctySheet.Cells.Columns[16].Width = 0;
                                            exportRozpoctySheet.Cells.Columns[17].Width = 0;
                                            // When a previous object sheet exists, its heading
                                            // subtotals and its I3 and O2 totals are written now.
                                            // Its depthTyps and rowIndexes are complete only once
                                            // the next object starts. After this the lists are
                                            // cleared for the new sheet.
                                            if ((depthTyps != null) && (depthTyps.Count != 0))
                                            {
                                                // iWorkSheet already points at the new sheet, so the
                                                // finished sheet is the one before it.
                                                Worksheet worksheetOld = workbook.Worksheets[iWorkSheet - 1];
                                                int maxD = 0;
                                                int iD = 0;
                                                int iD2 = 0;
                                                // maxD is the deepest numeric entry in depthTyps,
                                                // ignoring the "O" and "SD" entries. It decides
                                                // between summing all SD rows and summing by level.
                                                foreach (object someTyp1 in depthTyps)
                                                    if ((someTyp1.ToString().Trim() != "O") && (someTyp1.ToString().Trim() != "SD"))
                                                    {
                                                        int.TryParse(someTyp1.ToString(), out iD);
                                                        if (iD > maxD)
                                                            maxD = iD;
                                                    }
                                                string formulaSO = "=0";
                                                string formulaSO2 = "=0";
                                                if (maxD == 0)
                                                { // podle indexů !!! zjistí sumu na objekt
                                                    formulaSO = "=0";
                                                    formulaSO2 = "=0";
                                                    foreach (object someRowNumber in rowIndexes)
                                                        if (someRowNumber.ToString() != "1")
                                                        {
                                                            formulaSO += "+I" + someRowNumber.ToString().Trim();
                                                            formulaSO2 += "+O" + someRowNumber.ToString().Trim();
                                                        }
                                                    // I3 gets the total-price number format. O2 is in a
                                                    // hidden column and is left with its default style.
                                                    worksheetOld.Cells["I3"].Formula = formulaSO;
                                                    worksheetOld.Cells["O2"].Formula = formulaSO2;
                                                    styl = worksheetOld.Cells["I3"].GetStyle();
                                                    styl.Custom = celkCenaZaokrouhleniStyle;
                                                    worksheetOld.Cells["I3"].SetStyle(styl);
                                                }
                                                else
                                                    for (int i = 0; i < depthTyps.Count; i++)
                                                    {
                                                        // With numeric levels, the "O" entry sets I3 and O2
                                                        // to the sum of all entries at level 1. j starts at
                                                        // 1 because entry 0 is the "O" entry itself.
                                                        if (depthTyps[i].ToString().Trim() == "O") // Nadpis objektu
                                                        {
                                                            formulaSO = "=0";
                                                            formulaSO2 = "=0";
                                                            for (int j = 1; j < depthTyps.Count; j++)
                                                            {
                                                                if (depthTyps[j].ToString().Trim() == "1")
                                                                {
                                                                    formulaSO += "+I" + rowIndexes[j].ToString();
                                                                    formulaSO2 += "+O" + rowIndexes[j].ToString();
                                                                }
                                                            }
                                                            worksheetOld.Cells["I3"].Formula = formulaSO;
                                                            worksheetOld.Cells["O2"].Formula = formulaSO2;
                                                            styl = worksheetOld.Cells["I3"].GetStyle();
                                                            styl.Custom = celkCenaZaokrouhleniStyle;
                                                            worksheetOld.Cells["I3"].SetStyle(styl);
                                                            continue;
                                                        }
                                                        // SD entries, and the last entry in the list, get no
                                                        // formula of their own here.
                                                        if ((depthTyps[i].ToString().Trim() == "SD") || (depthTyps.Count == (i + 1)))
                                                            continue;
                                                        if (depthTyps[i + 1].ToString().Trim() == "SD")
                                                        { // podle indexů !!! zjistí sumu na díl objektu
                                                            formulaSO = "=0";
                                                            formulaSO2 = "=0";
                                                            for (int j = i + 1; j < depthTyps.Count; j++)
                                                            {
                                                                if (depthTyps[j].ToString().Trim() == "SD")
                                                                {
                                                                    formulaSO += "+I" + rowIndexes[j].ToString().Trim();
                                                                    formulaSO2 += "+O" + rowIndexes[j].ToString().Trim();
                                                                }
                                                                else break;
                                                            }
                                                            worksheetOld.Cells["I" + rowIndexes[i].ToString().Trim()].Formula = formulaSO;
                                                            worksheetOld.Cells["O" + rowIndexes[i].ToString().Trim()].Formula = formulaSO2;
                                                        }
                                                        else
                                                        { // podle číslování !!! zjistí sumu na podmínky číslování objektu
                                                            // Otherwise a level-n entry sums the following level
                                                            // n+1 entries, skips deeper ones, and stops at the
                                                            // first entry whose level is not greater than n.
                                                            // Entries such as SD parse as 0, so they also stop
                                                            // the scan.
                                                            formulaSO = "=0";
                                                            formulaSO2 = "=0";
                                                            for (int j = i + 1; j < depthTyps.Count; j++)
                                                            {
                                                                int.TryParse(depthTyps[i].ToString().Trim(), out iD);
                                                                int.TryParse(depthTyps[j].ToString().Trim(), out iD2);
                                                                if (iD2 == (iD + 1)) //vše na úrovnini daného objektu až do nového objektu
                                                                {
                                                                    formulaSO += "+I" + rowIndexes[j].ToString().Trim();
                                                                    formulaSO2 += "+O" + rowIndexes[j].ToString().Trim();
                                                                }
                                                                else if (iD2 <= iD)
                                                                    break;
                                                            }
                                                            worksheetOld.Cells["I" + rowIndexes[i].ToString().Trim()].Formula = formulaSO;
                                                            worksheetOld.Cells["O" + rowIndexes[i].ToString().Trim()].Formula = formulaSO2;
                                                        }
                                                    }
                                            }
                                            // The lists restart with the "O" entry at Excel row 1,
                                            // for the sheet being opened.
                                            depthTyps.Clear();
                                            rowIndexes.Clear();
                                            depthTyps.Add("O");
                                            rowIndexes.Add(1);
                                            // A1 gets a fixed marker and A3 the type S. Both are
                                            // in hidden column A, next to the type codes that
                                            // later rows put there.
                                            exportRozpoctySheet.Cells["A1"].PutValue("ASPESZDC");
                                            exportRozpoctySheet.Cells["A3"].PutValue("S");
                                            styl = exportRozpoctySheet.Cells[0, 1].GetStyle();
                                            styl.ForegroundColor = Color.FromArgb(255, 82, 0);
                                            styl.Pattern = BackgroundType.Solid;
                                            // The orange band covers rows 1 and 2, columns B to M.
                                            // Column C is skipped because the SELDARO logo sits
                                            // there.
                                            for (int i = 0; i < 2; i++)
                                                for (int j = 1; j < 13; j++)
                                                    if (j != 2)
                                                        exportRozpoctySheet.Cells[i, j].SetStyle(styl);
                                            // The company name goes into E1 in white over the
                                            // orange band. It is read from row 0 of nazevFirmy, as
                                            // on the summary sheet.
                                            if (rBZestavby.Checked)
                                                exportRozpoctySheet.Cells["E1"].Value = StringResource.GetString("strSELDAROTvorbaPodkladuFirma") + nazevFirmy.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                            else if (rbZKorene.Checked)
                                                exportRozpoctySheet.Cells["E1"].Value = StringResource.GetString("strSELDAROTvorbaPodkladuFirma") + nazevFirmy.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                            styl = exportRozpoctySheet.Cells["E1"].GetStyle();
                                            styl.Font.Color = Color.White;
                                            exportRozpoctySheet.Cells["E1"].SetStyle(styl);
                                            // E2 holds the sheet title, bold, 16 point and white,
                                            // centred in both directions.
                                            exportRozpoctySheet.Cells["E2"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPrilohaKFormulari"));
                                            styl = exportRozpoctySheet.Cells["E2"].GetStyle();
                                            styl.HorizontalAlignment = TextAlignmentType.Center;
                                            styl.VerticalAlignment = TextAlignmentType.Center;
                                            styl.Font.IsBold = true;
                                            styl.Font.Size = 16;
                                            styl.Font.Color = Color.White;
                                            exportRozpoctySheet.Cells["E2"].SetStyle(styl);
                                            // One heading row is written per path level, starting
                                            // at soradek 3. Column A gets O for level 0, and O
                                            // followed by the level number for deeper levels
                                            // (level 1 gives O1). Codes go into the merged C:D and
                                            // names into the merged E:F, bold and 40 high.
                                            for (int i = 0; i < alKodTemp.Count; i++)
                                            {
                                                // Level 0 also fills row 3 with the construction
                                                // label, code and name. It puts borders on H3 and
                                                // I3, where H3 later takes the last path code and I3
                                                // the sheet total.
                                                if (i == 0) // O1 - O9
                                                {
                                                    styl = exportRozpoctySheet.Cells[2, 7].GetStyle();
                                                    styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                                    styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                                    styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                                    styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                                    styl.HorizontalAlignment = TextAlignmentType.Center;
                                                    exportRozpoctySheet.Cells[2, 7].SetStyle(styl);
                                                    exportRozpoctySheet.Cells[2, 8].SetStyle(styl);
                                                    exportRozpoctySheet.Cells["B3"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuStavba"));
                                                    exportRozpoctySheet.Cells.Merge(2, 2, 1, 2);
                                                    exportRozpoctySheet.Cells.Merge(2, 4, 1, 2);
                                                    exportRozpoctySheet.Cells["C3"].PutValue(soString);
                                                    exportRozpoctySheet.Cells["E3"].PutValue(soNazev);
                                                    styl = exportRozpoctySheet.Cells["B3"].GetStyle();
                                                    styl.Font.IsBold = true;
                                                    styl.Font.Size = 11;
                                                    styl.VerticalAlignment = TextAlignmentType.Center;
                                                    exportRozpoctySheet.Cells["B3"].SetStyle(styl);
                                                    styl.HorizontalAlignment = TextAlignmentType.Right;
                                                    exportRozpoctySheet.Cells["C3"].SetStyle(styl);
                                                    styl.HorizontalAlignment = TextAlignmentType.Left;
                                                    styl.IsTextWrapped = true;
                                                    exportRozpoctySheet.Cells["E3"].SetStyle(styl);
                                                    exportRozpoctySheet.Cells.Rows[2].Height = 40;
                                                    // The level-0 path row is index 3 (Excel row 4), one
                                                    // row below the construction row.
                                                    exportRozpoctySheet.Cells[soradek, 0].PutValue("O");
                                                }
                                                else // O2 - O9
                                                {
                                                    exportRozpoctySheet.Cells[soradek, 0].PutValue("O" + i.ToString().Trim());
                                                }
                                                // Levels above the last get the object label. Only
                                                // the last level gets the budget label, and it also
                                                // fills the hidden cells O3 to O5 with the three
                                                // rates and P1 to P5 with the rounding settings, all
                                                // as text.
                                                if (i != alKodTemp.Count - 1)
                                                    exportRozpoctySheet.Cells[soradek, 1].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuObjekt2"));
                                                else
                                                {
                                                    exportRozpoctySheet.Cells[soradek, 1].PutValue(StringResource.GetString("strSELDAROTvorbaRozpocet"));
                                                    exportRozpoctySheet.Cells[2, 14].PutValue(sazby.Rows[0]["sazba1"].ToString());
                                                    exportRozpoctySheet.Cells[3, 14].PutValue(sazby.Rows[0]["sazba2"].ToString());
                                                    exportRozpoctySheet.Cells[4, 14].PutValue(sazby.Rows[0]["sazba3"].ToString());
                                                    exportRozpoctySheet.Cells[0, 15].PutValue(mnozstviZaokrouhleni.ToString());
                                                    exportRozpoctySheet.Cells[1, 15].PutValue(mnozstviZaokrouhleniCerp.ToString());
                                                    exportRozpoctySheet.Cells[2, 15].PutValue(jcZaokrouhleni.ToString());
                                                    exportRozpoctySheet.Cells[3, 15].PutValue(celkCenaZaoukrouhleni.ToString());
                                                    exportRozpoctySheet.Cells[4, 15].PutValue(celkCenaZaoukrouhleniCerp.ToString());
                                                }
                                                // Each path row merges C:D and E:F so long codes and
                                                // wrapped names have room.
                                                exportRozpoctySheet.Cells.Merge(soradek, 2, 1, 2);
                                                exportRozpoctySheet.Cells.Merge(soradek, 4, 1, 2);
                                                exportRozpoctySheet.Cells[soradek, 2].PutValue(alKodTemp[i].ToString().Trim());
                                                exportRozpoctySheet.Cells[soradek, 4].PutValue(alNazevTemp[i].ToString().Trim());
                                                styl = exportRozpoctySheet.Cells[soradek, 1].GetStyle();
                                                styl.Font.IsBold = true;
                                                styl.Font.Size = 11;
                                                styl.VerticalAlignment = TextAlignmentType.Center;
                                                exportRozpoctySheet.Cells[soradek, 1].SetStyle(styl);
                                                styl.HorizontalAlignment = TextAlignmentType.Right;
                                                exportRozpoctySheet.Cells[soradek, 2].SetStyle(styl);
                                                styl.HorizontalAlignment = TextAlignmentType.Left;
                                                styl.IsTextWrapped = true;
                                                exportRozpoctySheet.Cells[soradek, 4].SetStyle(styl);
                                                exportRozpoctySheet.Cells.Rows[soradek].Height = 40;
                                                soradek++;
                                            }
                                            // The three rows after the path form a gray, bordered
                                            // column heading block across A to M: names in the
                                            // first row, sub-labels in the second, and column
                                            // numbers in the third.
                                            styl = exportRozpoctySheet.Cells[soradek, 0].GetStyle();
                                            styl.ForegroundColor = Color.LightGray;
                                            styl.Pattern = BackgroundType.Solid;
                                            styl.HorizontalAlignment = TextAlignmentType.Center;
                                            styl.VerticalAlignment = TextAlignmentType.Center;
                                            styl.IsTextWrapped = true;
                                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                            styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                            styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                            styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                            for (int i = soradek; i < soradek + 3; i++)
                                                for (int j = 0; j < 13; j++)
                                                    exportRozpoctySheet.Cells[i, j].SetStyle(styl);
                                            // Rows above the first data row, soradek + 3, stay
                                            // fixed while the sheet is scrolled.
                                            exportRozpoctySheet.FreezePanes(soradek + 3, 9, soradek + 3, 0);
                                            exportRozpoctySheet.Cells.Columns[1].Width = 11;
                                            exportRozpoctySheet.Cells.Columns[2].Width = 14;
                                            exportRozpoctySheet.Cells.Columns[3].Width = 9;
                                            exportRozpoctySheet.Cells.Columns[4].Width = 70;
                                            exportRozpoctySheet.Cells.Columns[5].Width = 11;
                                            exportRozpoctySheet.Cells.Columns[6].Width = 16;
                                            exportRozpoctySheet.Cells.Columns[7].Width = 16;
                                            exportRozpoctySheet.Cells.Columns[8].Width = 16;
                                            exportRozpoctySheet.Cells.Columns[9].Width = 20;
                                            exportRozpoctySheet.Cells[soradek, 0].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuTyp"));
                                            exportRozpoctySheet.Cells[soradek + 2, 0].PutValue("0");
                                            exportRozpoctySheet.Cells.Merge(soradek, 0, 2, 1);
                                            exportRozpoctySheet.Cells[soradek, 1].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPorCislo"));
                                            exportRozpoctySheet.Cells[soradek + 2, 1].PutValue("1");
                                            exportRozpoctySheet.Cells.Merge(soradek, 1, 2, 1);
                                            exportRozpoctySheet.Cells[soradek, 2].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuKodPolozky"));
                                            exportRozpoctySheet.Cells[soradek + 2, 2].PutValue("2");
                                            exportRozpoctySheet.Cells.Merge(soradek, 2, 2, 1);
                                            exportRozpoctySheet.Cells[soradek, 3].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuVarianta2"));
                                            exportRozpoctySheet.Cells[soradek + 2, 3].PutValue("3");
                                            exportRozpoctySheet.Cells.Merge(soradek, 3, 2, 1);
                                            exportRozpoctySheet.Cells[soradek, 4].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuNazevPol"));
                                            exportRozpoctySheet.Cells[soradek + 2, 4].PutValue("4");
                                            exportRozpoctySheet.Cells.Merge(soradek, 4, 2, 1);
                                            exportRozpoctySheet.Cells[soradek, 5].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuMJ"));
                                            exportRozpoctySheet.Cells[soradek + 2, 5].PutValue("5");
                                            exportRozpoctySheet.Cells.Merge(soradek, 5, 2, 1);
                                            exportRozpoctySheet.Cells[soradek, 6].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuMnozstvi"));
                                            exportRozpoctySheet.Cells[soradek + 2, 6].PutValue("6");
                                            exportRozpoctySheet.Cells.Merge(soradek, 6, 2, 1);
                                            exportRozpoctySheet.Cells[soradek, 7].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCena"));
                                            exportRozpoctySheet.Cells.Merge(soradek, 7, 1, 2);
                                            exportRozpoctySheet.Cells[soradek + 1, 7].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuJednotkova"));
                                            exportRozpoctySheet.Cells[soradek + 2, 7].PutValue("9");
                                            exportRozpoctySheet.Cells[soradek + 1, 8].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCelkem"));
                                            exportRozpoctySheet.Cells[soradek + 2, 8].PutValue("10");
                                            exportRozpoctySheet.Cells[soradek, 9].PutValue(StringResource.GetString("strSELDAROCenovaSoustava"));
                                            exportRozpoctySheet.Cells[soradek + 2, 9].PutValue("11");
                                            exportRozpoctySheet.Cells.Merge(soradek, 9, 2, 1);
                                            exportRozpoctySheet.Cells[soradek, 10].PutValue(StringResource.GetString("strSELDAROZatrideniMonitoringu"));
                                            exportRozpoctySheet.Cells[soradek + 1, 10].PutValue(StringResource.GetString("strSELDAROMonitoringUroven1"));
                                            exportRozpoctySheet.Cells[soradek + 1, 11].PutValue(StringResource.GetString("strSELDAROMonitoringUroven2"));
                                            exportRozpoctySheet.Cells[soradek + 1, 12].PutValue(StringResource.GetString("strSELDAROMonitoringUroven3"));
                                            exportRozpoctySheet.Cells[soradek + 2, 10].PutValue("12");
                                            exportRozpoctySheet.Cells[soradek + 2, 11].PutValue("13");
                                            exportRozpoctySheet.Cells[soradek + 2, 12].PutValue("14");
                                            exportRozpoctySheet.Cells.Merge(soradek, 10, 1, 3);
                                            // Data rows start below the heading block. Example: a
                                            // two-level path ends at soradek 5, so the headings
                                            // use indexes 5 to 7 and the first SD row is index 8
                                            // (Excel row 9).
                                            soradek = soradek + 3;
                                            if (checkBox4.Checked)
                                            {
                                                #region EXPORT PV
                                                // A top-level line is added only when the level-0
                                                // code differs from the last one written. Several
                                                // object sheets under one top-level object therefore
                                                // share a single summary line.
                                                if (lastIndex.Trim() != alKodTemp[0].ToString().Trim()) // POUZE NOVÝ OBJEKT
                                                {
                                                    lastIndex = alKodTemp[0].ToString().Trim();
                                                    exportPVSheet.Cells[pvradek, 0].PutValue(alKodTemp[0].ToString().Trim());
                                                    exportPVSheet.Cells[pvradek, 1].PutValue(alNazevTemp[0].ToString().Trim());
                                                    // Columns C to E of the top-level line start as =0.
                                                    // They are replaced below by SUM ranges over its
                                                    // detail lines.
                                                    exportPVSheet.Cells[pvradek, 2].Formula = "=0";
                                                    exportPVSheet.Cells[pvradek, 3].Formula = "=0";
                                                    exportPVSheet.Cells[pvradek, 4].Formula = "=0";
                                                    styl = exportPVSheet.Cells[pvradek, 0].GetStyle();
                                                    styl.HorizontalAlignment = TextAlignmentType.Left;
                                                    styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                                    styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                                    styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                                    styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                                    exportPVSheet.Cells[pvradek, 0].SetStyle(styl);
                                                    styl.IsTextWrapped = true;
                                                    exportPVSheet.Cells[pvradek, 1].SetStyle(styl);
                                                    // AutoFitRow lets the wrapped name set the row
                                                    // height.
                                                    exportPVSheet.AutoFitRow(pvradek);
                                                    styl = exportPVSheet.Cells[pvradek, 2].GetStyle();
                                                    styl.HorizontalAlignment = TextAlignmentType.Right;
                                                    styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                                    styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                                    styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                                    styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                                    styl.Custom = celkCenaZaokrouhleniStyle;
                                                    exportPVSheet.Cells[pvradek, 2].SetStyle(styl);
                                                    exportPVSheet.Cells[pvradek, 3].SetStyle(styl);
                                                    exportPVSheet.Cells[pvradek, 4].SetStyle(styl);
                                                    // The grand totals pick up this top-level line: C6
                                                    // adds its price and C7 adds its column E. pvradek +
                                                    // 1 turns the 0-based row into an Excel row number.
                                                    exportPVSheet.Cells["C6"].Formula += "+C" + (pvradek + 1);
                                                    exportPVSheet.Cells["C7"].Formula += "+E" + (pvradek + 1);
                                                    soOC = pvradek;
                                                    pvradek++;
                                                }
                                                // Each object sheet gets one detail line: its last
                                                // path code, indented by a leading space, and its
                                                // name.
                                                exportPVSheet.Cells[pvradek, 0].PutValue(" " + alKodTemp[alKodTemp.Count - 1].ToString().Trim());
                                                exportPVSheet.Cells[pvradek, 1].PutValue(alNazevTemp[alNazevTemp.Count - 1].ToString().Trim());
                                                // C and D link to I3 and O2 of the object sheet. The
                                                // sheet name is in single quotes, which is Excel's
                                                // form for a sheet reference.
                                                exportPVSheet.Cells[pvradek, 2].Formula = "='" + exportRozpoctySheet.Name + "'!I3";
                                                exportPVSheet.Cells[pvradek, 3].Formula = "='" + exportRozpoctySheet.Name + "'!O2";
                                                // E adds the two linked cells by their names, for
                                                // example =C11+D11.
                                                exportPVSheet.Cells[pvradek, 4].Formula = "=" + exportPVSheet.Cells[pvradek, 2].Name + "+" + exportPVSheet.Cells[pvradek, 3].Name;
                                                styl = exportPVSheet.Cells[pvradek, 0].GetStyle();
                                                styl.HorizontalAlignment = TextAlignmentType.Left;
                                                styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                                exportPVSheet.Cells[pvradek, 0].SetStyle(styl);
                                                styl.IsTextWrapped = true;
                                                exportPVSheet.Cells[pvradek, 1].SetStyle(styl);
                                                exportPVSheet.AutoFitRow(pvradek);
                                                styl = exportPVSheet.Cells[pvradek, 2].GetStyle();
                                                styl.HorizontalAlignment = TextAlignmentType.Right;
                                                styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                                styl.Custom = celkCenaZaokrouhleniStyle;
                                                exportPVSheet.Cells[pvradek, 2].SetStyle(styl);
                                                exportPVSheet.Cells[pvradek, 3].SetStyle(styl);
                                                exportPVSheet.Cells[pvradek, 4].SetStyle(styl);
                                                // The SUM of the top-level line now covers every
                                                // detail line from the row below it to the current
                                                // one. Example: a top-level line at index 9 with
                                                // details at 10 and 11 gives =SUM(C11:C12).
                                                exportPVSheet.Cells[soOC, 2].Formula = "=SUM(C" + (soOC + 2) + ":C" + (pvradek + 1) + ")";
                                                exportPVSheet.Cells[soOC, 3].Formula = "=SUM(D" + (soOC + 2) + ":D" + (pvradek + 1) + ")";
                                                exportPVSheet.Cells[soOC, 4].Formula = "=SUM(E" + (soOC + 2) + ":E" + (pvradek + 1) + ")";
                                                pvradek++;
                                                #endregion
                                            }
                                            // H3 shows the code of the deepest path level.
                                            exportRozpoctySheet.Cells["H3"].PutValue(alKodTemp[alKodTemp.Count - 1].ToString().Trim());
                                            nextSO = false;
                                        }
                                        #endregion
                                        exportRozpoctySheet.Cells[soradek, 0].PutValue(rowPV["typ_radku"].ToString().Trim());
                                        exportRozpoctySheet.Cells[soradek, 2].PutValue(rowPV["polozka"].ToString().Trim());
                                        soradek2 = soradek;
                                        exportRozpoctySheet.Cells[soradek2, 8].Formula = "=0";
                                        exportRozpoctySheet.Cells[soradek2, 14].Formula = "=0";
                                        depthTyps.Add("SD");
                                        // The SD row is stored as a 1-based Excel row for the
                                        // subtotal formulas built when the sheet is finished.
                                        rowIndexes.Add((soradek + 1));
                                        styl = exportRozpoctySheet.Cells[soradek, 2].GetStyle();
                                        styl.HorizontalAlignment = TextAlignmentType.Right;
                                        styl.Font.IsBold = true;
                                        exportRozpoctySheet.Cells[soradek, 2].SetStyle(styl);
                                        styl = exportRozpoctySheet.Cells[soradek, 8].GetStyle();
                                        styl.Custom = celkCenaZaokrouhleniStyle;
                                        styl.HorizontalAlignment = TextAlignmentType.Center;
                                        styl.Font.IsBold = true;
                                        exportRozpoctySheet.Cells[soradek, 8].SetStyle(styl);
                                        exportRozpoctySheet.Cells[soradek, 4].PutValue(rowPV["nazev"].ToString().Trim());
                                        styl = exportRozpoctySheet.Cells[soradek, 4].GetStyle();
                                        styl.Font.IsBold = true;
                                        styl.IsTextWrapped = true;
                                        exportRozpoctySheet.Cells[soradek, 4].SetStyle(styl);
                                        soradek++;
                                    }
                                }
                                else
                                    if ((rowPV["typ_radku"].ToString().Trim() == "P") || (rowPV["typ_radku"].ToString().Trim() == "PN"))
                                    {
                                        // Items of an object not listed in kodyObjektu are
                                        // skipped, the same way as its SD rows.
                                        if (kodyObjektu.Contains(kodObjektu))
                                        {
                                            ver++;
                                            int iA = (int)(Math.Round((decimal)(ver / 1000), 0));
                                            if (maxDepth != iA)
                                            {
                                                maxDepth = iA;
                                                exportRozpoctySheet.Cells[soradek2 + maxDepth, 16].Formula = "=0";
                                                exportRozpoctySheet.Cells[soradek2 + maxDepth, 17].Formula = "=0";
                                                exportRozpoctySheet.Cells[soradek2, 8].Formula += "+" + exportRozpoctySheet.Cells[soradek2 + maxDepth, 16].Name;
                                                exportRozpoctySheet.Cells[soradek2, 14].Formula += "+" + exportRozpoctySheet.Cells[soradek2 + maxDepth, 17].Name;
                                            }
                                            exportRozpoctySheet.Cells[soradek2 + maxDepth, 16].Formula += "+I" + (soradek + 1);
                                            exportRozpoctySheet.Cells[soradek2 + maxDepth, 17].Formula += "+O" + (soradek + 1);
                                            // Every item row gets thin borders across A to M from
                                            // one style built on A.
                                            styl = exportRozpoctySheet.Cells[soradek, 0].GetStyle();
                                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                            styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                            styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                            styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                            for (int i = 0; i < 13; i++)
                                                exportRozpoctySheet.Cells[soradek, i].SetStyle(styl);
                                            exportRozpoctySheet.Cells[soradek, 0].PutValue(rowPV["typ_radku"].ToString().Trim());
                                            exportRozpoctySheet.Cells[soradek, 1].PutValue(rowPV["por_cislo"].ToString().Trim());
                                            styl = exportRozpoctySheet.Cells[soradek, 1].GetStyle();
                                            styl.HorizontalAlignment = TextAlignmentType.Right;
                                            exportRozpoctySheet.Cells[soradek, 1].SetStyle(styl);
                                            exportRozpoctySheet.Cells[soradek, 2].PutValue(rowPV["polozka"].ToString().Trim());
                                            styl = exportRozpoctySheet.Cells[soradek, 2].GetStyle();
                                            styl.HorizontalAlignment = TextAlignmentType.Right;
                                            exportRozpoctySheet.Cells[soradek, 2].SetStyle(styl);
                                            exportRozpoctySheet.Cells[soradek, 3].PutValue(rowPV["var_polozky"].ToString().Trim());
                                            exportRozpoctySheet.Cells[soradek, 4].PutValue(rowPV["nazev"].ToString().Trim());
                                            exportRozpoctySheet.Cells[soradek, 5].PutValue(rowPV["mj"].ToString().Trim());
                                            styl = exportRozpoctySheet.Cells[soradek, 4].GetStyle();
                                            styl.IsTextWrapped = true;
                                            exportRozpoctySheet.Cells[soradek, 4].SetStyle(styl);
                                            // AutoFitRow lets the wrapped item name set the row
                                            // height.
                                            exportRozpoctySheet.AutoFitRow(soradek);
                                            styl = exportRozpoctySheet.Cells[soradek, 5].GetStyle();
                                            styl.HorizontalAlignment = TextAlignmentType.Center;
                                            exportRozpoctySheet.Cells[soradek, 5].SetStyle(styl);
                                            // The quantity is written as a number with the
                                            // quantity format. The unit price is 0 when checkBox1
                                            // is checked, and joc otherwise.
                                            exportRozpoctySheet.Cells[soradek, 6].Value = (decimal)rowPV["mnozstvi"];
                                            styl = exportRozpoctySheet.Cells[soradek, 6].GetStyle();
                                            styl.Custom = mnozstviZaokrouhleniStyle;
                                            styl.HorizontalAlignment = TextAlignmentType.Center;
                                            exportRozpoctySheet.Cells[soradek, 6].SetStyle(styl);
                                            if (checkBox1.Checked)
                                                exportRozpoctySheet.Cells[soradek, 7].Value = 0;
                                            else exportRozpoctySheet.Cells[soradek, 7].Value = (decimal)rowPV["joc"];
                                            styl = exportRozpoctySheet.Cells[soradek, 7].GetStyle();
                                            if (checkBox5.Checked)
                                            {
                                                styl.ForegroundColor = Color.LightBlue;
                                                styl.Pattern = BackgroundType.Solid;
                                                styl.IsLocked = false;
                                            }
                                            styl.Custom = jcZaokrouhleniStyle;
                                            styl.HorizontalAlignment = TextAlignmentType.Center;
                                            exportRozpoctySheet.Cells[soradek, 7].SetStyle(styl);
                                            // Total = ROUND(ROUND(price, jcZaokrouhleni) *
                                            // ROUND(quantity, mnozstviZaokrouhleni),
                                            // celkCenaZaoukrouhleni). Example: price 12.345
                                            // rounded to 2 places, quantity 3.3333 to 3 places and
                                            // the total to 2 places gives ROUND(12.35 * 3.333, 2)
                                            // = 41.16.
                                            exportRozpoctySheet.Cells[soradek, 8].Formula = "=ROUND(ROUND(" + exportRozpoctySheet.Cells[soradek, 7].Name + "," + jcZaokrouhleni + ")*ROUND(" + exportRozpoctySheet.Cells[soradek, 6].Name + "," + mnozstviZaokrouhleni + ")," + celkCenaZaoukrouhleni + ")";
                                            styl = exportRozpoctySheet.Cells[soradek, 8].GetStyle();
                                            styl.HorizontalAlignment = TextAlignmentType.Center;
                                            styl.Custom = celkCenaZaokrouhleniStyle;
                                            exportRozpoctySheet.Cells[soradek, 8].SetStyle(styl);
                                            // A missing or blank price system gets the resource
                                            // text instead.
                                            if ((rowPV["cenova_soustava"] != DBNull.Value) && (rowPV["cenova_soustava"].ToString().Trim() != ""))
                                                exportRozpoctySheet.Cells[soradek, 9].PutValue(rowPV["cenova_soustava"].ToString().Trim());
                                            else exportRozpoctySheet.Cells[soradek, 9].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuBezVazbyNaDZ"));
                                            styl = exportRozpoctySheet.Cells[soradek, 9].GetStyle();
                                            styl.HorizontalAlignment = TextAlignmentType.Center;
                                            exportRozpoctySheet.Cells[soradek, 9].SetStyle(styl);
                                            // The monitoring levels go into the hidden columns K
                                            // to M only when they are present.
                                            if (rowPV["uroven1"] != DBNull.Value)
                                                exportRozpoctySheet.Cells[soradek, 10].PutValue(rowPV["uroven1"].ToString().Trim());
                                            if (rowPV["uroven2"] != DBNull.Value)
                                                exportRozpoctySheet.Cells[soradek, 11].PutValue(rowPV["uroven2"].ToString().Trim());
                                            if (rowPV["uroven3"] != DBNull.Value)
                                                exportRozpoctySheet.Cells[soradek, 12].PutValue(rowPV["uroven3"].ToString().Trim());
                                            // Column O holds the item's amount at the rate chosen
                                            // by typ_sazby: DBNull or 0 uses sazba1, 1 uses
                                            // sazba2, 2 uses sazba3, and any other value writes
                                            // nothing. A decimal comma from the current culture
                                            // becomes a dot, as formulas need. Example: I9 with
                                            // rate 21 gives =(I9*21)/100.
                                            if ((rowPV["typ_sazby"] == DBNull.Value) || (rowPV["typ_sazby"].ToString().Trim() == "0"))
                                                exportRozpoctySheet.Cells[soradek, 14].Formula = "=(" + exportRozpoctySheet.Cells[soradek, 8].Name + "*" + ((decimal)sazby.Rows[0]["sazba1"]).ToString().Replace(',', '.') + ")/100";
                                            else if (rowPV["typ_sazby"].ToString().Trim() == "1")
                                                exportRozpoctySheet.Cells[soradek, 14].Formula = "=(" + exportRozpoctySheet.Cells[soradek, 8].Name + "*" + ((decimal)sazby.Rows[0]["sazba2"]).ToString().Replace(',', '.') + ")/100";
                                            else if (rowPV["typ_sazby"].ToString().Trim() == "2")
                                                exportRozpoctySheet.Cells[soradek, 14].Formula = "=(" + exportRozpoctySheet.Cells[soradek, 8].Name + "*" + ((decimal)sazby.Rows[0]["sazba3"]).ToString().Replace(',', '.') + ")/100";
                                            // Column P keeps the rate type as text, or 0 when it
                                            // is missing.
                                            exportRozpoctySheet.Cells[soradek, 15].PutValue(rowPV["typ_sazby"] != DBNull.Value ? rowPV["typ_sazby"].ToString().Trim() : "0");
                                            soradek++;
                                            // A PP row under the item holds popis in E. Like the
                                            // VV and TS rows, it is not part of any sum.
                                            exportRozpoctySheet.Cells[soradek, 0].PutValue("PP");
                                            styl = exportRozpoctySheet.Cells[soradek, 0].GetStyle();
                                            styl.VerticalAlignment = TextAlignmentType.Top;
                                            exportRozpoctySheet.Cells[soradek, 0].SetStyle(styl);
                                            styl = exportRozpoctySheet.Cells[soradek, 4].GetStyle();
                                            styl.IsTextWrapped = true;
                                            styl.HorizontalAlignment = TextAlignmentType.Left;
                                            styl.VerticalAlignment = TextAlignmentType.Center;
                                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                            styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                            styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                            styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                            exportRozpoctySheet.Cells[soradek, 4].SetStyle(styl);
                                            exportRozpoctySheet.Cells[soradek, 4].PutValue(rowPV["popis"].ToString().Trim());
                                            exportRozpoctySheet.AutoFitRow(soradek);
                                            exportRozpoctySheet.PageSetup.FitToPagesWide = 1;
                                            soradek++;
                                            // The VV row is left out when checkBox3 is checked.
                                            if (!checkBox3.Checked)
                                            {
                                                exportRozpoctySheet.Cells[soradek, 0].PutValue("VV");
                                                styl = exportRozpoctySheet.Cells[soradek, 0].GetStyle();
                                                styl.VerticalAlignment = TextAlignmentType.Top;
                                                exportRozpoctySheet.Cells[soradek, 0].SetStyle(styl);
                                                styl = exportRozpoctySheet.Cells[soradek, 4].GetStyle();
                                                styl.IsTextWrapped = true;
                                                styl.HorizontalAlignment = TextAlignmentType.Left;
                                                styl.VerticalAlignment = TextAlignmentType.Center;
                                                styl.Font.IsItalic = true;
                                                styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                                exportRozpoctySheet.Cells[soradek, 4].SetStyle(styl);
                                                // With no matching table-1 rows, vv is written as it
                                                // is. Otherwise the text starts with SOD and vv, and
                                                // each match adds a blank line, ZBV with znackaDod,
                                                // and vymera on the next line.
                                                if (dataExportu.Tables[1].Select("kodPol = " + (int)rowPV["kod"]).Length == 0)
                                                    exportRozpoctySheet.Cells[soradek, 4].PutValue(rowPV["vv"].ToString().Trim());
                                                else
                                                {
                                                    string pom = "SOD\n" + rowPV["vv"].ToString().Trim();
                                                    foreach (DataRow rowPom in dataExportu.Tables[1].Select("kodPol = " + (int)rowPV["kod"]))
                                                        pom += "\n\nZBV " + rowPom["znackaDod"].ToString().Trim() + "\n" + rowPom["vymera"].ToString().Trim();
                                                    exportRozpoctySheet.Cells[soradek, 4].PutValue(pom);
                                                }
                                                exportRozpoctySheet.AutoFitRow(soradek);
                                                soradek++;
                                            }
                                            // The TS row with specifikace is left out when
                                            // chbParametryObjektu is checked.
                                            if (!chbParametryObjektu.Checked)
                                            {
                                                exportRozpoctySheet.Cells[soradek, 0].PutValue("TS");
                                                styl = exportRozpoctySheet.Cells[soradek, 4].GetStyle();
                                                styl.IsTextWrapped = true;
                                                styl.HorizontalAlignment = TextAlignmentType.Left;
                                                styl.VerticalAlignment = TextAlignmentType.Center;
                                                styl.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                                styl.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                                exportRozpoctySheet.Cells[soradek, 4].SetStyle(styl);
                                                exportRozpoctySheet.Cells[soradek, 4].PutValue(rowPV["specifikace"].ToString().Trim());
                                                exportRozpoctySheet.AutoFitRow(soradek);
                                                soradek++;
                                            }
                                        }
                                    }
                }
                // The last object sheet is never followed by another object, so its subtotals are
                // written here by the same rules, reading Worksheets[iWorkSheet], which is that
                // sheet. Nothing is written when no object sheet was opened.
                if ((depthTyps != null) && (depthTyps.Count != 0))
                {
                    Worksheet worksheetOld = workbook.Worksheets[iWorkSheet];
                    int maxD = 0;
                    int iD = 0;
                    int iD2 = 0;
                    foreach (object someTyp1 in depthTyps)
                        if ((someTyp1.ToString().Trim() != "O") && (someTyp1.ToString().Trim() != "SD"))
                        {
                            int.TryParse(someTyp1.ToString(), out iD);
                            if (iD > maxD)
                                maxD = iD;
                        }
                    string formulaSO = "=0";
                    string formulaSO2 = "=0";
                    // Without numeric levels, I3 and O2 sum every SD heading row, as for the
                    // earlier sheets.
                    if (maxD == 0)
                    { // podle indexů !!! zjistí sumu na objekt
                        formulaSO = "=0";
                        formulaSO2 = "=0";
                        foreach (object someRowNumber in rowIndexes)
                            if (someRowNumber.ToString() != "1")
                            {
                                formulaSO += "+I" + someRowNumber.ToString().Trim();
                                formulaSO2 += "+O" + someRowNumber.ToString().Trim();
                            }
                        worksheetOld.Cells["I3"].Formula = formulaSO;
                        worksheetOld.Cells["O2"].Formula = formulaSO2;
                        styl = worksheetOld.Cells["I3"].GetStyle();
                        styl.Custom = celkCenaZaokrouhleniStyle;
                        worksheetOld.Cells["I3"].SetStyle(styl);
                    }
                    else
                        for (int i = 0; i < depthTyps.Count; i++)
                        {
                            if (depthTyps[i].ToString().Trim() == "O") // Nadpis objektu
                            {
                                formulaSO = "=0";
                                formulaSO2 = "=0";
                                for (int j = 1; j < depthTyps.Count; j++)
                                {
                                    if (depthTyps[j].ToString().Trim() == "1")
                                    {
                                        formulaSO += "+I" + rowIndexes[j].ToString();
                                        formulaSO2 += "+O" + rowIndexes[j].ToString();
                                    }
                                }
                                worksheetOld.Cells["I3"].Formula = formulaSO;
                                worksheetOld.Cells["O2"].Formula = formulaSO2;
                                styl = worksheetOld.Cells["I3"].GetStyle();
                                styl.Custom = celkCenaZaokrouhleniStyle;
                                worksheetOld.Cells["I3"].SetStyle(styl);
                                continue;
                            }
                            // SD entries and the last entry are skipped. Each remaining entry sums
                            // either its run of SD rows or its next-level entries, as for the
                            // earlier sheets.
                            if ((depthTyps[i].ToString().Trim() == "SD") || (depthTyps.Count == (i + 1)))
                                continue;
                            if (depthTyps[i + 1].ToString().Trim() == "SD")
                            { // podle indexů !!! zjistí sumu na díl objektu
                                formulaSO = "=0";
                                formulaSO2 = "=0";
                                for (int j = i + 1; j < depthTyps.Count; j++)
                                {
                                    if (depthTyps[j].ToString().Trim() == "SD")
                                    {
                                        formulaSO += "+I" + rowIndexes[j].ToString().Trim();
                                        formulaSO2 += "+O" + rowIndexes[j].ToString().Trim();
                                    }
                                    else break;
                                }
                                worksheetOld.Cells["I" + rowIndexes[i].ToString().Trim()].Formula = formulaSO;
                                worksheetOld.Cells["O" + rowIndexes[i].ToString().Trim()].Formula = formulaSO2;
                            }
                            else
                            { // podle číslování !!! zjistí sumu na podmínky číslování objektu
                                formulaSO = "=0";
                                formulaSO2 = "=0";
                                for (int j = i + 1; j < depthTyps.Count; j++)
                                {
                                    int.TryParse(depthTyps[i].ToString().Trim(), out iD);
                                    int.TryParse(depthTyps[j].ToString().Trim(), out iD2);
                                    if (iD2 == (iD + 1)) //vše na úrovnini daného objektu až do nového objektu
                                    {
                                        formulaSO += "+I" + rowIndexes[j].ToString().Trim();
                                        formulaSO2 += "+O" + rowIndexes[j].ToString().Trim();
                                    }
                                    else if (iD2 <= iD)
                                        break;
                                }
                                worksheetOld.Cells["I" + rowIndexes[i].ToString().Trim()].Formula = formulaSO;
                                worksheetOld.Cells["O" + rowIndexes[i].ToString().Trim()].Formula = formulaSO2;
                            }
                        }
                }
                // Automatic calculation mode makes Excel compute the formulas written here. None
                // of them are evaluated in this method.
                workbook.Settings.CalcMode = CalcModeType.Automatic;
                // This is the only save: the file goes to the path in ucAutoLookUpTextBox2 as
                // xlsx.
                workbook.Save(ucAutoLookUpTextBox2.likeTextBox.Text, SaveFormat.Xlsx);
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so the log entry and the error field are the only trace of
                // a failure.
                AspeSdilene.Tools.Publish(ex, "AspeClient.log");
                error = true;
            }
        }
        #endregion
    }
}
