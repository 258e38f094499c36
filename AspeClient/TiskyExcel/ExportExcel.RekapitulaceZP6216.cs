/*
 * Builds a one-sheet spreadsheet recapitulation of construction-work protocols from a DataSet,
 * saves it to a path the user picks and then tries to open it. ExportRecapitulation2 reads only
 * row 0 of the tables Parametry, Varianta, Firma, Zakazka, investor and prohlaseni. Parametry
 * drives every option: the report class check, language order, rounding, currency, header date,
 * name in D1 and whether retainer rows appear. After the dialog, the method builds reusable
 * Aspose.Cells styles and fills the identification block in rows 1 to 21. It then fills the price
 * table from row 22, using formulas for derived columns, and places the statement and signature
 * blocks below it through the running offset iAddRow. It finishes with borders, sizes, saving in
 * the chosen format and opening the file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Xml.Serialization;

// excel
using Excel = GemBox.Spreadsheet;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;

// Aspe

using AspeSdilene;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region metoda ExportRecapitulation2(DataSet ds)

        /// <summary>
        /// Export sestavy Rekapitulace protokolů verze 6.2.16
        /// </summary>
        /// <param name="ds"></param>
        public void ExportRecapitulation2(DataSet ds)
        {
            // Radek records the iAddRow value at which the signature block starts. The two
            // signature frames near the end still need that starting row after iAddRow has moved
            // on to the last row.
            int Radek;
            Radek = 0;

            // The report is built only when the DataSet has tables and the Parametry row names the
            // class AspeClient.CostRecapReport. A null DataSet, no tables or another class goes to
            // the else branch, which shows the no-data message and returns. Every later read uses
            // row 0 of its table, so each table read must have at least one row.
            if (ds != null && ds.Tables.Count > 0 &&
                ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostRecapReport")
            {
                // nName holds the target path. It stays empty unless the dialog is confirmed, and
                // an empty path later skips both saving and opening without any message.
                string nName;
                nName = "";
                // The dialog supplies both the path and the chosen filter. FilterIndex is preset
                // to 2, the value the save switch at the end maps to the Xlsx format.
                frmTiskyExcel_ASPOSE td = new frmTiskyExcel_ASPOSE();
                td.FilterIndex = 2;

                // If the dialog returns anything other than OK, the method ends without building a
                // workbook and without a message.
                if (td.ShowDialog() == DialogResult.OK)
                {
                    nName = td.Path;
                    // The filter is copied once right after the dialog closes, and the save switch
                    // reads only this copy. 1 and any unlisted value give Excel 97-2003, 2 gives
                    // Xlsx and 3 gives ODS.
                    int FilterIndex;
                    FilterIndex = td.FilterIndex;

                    // odkud
                    Aspose.Cells.Workbook workbook1;
                    // A new workbook starts with one worksheet, so index 0 is the single sheet
                    // that receives all output below.
                    workbook1 = new Aspose.Cells.Workbook();
                    Aspose.Cells.Worksheet worksheet;
                    worksheet = workbook1.Worksheets[0];
                    worksheet.Name = "Rekapitulace ZP";

                    // The licence routine is called before any cell is written or the workbook is
                    // saved.
                    Nastav_licenci_ASPOSE();

                    // pocet des. mist
                    byte decplaces;
                    // The setting is read as text and compared case-sensitively, so only the exact
                    // string "true" gives 0 decimal places. Anything else, including an empty
                    // value, gives 2. The byte is passed to nastavDesMista for both the price
                    // style and the base style, so every amount shares one number format.
                    decplaces = ds.Tables["Parametry"].Rows[0]["Zaokrouhlit"].ToString().Trim() == "true" ? (byte)0 : (byte)2;

                    #region nastaveni stylu

                    // Title style: 12 pt, bold and centred both ways. It is used for the main
                    // heading in D3 and the second-language heading in D5.
                    Aspose.Cells.Style stylepro_listy_nazev = new Aspose.Cells.Style();
                    stylepro_listy_nazev.Font.Size = 12;
                    stylepro_listy_nazev.Pattern = Aspose.Cells.BackgroundType.Solid;
                    stylepro_listy_nazev.Font.IsBold = true;
                    stylepro_listy_nazev.Font.Name = "Times New Roman";
                    stylepro_listy_nazev.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    stylepro_listy_nazev.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    // Subtitle style: the same as the title but 10 pt. It is applied to the period
                    // lines in D4 and D6 and to the statement heading.
                    Aspose.Cells.Style stylepro_listy_nazev2 = new Aspose.Cells.Style();
                    stylepro_listy_nazev2.Font.Size = 10;
                    stylepro_listy_nazev2.Pattern = Aspose.Cells.BackgroundType.Solid;
                    stylepro_listy_nazev2.Font.IsBold = true;
                    stylepro_listy_nazev2.Font.Name = "Times New Roman";
                    stylepro_listy_nazev2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    stylepro_listy_nazev2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    // Bold, wrapped, top-left text with a medium frame on all four sides. It is
                    // used for the label cells of the VAT, total, retainer and amount-to-pay rows
                    // in columns B:C.
                    Aspose.Cells.Style style_kateg = new Aspose.Cells.Style();
                    style_kateg.Font.Size = 9;
                    style_kateg.Pattern = Aspose.Cells.BackgroundType.Solid;
                    style_kateg.IsTextWrapped = true;
                    style_kateg.Font.IsBold = true;
                    style_kateg.Font.Name = "Times New Roman";
                    style_kateg.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                    style_kateg.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    style_kateg.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style_kateg.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style_kateg.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style_kateg.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

                    // The same as style_kateg but centred horizontally. It is used for every
                    // caption of header row 22 and for the label of the net construction-work row
                    // 23.
                    Aspose.Cells.Style style_kateg2 = new Aspose.Cells.Style();
                    style_kateg2.Font.Size = 9;
                    style_kateg2.Pattern = Aspose.Cells.BackgroundType.Solid;
                    style_kateg2.IsTextWrapped = true;
                    style_kateg2.Font.IsBold = true;
                    style_kateg2.Font.Name = "Times New Roman";
                    style_kateg2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;
                    style_kateg2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    style_kateg2.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style_kateg2.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style_kateg2.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style_kateg2.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

                    // Price cell style: bold 10 pt, not wrapped and framed, with the number format
                    // from nastavDesMista. Every amount and formula result in rows 23 to 27
                    // therefore follows the rounding setting.
                    Aspose.Cells.Style style_cena = new Aspose.Cells.Style();
                    style_cena.Font.Size = 10;
                    style_cena.Font.IsBold = true;
                    style_cena.Font.Name = "Times New Roman";
                    style_cena.Pattern = Aspose.Cells.BackgroundType.Solid;
                    style_cena.IsTextWrapped = false;
                    style_cena.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    style_cena.Custom = nastavDesMista(decplaces);
                    style_cena.SetBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style_cena.SetBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style_cena.SetBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);
                    style_cena.SetBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

                    // Bold wrapped label style for the contractor and ordering-party captions in
                    // rows 8 and 9 and for the signature headings.
                    Aspose.Cells.Style style_identif = new Aspose.Cells.Style();
                    style_identif.Font.Size = 9;
                    style_identif.Font.IsBold = true;
                    style_identif.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    style_identif.Font.Name = "Times New Roman";
                    style_identif.Pattern = Aspose.Cells.BackgroundType.Solid;
                    style_identif.IsTextWrapped = true;
                    style_identif.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

                    // Bold left-aligned label without wrapping. It is used for the caption in B1
                    // and the operator line in B7.
                    Aspose.Cells.Style style_firma = new Aspose.Cells.Style();
                    style_firma.Font.Size = 9;
                    style_firma.Font.IsBold = true;
                    style_firma.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
                    style_firma.Font.Name = "Times New Roman";
                    style_firma.Pattern = Aspose.Cells.BackgroundType.Solid;
                    style_firma.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;

                    // Plain left-aligned 9 pt style for the firm caption in C1 and the name in D1.
                    Aspose.Cells.Style style_identifd = new Aspose.Cells.Style();
                    style_identifd.Font.Size = 9;
                    style_identifd.Font.IsBold = false;
                    style_identifd.Font.Name = "Times New Roman";
                    style_identifd.Pattern = Aspose.Cells.BackgroundType.Solid;
                    style_identifd.IsTextWrapped = false;
                    style_identifd.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
                    style_identifd.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;

                    // Right-aligned variant of style_identifd with the same font and size.
                    Aspose.Cells.Style style_identifdricht = new Aspose.Cells.Style();
                    style_identifdricht.Font.Size = 9;
                    style_identifdricht.Font.IsBold = false;
                    style_identifdricht.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
                    style_identifdricht.Font.Name = "Times New Roman";
                    style_identifdricht.Pattern = Aspose.Cells.BackgroundType.Solid;
                    style_identifdricht.IsTextWrapped = false;
                    style_identifdricht.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;

                    // Base style for the whole sheet: Times New Roman 10 pt, wrapped, with the
                    // same number format as the prices. Cells that never get their own style still
                    // show amounts with the chosen decimal places.
                    Aspose.Cells.Style style_zbytek = new Aspose.Cells.Style();
                    style_zbytek.Font.Name = "Times New Roman";
                    style_zbytek.Font.Size = 10;
                    style_zbytek.IsTextWrapped = true;
                    style_zbytek.Custom = nastavDesMista(decplaces);

                    // With All set, this ApplyStyle and every range ApplyStyle below copy all
                    // properties of the given style, not a chosen subset.
                    Aspose.Cells.StyleFlag options = new Aspose.Cells.StyleFlag();
                    options.All = true;

                    // The base style goes on first. Later SetStyle and range ApplyStyle calls
                    // replace it cell by cell, so moving this line after them would wipe out the
                    // specific formatting.
                    worksheet.Cells.ApplyStyle(style_zbytek, options);

                    #endregion

                    // Nastav_logo_ASPE is called with nazevLogo_mini before this.logoASPE is read
                    // when the picture is inserted.
                    this.Nastav_logo_ASPE(nazevLogo_mini);

                    // mena
                    string mena = string.Empty;
                    // The currency tag and the amount columns follow the same switch. When V_mene
                    // is true, the Varianta currency and the *_mena columns are used; otherwise
                    // the Parametry currency and the plain columns are used. The tag is trimmed
                    // and bracketed, e.g. "EUR" becomes "[EUR]", and is appended only to the Czech
                    // header captions of row 22.
                    if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["V_mene"]))
                        mena = "[" + ds.Tables["Varianta"].Rows[0]["mena"].ToString().Trim() + "]";
                    else
                        mena = "[" + ds.Tables["Parametry"].Rows[0]["ASPEmena"].ToString().Trim() + "]";

                    // Gridlines are hidden, so only the borders drawn further down frame the
                    // layout.
                    worksheet.IsGridlinesVisible = false;
                    // The logo is placed at cell A1 and is the only picture added, so Pictures[0]
                    // refers to it when it is sized to 60 by 16.
                    worksheet.Pictures.Add(0, 0, this.logoASPE);
                    worksheet.Pictures[0].Height = 16;
                    worksheet.Pictures[0].Width = 60;
                    // Column A is kept narrow as a left margin. The widths of columns B to G are
                    // set near the end of the method.
                    worksheet.Cells.Columns[0].Width = 2;
                    worksheet.Cells.Rows[0].Height = 15;
                    // B1 receives a fixed caption, and B2 receives the version 6.2.16 that the
                    // method summary also names.
                    worksheet.Cells[0, 1].PutValue(" Aspe");
                    worksheet.Cells["B1"].SetStyle(style_firma);
                    worksheet.Cells[1, 1].PutValue("6.2.16");

                    // zahlavi
                    if (ds.Tables["Parametry"].Rows[0]["Zahlavi"].ToString() == "true")
                    {
                        // The date block is written only when Zahlavi reads exactly "true". The
                        // date is the current local date in the short date format of the current
                        // culture.
                        worksheet.Cells["F2"].PutValue("Datum:");
                        // Merge takes a zero-based row, a zero-based column, a row count and a
                        // column count, so (1, 4, 1, 2) covers E2:F2. Every Merge call below uses
                        // the same convention.
                        worksheet.Cells.Merge(1, 4, 1, 2);
                        worksheet.Cells["G2"].PutValue(DateTime.Now.ToShortDateString());
                    }

                    // pom, hlaska and hl are reused for every caption. hlaska holds the Czech
                    // text, hl the English one, and Jazyk decides which is written and in what
                    // order.
                    string pom;
                    pom = "";
                    string hlaska;
                    string hl;
                    hlaska = "Rekapitulace zjištovacích protokolů"; // 0
                    hl = "Construction work investigation protocols";
                    // For the main title, Jazyk 0 gives Czech, 1 gives English and any other value
                    // falls back to Czech. Most later captions write both texts instead: 0 gives
                    // Czech alone, 1 puts English first and any other value puts Czech first.
                    // Jazyk is converted again at each test.
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                        pom = hlaska;
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                        pom = hl;
                    else
                        pom = hlaska;

                    // The main title goes to D3 in the first language chosen above.
                    worksheet.Cells["D3"].PutValue(pom);
                    worksheet.Cells["D3"].SetStyle(stylepro_listy_nazev);
                    pom = "";
                    // The period caption uses the same language choice as the title and is
                    // completed with the period text below.
                    hlaska = "o provedení stavebních prací za období: "; // 0
                    hl = "performed during period: ";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                        pom = hlaska;
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                        pom = hl;
                    else
                        pom = hlaska;

                    // VratObdobi receives Jazyk, Mesic and Rok plus two zeros, and its text is
                    // appended after a space. The direct (int) casts unbox the stored values, so
                    // these three columns must hold Int32 values. Any other type throws
                    // InvalidCastException here, unlike the Convert.ToInt32 calls elsewhere.
                    worksheet.Cells["D4"].PutValue(pom + " " + this.VratObdobi((int)ds.Tables["Parametry"].Rows[0]["Jazyk"], (int)ds.Tables["Parametry"].Rows[0]["Mesic"], (int)ds.Tables["Parametry"].Rows[0]["Rok"], 0, 0));
                    worksheet.Cells["D4"].SetStyle(stylepro_listy_nazev2);

                    // firma
                    hlaska = "Firma";
                    hl = "Firm";
                    // Firm caption in C1: Czech alone for Jazyk 0, otherwise both texts joined by
                    // " /" in the order described above. For example, Jazyk 1 writes "Firm /Firma:
                    // ".
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                        worksheet.Cells["C1"].PutValue(hlaska + ":  ");
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                        worksheet.Cells["C1"].PutValue(hl + " /" + hlaska + ":  ");
                    else
                        worksheet.Cells["C1"].PutValue(hlaska + " /" + hl + ":  ");

                    worksheet.Cells["C1"].SetStyle(style_identifd);

                    // ZhotovitelVZahlavi selects the name in D1. 0 leaves D1 empty, 1 takes nazev
                    // from Firma and any other value takes naz_provadi from Zakazka. The style is
                    // set on D1 in every case.
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) != 0) // vypis
                    {
                        if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]) == 1) // firma
                            worksheet.Cells["D1"].PutValue(ds.Tables["Firma"].Rows[0]["nazev"]);
                        else // projekt
                            worksheet.Cells["D1"].PutValue(ds.Tables["Zakazka"].Rows[0]["naz_provadi"]);
                    }

                    worksheet.Cells["D1"].SetStyle(style_identifd);
                    // A medium bottom border under A1:G1 separates the top line from the rest of
                    // the sheet.
                    worksheet.Cells.CreateRange("A1", "G1").SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, Color.Black);

                    pom = "";
                    hlaska = "Rekapitulace zjištovacích protokolů"; // 0
                    hl = "Construction work investigation protocols";
                    // This second title line is for bilingual output. For Jazyk 1 it writes the
                    // Czech title below the English one in D3; for Jazyk 2 it writes English below
                    // the Czech one. For 0 and other values pom stays empty, so D5 receives an
                    // empty string with the title style.
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                        pom = hlaska;
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 2)
                        pom = hl;

                    worksheet.Cells["D5"].PutValue(pom);
                    worksheet.Cells["D5"].SetStyle(stylepro_listy_nazev);

                    pom = "";
                    hlaska = "o provedení stavebních prací za období: "; // 0
                    hl = "performed during period: ";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                        pom = hlaska;
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 2)
                        pom = hl;

                    // The second period line in D6 is written only for Jazyk 1 or 2, matching D5.
                    // The same direct (int) casts apply here.
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1 || Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 2)
                    {
                        worksheet.Cells["D6"].PutValue(pom + " " + this.VratObdobi((int)ds.Tables["Parametry"].Rows[0]["Jazyk"], (int)ds.Tables["Parametry"].Rows[0]["Mesic"], (int)ds.Tables["Parametry"].Rows[0]["Rok"], 0, 0));
                        worksheet.Cells["D6"].SetStyle(stylepro_listy_nazev2);
                    }

                    // The operator line in B7 appears only when Objednatel is positive, and it
                    // then reads the first row of the investor table. The style is set on B7
                    // either way.
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Objednatel"]) > 0)
                        worksheet.Cells["B7"].PutValue("Provozovatel-správce: " + ds.Tables["investor"].Rows[0]["nazev"].ToString());

                    worksheet.Cells["B7"].SetStyle(style_firma);

                    hlaska = "Zhotovitel";
                    hl = "Contractor";
                    // Contractor caption: a single Czech line in B8 for Jazyk 0; otherwise the two
                    // languages are split over B8 and B9. That is why the style below is applied
                    // to both rows.
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B8"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B8"].PutValue(hl + " /");
                        worksheet.Cells["B9"].PutValue(hlaska + ":  ");
                    }
                    else
                    {
                        worksheet.Cells["B8"].PutValue(hlaska + " /");
                        worksheet.Cells["B9"].PutValue(hl + ":  ");
                    }
                    worksheet.Cells.CreateRange("B8", "B9").ApplyStyle(style_identif, options);

                    hlaska = "Objednatel";
                    hl = "Ordering party";
                    // The ordering-party caption follows the same pattern in E8 and E9, opposite
                    // the contractor caption.
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["E8"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["E8"].PutValue(hl + " /");
                        worksheet.Cells["E9"].PutValue(hlaska + ":  ");
                    }
                    else
                    {
                        worksheet.Cells["E8"].PutValue(hlaska + " /");
                        worksheet.Cells["E9"].PutValue(hl + ":  ");
                    }
                    worksheet.Cells.CreateRange("E8", "E9").ApplyStyle(style_identif, options);

                    // znacky
                    if (Convert.ToInt32(ds.Tables["Firma"].Rows[0]["typ_firmy"]) == 0) // zhotovitel
                    {
                        // When typ_firmy is 0, the contractor column C is filled from the
                        // *_provadi fields of Zakazka and the ordering-party column F from the
                        // *_investor fields. For any other value, C gets the *_investor fields and
                        // F gets the firm's own data from Firma. The same switch repeats for
                        // names, addresses and registration numbers below.
                        worksheet.Cells["C8"].PutValue(ds.Tables["Zakazka"].Rows[0]["zn_provadi"]);
                        worksheet.Cells["F8"].PutValue(ds.Tables["Zakazka"].Rows[0]["zn_investor"]);
                    }
                    else
                    {
                        worksheet.Cells["C8"].PutValue(ds.Tables["Zakazka"].Rows[0]["zn_investor"]);
                        worksheet.Cells["F8"].PutValue(ds.Tables["Firma"].Rows[0]["znacka"]);
                    }
                    // Each ordering-party value in rows 8 to 12 gets F:G merged, so longer texts
                    // can use both columns. This call covers row 8; rows 9 to 12 follow.
                    worksheet.Cells.Merge(7, 5, 1, 2);

                    if (Convert.ToInt32(ds.Tables["Firma"].Rows[0]["typ_firmy"]) == 0) // zhotovitel
                    {
                        worksheet.Cells["C9"].PutValue(ds.Tables["Zakazka"].Rows[0]["naz_provadi"]);
                        worksheet.Cells["F9"].PutValue(ds.Tables["Zakazka"].Rows[0]["naz_investor"]);
                    }
                    else
                    {
                        worksheet.Cells["C9"].PutValue(ds.Tables["Zakazka"].Rows[0]["naz_investor"]);
                        worksheet.Cells["F9"].PutValue(ds.Tables["Firma"].Rows[0]["nazev"]);
                    }
                    worksheet.Cells.Merge(8, 5, 1, 2);

                    // jmeno
                    if (Convert.ToInt32(ds.Tables["Firma"].Rows[0]["typ_firmy"]) == 0) // zhotovitel
                    {
                        // The name parts are joined with single spaces. An empty or DBNull part
                        // becomes an empty string, which leaves an extra space but no error. Only
                        // this contractor variant also adds the title written after the name.
                        worksheet.Cells["C10"].PutValue(ds.Tables["Zakazka"].Rows[0]["titul_pred_provadi"] + " " +
                                                        ds.Tables["Zakazka"].Rows[0]["jmeno_provadi"] + " " +
                                                        ds.Tables["Zakazka"].Rows[0]["prijmeni_provadi"] + " " +
                                                        ds.Tables["Zakazka"].Rows[0]["titul_za_provadi"]);
                        worksheet.Cells["F10"].PutValue(ds.Tables["Zakazka"].Rows[0]["titul_pred_investor"] + " " +
                                                        ds.Tables["Zakazka"].Rows[0]["jmeno_investor"] + " " +
                                                        ds.Tables["Zakazka"].Rows[0]["prijmeni_investor"]);
                    }
                    else
                    {
                        worksheet.Cells["C10"].PutValue(ds.Tables["Zakazka"].Rows[0]["titul_pred_investor"] + " " +
                                                        ds.Tables["Zakazka"].Rows[0]["jmeno_investor"] + " " +
                                                        ds.Tables["Zakazka"].Rows[0]["prijmeni_investor"]);
                        worksheet.Cells["F10"].PutValue(ds.Tables["Firma"].Rows[0]["titul_pred"] + " " +
                                                        ds.Tables["Firma"].Rows[0]["jmeno"] + " " +
                                                        ds.Tables["Firma"].Rows[0]["prijmeni"]);
                    }
                    worksheet.Cells.Merge(9, 5, 1, 2);

                    // ulice psc mesto
                    if (Convert.ToInt32(ds.Tables["Firma"].Rows[0]["typ_firmy"]) == 0) // zhotovitel
                    {
                        worksheet.Cells["C11"].PutValue(ds.Tables["Zakazka"].Rows[0]["ulice_provadi"]);
                        // The postal code and town share one cell, joined by a space, below the
                        // street in row 11.
                        worksheet.Cells["C12"].PutValue(ds.Tables["Zakazka"].Rows[0]["psc_provadi"] + " " + ds.Tables["Zakazka"].Rows[0]["mesto_provadi"]);
                        worksheet.Cells["F11"].PutValue(ds.Tables["Zakazka"].Rows[0]["ulice_investor"]);
                        worksheet.Cells["F12"].PutValue(ds.Tables["Zakazka"].Rows[0]["psc_investor"] + " " + ds.Tables["Zakazka"].Rows[0]["mesto_investor"]);
                    }
                    else
                    {
                        worksheet.Cells["C11"].PutValue(ds.Tables["Zakazka"].Rows[0]["ulice_investor"]);
                        worksheet.Cells["C12"].PutValue(ds.Tables["Zakazka"].Rows[0]["psc_investor"] + " " + ds.Tables["Zakazka"].Rows[0]["mesto_investor"]);
                        worksheet.Cells["F11"].PutValue(ds.Tables["Firma"].Rows[0]["ulice"]);
                        worksheet.Cells["F12"].PutValue(ds.Tables["Firma"].Rows[0]["psc"] + " " + ds.Tables["Firma"].Rows[0]["mesto"]);
                    }
                    // These merges cover F11:G11 and F12:G12, completing the F:G pairs for rows 8
                    // to 12.
                    worksheet.Cells.Merge(10, 5, 1, 2);
                    worksheet.Cells.Merge(11, 5, 1, 2);

                    // ico
                    pom = "";
                    hlaska = "IČ";
                    hl = "Company reg.no.";
                    // Registration-number captions are written for both parties, in B13 and E13.
                    // Only E13 is merged with F13, so that caption spans E:F and the value goes to
                    // G13.
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B13"].PutValue(hlaska + ":  ");
                        worksheet.Cells["E13"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B13"].PutValue(hl + "/" + hlaska + ": ");
                        worksheet.Cells["E13"].PutValue(hl + "/" + hlaska + ":  ");
                    }
                    else
                    {
                        worksheet.Cells["B13"].PutValue(hlaska + "/" + hl + ":  ");
                        worksheet.Cells["E13"].PutValue(hlaska + "/" + hl + ":  ");
                    }
                    worksheet.Cells.Merge(12, 4, 1, 2);

                    // dic
                    pom = "";
                    hlaska = "DIČ";
                    hl = "Tax ID";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B14"].PutValue(hlaska + ":  ");
                        worksheet.Cells["E14"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B14"].PutValue(hl + "/" + hlaska + ": ");
                        worksheet.Cells["E14"].PutValue(hl + "/" + hlaska + ":  ");
                    }
                    else
                    {
                        worksheet.Cells["B14"].PutValue(hlaska + "/" + hl + ":  ");
                        worksheet.Cells["E14"].PutValue(hlaska + "/" + hl + ":  ");
                    }
                    // (13, 4, 1, 2) merges E14:F14 for the tax-number caption, in the same way as
                    // E13:F13 above.
                    worksheet.Cells.Merge(13, 4, 1, 2);

                    // The same typ_firmy switch fills the registration and tax numbers: D13 and
                    // D14 for the contractor side, G13 and G14 for the ordering party.
                    if (Convert.ToInt32(ds.Tables["Firma"].Rows[0]["typ_firmy"]) == 0) // zhotovitel
                    {
                        worksheet.Cells["D13"].PutValue(ds.Tables["Zakazka"].Rows[0]["ico_provadi"]);
                        worksheet.Cells["D14"].PutValue(ds.Tables["Zakazka"].Rows[0]["dic_provadi"]);
                        worksheet.Cells["G13"].PutValue(ds.Tables["Zakazka"].Rows[0]["ico_investor"]);
                        worksheet.Cells["G14"].PutValue(ds.Tables["Zakazka"].Rows[0]["dic_investor"]);
                    }
                    else
                    {
                        worksheet.Cells["D13"].PutValue(ds.Tables["Zakazka"].Rows[0]["ico_investor"]);
                        worksheet.Cells["D14"].PutValue(ds.Tables["Zakazka"].Rows[0]["dic_investor"]);
                        worksheet.Cells["G13"].PutValue(ds.Tables["Firma"].Rows[0]["ico"]);
                        worksheet.Cells["G14"].PutValue(ds.Tables["Firma"].Rows[0]["dic"]);
                    }

                    pom = "";
                    // Rows 15 to 21 follow one pattern: a caption in B merged with C, and the
                    // matching Zakazka value in D. Row 21 receives only its caption.
                    hlaska = "Smlouva o dílo ";
                    hl = "Contract for work";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B15"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B15"].PutValue(hl + "/" + hlaska + ": ");
                    }
                    else
                    {
                        worksheet.Cells["B15"].PutValue(hlaska + "/" + hl + ":  ");
                    }
                    // (14, 1, 1, 2) merges B15:C15 so the caption spans both columns. Each
                    // following row merges its own B:C pair in the same way.
                    worksheet.Cells.Merge(14, 1, 1, 2);
                    worksheet.Cells["D15"].PutValue(ds.Tables["Zakazka"].Rows[0]["smlouva"]);

                    hlaska = "Smlouva objednavatele č.";
                    hl = "Client’s contract No.";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B16"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B16"].PutValue(hl + "/" + hlaska + ": ");
                    }
                    else
                    {
                        worksheet.Cells["B16"].PutValue(hlaska + "/" + hl + ":  ");
                    }
                    worksheet.Cells.Merge(15, 1, 1, 2);
                    worksheet.Cells["D16"].PutValue(ds.Tables["Zakazka"].Rows[0]["smlouva_objednatel"]);

                    hlaska = "Stavba reg. č.";
                    hl = "Building site";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B17"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B17"].PutValue(hl + "/" + hlaska + ": ");
                    }
                    else
                    {
                        worksheet.Cells["B17"].PutValue(hlaska + "/" + hl + ":  ");
                    }
                    worksheet.Cells.Merge(16, 1, 1, 2);
                    worksheet.Cells["D17"].PutValue(ds.Tables["Zakazka"].Rows[0]["znacka"]);

                    hlaska = "Místo stavby";
                    hl = "Site";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B18"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B18"].PutValue(hl + "/" + hlaska + ": ");
                    }
                    else
                    {
                        worksheet.Cells["B18"].PutValue(hlaska + "/" + hl + ":  ");
                    }
                    worksheet.Cells.Merge(17, 1, 1, 2);
                    worksheet.Cells["D18"].PutValue(ds.Tables["Zakazka"].Rows[0]["misto_stavby"]);

                    hlaska = "Název stavby";
                    hl = "Construction name";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B19"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B19"].PutValue(hl + "/" + hlaska + ": ");
                    }
                    else
                    {
                        worksheet.Cells["B19"].PutValue(hlaska + "/" + hl + ":  ");
                    }
                    worksheet.Cells.Merge(18, 1, 1, 2);
                    worksheet.Cells["D19"].PutValue(ds.Tables["Zakazka"].Rows[0]["nazev"]);

                    hlaska = "Kraj,okres";
                    hl = "Region, district";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B20"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B20"].PutValue(hl + "/" + hlaska + ": ");
                    }
                    else
                    {
                        worksheet.Cells["B20"].PutValue(hlaska + "/" + hl + ":  ");
                    }
                    worksheet.Cells.Merge(19, 1, 1, 2);
                    worksheet.Cells["D20"].PutValue(ds.Tables["Zakazka"].Rows[0]["okres"]);

                    hlaska = "Č. střediska";
                    hl = "Department No.";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B21"].PutValue(hlaska + ":  ");
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B21"].PutValue(hl + "/" + hlaska + ": ");
                    }
                    else
                    {
                        worksheet.Cells["B21"].PutValue(hlaska + "/" + hl + ":  ");
                    }
                    worksheet.Cells.Merge(20, 1, 1, 2);

                    pom = "";
                    // Header row 22 begins here. The Czech captions carry the currency tag and the
                    // English ones do not. The "\n" breaks show as separate lines because
                    // style_kateg2 wraps text.
                    hlaska = "ODSOUHLASENÁ\nCENA" + mena;
                    hl = "AGREED PRICE";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B22"].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B22"].PutValue(hl + "/" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["B22"].PutValue(hlaska + "/" + hl);
                    }
                    // The style is applied to both B22 and C22, not only to the cell holding the
                    // text, before the two are merged. Both cells of the merged area therefore
                    // carry the frame.
                    worksheet.Cells.CreateRange("B22", "C22").ApplyStyle(style_kateg2, options);
                    worksheet.Cells.Merge(21, 1, 1, 2);

                    // Column D holds the total from the start to the end of the previous period.
                    // Its amounts below are computed by formulas, not read from the DataSet.
                    hlaska = "od ZAHÁJENÍ do KONCE\npředchozího období" + mena;
                    hl = "from THE START to the\n forgoting period end";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["D22"].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["D22"].PutValue(hl + "/" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["D22"].PutValue(hlaska + "/" + hl);
                    }
                    worksheet.Cells["D22"].SetStyle(style_kateg2);

                    hlaska = "ve SLEDOVANÉM\nobdobí" + mena;
                    hl = "in THE SURVEYED period";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["E22"].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["E22"].PutValue(hl + "/" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["E22"].PutValue(hlaska + "/" + hl);
                    }
                    worksheet.Cells.CreateRange("E22", "F22").ApplyStyle(style_kateg2, options);
                    // E22:F22 is merged for the surveyed-period header. In the rows below, the
                    // period amounts are written to column F, and the formulas read them from
                    // there.
                    worksheet.Cells.Merge(21, 4, 1, 2);

                    hlaska = "od ZAHÁJENÍ do KONCE\nsledovaného období" + mena;
                    hl = "from THE START\nto the monitored period end";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["G22"].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["G22"].PutValue(hl + "/" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["G22"].PutValue(hlaska + "/" + hl);
                    }
                    worksheet.Cells["G22"].SetStyle(style_kateg2);

                    // Row 23 holds construction work without VAT. Its label uses the centred
                    // style_kateg2, unlike the lower rows.
                    hlaska = "STAVEBNÍ PRÁCE\n(bez DPH)";
                    hl = "Construction works\nnet of VAT";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B23"].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B23"].PutValue(hl + "/" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["B23"].PutValue(hlaska + "/" + hl);
                    }
                    worksheet.Cells.CreateRange("B23", "C23").ApplyStyle(style_kateg2, options);
                    worksheet.Cells.Merge(22, 1, 1, 2);

                    // F23 receives the amount for the surveyed period and G23 the cumulative
                    // amount from the start. Both come from the column pair chosen by V_mene.
                    if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["V_mene"]))
                        worksheet.Cells["F23"].PutValue(ds.Tables["Varianta"].Rows[0]["stav_prace_zaobdobi_mena"]);
                    else
                        worksheet.Cells["F23"].PutValue(ds.Tables["Varianta"].Rows[0]["stav_prace_zaobdobi"]);

                    worksheet.Cells.CreateRange("E23", "F23").ApplyStyle(style_cena, options);
                    worksheet.Cells.Merge(22, 4, 1, 2);

                    if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["V_mene"]))
                        worksheet.Cells["G23"].PutValue(ds.Tables["Varianta"].Rows[0]["stav_prace_celkem_mena"]);
                    else
                        worksheet.Cells["G23"].PutValue(ds.Tables["Varianta"].Rows[0]["stav_prace_celkem"]);

                    worksheet.Cells["G23"].SetStyle(style_cena);
                    // D23 is derived: cumulative minus this period gives the total up to the end
                    // of the previous period. For example, G23 = 1500 and F23 = 400 give D23 =
                    // 1100. Rows 24 to 27 use the same pattern in column D.
                    worksheet.Cells["D23"].Formula = "= G23-F23";
                    worksheet.Cells["D23"].SetStyle(style_cena);

                    worksheet.Cells.CreateRange("B24", "C24").ApplyStyle(style_kateg, options);
                    worksheet.Cells.Merge(23, 1, 1, 2);

                    hlaska = "DPH";
                    hl = "VAT";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B24"].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B24"].PutValue(hl + "/" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["B24"].PutValue(hlaska + "/" + hl);
                    }
                    // SetStyle on B24 replaces the style_kateg applied just above with the price
                    // style for this caption cell only.
                    worksheet.Cells["B24"].SetStyle(style_cena);

                    worksheet.Cells.CreateRange("B25", "C25").ApplyStyle(style_kateg, options);
                    worksheet.Cells.Merge(24, 1, 1, 2);

                    // VAT for the period goes to F24 and cumulative VAT to G24, using the same
                    // V_mene switch as row 23.
                    if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["V_mene"]))
                        worksheet.Cells["F24"].PutValue(ds.Tables["Varianta"].Rows[0]["DPH_zaObdobi_mena"]);
                    else
                        worksheet.Cells["F24"].PutValue(ds.Tables["Varianta"].Rows[0]["DPH_zaObdobi"]);

                    worksheet.Cells.CreateRange("E24", "F24").ApplyStyle(style_cena, options);
                    worksheet.Cells.Merge(23, 4, 1, 2);

                    if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["V_mene"]))
                        worksheet.Cells["G24"].PutValue(ds.Tables["Varianta"].Rows[0]["DPH_celkem_mena"]);
                    else
                        worksheet.Cells["G24"].PutValue(ds.Tables["Varianta"].Rows[0]["DPH_celkem"]);
                    worksheet.Cells["G24"].SetStyle(style_cena);

                    // D24 = G24 − F24 gives the previous-period cumulative VAT, the same way as
                    // D23.
                    worksheet.Cells["D24"].Formula = "= G24-F24";
                    worksheet.Cells["D24"].SetStyle(style_cena);

                    hlaska = "STAVEBNÍ PRÁCE\n(včetně DPH)";
                    hl = "Construction works\nincl. VAT";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B25"].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B25"].PutValue(hl + "/" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["B25"].PutValue(hlaska + "/" + hl);
                    }
                    // B25:C25 was already styled and merged at the VAT step. These two calls
                    // repeat both for the total row.
                    worksheet.Cells.CreateRange("B25", "C25").ApplyStyle(style_kateg, options);
                    worksheet.Cells.Merge(24, 1, 1, 2);

                    // The totals including VAT are formulas only. E25 = F23 + F24 for the period,
                    // and G25 = G23 + G24 cumulatively. With F23 = 400 and F24 = 84, E25 shows
                    // 484. Here the result sits in E25, not F25.
                    worksheet.Cells["E25"].Formula = "= F23+F24";
                    worksheet.Cells.CreateRange("E25", "F25").ApplyStyle(style_cena, options);
                    worksheet.Cells.Merge(24, 4, 1, 2);

                    worksheet.Cells["G25"].Formula = "= G23+G24";
                    worksheet.Cells["G25"].SetStyle(style_cena);

                    // D25 = G25 − E25. For example, G25 = 1815 and E25 = 484 give 1331, which also
                    // equals D23 + D24 when G24 = 315.
                    worksheet.Cells["D25"].Formula = "= G25-E25";
                    worksheet.Cells["D25"].SetStyle(style_cena);

                    int iAddRow;
                    // iAddRow is the offset from row 25 at which the statement block starts. The
                    // value 1 puts the heading in row 26; the retainer branch raises it to 3,
                    // leaving rows 26 and 27 for retainer lines.
                    iAddRow = 1;

                    // The direct (bool) cast requires TiskZadrzne to be stored as a Boolean. Any
                    // other type throws InvalidCastException here.
                    if ((bool)ds.Tables["Parametry"].Rows[0]["TiskZadrzne"])
                    {
                        iAddRow = 3;

                        hlaska = "Zádržné";
                        hl = "Retainer";
                        if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                        {
                            worksheet.Cells["B26"].PutValue(hlaska);
                        }
                        else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                        {
                            worksheet.Cells["B26"].PutValue(hl + "/\n" + hlaska);
                        }
                        else
                        {
                            worksheet.Cells["B26"].PutValue(hlaska + "/\n" + hl);
                        }
                        worksheet.Cells.CreateRange("B26", "C26").ApplyStyle(style_kateg, options);
                        worksheet.Cells.Merge(25, 1, 1, 2);

                        // Retainer row 26: F26 gets the period retainer and G26 the cumulative
                        // retainer, both chosen by V_mene.
                        if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["V_mene"]))
                            worksheet.Cells["F26"].PutValue(ds.Tables["Varianta"].Rows[0]["zadrzne_mena"]);
                        else
                            worksheet.Cells["F26"].PutValue(ds.Tables["Varianta"].Rows[0]["zadrzne"]);

                        worksheet.Cells.CreateRange("E26", "F26").ApplyStyle(style_cena, options);
                        worksheet.Cells.Merge(25, 4, 1, 2);

                        if (Convert.ToBoolean(ds.Tables["Parametry"].Rows[0]["V_mene"]))
                            worksheet.Cells["G26"].PutValue(ds.Tables["Varianta"].Rows[0]["zadrzne_celkem_mena"]);
                        else
                            worksheet.Cells["G26"].PutValue(ds.Tables["Varianta"].Rows[0]["zadrzne_celkem"]);

                        worksheet.Cells["G26"].SetStyle(style_cena);

                        // D26 = G26 − F26 gives the retainer up to the end of the previous period,
                        // following the column D rule above.
                        worksheet.Cells["D26"].Formula = "= G26-F26";
                        worksheet.Cells["D26"].SetStyle(style_cena);

                        worksheet.Cells.CreateRange("B27", "C27").ApplyStyle(style_kateg, options);
                        worksheet.Cells.Merge(26, 1, 1, 2);

                        hlaska = "K úhradě";
                        hl = "Statement";
                        if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                        {
                            worksheet.Cells["B27"].PutValue(hlaska);
                        }
                        else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                        {
                            worksheet.Cells["B27"].PutValue(hl + "/\n" + hlaska);
                        }
                        else
                        {
                            worksheet.Cells["B27"].PutValue(hlaska + "/\n" + hl);
                        }
                        // Row 27, the amount to pay, subtracts the retainer from the totals
                        // including VAT. With E25 = 484 and F26 = 48, E27 = 436.
                        worksheet.Cells["E27"].Formula = "= E25-F26";
                        worksheet.Cells.CreateRange("E27", "F27").ApplyStyle(style_cena, options);
                        worksheet.Cells.Merge(26, 4, 1, 2);

                        // G27 = G25 − G26 is the cumulative amount to pay.
                        worksheet.Cells["G27"].Formula = "= G25-G26";
                        worksheet.Cells["G27"].SetStyle(style_cena);

                        // D27 = G27 − E27 gives the amount to pay up to the end of the previous
                        // period.
                        worksheet.Cells["D27"].Formula = "= G27-E27";
                        worksheet.Cells["D27"].SetStyle(style_cena);
                    }

                    hlaska = "PROHLÁŠENÍ";
                    hl = "STATEMENT";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        // The statement heading goes to row 25 + iAddRow: B26 without a retainer,
                        // B28 with one. The row number is appended to the column letter to build
                        // the A1-style address.
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hl + "/\n" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hlaska + "/\n" + hl);
                    }
                    // Merge counts rows from zero, so 25 + iAddRow − 1 is the same sheet row as
                    // address 25 + iAddRow. The merge spans six columns, B to G.
                    worksheet.Cells.Merge(25 + iAddRow - 1, 1, 1, 6);
                    worksheet.Cells["B" + (25 + iAddRow).ToString()].SetStyle(stylepro_listy_nazev2);

                    // The statement text from the prohlaseni table goes one row lower, row 27 or
                    // 29, and is merged across B:G in the same way.
                    iAddRow = iAddRow + 1;
                    worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(ds.Tables["prohlaseni"].Rows[0]["zp_prohlaseni"]);
                    worksheet.Cells.Merge(25 + iAddRow - 1, 1, 1, 6);

                    Aspose.Cells.Range menu;
                    // The frame encloses both the heading and the text, from row 25 + iAddRow − 1
                    // to 25 + iAddRow. That is B26:G27 without a retainer or B28:G29 with one.
                    menu = worksheet.Cells.CreateRange("B" + (25 + iAddRow - 1).ToString(), "G" + (25 + iAddRow).ToString());
                    menu.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);


                    iAddRow = iAddRow + 1;
                    // Radek keeps the offset of the first signature row, 3 or 5 (sheet row 28 or
                    // 30), for the frames drawn below.
                    Radek = iAddRow;

                    hlaska = "Za zhotovitele: ";
                    hl = "In behalf of contractor:";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hl + "/\n" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hlaska + "/\n" + hl);
                    }
                    worksheet.Cells["B" + (25 + iAddRow).ToString()].SetStyle(style_identif);

                    hlaska = "Za objednatele:";
                    hl = "In behalf of ordering party:";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["E" + (25 + iAddRow).ToString()].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["E" + (25 + iAddRow).ToString()].PutValue(hl + "/\n" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["E" + (25 + iAddRow).ToString()].PutValue(hlaska + "/\n" + hl);
                    }
                    worksheet.Cells["E" + (25 + iAddRow).ToString()].SetStyle(style_identif);

                    // Each side's signer name and function share one cell, separated by a newline:
                    // C for the contractor and F for the ordering party.
                    worksheet.Cells["C" + (25 + iAddRow).ToString()].PutValue(ds.Tables["Zakazka"].Rows[0]["za_zhotov"] + "\n" + ds.Tables["Zakazka"].Rows[0]["za_zhot_f"]);
                    worksheet.Cells["F" + (25 + iAddRow).ToString()].PutValue(ds.Tables["Zakazka"].Rows[0]["za_objedn"] + "\n" + ds.Tables["Zakazka"].Rows[0]["za_obje_f"]);

                    // The stamp row follows directly below the signer row, with captions in B and
                    // E in the same language order as before.
                    iAddRow = iAddRow + 1;

                    hlaska = "Razítko:";
                    hl = "Stamp:";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hlaska);
                        worksheet.Cells["E" + (25 + iAddRow).ToString()].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hl + "/\n" + hlaska);
                        worksheet.Cells["E" + (25 + iAddRow).ToString()].PutValue(hl + "/\n" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hlaska + "/\n" + hl);
                        worksheet.Cells["E" + (25 + iAddRow).ToString()].PutValue(hlaska + "/\n" + hl);
                    }

                    // The signature row comes next, again with captions in B and E.
                    iAddRow = iAddRow + 1;

                    hlaska = "Podpis:";
                    hl = "Signature:";
                    if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 0)
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hlaska);
                        worksheet.Cells["E" + (25 + iAddRow).ToString()].PutValue(hlaska);
                    }
                    else if (Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["Jazyk"]) == 1)
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hl + "/\n" + hlaska);
                        worksheet.Cells["E" + (25 + iAddRow).ToString()].PutValue(hl + "/\n" + hlaska);
                    }
                    else
                    {
                        worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(hlaska + "/\n" + hl);
                        worksheet.Cells["E" + (25 + iAddRow).ToString()].PutValue(hlaska + "/\n" + hl);
                    }
                    // The last row of the block holds the place from the kde column of Zakazka on
                    // both sides. It ends at row 31, or 33 with a retainer.
                    iAddRow = iAddRow + 1;
                    worksheet.Cells["B" + (25 + iAddRow).ToString()].PutValue(ds.Tables["Zakazka"].Rows[0]["kde"]);
                    worksheet.Cells["E" + (25 + iAddRow).ToString()].PutValue(ds.Tables["Zakazka"].Rows[0]["kde"]);

                    Aspose.Cells.Range menu2;
                    // menu2 frames B:D from the first signature row (25 + Radek) to the place row
                    // (25 + iAddRow). That is B28:D31 without a retainer or B30:D33 with one.
                    menu2 = worksheet.Cells.CreateRange("B" + (25 + Radek).ToString(), "D" + (25 + iAddRow).ToString());
                    menu2.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu2.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu2.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu2.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

                    Aspose.Cells.Range menu3;
                    // menu3 frames E:G over the same rows and gets no left border. The line
                    // between the two halves is menu2's right border on column D.
                    menu3 = worksheet.Cells.CreateRange("E" + (25 + Radek).ToString(), "G" + (25 + iAddRow).ToString());
                    menu3.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu3.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu3.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

                    Aspose.Cells.Range menu4;
                    // The identification block B8:G14 is framed on all four sides.
                    menu4 = worksheet.Cells.CreateRange("B8", "G14");
                    menu4.SetOutlineBorder(Aspose.Cells.BorderType.TopBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu4.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu4.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu4.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);


                    // An extra right border on B8:D14 separates the contractor half from the
                    // ordering-party half of the block.
                    worksheet.Cells.CreateRange("B8", "D14").SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

                    Aspose.Cells.Range menu6;
                    // B15:G16 and B17:G21 get left, right and bottom borders only. Their top edges
                    // coincide with the bottom of the block above.
                    menu6 = worksheet.Cells.CreateRange("B15", "G16");
                    menu6.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu6.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu6.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

                    Aspose.Cells.Range menu7;
                    menu7 = worksheet.Cells.CreateRange("B17", "G21");
                    menu7.SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu7.SetOutlineBorder(Aspose.Cells.BorderType.LeftBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);
                    menu7.SetOutlineBorder(Aspose.Cells.BorderType.RightBorder, Aspose.Cells.CellBorderType.Thin, Color.Black);

                    // Row indices here are zero-based, so Rows[21] is sheet row 22, the header,
                    // which needs the most height for its wrapped captions. These are fixed
                    // indices and do not move with iAddRow.
                    worksheet.Cells.Rows[21].Height = 76;
                    worksheet.Cells.Rows[22].Height = 41;
                    worksheet.Cells.Rows[23].Height = 22;
                    worksheet.Cells.Rows[24].Height = 44;
                    worksheet.Cells.Rows[25].Height = 34;
                    worksheet.Cells.Rows[26].Height = 25;
                    worksheet.Cells.Rows[28].Height = 50;
                    worksheet.Cells.Rows[29].Height = 54;
                    worksheet.Cells.Rows[30].Height = 30;
                    worksheet.Cells.Rows[31].Height = 39;

                    // sirky sloupcu
                    worksheet.Cells.Columns[1].Width = 18;
                    // Following column B's width of 18: C is narrow because it only extends the
                    // merged B:C captions, and F is 3 wide because it mostly serves as the right
                    // part of merged cells. G at 20 holds the cumulative amounts.
                    worksheet.Cells.Columns[2].Width = 8;
                    worksheet.Cells.Columns[3].Width = 15;
                    worksheet.Cells.Columns[4].Width = 13;
                    worksheet.Cells.Columns[5].Width = 3;
                    worksheet.Cells.Columns[6].Width = 20;

                    // ------------------ ulozeni

                    if (nName != string.Empty)
                    {
                        try
                        {
                            // Only a non-empty path reaches this point. The save format is taken
                            // explicitly from the copied FilterIndex.
                            switch (FilterIndex)
                            {
                                // Filter 1 writes the Excel 97-2003 format through an options
                                // object.
                                case 1:
                                    workbook1.Save(nName, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                                // Filter 2, the preset choice, writes Xlsx.
                                case 2:
                                    workbook1.Save(nName, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                                // Filter 3 writes ODS through the SaveFormat overload directly
                                // instead of an options object.
                                case 3:
                                    workbook1.Save(nName, Aspose.Cells.SaveFormat.Ods);
                                    break;
                                // Any other filter value falls back to the Excel 97-2003 format,
                                // the same as filter 1.
                                default:
                                    workbook1.Save(nName, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            // A failed save shows a message and returns, so the open attempt
                            // below is skipped.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Opening is tried only after a successful save, because a failed save
                        // returns from the catch above.
                        try
                        {
                            // Process.Start with a file path opens the file through the
                            // application the system associates with its extension.
                            System.Diagnostics.Process.Start(nName);
                        }
                        catch
                        {
                            // A failure to open only shows a message; the saved file stays on
                            // disk.
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                // The no-data message covers a null DataSet, a DataSet without tables and a
                // Parametry row that names another report class.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        #endregion
    }
}
