/*
 * Builds an Excel workbook with Aspose.Cells from a budget variant's export data and saves it as
 * .xlsx to the path in ucAutoLookUpTextBox2. Rows of data.Tables[0] are handled in order by
 * typ_radku: "S" fills the building header, "O" and "O<n>" keep a stack of nested objects, the
 * first "SD" row after an object opens a new sheet for that object path, and "P"/"PN" rows write
 * priced items with their text rows. Totals are Excel formulas: items roll up through hidden
 * partial-sum cells into their SD row, SD rows into I3 (price) and O2 (VAT) of each sheet, and an
 * optional recap sheet links to those cells. A sheet's I3/O2 formulas are finished when the next
 * object sheet opens, and the last sheet's after the loop.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using Aspose.Cells;

namespace AspeClient.Rozpocet.in_ex
{
    public partial class frmExpExcel : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Writes the whole workbook in one pass over the export rows and saves it at the end. It
        /// reads many form controls and fields (kodyObjektu, the rounding values and styles,
        /// varianta) and reports failure only through the error field.
        /// </summary>
        private void ExportToExcelAspe10()
        {
            // Everything, including the save, sits in one try block, so an exception at any step
            // ends the export before the file is written.
            try
            {

                //zkontroluje platnost licence a nahraje logo
                Nastav_licenci_ASPOSE();
                // The pictures added later on the recap and object sheets use logoASPE10 as their
                // source.
                Nastav_logo_ASPE(nazevLogo);
                //naplní dataset daty pro export
                DataSet data = varianta.ExportDoExceluSELDARO(checkBox2.Checked);
                // Only the first row is read, for the three percentage rates sazba1 to sazba3;
                // they are written into hidden cells and into each item's VAT formula.
                DataTable sazbyDT = varianta.VratSazbyZakazka();
                //pomocné proměnné
                Style style = null;
                // Building number and name from the latest "S" row; every object sheet header
                // created afterwards repeats them in C3 and E3.
                string cisloObjektu = "";
                string nazevObjektu = "";
                // Current 0-based row on the object sheet being written; Excel formulas use radek
                // + 1 because Excel rows start at 1.
                int radek = 8;
                int poradi = 0;
                // Next free 0-based row on the recap sheet; 9 is Excel row 10, just below the
                // column headings put in row 9.
                int cisloRadkuRek = 9;
                // Set by every object row and cleared once the first "SD" row under that object
                // has created its sheet, so later "SD" rows of the same object stay on that sheet.
                bool zbytObj = false;
                // Records that worksheet 0 already serves as an object sheet when no recap sheet
                // is made, so later objects get newly added sheets.
                bool prvniListObsazen = false;
                // Code of the deepest current object; "SD" and item rows are written only when
                // kodyObjektu contains it, and -1 stands for no object read yet.
                int jednoduchyOb = -1;
                string nazOb = "";
                string nazOb1 = "";
                // Counter for the "_n" suffix that makes a sheet name unique.
                int pocetNazvu = 1;
                // Number of item rows written since the latest "SD" row; it decides which
                // partial-sum block an item goes into.
                int predchoziPP = 0;
                // Index of the current partial-sum block; -1 makes the first item after each "SD"
                // row open block 0.
                int cislo_predesly_radek = -1;

                //Pro urceni celkových radků v objektech
                ArrayList prvniSoucetString = new ArrayList();
                // 1-based Excel row for each marker in prvniSoucetString; the "O" entry holds the
                // placeholder 1, which the total formulas skip.
                ArrayList prvniSoucetRadky = new ArrayList();
                // These three lists form the object path as a stack, one entry per nesting level:
                // code, item number and name, with index 0 the top-level object.
                ArrayList cisloObjektuKod = new ArrayList();
                ArrayList cisloObjektuPol = new ArrayList();
                ArrayList cisloObjektuNaz = new ArrayList();
                // Object codes already written as parent rows on the recap sheet, so a shared
                // ancestor gets only one row.
                ArrayList cisloObjektuKodyJiz = new ArrayList();
                // Sheet names already used in this workbook, checked to keep each new name unique.
                ArrayList cisloObjektuRadekJiz = new ArrayList();
                // For each nesting level, the recap row of the most recent object at that level;
                // child rows add their cells to that row's formulas.
                ArrayList cisloObjektuRadekRozpIDS = new ArrayList();

                //workbook - excelovský sešit, worksheet - list v tomto sešitu
                Workbook book = new Workbook();
                // workSheetRek stays null unless checkBox4 asks for the recap sheet; every use of
                // it below is inside a checkBox4 test.
                Worksheet workSheet = null, workSheetRek = null;
                // Index of the most recently added worksheet; the total formulas use it to find
                // the sheet being finished.
                int index = 0;

                //pomocné datasety
                DataSet nazvyKorenu = null;
                // The company name used in the headers comes from the first row of this result. A
                // query that returns no rows gets one empty row below, so the header shows no name.
                if (rBZestavby.Checked)
                {
                    // The variant code is joined into the SQL text as a number from KodVety; the
                    // result gives the name of the unit linked to the variant's order.
                    nazvyKorenu = varianta.ProvedPrikazVracejiciData("SELECT a.nazev AS nazev FROM c_utvary a INNER JOIN r_zakazky rz ON a.kod = rz.k_provadi INNER JOIN r_zakazky_var rzv ON (rz.kod = rzv.k_zakazka) where rzv.kod = " + ((IRstrom)varianta).KodVety);
                }
                else if (rbZKorene.Checked)
                {
                    // Reads the unit name from the uv_utvar_z_korene view for the root-based
                    // option.
                    nazvyKorenu = varianta.ProvedPrikazVracejiciData("SELECT nazev FROM uv_utvar_z_korene");
                }
                if (nazvyKorenu != null && nazvyKorenu.Tables.Count > 0 && nazvyKorenu.Tables[0].Rows.Count == 0)
                    nazvyKorenu.Tables[0].Rows.Add(nazvyKorenu.Tables[0].NewRow());
                #region rekapitulace
                // The recap sheet takes worksheet 0, so object sheets are always added after it
                // when checkBox4 is set.
                if (checkBox4.Checked)
                {
                    //pridani firmy
                    workSheetRek = book.Worksheets[0];
                    // FitToPagesWide 1 with FitToPagesTall 0 prints the sheet one page wide and as
                    // many pages tall as needed.
                    workSheetRek.PageSetup.FitToPagesWide =1;
                    workSheetRek.PageSetup.FitToPagesTall = 0;

                    //pridani vedle sebe bunky
                    workSheetRek.Cells.Merge(0, 0, 3, 1);
                    workSheetRek.Pictures.Add(0, 0, logoASPE10);
                    ((Aspose.Cells.Drawing.Shape)workSheetRek.Pictures[0]).Height = 50;
                    ((Aspose.Cells.Drawing.Shape)workSheetRek.Pictures[0]).Width = 50;
                    ((Aspose.Cells.Drawing.Shape)workSheetRek.Pictures[0]).Y = 3;
                    ((Aspose.Cells.Drawing.Shape)workSheetRek.Pictures[0]).X = 2;

                    //pridani barvy
                    style = workSheetRek.Cells[0, 1].GetStyle();
                    style.ForegroundColor = Color.FromArgb(217, 217, 217);
                    style.Pattern = BackgroundType.Solid;

                    for (int i = 0; i < 8; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            workSheetRek.Cells[i, j].SetStyle(style);
                        }
                    }

                    workSheetRek.Name = StringResource.GetString("strSELDAROTvorbaPodkladuRekapitulace");
                }
                #endregion
                #region iterace
                //iterace pres datatable
                foreach (DataRow radek2 in data.Tables[0].Rows)
                {
                    // A building row only sets the header data; its recap header cells are written
                    // again each time an "S" row appears.
                    if (radek2["typ_radku"].ToString().Trim() == "S")
                    {
                        //přidáni hlavičky pro SELDARO
                        cisloObjektu = radek2["polozka"].ToString().Trim();
                        nazevObjektu = radek2["nazev"].ToString().Trim();

                        if (checkBox4.Checked)
                        {
                            if (rBZestavby.Checked)
                            {
                                // Both branches read row 0, which exists whenever a query ran,
                                // because an empty result was given one blank row above.
                                workSheetRek.Cells["B1"].Value = StringResource.GetString("strSELDAROTvorbaPodkladuFirma") + nazvyKorenu.Tables[0].Rows[0]["nazev"].ToString().Trim();
                            }
                            else if (rbZKorene.Checked)
                            {
                                workSheetRek.Cells["B1"].Value = StringResource.GetString("strSELDAROTvorbaPodkladuFirma") + nazvyKorenu.Tables[0].Rows[0]["nazev"].ToString().Trim();
                            }

                            // B2 is merged with B3 below to hold the large centred sheet title.
                            workSheetRek.Cells["B2"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuSoupisObjektu"));
                            style = workSheetRek.Cells["B2"].GetStyle();
                            style.Font.IsBold = true;
                            style.Font.Size = 16;
                            style.Font.Color = Color.Black;
                            style.HorizontalAlignment = TextAlignmentType.Center;
                            style.VerticalAlignment = TextAlignmentType.Center;
                            workSheetRek.Cells["B2"].SetStyle(style);
                            workSheetRek.Cells.Merge(1, 1, 2, 1);
                            workSheetRek.Cells.Rows[2].Height = 20;

                            //dalsi hlavicka stavba
                            workSheetRek.Cells["B4"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuStavba") + cisloObjektu + " - " + nazevObjektu);
                            style = workSheetRek.Cells["B4"].GetStyle();
                            style.Font.IsBold = true;
                            style.Font.Size = 16;
                            workSheetRek.Cells["B4"].SetStyle(style);
                            workSheetRek.Cells.Rows[3].Height = 20;

                            //dalsi hlavicka stavba
                            object objNazev = ((IRstrom)(varianta)).VratVlastnost("nazev");
                            object objZnacka = ((IRstrom)(varianta)).VratVlastnost("znacka");
                            workSheetRek.Cells["B5"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuVarianta") + objZnacka.ToString().Trim() + " - " + (objNazev != DBNull.Value ? objNazev.ToString().Trim() : ""));
                            // B4:D4 and B5:D5 are merged so the building and variant lines can run
                            // across the price columns.
                            workSheetRek.Cells.Merge(3, 1, 1, 3);
                            workSheetRek.Cells.Merge(4, 1, 1, 3);

                            //spodni hlavicka odbytova cena atp.
                            workSheetRek.Cells["B6"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOdbytovaCena"));
                            // B6 and C6 carry the price total and B7 and C7 the total with VAT; C6
                            // and C7 later get sum formulas.
                            workSheetRek.Cells["B7"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOCDPH"));
                            style = workSheetRek.Cells["B6"].GetStyle();
                            style.Font.IsBold = true;
                            style.HorizontalAlignment = TextAlignmentType.Right;
                            workSheetRek.Cells["B6"].SetStyle(style);
                            workSheetRek.Cells["B7"].SetStyle(style);
                            workSheetRek.Cells["C6"].SetStyle(style);
                            workSheetRek.Cells["C7"].SetStyle(style);


                            // Row 9 holds the five column headings of the recap table, in white on
                            // a dark orange fill with thin borders.
                            workSheetRek.Cells["A9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuObjekt"));
                            workSheetRek.Cells["B9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPopis"));
                            workSheetRek.Cells["C9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOC"));
                            workSheetRek.Cells["D9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuDPH"));
                            workSheetRek.Cells["E9"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuOCDPH2"));
                            style = workSheetRek.Cells["A9"].GetStyle();
                            style.HorizontalAlignment = TextAlignmentType.Center;
                            style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                            style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                            style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                            style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                            style.ForegroundColor = Color.FromArgb(203, 68, 26);
                            style.Font.Color = Color.White;
                            style.Pattern = BackgroundType.Solid;
                            workSheetRek.Cells["A9"].SetStyle(style);
                            workSheetRek.Cells["B9"].SetStyle(style);
                            workSheetRek.Cells["C9"].SetStyle(style);
                            workSheetRek.Cells["D9"].SetStyle(style);
                            workSheetRek.Cells["E9"].SetStyle(style);
                            // Recap column widths: object 25, description 66, and 20 for each of
                            // the three amount columns.
                            workSheetRek.Cells.Columns[0].Width = 25.0;
                            workSheetRek.Cells.Columns[1].Width = 66.0;
                            workSheetRek.Cells.Columns[2].Width = 20.0;
                            workSheetRek.Cells.Columns[3].Width = 20.0;
                            workSheetRek.Cells.Columns[4].Width = 20.0;
                            style = workSheetRek.Cells["C6"].GetStyle();
                            // The total cells use the same number format as the price totals on
                            // the object sheets.
                            style.Custom = celkCenaZaokrouhleniStyle;
                            workSheetRek.Cells["C6"].SetStyle(style);
                            style = workSheetRek.Cells["C7"].GetStyle();
                            style.Custom = celkCenaZaokrouhleniStyle;
                            workSheetRek.Cells["C7"].SetStyle(style);

                            //zamceni buniek
                            if (checkBox5.Checked)
                            {
                                // Sheet protection uses the text of textBox2 as the password.
                                workSheetRek.Protect(ProtectionType.All, textBox2.Text, null);
                            }

                            //obsah hlavicky budu napocitavat
                            if (chBVsechnyUrovneObj.Checked)
                            {
                                workSheetRek.Cells["C6"].Formula = "=0";
                                workSheetRek.Cells["C7"].Formula = "=0";
                            }
                        }
                    }
                    //radek objektu 
                    else if (radek2["typ_radku"].ToString().Trim() == "O")
                    {
                        // A plain "O" row starts a new top-level object: the path stack is emptied
                        // and holds just this object.
                        zbytObj = true;
                        cisloObjektuKod.Clear();
                        cisloObjektuPol.Clear();
                        cisloObjektuNaz.Clear();
                        cisloObjektuKod.Add((int)radek2["kod"]);
                        cisloObjektuPol.Add(radek2["polozka"].ToString().Trim());
                        cisloObjektuNaz.Add(radek2["nazev"].ToString().Trim());
                        int.TryParse(radek2["kod"].ToString().Trim(), out jednoduchyOb);
                    }
                    //rekapitulace
                    else if (radek2["typ_radku"].ToString().Trim().Substring(0, 1) == "O" && radek2["typ_radku"].ToString().Trim().Length > 1)
                    {
                        zbytObj = true;
                        int mocnitel = 0;

                        // Example: stack [A, B, C] and "O1" gives mocnitel 1, so the loop pops
                        // down to [A] and pushes the new object, giving [A, D]. A suffix that does
                        // not parse leaves 0 and empties the stack, as a plain "O" row does.
                        int.TryParse(radek2["typ_radku"].ToString().Trim().Substring(1, radek2["typ_radku"].ToString().Trim().Length - 1), out mocnitel);
                        while (cisloObjektuPol.Count > mocnitel)
                        {
                            cisloObjektuKod.RemoveAt(cisloObjektuKod.Count - 1);
                            cisloObjektuPol.RemoveAt(cisloObjektuPol.Count - 1);
                            cisloObjektuNaz.RemoveAt(cisloObjektuNaz.Count - 1);
                        }
                        cisloObjektuKod.Add((int)radek2["kod"]);
                        cisloObjektuPol.Add(radek2["polozka"].ToString().Trim());
                        cisloObjektuNaz.Add(radek2["nazev"].ToString().Trim());
                        int.TryParse(radek2["kod"].ToString().Trim(), out jednoduchyOb);
                    }
                    //radek zdroju
                    else if (radek2["typ_radku"].ToString().Trim() == "SD")
                    {
                        // Source rows and items of objects whose code is not in kodyObjektu are
                        // skipped, including the sheet creation below.
                        if (kodyObjektu.Contains(jednoduchyOb))
                        {
                            // Each source row restarts the item count and partial-sum blocks, so
                            // its totals hold only its own items.
                            predchoziPP = 0;
                            cislo_predesly_radek = -1;

                            if (zbytObj)
                            {
                                //predpripravim pro hlavicku
                                radek = 3;
                                //první priprava na tvorbu rekapitulace
                                if (checkBox4.Checked | prvniListObsazen)
                                {
                                    index = book.Worksheets.Add();
                                    workSheet = book.Worksheets[index];
                                }
                                else
                                {
                                    workSheet = book.Worksheets[0];
                                    prvniListObsazen = true;
                                }
                                //sirka do sirky, delka dle zdroju dat a tiskneme celý list
                                workSheet.PageSetup.FitToPagesWide =1;
                                workSheet.PageSetup.FitToPagesTall = 0;
                                //kuk zamceni buniek
                                if (checkBox5.Checked)
                                {
                                    workSheet.Protect(ProtectionType.All, textBox2.Text, null);
                                }

                                //pridani kod textu pridany pro zpetnej export
                                string zariOb = "";
                                // The sheet name joins the item numbers of the path with "_", e.g.
                                // ["A", "B1", "C"] gives "A_B1_C".
                                for (int i = 0; i < cisloObjektuPol.Count; i++)
                                {
                                    if (i != cisloObjektuPol.Count - 1)
                                    {
                                        zariOb = zariOb + cisloObjektuPol[i].ToString().Trim() + "_";
                                    }
                                    else
                                    {
                                        zariOb = zariOb + cisloObjektuPol[i].ToString().Trim() + "";
                                    }
                                }

                                // Excel allows at most 31 characters in a sheet name, so a longer
                                // path keeps its last 31 characters, the deepest levels.
                                if (zariOb.Length > 31)
                                {
                                    zariOb = zariOb.Substring(zariOb.Length - 31);
                                }


                                // The replaced characters are the ones Excel rejects in sheet
                                // names; nazOb keeps the base name for building suffixed tries.
                                nazOb = nazOb1 = zariOb.Replace(':', '_').Replace('\\', '_').Replace('/', '_').Replace('?', '_').Replace('*', '_').Replace('[', '_').Replace(']', '_');
                                pocetNazvu = 1;
                                // Duplicates get "_1", "_2" and so on, trimming the base from the
                                // front to stay within 31 characters. Example: a 31-character base
                                // with counter 1 needs 31 + 1 + 1 = 33, so Substring(2) keeps 29
                                // characters and "_1" brings it back to 31.
                                while (cisloObjektuRadekJiz.Contains(nazOb1))
                                {
                                    nazOb1 = nazOb;
                                    if (nazOb1.Length + 1 + pocetNazvu.ToString().Length > 31)
                                    {
                                        nazOb1 = nazOb1.Substring(nazOb1.Length + 1 + pocetNazvu.ToString().Length - 31);
                                    }
                                    nazOb1 = nazOb1 + "_" + pocetNazvu;
                                    pocetNazvu++;
                                }
                                cisloObjektuRadekJiz.Add(nazOb1);

                                workSheet.Name = nazOb1;

                                //zmena rozmeru, pridani loga       
                                workSheet.Pictures.Add(0, 1, logoASPE10);
                                ((Aspose.Cells.Drawing.Shape)workSheet.Pictures[0]).Height = 33;
                                ((Aspose.Cells.Drawing.Shape)workSheet.Pictures[0]).Width = 100;
                                ((Aspose.Cells.Drawing.Shape)workSheet.Pictures[0]).Y = 1;
                                ((Aspose.Cells.Drawing.Shape)workSheet.Pictures[0]).X = 60;
                                // Column A (row type codes) and columns O to R (VAT, rate type and
                                // partial sums) get width 0, which hides them from the reader.
                                workSheet.Cells.Rows[1].Height = 25.0;
                                workSheet.Cells.Rows[2].Height = 15.0;
                                workSheet.Cells.Rows[3].Height = 15.0;
                                workSheet.Cells.Columns[0].Width = 0.00;
                                workSheet.Cells.Columns[14].Width = 0.00;
                                workSheet.Cells.Columns[15].Width = 0.00;
                                workSheet.Cells.Columns[16].Width = 0.00;
                                workSheet.Cells.Columns[17].Width = 0.00;

                                // A non-empty list means an earlier object sheet was written; its
                                // totals are completed here, now that all its source rows are
                                // known.
                                if (prvniSoucetString != null && prvniSoucetString.Count != 0)
                                {

                                    // index now points at the sheet just added, so index - 1 is
                                    // the previous object sheet that the collected lists describe.
                                    Worksheet workSheet2 = book.Worksheets[index - 1];
                                    int pocetSazeb = 0;
                                    int cisloSloupce = 0;
                                    int cisloRadku = 0;
                                    string pro_totoVetu1, pro_totoVetu2;
                                    // Entries other than "O" and "SD" are read as numeric levels,
                                    // and pocetSazeb becomes the highest one; entries that do not
                                    // parse count as 0.
                                    foreach (object polozka1 in prvniSoucetString)
                                    {
                                        if (!(polozka1.ToString().Trim() == "O") && !(polozka1.ToString().Trim() == "SD"))
                                        {
                                            int.TryParse(polozka1.ToString(), out cisloSloupce);
                                            if (cisloSloupce > pocetSazeb)
                                            {
                                                pocetSazeb = cisloSloupce;
                                            }
                                        }
                                    }
                                    pro_totoVetu1 = "=0";
                                    pro_totoVetu2 = "=0";
                                    if (pocetSazeb == 0)
                                    {
                                        pro_totoVetu1 = "=0";
                                        pro_totoVetu2 = "=0";
                                        foreach (object poloz1 in prvniSoucetRadky)
                                        {
                                            if (!(poloz1.ToString() == "1"))
                                            {
                                                pro_totoVetu1 = pro_totoVetu1 + "+I" + poloz1.ToString().Trim();
                                                pro_totoVetu2 = pro_totoVetu2 + "+O" + poloz1.ToString().Trim();
                                            }
                                        }
                                        workSheet2.Cells["I3"].Formula = pro_totoVetu1;
                                        workSheet2.Cells["O2"].Formula = pro_totoVetu2;
                                        style = workSheet2.Cells["I3"].GetStyle();
                                        style.Custom = celkCenaZaokrouhleniStyle;
                                        workSheet2.Cells["I3"].SetStyle(style);
                                    }
                                    else
                                    {
                                        // With numeric levels: the "O" entry sums the entries
                                        // marked "1" into I3 and O2; an entry followed by "SD"
                                        // entries sums that run of source rows into its own row;
                                        // an entry at level n sums the following level n+1 entries
                                        // until one at level n or lower ends its scope.
                                        for (int i = 0; i < prvniSoucetString.Count; i++)
                                        {
                                            if (prvniSoucetString[i].ToString().Trim() == "O")
                                            {
                                                pro_totoVetu1 = "=0";
                                                pro_totoVetu2 = "=0";
                                                for (int j = 1; j < prvniSoucetString.Count; j++)
                                                {
                                                    if (prvniSoucetString[j].ToString().Trim() == "1")
                                                    {
                                                        pro_totoVetu1 = pro_totoVetu1 + "+I" + prvniSoucetRadky[j].ToString();
                                                        pro_totoVetu2 = pro_totoVetu2 + "+O" + prvniSoucetRadky[j].ToString();
                                                    }
                                                }
                                                workSheet2.Cells["I3"].Formula = pro_totoVetu1;
                                                workSheet2.Cells["O2"].Formula = pro_totoVetu2;
                                                style = workSheet2.Cells["I3"].GetStyle();
                                                style.Custom = celkCenaZaokrouhleniStyle;
                                                workSheet2.Cells["I3"].SetStyle(style);
                                            }
                                            else if (prvniSoucetString[i].ToString().Trim() == "SD")
                                            {
                                                //nic nedam..koncim docasne - cisluje jen textove pole
                                            }
                                            else if (prvniSoucetString.Count != (i + 1))
                                            {
                                                if (prvniSoucetString[i + 1].ToString().Trim() == "SD")
                                                {
                                                    pro_totoVetu1 = "=0";
                                                    pro_totoVetu2 = "=0";
                                                    for (int j = i + 1; j < prvniSoucetString.Count; j++)
                                                    {
                                                        if (prvniSoucetString[j].ToString().Trim() == "SD")
                                                        {
                                                            pro_totoVetu1 = pro_totoVetu1 + "+I" + prvniSoucetRadky[j].ToString().Trim();
                                                            pro_totoVetu2 = pro_totoVetu2 + "+O" + prvniSoucetRadky[j].ToString().Trim();
                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }

                                                    }
                                                    workSheet2.Cells["I" + prvniSoucetRadky[i].ToString().Trim()].Formula = pro_totoVetu1;
                                                    workSheet2.Cells["O" + prvniSoucetRadky[i].ToString().Trim()].Formula = pro_totoVetu2;
                                                }
                                                else
                                                {
                                                    pro_totoVetu1 = "=0";
                                                    pro_totoVetu2 = "=0";
                                                    for (int j = i + 1; j < prvniSoucetString.Count; j++)
                                                    {
                                                        // cisloRadku is the level of entry i and
                                                        // cisloSloupce the level of entry j, both parsed
                                                        // from the marker text.
                                                        int.TryParse(prvniSoucetString[i].ToString().Trim(), out cisloRadku);
                                                        int.TryParse(prvniSoucetString[j].ToString().Trim(), out cisloSloupce);
                                                        if (cisloSloupce == (cisloRadku + 1))
                                                        {
                                                            pro_totoVetu1 = pro_totoVetu1 + "+I" + prvniSoucetRadky[j].ToString().Trim();
                                                            pro_totoVetu2 = pro_totoVetu2 + "+O" + prvniSoucetRadky[j].ToString().Trim();
                                                        }
                                                        else if (cisloSloupce <= cisloRadku)
                                                        {
                                                            break;
                                                        }

                                                    }
                                                    workSheet2.Cells["I" + prvniSoucetRadky[i].ToString().Trim()].Formula = pro_totoVetu1;
                                                    workSheet2.Cells["O" + prvniSoucetRadky[i].ToString().Trim()].Formula = pro_totoVetu2;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Starts the lists for the new sheet, whose "O" placeholder maps
                                // to row 1.
                                prvniSoucetString.Clear();
                                prvniSoucetRadky.Clear();
                                prvniSoucetString.Add("O");
                                prvniSoucetRadky.Add(1);

                                // Selection index 3 writes "ASPE10" into A1, any other writes
                                // "ASPE230"; the marker sits in the hidden column A.
                                if (comboBox1.SelectedIndex == 3)
                                {
                                    workSheet.Cells["A1"].PutValue("ASPE10");
                                }
                                else
                                {
                                    workSheet.Cells["A1"].PutValue("ASPE230");
                                }
                                // A3 marks the building line of the header with the row type "S".
                                workSheet.Cells["A3"].PutValue("S");
                                style = workSheet.Cells[0, 1].GetStyle();
                                style.ForegroundColor = Color.FromArgb(217, 217, 217);
                                style.Pattern = BackgroundType.Solid;
                                int znak1;
                                // Fills gray the rows from the top down to the last path line (3 +
                                // stack depth rows), across columns B to I, or B to J when the
                                // price system column is shown.
                                for (int j = 0; j < (3 + cisloObjektuPol.Count); j++)
                                {
                                    // The column count is 9 only for selection 3 without the price
                                    // system box; every other choice covers 10 columns, including
                                    // J.
                                    for (znak1 = 1; znak1 < (9 + (((comboBox1.SelectedIndex == 3) && (!chBCenSoustava.Checked)) ? 0 : 1)); znak1++)
                                    {
                                        workSheet.Cells[j, znak1].SetStyle(style);
                                    }
                                }
                                //prvni ukol obsahu propojeni textu

                                if (rBZestavby.Checked)
                                {
                                    // The firm name goes to E1, from the same blank-padded query
                                    // row as the recap header.
                                    workSheet.Cells["E1"].Value = StringResource.GetString("strSELDAROTvorbaPodkladuFirma") + nazvyKorenu.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                }
                                else if (rbZKorene.Checked)
                                {
                                    workSheet.Cells["E1"].Value = StringResource.GetString("strSELDAROTvorbaPodkladuFirma") + nazvyKorenu.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                }

                                workSheet.Cells["E2"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPrilohaKFormulari"));
                                style = workSheet.Cells["E2"].GetStyle();
                                style.HorizontalAlignment = TextAlignmentType.Center;
                                style.VerticalAlignment = TextAlignmentType.Center;
                                style.Font.IsBold = true;
                                style.Font.Size = 16;
                                style.Font.Color = Color.Black;
                                workSheet.Cells["E2"].SetStyle(style);
                                int v;
                                // Writes one header line per nesting level, top level first,
                                // starting at row index 3; the column A code is "O" for level 0
                                // and "O1", "O2" and so on for deeper levels.
                                for (v = 0; v < cisloObjektuPol.Count; v++)
                                {
                                    if (v == 0)
                                    {
                                        // Only on the first level: H3 and I3 get borders, and the
                                        // building number and name go into row 3 next to the
                                        // "Stavba" label.
                                        style = workSheet.Cells[2, 7].GetStyle();
                                        style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                        style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                        style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                        style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                        style.HorizontalAlignment = TextAlignmentType.Center;
                                        workSheet.Cells[2, 7].SetStyle(style);
                                        workSheet.Cells[2, 8].SetStyle(style);
                                        workSheet.Cells["B3"].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuStavba"));
                                        workSheet.Cells.Merge(2, 2, 1, 2);
                                        workSheet.Cells["C3"].PutValue(cisloObjektu);
                                        workSheet.Cells["E3"].PutValue(nazevObjektu);
                                        style = workSheet.Cells["B3"].GetStyle();
                                        style.Font.IsBold = true;
                                        style.Font.Size = 11;
                                        workSheet.Cells["B3"].SetStyle(style);
                                        style.HorizontalAlignment = TextAlignmentType.Right;
                                        workSheet.Cells["C3"].SetStyle(style);
                                        style.HorizontalAlignment = TextAlignmentType.Left;
                                        workSheet.Cells["E3"].SetStyle(style);

                                        //pridano aby se mohli sbirat nazvy objektu..namísto ID objektu jako doposud
                                        workSheet.Cells[radek, 0].PutValue("O");
                                    }
                                    else
                                    {
                                        workSheet.Cells[radek, 0].PutValue("O" + v.ToString().Trim());
                                    }
                                    //pridano
                                    if (v != cisloObjektuPol.Count - 1)
                                    {
                                        workSheet.Cells[radek, 1].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuObjekt2"));
                                    }
                                    else
                                    {
                                        workSheet.Cells[radek, 1].PutValue(StringResource.GetString("strSELDAROTvorbaRozpocet"));

                                        //pokud se zobrazi sloupec zarazeni objektu s odpovidajicim nazvem.. vypisi ho (CZCPA, CPV, JKSO apod.)
                                        if (chBZatrObj.Checked)
                                        {
                                            style = workSheet.Cells[radek, 5].GetStyle();
                                            style.Font.IsBold = true;
                                            style.Font.Size = 11;
                                            if (cBZatridObj.SelectedIndex == 0)
                                            {
                                                // The classification heading goes one row above the
                                                // budget line in column F, and its code and name go
                                                // into F and G on the budget line.
                                                workSheet.Cells[radek - 1, 5].Value = StringResource.GetString("strSELDAROTvorbaZatrideniCZCPA");
                                                workSheet.Cells.Merge(radek - 1, 5, 1, 2);
                                                //select pro ziskani udaju o CZCPA
                                                DataSet polCZCPA = varianta.ProvedPrikazVracejiciData("select cz.znacka, cz.nazev from c_czcpa cz inner join r_etapy_var et on cz.kod = et.k_czcpa where et.kod=" + jednoduchyOb);
                                                if (polCZCPA != null && polCZCPA.Tables.Count > 0 && polCZCPA.Tables[0].Rows.Count > 0)
                                                {
                                                    workSheet.Cells[radek, 5].Value = polCZCPA.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                                    workSheet.Cells[radek, 6].Value = polCZCPA.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                                    workSheet.Cells.Merge(radek, 6, 1, 3);

                                                    //pridano
                                                    workSheet.Cells[0, 14].PutValue("c_czcpa");
                                                    workSheet.Cells[1, 14].PutValue(polCZCPA.Tables[0].Rows[0]["znacka"].ToString().Trim());
                                                }
                                            }
                                            else if (cBZatridObj.SelectedIndex == 1)
                                            {
                                                // Same layout as the CZCPA case, read from the CPV
                                                // table.
                                                workSheet.Cells[radek - 1, 5].Value = StringResource.GetString("strSELDAROTvorbaZatrideniCPV");
                                                workSheet.Cells.Merge(radek - 1, 5, 1, 2);
                                                //select pro ziskani udaju o CPV
                                                DataSet polCPV = varianta.ProvedPrikazVracejiciData("select cz.znacka, cz.nazev from c_cpv cz inner join r_etapy_var et on cz.kod = et.k_cpv where et.kod=" + jednoduchyOb);
                                                if (polCPV != null && polCPV.Tables.Count > 0 && polCPV.Tables[0].Rows.Count > 0)
                                                {
                                                    workSheet.Cells[radek, 5].Value = polCPV.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                                    workSheet.Cells[radek, 6].Value = polCPV.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                                    workSheet.Cells.Merge(radek, 6, 1, 3);

                                                    //pridano
                                                    workSheet.Cells[0, 14].PutValue("c_cpv");
                                                    workSheet.Cells[1, 14].PutValue(polCPV.Tables[0].Rows[0]["znacka"].ToString().Trim());
                                                }
                                            }
                                            else if (cBZatridObj.SelectedIndex == 2)
                                            {
                                                // Same layout as the CZCPA case, read from the JKSO
                                                // table.
                                                workSheet.Cells[radek - 1, 5].Value = StringResource.GetString("strSELDAROTvorbaZatrideniJKSO");
                                                workSheet.Cells.Merge(radek - 1, 5, 1, 2);
                                                //select pro ziskani udaju o JKSO
                                                DataSet polJKSO = varianta.ProvedPrikazVracejiciData("select cz.znacka, cz.nazev from c_jkso cz inner join r_etapy_var et on cz.kod = et.k_jkso where et.kod=" + jednoduchyOb);
                                                if (polJKSO != null && polJKSO.Tables.Count > 0 && polJKSO.Tables[0].Rows.Count > 0)
                                                {
                                                    workSheet.Cells[radek, 5].Value = polJKSO.Tables[0].Rows[0]["znacka"].ToString().Trim();
                                                    workSheet.Cells[radek, 6].Value = polJKSO.Tables[0].Rows[0]["nazev"].ToString().Trim();
                                                    workSheet.Cells.Merge(radek, 6, 1, 3);

                                                    //pridano
                                                    workSheet.Cells[0, 14].PutValue("c_jkso");
                                                    workSheet.Cells[1, 14].PutValue(polJKSO.Tables[0].Rows[0]["znacka"].ToString().Trim());
                                                }
                                            }
                                            // Applies the bold 11-point style to the heading and
                                            // both value cells even when no classification row was
                                            // found.
                                            workSheet.Cells[radek - 1, 5].SetStyle(style);
                                            workSheet.Cells[radek, 5].SetStyle(style);
                                            workSheet.Cells[radek, 6].SetStyle(style);
                                        }

                                        // Hidden cells O3 to O5 hold the three rates and P1 to P5
                                        // the rounding settings as text.
                                        workSheet.Cells[2, 14].PutValue(sazbyDT.Rows[0]["sazba1"].ToString());
                                        workSheet.Cells[3, 14].PutValue(sazbyDT.Rows[0]["sazba2"].ToString());
                                        workSheet.Cells[4, 14].PutValue(sazbyDT.Rows[0]["sazba3"].ToString());

                                        workSheet.Cells[0, 15].PutValue(mnozstviZaokrouhleni.ToString());
                                        workSheet.Cells[1, 15].PutValue(mnozstviZaokrouhleniCerp.ToString());
                                        workSheet.Cells[2, 15].PutValue(jcZaokrouhleni.ToString());
                                        workSheet.Cells[3, 15].PutValue(celkCenaZaoukrouhleni.ToString());
                                        workSheet.Cells[4, 15].PutValue(celkCenaZaoukrouhleniCerp.ToString());
                                    }
                                    // Each level line shows its item number in merged C:D and its
                                    // name in E; labels are bold, the number right-aligned and the
                                    // name left-aligned.
                                    workSheet.Cells.Merge(radek, 2, 1, 2);
                                    workSheet.Cells[radek, 2].PutValue(cisloObjektuPol[v].ToString().Trim());
                                    workSheet.Cells[radek, 4].PutValue(cisloObjektuNaz[v].ToString().Trim());
                                    style = workSheet.Cells[radek, 1].GetStyle();
                                    style.Font.IsBold = true;
                                    style.Font.Size = 11;
                                    workSheet.Cells[radek, 1].SetStyle(style);
                                    style.HorizontalAlignment = TextAlignmentType.Right;
                                    workSheet.Cells[radek, 2].SetStyle(style);
                                    style.HorizontalAlignment = TextAlignmentType.Left;
                                    workSheet.Cells[radek, 4].SetStyle(style);
                                    radek++;
                                }
                                // After the path lines, radek is the first of three column header
                                // rows, filled dark orange with white wrapped text and thin
                                // borders.
                                style = workSheet.Cells[radek, 0].GetStyle();
                                style.ForegroundColor = Color.FromArgb(203, 68, 26);
                                style.Pattern = BackgroundType.Solid;
                                style.HorizontalAlignment = TextAlignmentType.Center;
                                style.VerticalAlignment = TextAlignmentType.Center;
                                style.IsTextWrapped = true;
                                style.Font.Color = Color.White;
                                style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                for (int j = radek; j < (radek + 3); j++)
                                {
                                    for (int k = 0; (k < (9 + (((comboBox1.SelectedIndex == 3) && (!chBCenSoustava.Checked)) ? 0 : 1))); k++)
                                    {
                                        workSheet.Cells[j, k].SetStyle(style);
                                    }
                                }

                                //zakaz pro rozlisovani..hlavni zůstane volný mimo záhlaví
                                workSheet.FreezePanes(radek + 3, 9, radek + 3, 0);

                                workSheet.Cells.Columns[1].Width = 11.00;
                                workSheet.Cells.Columns[2].Width = 14.00;
                                workSheet.Cells.Columns[3].Width = 9.00;
                                workSheet.Cells.Columns[4].Width = 70.00;
                                workSheet.Cells.Columns[5].Width = 11.00;
                                workSheet.Cells.Columns[6].Width = 16.00;
                                workSheet.Cells.Columns[7].Width = 16.00;
                                workSheet.Cells.Columns[8].Width = 16.00;
                                //Jen soustava
                                if (comboBox1.SelectedIndex == 4 || (comboBox1.SelectedIndex == 3 && chBCenSoustava.Checked))
                                {
                                    workSheet.Cells.Columns[9].Width = 20.0;
                                }

                                // Each heading spans two merged rows, and the third row below it
                                // holds the numeric code written for that column; price splits
                                // into unit (H) and total (I) under one merged heading.
                                workSheet.Cells[radek, 0].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuTyp"));

                                workSheet.Cells[radek + 2, 0].PutValue("0");
                                workSheet.Cells.Merge(radek, 0, 2, 1);

                                workSheet.Cells[radek, 1].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuPorCislo"));
                                workSheet.Cells[radek + 2, 1].PutValue("1");
                                workSheet.Cells.Merge(radek, 1, 2, 1);

                                workSheet.Cells[radek, 2].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuKodPolozky"));
                                workSheet.Cells[radek + 2, 2].PutValue("2");
                                workSheet.Cells.Merge(radek, 2, 2, 1);

                                workSheet.Cells[radek, 3].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuVarianta2"));
                                workSheet.Cells[radek + 2, 3].PutValue("3");
                                workSheet.Cells.Merge(radek, 3, 2, 1);

                                workSheet.Cells[radek, 4].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuNazevPol"));
                                workSheet.Cells[radek + 2, 4].PutValue("4");
                                workSheet.Cells.Merge(radek, 4, 2, 1);

                                workSheet.Cells[radek, 5].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuMJ"));
                                workSheet.Cells[radek + 2, 5].PutValue("5");
                                workSheet.Cells.Merge(radek, 5, 2, 1);

                                workSheet.Cells[radek, 6].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuMnozstvi"));
                                workSheet.Cells[radek + 2, 6].PutValue("6");
                                workSheet.Cells.Merge(radek, 6, 2, 1);

                                workSheet.Cells[radek, 7].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCena"));
                                workSheet.Cells.Merge(radek, 7, 1, 2);

                                workSheet.Cells[radek + 1, 7].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuJednotkova"));
                                workSheet.Cells[radek + 2, 7].PutValue("9");

                                workSheet.Cells[radek + 1, 8].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuCelkem"));
                                workSheet.Cells[radek + 2, 8].PutValue("10");

                                //Jen soustava
                                if (comboBox1.SelectedIndex == 4 || (comboBox1.SelectedIndex == 3 && chBCenSoustava.Checked))
                                {
                                    workSheet.Cells[radek, 9].PutValue(StringResource.GetString("strSELDAROCenovaSoustava"));
                                    workSheet.Cells[radek + 2, 9].PutValue("11");
                                    workSheet.Cells.Merge(radek, 9, 2, 1);
                                }
                                // Data rows start directly under the three header rows.
                                radek += 3;
                                #region rek
                                // Adds this object's line to the recap sheet, linking to the
                                // totals on the new sheet.
                                if (checkBox4.Checked)
                                {
                                    if (chBVsechnyUrovneObj.Checked)
                                    {
                                        string mezery;
                                        int g;
                                        mezery = "";
                                        // Walks the ancestors of the current object (all but the
                                        // last stack entry), indenting two spaces per level: ""
                                        // for level 0, two spaces for level 1, four for level 2.
                                        for (g = 0; g < (cisloObjektuKod.Count - 1); g++)
                                        {

                                            if (g != 0)
                                            {
                                                mezery = mezery + "  ";
                                            }
                                            // An ancestor shared by several objects is written
                                            // only the first time it is met; later visits still
                                            // advance the indentation.
                                            if (!cisloObjektuKodyJiz.Contains(cisloObjektuKod[g]))
                                            {
                                                cisloObjektuKodyJiz.Add(cisloObjektuKod[g]);

                                                workSheetRek.Cells[cisloRadkuRek, 0].PutValue(mezery + cisloObjektuPol[g].ToString().Trim());
                                                workSheetRek.Cells[cisloRadkuRek, 1].PutValue(cisloObjektuNaz[g].ToString().Trim());
                                                // A parent row's three amount cells start at "=0"
                                                // and collect "+C", "+D" and "+E" terms from the
                                                // rows of its children.
                                                workSheetRek.Cells[cisloRadkuRek, 2].Formula = "=0";
                                                workSheetRek.Cells[cisloRadkuRek, 3].Formula = "=0";
                                                workSheetRek.Cells[cisloRadkuRek, 4].Formula = "=0";
                                                style = workSheetRek.Cells[cisloRadkuRek, 0].GetStyle();
                                                style.HorizontalAlignment = TextAlignmentType.Left;
                                                style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                                style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                                style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                                style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                                // Top-level rows are bold, both in the text and in
                                                // the amount cells.
                                                if (g == 0)
                                                {
                                                    style.Font.IsBold = true;
                                                }
                                                workSheetRek.Cells[cisloRadkuRek, 0].SetStyle(style);
                                                workSheetRek.Cells[cisloRadkuRek, 1].SetStyle(style);
                                                style = workSheetRek.Cells[cisloRadkuRek, 2].GetStyle();
                                                style.HorizontalAlignment = TextAlignmentType.Right;
                                                style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                                style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                                style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                                style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                                style.Custom = celkCenaZaokrouhleniStyle;
                                                if (g == 0)
                                                {
                                                    style.Font.IsBold = true;
                                                }
                                                workSheetRek.Cells[cisloRadkuRek, 2].SetStyle(style);
                                                workSheetRek.Cells[cisloRadkuRek, 3].SetStyle(style);
                                                workSheetRek.Cells[cisloRadkuRek, 4].SetStyle(style);

                                                if (g != 0)
                                                {
                                                    // A nested parent adds itself to the row of its own
                                                    // parent one level up. Example: parent row at index
                                                    // 9 (C10) and this row at index 10 give C10
                                                    // "=0+C11".
                                                    workSheetRek.Cells[(int)cisloObjektuRadekRozpIDS[g - 1], 2].Formula += "+C" + (cisloRadkuRek + 1).ToString();
                                                    workSheetRek.Cells[(int)cisloObjektuRadekRozpIDS[g - 1], 3].Formula += "+D" + (cisloRadkuRek + 1).ToString();
                                                    workSheetRek.Cells[(int)cisloObjektuRadekRozpIDS[g - 1], 4].Formula += "+E" + (cisloRadkuRek + 1).ToString();
                                                }
                                                else
                                                {
                                                    // A top-level parent adds its price to C6 and its
                                                    // price with VAT (column E) to C7.
                                                    workSheetRek.Cells["C6"].Formula += "+C" + (cisloRadkuRek + 1).ToString();
                                                    workSheetRek.Cells["C7"].Formula += "+E" + (cisloRadkuRek + 1).ToString();
                                                }

                                                // Stores the recap row of this level, overwriting
                                                // the previous object of the same level so later
                                                // children find their current parent.
                                                if (cisloObjektuRadekRozpIDS.Count <= g)
                                                {
                                                    cisloObjektuRadekRozpIDS.Add(cisloRadkuRek);
                                                }
                                                else
                                                {
                                                    cisloObjektuRadekRozpIDS[g] = cisloRadkuRek;
                                                }
                                                cisloRadkuRek++;
                                            }
                                        }
                                        // The object itself is indented one step further than its
                                        // deepest ancestor, unless it is top level.
                                        if ((cisloObjektuPol.Count - 1) != 0)
                                        {
                                            mezery = mezery + "  ";
                                        }
                                        workSheetRek.Cells[cisloRadkuRek, 0].PutValue(mezery + cisloObjektuPol[cisloObjektuPol.Count - 1].ToString().Trim());
                                        workSheetRek.Cells[cisloRadkuRek, 1].PutValue(cisloObjektuNaz[cisloObjektuNaz.Count - 1].ToString().Trim());
                                        // With a parent, the object's cells are added to the
                                        // parent's row; a top-level object adds itself to C6 and
                                        // C7 directly.
                                        if (cisloObjektuPol.Count - 2 >= 0)
                                        {
                                            workSheetRek.Cells[(int)cisloObjektuRadekRozpIDS[cisloObjektuPol.Count - 2], 2].Formula += "+C" + (cisloRadkuRek + 1).ToString();
                                            workSheetRek.Cells[(int)cisloObjektuRadekRozpIDS[cisloObjektuPol.Count - 2], 3].Formula += "+D" + (cisloRadkuRek + 1).ToString();
                                            workSheetRek.Cells[(int)cisloObjektuRadekRozpIDS[cisloObjektuPol.Count - 2], 4].Formula += "+E" + (cisloRadkuRek + 1).ToString();
                                        }
                                        else
                                        {
                                            workSheetRek.Cells["C6"].Formula += "+C" + (cisloRadkuRek + 1).ToString();
                                            workSheetRek.Cells["C7"].Formula += "+E" + (cisloRadkuRek + 1).ToString();
                                        }
                                    }
                                    else
                                    {
                                        workSheetRek.Cells[cisloRadkuRek, 0].PutValue(cisloObjektuPol[cisloObjektuPol.Count - 1].ToString().Trim());
                                        workSheetRek.Cells[cisloRadkuRek, 1].PutValue(cisloObjektuNaz[cisloObjektuNaz.Count - 1].ToString().Trim());
                                        // Without the all-levels option only the object itself is
                                        // listed, and C6/C7 are rewritten to sum all object rows
                                        // so far. Example: cisloRadkuRek 11 (Excel row 12) gives
                                        // "=SUM(C10:C12)".
                                        workSheetRek.Cells["C6"].Formula = "=SUM(C10:C" + (cisloRadkuRek + 1) + ")";
                                        workSheetRek.Cells["C7"].Formula = "=SUM(E10:E" + (cisloRadkuRek + 1) + ")";
                                    }
                                    // C links to the new sheet's price total in I3, D to its VAT
                                    // total in O2, e.g. "='A_B1_C'!I3", and E adds the two cells
                                    // of the same row.
                                    workSheetRek.Cells[cisloRadkuRek, 2].Formula = "='" + nazOb1 + "'!I3";
                                    workSheetRek.Cells[cisloRadkuRek, 3].Formula = "='" + nazOb1 + "'!O2";
                                    workSheetRek.Cells[cisloRadkuRek, 4].Formula = "=" + workSheetRek.Cells[cisloRadkuRek, 2].Name + "+" + workSheetRek.Cells[cisloRadkuRek, 3].Name;
                                    style = workSheetRek.Cells[cisloRadkuRek, 0].GetStyle();
                                    style.HorizontalAlignment = TextAlignmentType.Left;
                                    style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                    style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                    style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                    style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                    // Only objects without ancestors are bold.
                                    if (cisloObjektuKod.Count == 1)
                                    {
                                        style.Font.IsBold = true;
                                    }
                                    workSheetRek.Cells[cisloRadkuRek, 0].SetStyle(style);
                                    workSheetRek.Cells[cisloRadkuRek, 1].SetStyle(style);
                                    style = workSheetRek.Cells[cisloRadkuRek, 2].GetStyle();
                                    style.HorizontalAlignment = TextAlignmentType.Right;
                                    style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                    style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                    style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                    style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                    style.Custom = celkCenaZaokrouhleniStyle;
                                    if (cisloObjektuKod.Count == 1)
                                    {
                                        style.Font.IsBold = true;
                                    }
                                    workSheetRek.Cells[cisloRadkuRek, 2].SetStyle(style);
                                    workSheetRek.Cells[cisloRadkuRek, 3].SetStyle(style);
                                    workSheetRek.Cells[cisloRadkuRek, 4].SetStyle(style);
                                    cisloRadkuRek++;
                                }
                                #endregion
                                //hlavicka objektu
                                workSheet.Cells["H3"].PutValue(cisloObjektuPol[cisloObjektuPol.Count - 1].ToString().Trim());
                                zbytObj = false;
                            }
                            //radek zdroje dat
                            style = workSheet.Cells[radek, 0].GetStyle();
                            style.ForegroundColor = Color.FromArgb(217, 217, 217);
                            style.Pattern = BackgroundType.Solid;
                            int v1;
                            for (v1 = 0; v1 < (9 + (((comboBox1.SelectedIndex == 3) && (!chBCenSoustava.Checked)) ? 0 : 1)); v1++)
                            {
                                workSheet.Cells[radek, v1].SetStyle(style);
                            }
                            workSheet.Cells[radek, 0].PutValue(radek2["typ_radku"].ToString().Trim());
                            workSheet.Cells[radek, 2].PutValue(radek2["polozka"].ToString().Trim());
                            poradi = radek;
                            // The source row's I (price) and O (VAT) cells start as "=0" and
                            // collect references to partial-sum cells in Q and R as item blocks
                            // are opened.
                            workSheet.Cells[poradi, 8].Formula = "=0";
                            workSheet.Cells[poradi, 14].Formula = "=0";
                            // Records this source row and its 1-based row for the sheet total
                            // formulas built later.
                            prvniSoucetString.Add("SD");
                            prvniSoucetRadky.Add(radek + 1);
                            style = workSheet.Cells[radek, 2].GetStyle();
                            style.HorizontalAlignment = TextAlignmentType.Right;
                            style.Font.IsBold = true;
                            workSheet.Cells[radek, 2].SetStyle(style);
                            style = workSheet.Cells[radek, 8].GetStyle();
                            style.Custom = celkCenaZaokrouhleniStyle;
                            style.HorizontalAlignment = TextAlignmentType.Center;
                            style.Font.IsBold = true;
                            workSheet.Cells[radek, 8].SetStyle(style);
                            workSheet.Cells[radek, 4].PutValue(radek2["nazev"].ToString().Trim());
                            //vizualni vylepseni
                            style = workSheet.Cells[radek, 4].GetStyle();
                            style.Font.IsBold = true;
                            style.IsTextWrapped = true;
                            workSheet.Cells[radek, 4].SetStyle(style);
                            radek++;
                        }
                    }
                    //radek polozek rozpoctu
                    else if (radek2["typ_radku"].ToString().Trim() == "P" || radek2["typ_radku"].ToString().Trim() == "PN")
                    {
                        if (kodyObjektu.Contains(jednoduchyOb))
                        {
                            // Integer division puts items into blocks: predchoziPP 1 to 999 gives
                            // block 0, 1000 to 1999 gives block 1, and so on.
                            predchoziPP++;
                            int cislo_predesly_radek_novy = (int)Math.Round((decimal)(predchoziPP / 1000), 0);
                            if (cislo_predesly_radek != cislo_predesly_radek_novy)
                            {
                                cislo_predesly_radek = cislo_predesly_radek_novy;
                                workSheet.Cells[(poradi + cislo_predesly_radek), 16].Formula = "=0";
                                workSheet.Cells[(poradi + cislo_predesly_radek), 17].Formula = "=0";
                                workSheet.Cells[poradi, 8].Formula += "+" + workSheet.Cells[(poradi + cislo_predesly_radek), 16].Name;
                                workSheet.Cells[poradi, 14].Formula += "+" + workSheet.Cells[(poradi + cislo_predesly_radek), 17].Name;
                            }
                            // The item's price and VAT are added to the current block's cells,
                            // e.g. an item at index 11 adds "+I12" to Q11 and "+O12" to R11.
                            workSheet.Cells[(poradi + cislo_predesly_radek), 16].Formula += "+I" + (radek + 1);
                            workSheet.Cells[(poradi + cislo_predesly_radek), 17].Formula += "+O" + (radek + 1);
                            style = workSheet.Cells[radek, 0].GetStyle();
                            style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                            style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                            style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                            style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                            int pp2;
                            for (pp2 = 0; pp2 < (9 + (((comboBox1.SelectedIndex == 3) && (!chBCenSoustava.Checked)) ? 0 : 1)); pp2++)
                            {
                                workSheet.Cells[radek, pp2].SetStyle(style);
                            }
                            workSheet.Cells[radek, 0].PutValue(radek2["typ_radku"].ToString().Trim());
                            workSheet.Cells[radek, 1].PutValue(radek2["por_cislo"].ToString().Trim());
                            style = workSheet.Cells[radek, 1].GetStyle();
                            style.HorizontalAlignment = TextAlignmentType.Right;
                            workSheet.Cells[radek, 1].SetStyle(style);
                            workSheet.Cells[radek, 2].PutValue(radek2["polozka"].ToString().Trim());
                            style = workSheet.Cells[radek, 2].GetStyle();
                            style.HorizontalAlignment = TextAlignmentType.Right;
                            workSheet.Cells[radek, 2].SetStyle(style);
                            workSheet.Cells[radek, 3].PutValue(radek2["var_polozky"].ToString().Trim());
                            workSheet.Cells[radek, 4].PutValue(radek2["nazev"].ToString().Trim());
                            workSheet.Cells[radek, 5].PutValue(radek2["mj"].ToString().Trim());
                            style = workSheet.Cells[radek, 4].GetStyle();
                            style.IsTextWrapped = true;
                            workSheet.Cells[radek, 4].SetStyle(style);
                            // The name cell wraps text, so the row height is refit to the wrapped
                            // name.
                            workSheet.AutoFitRow(radek);
                            style = workSheet.Cells[radek, 5].GetStyle();
                            style.HorizontalAlignment = TextAlignmentType.Center;
                            workSheet.Cells[radek, 5].SetStyle(style);
                            // Amounts are cast from the data as decimals and stored as numbers; a
                            // DBNull here throws and ends the export through the catch below.
                            workSheet.Cells[radek, 6].Value = (Decimal)radek2["mnozstvi"];
                            style = workSheet.Cells[radek, 6].GetStyle();
                            style.Custom = mnozstviZaokrouhleniStyle;
                            style.HorizontalAlignment = TextAlignmentType.Center;
                            workSheet.Cells[radek, 6].SetStyle(style);
                            //Zakladni
                            if (checkBox1.Checked)
                            {
                                workSheet.Cells[radek, 7].Value = 0;
                            }
                            else
                            {
                                workSheet.Cells[radek, 7].Value = (Decimal)radek2["joc"];
                            }
                            style = workSheet.Cells[radek, 7].GetStyle();
                            // In protected mode the unit price cell is unlocked and light blue,
                            // the one cell left editable on a protected sheet.
                            if (checkBox5.Checked)
                            {
                                style.ForegroundColor = Color.LightBlue;
                                style.Pattern = BackgroundType.Solid;
                                style.IsLocked = false;
                            }
                            style.Custom = jcZaokrouhleniStyle;
                            style.HorizontalAlignment = TextAlignmentType.Center;
                            workSheet.Cells[radek, 7].SetStyle(style);
                            // Total price is the rounded unit price times the rounded quantity,
                            // rounded again. Example: roundings 2, 3 and 2 on row index 11 give
                            // "=ROUND(ROUND(H12,2)*ROUND(G12,3),2)".
                            workSheet.Cells[radek, 8].Formula = "=ROUND(ROUND(" + workSheet.Cells[radek, 7].Name + "," + jcZaokrouhleni + ")*ROUND(" + workSheet.Cells[radek, 6].Name + "," + mnozstviZaokrouhleni + ")," + celkCenaZaoukrouhleni + ")";
                            style = workSheet.Cells[radek, 8].GetStyle();
                            style.HorizontalAlignment = TextAlignmentType.Center;
                            style.Custom = celkCenaZaokrouhleniStyle;
                            workSheet.Cells[radek, 8].SetStyle(style);
                            //Jen soustava
                            if (comboBox1.SelectedIndex == 4)
                            {
                                if (radek2["cenova_soustava"] != DBNull.Value && radek2["cenova_soustava"].ToString().Trim() != "")
                                {
                                    workSheet.Cells[radek, 9].PutValue(radek2["cenova_soustava"].ToString().Trim());
                                }
                                else
                                {
                                    workSheet.Cells[radek, 9].PutValue(StringResource.GetString("strSELDAROTvorbaPodkladuBezVazbyNaDZ"));
                                }
                                style = workSheet.Cells[radek, 9].GetStyle();
                                style.HorizontalAlignment = TextAlignmentType.Center;
                                workSheet.Cells[radek, 9].SetStyle(style);
                            }
                            if (comboBox1.SelectedIndex == 3 && chBCenSoustava.Checked)
                            {
                                if (radek2["cenova_soustava"] != DBNull.Value && radek2["cenova_soustava"].ToString().Trim() != "")
                                {
                                    workSheet.Cells[radek, 9].PutValue(radek2["cenova_soustava"].ToString().Trim());
                                }
                                style = workSheet.Cells[radek, 9].GetStyle();
                                style.HorizontalAlignment = TextAlignmentType.Center;
                                workSheet.Cells[radek, 9].SetStyle(style);
                            }
                            // Rate type null or "0" uses sazba1, "1" sazba2 and "2" sazba3; any
                            // other type leaves the VAT cell in column O empty.
                            if ((radek2["typ_sazby"] == DBNull.Value) || (radek2["typ_sazby"].ToString().Trim() == "0"))
                            {
                                // Decimal.ToString follows the current culture, so a comma
                                // separator is turned into a point for the formula: 21,5 becomes
                                // 21.5, giving e.g. "=(I12*21.5)/100".
                                workSheet.Cells[radek, 14].Formula = "=(" + workSheet.Cells[radek, 8].Name + "*" + ((Decimal)(sazbyDT.Rows[0]["sazba1"])).ToString().Replace(',', '.') + ")/100";
                            }
                            else if ((radek2["typ_sazby"].ToString().Trim() == "1"))
                            {
                                workSheet.Cells[radek, 14].Formula = "=(" + workSheet.Cells[radek, 8].Name + "*" + ((Decimal)(sazbyDT.Rows[0]["sazba2"])).ToString().Replace(',', '.') + ")/100";
                            }
                            else if ((radek2["typ_sazby"].ToString().Trim() == "2"))
                            {
                                workSheet.Cells[radek, 14].Formula = "=(" + workSheet.Cells[radek, 8].Name + "*" + ((Decimal)(sazbyDT.Rows[0]["sazba3"])).ToString().Replace(',', '.') + ")/100";
                            }

                            // Hidden column P keeps the rate type, "0" when the data has none.
                            workSheet.Cells[radek, 15].PutValue((radek2["typ_sazby"] != DBNull.Value) ? radek2["typ_sazby"].ToString().Trim() : "0");

                            radek++;
                            // Every item is followed by a "PP" row carrying its description in
                            // column E.
                            workSheet.Cells[radek, 0].PutValue("PP");

                            style = workSheet.Cells[radek, 0].GetStyle();
                            style.VerticalAlignment = TextAlignmentType.Top;
                            workSheet.Cells[radek, 0].SetStyle(style);
                            style = workSheet.Cells[radek, 4].GetStyle();
                            style.IsTextWrapped = true;
                            style.HorizontalAlignment = TextAlignmentType.Left;
                            style.VerticalAlignment = TextAlignmentType.Center;
                            style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                            style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                            style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                            style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                            workSheet.Cells[radek, 4].SetStyle(style);
                            workSheet.Cells[radek, 4].PutValue(radek2["popis"].ToString().Trim());
                            workSheet.AutoFitRow(radek);

                            workSheet.PageSetup.FitToPagesWide = 1;
                            radek++;
                            // The "VV" row with the measurement text is written unless checkBox3
                            // is checked.
                            if (!checkBox3.Checked)
                            {
                                workSheet.Cells[radek, 0].PutValue("VV");
                                style = workSheet.Cells[radek, 0].GetStyle();
                                style.VerticalAlignment = TextAlignmentType.Top;
                                workSheet.Cells[radek, 0].SetStyle(style);
                                style = workSheet.Cells[radek, 4].GetStyle();
                                style.IsTextWrapped = true;
                                style.HorizontalAlignment = TextAlignmentType.Left;
                                style.VerticalAlignment = TextAlignmentType.Center;
                                style.Font.IsItalic = true;
                                style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
                                workSheet.Cells[radek, 4].SetStyle(style);
                                // Without matching rows in Tables[1] the text is the plain vv
                                // value; otherwise it starts with "SOD", the vv text, then one
                                // "ZBV" block per match with its mark and quantity, separated by
                                // blank lines.
                                if (data.Tables[1].Select("kodPol = " + (int)radek2["kod"]).Length == 0)
                                {
                                    workSheet.Cells[radek, 4].PutValue(radek2["vv"].ToString().Trim());
                                }
                                else
                                {
                                    string pocTextPom = "SOD\n" + radek2["vv"].ToString().Trim();
                                    foreach (DataRow poc1 in data.Tables[1].Select("kodPol = " + (int)radek2["kod"]))
                                    {
                                        pocTextPom = pocTextPom + "\n\nZBV " + poc1["znackaDod"].ToString().Trim() + "\n" + poc1["vymera"].ToString().Trim();
                                    }
                                    workSheet.Cells[radek, 4].PutValue(pocTextPom);
                                }
                                workSheet.AutoFitRow(radek);
                                radek++;
                            }
                            // The "TS" row with the specification is written unless
                            // chbParametryObjektu is checked.
                            if (!chbParametryObjektu.Checked)
                            {
                                workSheet.Cells[radek, 0].PutValue("TS");

                                style = workSheet.Cells[radek, 4].GetStyle();
                                style.IsTextWrapped = true;
                                style.HorizontalAlignment = TextAlignmentType.Left;
                                style.VerticalAlignment = TextAlignmentType.Center;
                                style.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                                style.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                                style.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                                style.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

                                workSheet.Cells[radek, 4].SetStyle(style);
                                workSheet.Cells[radek, 4].PutValue(radek2["specifikace"].ToString().Trim());
                                workSheet.AutoFitRow(radek);
                                radek++;
                            }
                        }
                    }
                }
                #endregion
                // Completes the totals of the last object sheet, which no later sheet creation
                // finishes; same rules as when a new sheet is opened.
                if (prvniSoucetString != null && prvniSoucetString.Count != 0)
                {

                    // Here index is the last sheet added, or 0 when the only object sheet is
                    // worksheet 0.
                    Worksheet workSheet2 = book.Worksheets[index];
                    int pocetSazeb = 0;
                    int cisloSloupce = 0;
                    int cisloRadku = 0;
                    string pro_totoVetu1, pro_totoVetu2;
                    foreach (object polozka1 in prvniSoucetString)
                    {
                        if (!(polozka1.ToString().Trim() == "O") && !(polozka1.ToString().Trim() == "SD"))
                        {
                            int.TryParse(polozka1.ToString(), out cisloSloupce);
                            if (cisloSloupce > pocetSazeb)
                            {
                                pocetSazeb = cisloSloupce;
                            }
                        }
                    }
                    pro_totoVetu1 = "=0";
                    pro_totoVetu2 = "=0";
                    if (pocetSazeb == 0)
                    {
                        pro_totoVetu1 = "=0";
                        pro_totoVetu2 = "=0";
                        foreach (object poloz1 in prvniSoucetRadky)
                        {
                            if (!(poloz1.ToString() == "1"))
                            {
                                pro_totoVetu1 = pro_totoVetu1 + "+I" + poloz1.ToString().Trim();
                                pro_totoVetu2 = pro_totoVetu2 + "+O" + poloz1.ToString().Trim();
                            }
                        }
                        workSheet2.Cells["I3"].Formula = pro_totoVetu1;
                        workSheet2.Cells["O2"].Formula = pro_totoVetu2;
                        style = workSheet2.Cells["I3"].GetStyle();
                        style.Custom = celkCenaZaokrouhleniStyle;
                        workSheet2.Cells["I3"].SetStyle(style);
                    }
                    else
                    {
                        // Builds level totals as in the block run when a sheet is opened: "O"
                        // fills I3/O2, an entry before "SD" entries sums that run, and level n
                        // sums the following level n+1 entries.
                        for (int i = 0; i < prvniSoucetString.Count; i++)
                        {
                            if (prvniSoucetString[i].ToString().Trim() == "O")
                            {
                                pro_totoVetu1 = "=0";
                                pro_totoVetu2 = "=0";
                                for (int j = 1; j < prvniSoucetString.Count; j++)
                                {
                                    if (prvniSoucetString[j].ToString().Trim() == "1")
                                    {
                                        pro_totoVetu1 = pro_totoVetu1 + "+I" + prvniSoucetRadky[j].ToString();
                                        pro_totoVetu2 = pro_totoVetu2 + "+O" + prvniSoucetRadky[j].ToString();
                                    }
                                }
                                workSheet2.Cells["I3"].Formula = pro_totoVetu1;
                                workSheet2.Cells["O2"].Formula = pro_totoVetu2;
                                style = workSheet2.Cells["I3"].GetStyle();
                                style.Custom = celkCenaZaokrouhleniStyle;
                                workSheet2.Cells["I3"].SetStyle(style);
                            }
                            else if (prvniSoucetString[i].ToString().Trim() == "SD")
                            {
                                //nic nedam..koncim docasne - cisluje jen textove pole
                            }
                            else if (prvniSoucetString.Count != (i + 1))
                            {
                                if (prvniSoucetString[i + 1].ToString().Trim() == "SD")
                                {
                                    pro_totoVetu1 = "=0";
                                    pro_totoVetu2 = "=0";
                                    for (int j = i + 1; j < prvniSoucetString.Count; j++)
                                    {
                                        if (prvniSoucetString[j].ToString().Trim() == "SD")
                                        {
                                            pro_totoVetu1 = pro_totoVetu1 + "+I" + prvniSoucetRadky[j].ToString().Trim();
                                            pro_totoVetu2 = pro_totoVetu2 + "+O" + prvniSoucetRadky[j].ToString().Trim();
                                        }
                                        else
                                        {
                                            break;
                                        }

                                    }
                                    workSheet2.Cells["I" + prvniSoucetRadky[i].ToString().Trim()].Formula = pro_totoVetu1;
                                    workSheet2.Cells["O" + prvniSoucetRadky[i].ToString().Trim()].Formula = pro_totoVetu2;
                                }
                                else
                                {
                                    pro_totoVetu1 = "=0";
                                    pro_totoVetu2 = "=0";
                                    for (int j = i + 1; j < prvniSoucetString.Count; j++)
                                    {
                                        int.TryParse(prvniSoucetString[i].ToString().Trim(), out cisloRadku);
                                        int.TryParse(prvniSoucetString[j].ToString().Trim(), out cisloSloupce);
                                        if (cisloSloupce == (cisloRadku + 1))
                                        {
                                            pro_totoVetu1 = pro_totoVetu1 + "+I" + prvniSoucetRadky[j].ToString().Trim();
                                            pro_totoVetu2 = pro_totoVetu2 + "+O" + prvniSoucetRadky[j].ToString().Trim();
                                        }
                                        else if (cisloSloupce <= cisloRadku)
                                        {
                                            break;
                                        }

                                    }
                                    workSheet2.Cells["I" + prvniSoucetRadky[i].ToString().Trim()].Formula = pro_totoVetu1;
                                    workSheet2.Cells["O" + prvniSoucetRadky[i].ToString().Trim()].Formula = pro_totoVetu2;
                                }
                            }
                        }

                    }
                }
                // Sets the workbook's calculation mode to automatic, since all totals are stored
                // as formulas.
                book.Settings.CalcMode = CalcModeType.Automatic;
                //Ulozime soubor Excelu
                book.Save(ucAutoLookUpTextBox2.likeTextBox.Text, SaveFormat.Xlsx);

            }
            catch (Exception ex)
            {
                // Any failure, such as a missing column, a failed cast or a save error, is logged
                // to AspeClient.log and no file is saved.
                AspeSdilene.Tools.Publish(ex, "AspeClient.log");
                // The error field is the only signal of failure the method gives; it has no return
                // value.
                error = true;
            }
        }
    }
}
