/*
 * Builds an Aspose.Cells workbook with a Rekapitulace sheet, one sheet per owner row and, on
 * request, a Přehled overview sheet. Styles and number formats are set up first, then every
 * sheet's header block, then a single pass over the item table writes rows grouped by consecutive
 * CPD values, each group closed by a subtotal row. All sheets share one row counter, so a recap
 * cell refers to the same address on each owner sheet and adds them up. Grand totals, a per-owner
 * summary on the recap and overview links to the recap are written last, once the body's length is
 * known.
 */
using Aspose.Cells;
using Aspose.Cells.Drawing;
using AspeClient.modulAspe;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;


namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        /// <summary>
        /// Fills AsposeBook with the recap sheet, one sheet per owner and, if Parametry.Prehled is
        /// true, an overview sheet. With at least one owner row it replaces whatever workbook
        /// AsposeBook held. It reads the first rows of Zakazka and Parametry, may read the first
        /// Firma row, and reads owner rows, the item rows of table 2 and, for each owner, a table
        /// named by that owner's kod. Owner rows are counted through Majitele but read through
        /// table 0, so Majitele must be the first table. Nothing is saved here.
        /// </summary>
        private void ExportToExcel652(DataSet dataSet)
        {
            // Each Style built here is one object handed to SetStyle or ApplyStyle on many cells
            // across all sheets. head1 styles the job name in C3, head3 the group subtotal
            // captions, head3b the blue group headers, and head4 and head5 the section titles.
            Style head1 = new Style();
            head1.Font.Size = 12;
            head1.Font.IsBold = true;
            head1.HorizontalAlignment = TextAlignmentType.Left;
            head1.Font.Name = "Arial";
            head1.VerticalAlignment = TextAlignmentType.Top;

            Style head2 = new Style();
            head2.Font.Size = 9;
            head2.Font.IsItalic = true;
            head2.HorizontalAlignment = TextAlignmentType.Left;
            head2.Font.Name = "Arial";
            head2.VerticalAlignment = TextAlignmentType.Top;

            Style head2b = new Style();
            head2b.Font.Size = 9;
            head2b.Font.IsItalic = true;
            head2b.HorizontalAlignment = TextAlignmentType.Center;
            head2b.Font.Name = "Arial";
            head2b.Pattern = BackgroundType.Solid;
            head2b.VerticalAlignment = TextAlignmentType.Top;

            Style head3 = new Style();
            head3.Font.Size = 10;
            head3.Font.IsItalic = true;
            head3.Font.IsBold = true;
            head3.HorizontalAlignment = TextAlignmentType.Right;
            head3.Font.Name = "Arial";
            head3.VerticalAlignment = TextAlignmentType.Top;

            Style head3b = new Style();
            head3b.Font.Size = 10;
            head3b.Font.IsBold = true;
            head3b.Font.Color = System.Drawing.Color.Blue;
            head3b.HorizontalAlignment = TextAlignmentType.Left;
            head3b.Font.Name = "Arial";
            head3b.VerticalAlignment = TextAlignmentType.Top;

            Style head4 = new Style();
            head4.Font.Size = 9;
            head4.Font.IsBold = true;
            head4.HorizontalAlignment = TextAlignmentType.Left;
            head4.Font.Name = "Arial";
            head4.Pattern = BackgroundType.Solid;
            head4.VerticalAlignment = TextAlignmentType.Top;

            Style head5 = new Style();
            head5.Font.Size = 10;
            head5.Font.IsBold = true;
            head5.HorizontalAlignment = TextAlignmentType.Center;
            head5.Font.Name = "Arial";
            head5.Pattern = BackgroundType.Solid;
            head5.VerticalAlignment = TextAlignmentType.Top;


            // Caption style for the two-row column headings in rows 8 and 9; wrapping keeps longer
            // captions inside the column width. It is applied through ApplyStyle with flagAll, so
            // every property of this style replaces the range's current look.
            Style hlavicka2 = new Style();
            hlavicka2.Font.Size = 10;
            hlavicka2.HorizontalAlignment = TextAlignmentType.Center;
            hlavicka2.Font.Name = "Arial";
            hlavicka2.IsTextWrapped = true;
            hlavicka2.VerticalAlignment = TextAlignmentType.Top;

            // Thin border on all four sides, left aligned and wrapped; used for the item code and
            // name in columns B and C of every data row and for the label cells of the overview
            // sheet.
            Style sloupecDodavatel = new Style();
            sloupecDodavatel.Font.Size = 10;
            sloupecDodavatel.HorizontalAlignment = TextAlignmentType.Left;
            sloupecDodavatel.Font.Name = "Arial";
            sloupecDodavatel.IsTextWrapped = true;
            sloupecDodavatel.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            sloupecDodavatel.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            sloupecDodavatel.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            sloupecDodavatel.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            Style centerAlignment = new Style();
            centerAlignment.Font.Size = 10;
            centerAlignment.Font.Name = "Arial";
            centerAlignment.HorizontalAlignment = TextAlignmentType.Right;

            Style vyprazdni = new Style();
            vyprazdni.Font.Name = "Arial";
            vyprazdni.Font.Size = 8;
            vyprazdni.IsTextWrapped = true;
            vyprazdni.ShrinkToFit = true;

            // Used for the drawdown ratio columns, N on the recap and owner sheets and J on the
            // overview, whose formulas yield L/E or H/E. The format is chosen through the built-in
            // Number index rather than a Custom pattern, and it carries thin borders like the
            // value styles.
            Style STYLE_CPV = new Style();
            STYLE_CPV.Number = 10;
            STYLE_CPV.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            STYLE_CPV.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            STYLE_CPV.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            STYLE_CPV.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            // Both decimal counts come from the first Zakazka row, so that table must hold at
            // least one row, and Convert.ToInt32 throws if a column holds a database null or text
            // that is not a number. The first count drives STYLE_format_1, the second
            // STYLE_format_0.
            int pocet_des_celk_oc_pr = System.Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
            int pocet_des_celk_oc_pr_cerp = System.Convert.ToInt32(dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
            // Values 1 to 6 select a pattern with that many zeros after the decimal point; any
            // other value, including 0, keeps the pattern with no decimals. Example:
            // pocet_des_celk_oc_pr = 3 gives "### ### ### ##0.000". The if statements are not
            // chained with else, but only one of them can match a given integer.
            string format = "### ### ### ##0";
            if (pocet_des_celk_oc_pr == 1) { format = "### ### ### ##0.0"; } if (pocet_des_celk_oc_pr == 2) { format = "### ### ### ##0.00"; }; if (pocet_des_celk_oc_pr == 3) { format = "### ### ### ##0.000"; }; if (pocet_des_celk_oc_pr == 4) { format = "### ### ### ##0.0000"; }; if (pocet_des_celk_oc_pr == 5) { format = "### ### ### ##0.00000"; }; if (pocet_des_celk_oc_pr == 6) { format = "### ### ### ##0.000000"; };

            Style STYLE_format_1 = new Style();
            STYLE_format_1.Font.Name = "Arial";
            STYLE_format_1.Font.Size = 10;
            STYLE_format_1.Custom = format;
            STYLE_format_1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            STYLE_format_1.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            STYLE_format_1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            STYLE_format_1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            // Runs after STYLE_format_1 has already taken the first pattern into its Custom
            // property; reassigning the string variable here only affects STYLE_format_0, which is
            // created next. Values 1 to 6 of the second count pick that many decimals.
            if (pocet_des_celk_oc_pr_cerp == 1) { format = "### ### ### ##0.0"; } if (pocet_des_celk_oc_pr_cerp == 2) { format = "### ### ### ##0.00"; }; if (pocet_des_celk_oc_pr_cerp == 3) { format = "### ### ### ##0.000"; }; if (pocet_des_celk_oc_pr_cerp == 4) { format = "### ### ### ##0.0000"; }; if (pocet_des_celk_oc_pr_cerp == 5) { format = "### ### ### ##0.00000"; }; if (pocet_des_celk_oc_pr_cerp == 6) { format = "### ### ### ##0.000000"; };

            // Value style for columns H, I, J, K and the retention column O, for the L cells of
            // subtotal and total rows, and for the retention cells of the overview.
            Style STYLE_format_0 = new Style();
            STYLE_format_0.Font.Name = "Arial";
            STYLE_format_0.Font.Size = 10;
            STYLE_format_0.Custom = format;
            STYLE_format_0.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            STYLE_format_0.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            STYLE_format_0.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            STYLE_format_0.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            // With All set, ApplyStyle copies every property of the given style onto the range
            // instead of only selected ones; every caption range below is styled through this
            // flag.
            StyleFlag flagAll = new StyleFlag();
            flagAll.All = true;
            // 1 puts the name from the first Firma row into C1, 2 puts naz_provadi from Zakazka;
            // any other value leaves C1 empty. The same choice is repeated on every sheet.
            int ZhotovitelVZahlavi=Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["ZhotovitelVZahlavi"]); 

            // With retention printed the table gains column O, so posledni_sloupec becomes O,
            // otherwise N; the initial L is always overwritten. Every outline range drawn to the
            // last column uses this letter, so borders stay flush with the table whichever way the
            // flag is set.
            bool TiskPozastavka = System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskPozastavka"]);
            string posledni_sloupec = "L";
            if (TiskPozastavka == false) { posledni_sloupec = "N"; } else { posledni_sloupec = "O"; }

            // Runs once before any sheet exists; every sheet below then places logoASPE at A1 and
            // gives it the same size.
            Nastav_logo_ASPE(nazevLogo_mini); 

            // Names already given to owner sheets during this call. Only names produced here are
            // checked against it, and it grows by one entry per owner.
            ArrayList cisloListuPoc = new ArrayList();

            // Builds the header block of every sheet before any item row is written, because the
            // body pass later writes the same row on all sheets in one go. Owner i gets worksheet
            // i + 1; index 0 is the recap.
            for (int i = 0; i < dataSet.Tables["Majitele"].Rows.Count; i++)
            {
                // The workbook is created only when the first owner is reached, so the recap is
                // the first sheet, and a call with no owner rows creates no new workbook.
                if (i == 0)
                {
                    AsposeBook = new Workbook();
                    // A new Workbook starts with one default sheet; clearing it first puts
                    // Rekapitulace at index 0.
                    AsposeBook.Worksheets.Clear();
                    this.AsposeBook.Worksheets.Add("Rekapitulace");
                    this.wsRekapitulace = AsposeBook.Worksheets[0];

                    // The logo is the first picture on the sheet, which is why Pictures[0]
                    // addresses it; B1 then carries a text label beside it.
                    this.wsRekapitulace.Pictures.Add(0, 0, logoASPE);
                    this.wsRekapitulace.Pictures[0].Height = 16;
                    this.wsRekapitulace.Pictures[0].Width = 65;
                    this.wsRekapitulace.Cells[0, 1].PutValue(" Aspe");

                    if (ZhotovitelVZahlavi == 1) { this.wsRekapitulace.Cells["C1"].PutValue("Firma: " + dataSet.Tables["Firma"].Rows[0]["nazev"].ToString().Trim()); }
                    else if (ZhotovitelVZahlavi == 2) { this.wsRekapitulace.Cells["C1"].PutValue("Firma: " + dataSet.Tables["Zakazka"].Rows[0]["naz_provadi"].ToString().Trim()); }

                    // Medium bottom line under row 1 from A to the last table column, closing off
                    // the page header.
                    this.wsRekapitulace.Cells.CreateRange("A1", (posledni_sloupec + "1")).SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                    // Row 2 gets the report code followed by verzeASPE in parentheses; owner
                    // sheets show the code without the version.
                    this.wsRekapitulace.Cells[1, 1].PutValue("6.5.2(" + dataSet.Tables["Parametry"].Rows[0]["verzeASPE"].ToString().Trim() + ")");


                    // The date appears only when Parametry.datum_cas is true and sits in the last
                    // two table columns: N2 and O2 with retention, M2 and N2 without. It is the
                    // machine's current date at export time in short format, not a value from the
                    // data.
                    if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["datum_cas"]) == true)
                        {
                            if (TiskPozastavka == true) { 
                                this.wsRekapitulace.Cells["N2"].PutValue("Datum:");this.wsRekapitulace.Cells["N2"].SetStyle(centerAlignment);
                                this.wsRekapitulace.Cells["O2"].PutValue(System.DateTime.Now.ToShortDateString()); }
                            else { this.wsRekapitulace.Cells["M2"].PutValue("Datum:"); this.wsRekapitulace.Cells["M2"].SetStyle(centerAlignment);
                                this.wsRekapitulace.Cells["N2"].PutValue(System.DateTime.Now.ToShortDateString()); }
                        }


                    // nazev_dle_SOD wins when it has any non-blank text; otherwise Nazev is used.
                    // Convert.ToString turns a database null into an empty string, so a missing
                    // value also falls back to Nazev.
                    this.wsRekapitulace.Cells["B3"].PutValue("Název");
                    if (System.Convert.ToString(dataSet.Tables["Zakazka"].Rows[0]["nazev_dle_SOD"]).Trim() != String.Empty)
                    { this.wsRekapitulace.Cells["C3"].PutValue(System.Convert.ToString(dataSet.Tables["Zakazka"].Rows[0]["nazev_dle_SOD"])); }
                    else { this.wsRekapitulace.Cells["C3"].PutValue(dataSet.Tables["Zakazka"].Rows[0]["Nazev"]); }
                    this.wsRekapitulace.Cells["C3"].SetStyle(head1);
                    this.wsRekapitulace.Cells["D4"].PutValue("Rekapitulace");
                    this.wsRekapitulace.Cells["D4"].SetStyle(head4);
                    // I4 joins the month and year of the period end as month/year after the
                    // caption text; I5 repeats the period with the month as text.
                    this.wsRekapitulace.Cells["I4"].PutValue("Celková rekapitulace zjišťovacích protokolů č. " + dataSet.Tables["Parametry"].Rows[0]["Obdobi_mesicDO"] + "/" + dataSet.Tables["Parametry"].Rows[0]["Obdobi_rokDO"]);
                    this.wsRekapitulace.Cells["I4"].SetStyle(head4);
                    this.wsRekapitulace.Cells["D5"].PutValue("stavba celkem");
                    this.wsRekapitulace.Cells["D5"].SetStyle(head4);
                    this.wsRekapitulace.Cells["I5"].PutValue("Sledované období: " + dataSet.Tables["Parametry"].Rows[0]["Obdobi_mesic_textDO"] + " " + dataSet.Tables["Parametry"].Rows[0]["Obdobi_rokDO"]);
                    this.wsRekapitulace.Cells["E7"].PutValue("Soupis zjišťovacích protokolů");
                    this.wsRekapitulace.Cells["E7"].SetStyle(head5);
                    // Medium frame around the title band from B7 to the last column; E7 holds the
                    // title text.
                    this.wsRekapitulace.Cells.CreateRange("B7", (posledni_sloupec + "7")).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);


                    this.wsRekapitulace.Cells["B8"].PutValue("číslo");
                    this.wsRekapitulace.Cells["B9"].PutValue("PS, SO");
                    Range oblast_PSSO = this.wsRekapitulace.Cells.CreateRange("B8", "B9");
                    oblast_PSSO.ApplyStyle(hlavicka2, flagAll);
                    oblast_PSSO.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    this.wsRekapitulace.Cells["C8"].PutValue("Název PS, SO");
                    Range oblast_NPSSO = this.wsRekapitulace.Cells.CreateRange("C8", "C9");
                    oblast_NPSSO.ApplyStyle(hlavicka2, flagAll);
                    oblast_NPSSO.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    this.wsRekapitulace.Cells["D8"].PutValue("Původní");
                    this.wsRekapitulace.Cells["D9"].PutValue("rozpočet");
                    Range oblast_PUV = this.wsRekapitulace.Cells.CreateRange("D8", "D9");
                    oblast_PUV.ApplyStyle(hlavicka2, flagAll);
                    oblast_PUV.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                    this.wsRekapitulace.Cells["E8"].PutValue("Rozpočet");
                    this.wsRekapitulace.Cells["E9"].PutValue("po změnách");
                    Range oblast_ROZP = this.wsRekapitulace.Cells.CreateRange("E8", "E9");
                    oblast_ROZP.ApplyStyle(hlavicka2, flagAll);
                    oblast_ROZP.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                    this.wsRekapitulace.Cells["F8"].PutValue("Změnové");
                    this.wsRekapitulace.Cells["F9"].PutValue("listy");
                    Range oblast_ZMENA_LIST = this.wsRekapitulace.Cells.CreateRange("F8", "F9");
                    oblast_ZMENA_LIST.ApplyStyle(hlavicka2, flagAll);
                    oblast_ZMENA_LIST.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);



                    this.wsRekapitulace.Cells["G8"].PutValue("Změna");
                    this.wsRekapitulace.Cells["G9"].PutValue("ceny");
                    Range oblast_change_price = this.wsRekapitulace.Cells.CreateRange("G8", "G9");
                    oblast_change_price.ApplyStyle(hlavicka2, flagAll);
                    oblast_change_price.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                    this.wsRekapitulace.Cells["H8"].PutValue("Fakt. do konce");
                    this.wsRekapitulace.Cells["H9"].PutValue("min. období");
                    Range oblast_DO_KONCE = this.wsRekapitulace.Cells.CreateRange("H8", "H9");
                    oblast_DO_KONCE.ApplyStyle(hlavicka2, flagAll);
                    oblast_DO_KONCE.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                    this.wsRekapitulace.Cells["I8"].PutValue("Částka dle");
                    this.wsRekapitulace.Cells["I9"].PutValue("zjišťovacího prot.");
                    Range oblast_fakt = this.wsRekapitulace.Cells.CreateRange("I8", "I9");
                    oblast_fakt.ApplyStyle(hlavicka2, flagAll);
                    oblast_fakt.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                    this.wsRekapitulace.Cells["J8"].PutValue("Z toho");
                    this.wsRekapitulace.Cells["J9"].PutValue("způsobilé");
                    Range oblast_Z_toho_nak = this.wsRekapitulace.Cells.CreateRange("J8", "J9");
                    oblast_Z_toho_nak.ApplyStyle(hlavicka2, flagAll);
                    oblast_Z_toho_nak.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    this.wsRekapitulace.Cells["K8"].PutValue("Z toho");
                    this.wsRekapitulace.Cells["K9"].PutValue("nezpůsobilé");
                    Range oblast_Z_toho_zhot = this.wsRekapitulace.Cells.CreateRange("K8", "K9");
                    oblast_Z_toho_zhot.ApplyStyle(hlavicka2, flagAll);
                    oblast_Z_toho_zhot.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);



                    this.wsRekapitulace.Cells["L8"].PutValue("Celkem");
                    this.wsRekapitulace.Cells["L9"].PutValue("fakturováno");
                    Range oblast_CELKEM = this.wsRekapitulace.Cells.CreateRange("L8", "L9");
                    oblast_CELKEM.ApplyStyle(hlavicka2, flagAll);
                    oblast_CELKEM.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);



                    // Only M8 gets text; M9 stays empty but is framed together with M8.
                    this.wsRekapitulace.Cells["M8"].PutValue("Zbývá vyčerpat");
                    Range oblast_rozdil = this.wsRekapitulace.Cells.CreateRange("M8", "M9");
                    oblast_rozdil.ApplyStyle(hlavicka2, flagAll);
                    oblast_rozdil.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    this.wsRekapitulace.Cells["N8"].PutValue("Čerpání");
                    this.wsRekapitulace.Cells["N9"].PutValue("%");
                    Range oblast_CERP = this.wsRekapitulace.Cells.CreateRange("N8", "N9");
                    oblast_CERP.ApplyStyle(hlavicka2, flagAll);
                    oblast_CERP.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    // The retention caption and its frame exist only when TiskPozastavka is true,
                    // matching posledni_sloupec = O.
                    if (TiskPozastavka == true) { 
                    this.wsRekapitulace.Cells["O8"].PutValue("Celkem");
                    this.wsRekapitulace.Cells["O9"].PutValue("pozastávka");
                    Range oblast_rozdil_pozastavka = this.wsRekapitulace.Cells.CreateRange("O8", "O9");
                    oblast_rozdil_pozastavka.ApplyStyle(hlavicka2, flagAll);
                    oblast_rozdil_pozastavka.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);
                    }
                       

                    // Medium outer frame over the whole caption block, drawn after the thin inner
                    // frames so the block's outer edges end up medium.
                    this.wsRekapitulace.Cells.CreateRange("B8", (posledni_sloupec + "9")).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);

                }


                ArrayList list_nazvu_listu = new ArrayList();


                // The sheet name comes from the owner's znacka: longer than 31 characters it is
                // cut to 31, then trimmed, and inner spaces become underscores, since Excel limits
                // sheet names to 31 characters. Example: "SO 01 A" becomes "SO_01_A".
                DataRow majitel_row = dataSet.Tables[0].Rows[i];
                list_nazvu_listu.Add((int)majitel_row["kod"]);
                string Nazev_Listu = "nazev";
                if (majitel_row["znacka"].ToString().Length > 31) { Nazev_Listu = majitel_row["znacka"].ToString().Substring(0, 31).Trim().Replace(' ', '_'); }
                else { Nazev_Listu = majitel_row["znacka"].ToString().Trim().Replace(' ', '_'); }


                // A znacka that is empty or only spaces yields "List 1"; a second such owner then
                // goes through the uniqueness loop below.
                if (Nazev_Listu.Trim() == "") { Nazev_Listu = "List 1"; }

                // The result of KontrolaNazvuListu, not the name built above, is what the
                // uniqueness check and Worksheets.Add receive.
                Nazev_Listu = KontrolaNazvuListu(Nazev_Listu);


                // Adds underscores until the name is unique among the sheets of this run. When a
                // name is already 31 characters long, the underscore replaces a character inside the
                // name instead of being added at the end, so the length limit is still respected. Example: "ABC"
                // that is already taken becomes "ABC_", then "ABC__".
                bool nenasel = true;
                // uriznuti is how far from the end the next replaced character sits, and it only
                // grows. Example: a taken 31-character name ending in "AB" becomes one ending in
                // "A_"; if that is taken too, position 29 is replaced, so the name ends in "__".
                int uriznuti = 1;
                while (nenasel)
                {
                    if (cisloListuPoc.Contains(Nazev_Listu))
                    {
                        if (Nazev_Listu.Length == 31) { Nazev_Listu = Nazev_Listu.Remove(Nazev_Listu.Length - uriznuti, 1).Insert(Nazev_Listu.Length - uriznuti, "_"); uriznuti++; } else { Nazev_Listu = Nazev_Listu + "_"; }
                    }
                    else 
                    {
                        cisloListuPoc.Add(Nazev_Listu);
                        nenasel = false;
                    }
                }

                // Sheets are appended in owner order, so worksheet i + 1 belongs to owner i; later
                // code finds the sheet by that index and reads its Name to build cross-sheet
                // formulas.
                AsposeBook.Worksheets.Add(Nazev_Listu);
                this.AsposeBook.Worksheets[i + 1].Pictures.Add(0, 0, logoASPE);
                this.AsposeBook.Worksheets[i + 1].Pictures[0].Height = 16;
                this.AsposeBook.Worksheets[i + 1].Pictures[0].Width = 65;
                this.AsposeBook.Worksheets[i + 1].Cells[0, 1].PutValue(" Aspe");

                if (ZhotovitelVZahlavi == 1) { this.AsposeBook.Worksheets[i + 1].Cells["C1"].PutValue("Firma: " + dataSet.Tables["Firma"].Rows[0]["nazev"].ToString().Trim()); }
                else if (ZhotovitelVZahlavi == 2) { this.AsposeBook.Worksheets[i + 1].Cells["C1"].PutValue("Firma: " + dataSet.Tables["Zakazka"].Rows[0]["naz_provadi"].ToString().Trim()); }


                // From here the owner header mirrors the recap header cell by cell, so caption
                // rows and column letters match and recap formulas can point at the same
                // addresses.
                this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("A1", (posledni_sloupec + "1")).SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                // Only the report code here, without verzeASPE, unlike row 2 of the recap.
                this.AsposeBook.Worksheets[i + 1].Cells[1, 1].PutValue("6.5.2");


                if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["datum_cas"]) == true)
                {
                    if (TiskPozastavka == true) { 
                    this.AsposeBook.Worksheets[i + 1].Cells["N2"].PutValue("Datum:"); this.AsposeBook.Worksheets[i + 1].Cells["N2"].SetStyle(centerAlignment);
                    this.AsposeBook.Worksheets[i + 1].Cells["O2"].PutValue(System.DateTime.Now.ToShortDateString()); }
                    else  { 
                    this.AsposeBook.Worksheets[i + 1].Cells["M2"].PutValue("Datum:"); this.AsposeBook.Worksheets[i + 1].Cells["M2"].SetStyle(centerAlignment);
                    this.AsposeBook.Worksheets[i + 1].Cells["N2"].PutValue(System.DateTime.Now.ToShortDateString()); }
                }




                this.AsposeBook.Worksheets[i + 1].Cells["B3"].PutValue("Název");
                if (System.Convert.ToString(dataSet.Tables["Zakazka"].Rows[0]["nazev_dle_SOD"]).Trim() != String.Empty)
                {this.AsposeBook.Worksheets[i + 1].Cells["C3"].PutValue(System.Convert.ToString(dataSet.Tables["Zakazka"].Rows[0]["nazev_dle_SOD"]));}
                else {this.AsposeBook.Worksheets[i + 1].Cells["C3"].PutValue(dataSet.Tables["Zakazka"].Rows[0]["Nazev"]);}
                this.AsposeBook.Worksheets[i + 1].Cells["C3"].SetStyle(head1);

                this.AsposeBook.Worksheets[i + 1].Cells["D4"].PutValue("Rekapitulace");
                this.AsposeBook.Worksheets[i + 1].Cells["D4"].SetStyle(head4);
                this.AsposeBook.Worksheets[i + 1].Cells["I4"].PutValue("Celková rekapitulace zjišťovacích protokolů č. " + dataSet.Tables["Parametry"].Rows[0]["Obdobi_mesicDO"] + "/" + dataSet.Tables["Parametry"].Rows[0]["Obdobi_rokDO"]);
                this.AsposeBook.Worksheets[i + 1].Cells["I4"].SetStyle(head4);



                // Where the recap says the whole construction, each owner sheet names its owner as
                // znacka-nazev, read by name from Majitele with the same index i.
                this.AsposeBook.Worksheets[i + 1].Cells["D5"].PutValue(dataSet.Tables["Majitele"].Rows[i]["znacka"].ToString().Trim() + "-" + dataSet.Tables["Majitele"].Rows[i]["nazev"].ToString().Trim());
                this.AsposeBook.Worksheets[i + 1].Cells["D5"].SetStyle(head4);
                this.AsposeBook.Worksheets[i + 1].Cells["I5"].PutValue("Sledované období: " + dataSet.Tables["Parametry"].Rows[0]["Obdobi_mesic_textDO"] + " " + dataSet.Tables["Parametry"].Rows[0]["Obdobi_rokDO"]);


                this.AsposeBook.Worksheets[i + 1].Cells["E7"].PutValue("Soupis zjišťovacích protokolů");
                this.AsposeBook.Worksheets[i + 1].Cells["E7"].SetStyle(head5);
                this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("B7", (posledni_sloupec + "7")).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);


                this.AsposeBook.Worksheets[i + 1].Cells["B8"].PutValue("číslo");
                this.AsposeBook.Worksheets[i + 1].Cells["B9"].PutValue("PS, SO");
                Range oblast_PSSO_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("B8", "B9");
                oblast_PSSO_2.ApplyStyle(hlavicka2, flagAll);
                oblast_PSSO_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                this.AsposeBook.Worksheets[i + 1].Cells["C8"].PutValue("Název PS, SO");
                Range oblast_NPSSO_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("C8", "C9");
                oblast_NPSSO_2.ApplyStyle(hlavicka2, flagAll);
                oblast_NPSSO_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                this.AsposeBook.Worksheets[i + 1].Cells["D8"].PutValue("Původní");
                this.AsposeBook.Worksheets[i + 1].Cells["D9"].PutValue("rozpočet");
                Range oblast_PUV_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("D8", "D9");
                oblast_PUV_2.ApplyStyle(hlavicka2, flagAll);
                oblast_PUV_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                this.AsposeBook.Worksheets[i + 1].Cells["E8"].PutValue("Rozpočet");
                this.AsposeBook.Worksheets[i + 1].Cells["E9"].PutValue("po změnách");
                Range oblast_ROZP_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("E8", "E9");
                oblast_ROZP_2.ApplyStyle(hlavicka2, flagAll);
                oblast_ROZP_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                this.AsposeBook.Worksheets[i + 1].Cells["F8"].PutValue("Změnové");
                this.AsposeBook.Worksheets[i + 1].Cells["F9"].PutValue("listy");
                Range oblast_ZMENA_LIST_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("F8", "F9");
                oblast_ZMENA_LIST_2.ApplyStyle(hlavicka2, flagAll);
                oblast_ZMENA_LIST_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                this.AsposeBook.Worksheets[i + 1].Cells["G8"].PutValue("Změna");
                this.AsposeBook.Worksheets[i + 1].Cells["G9"].PutValue("ceny");
                Range oblast_change_price_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("G8", "G9");
                oblast_change_price_2.ApplyStyle(hlavicka2, flagAll);
                oblast_change_price_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                this.AsposeBook.Worksheets[i + 1].Cells["H8"].PutValue("Fakt. do konce");
                this.AsposeBook.Worksheets[i + 1].Cells["H9"].PutValue("min. období");
                Range oblast_DO_KONCE_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("H8", "H9");
                oblast_DO_KONCE_2.ApplyStyle(hlavicka2, flagAll);
                oblast_DO_KONCE_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                this.AsposeBook.Worksheets[i + 1].Cells["I8"].PutValue("Částka dle");
                this.AsposeBook.Worksheets[i + 1].Cells["I9"].PutValue("zjišťovacího prot.");
                Range oblast_fakt_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("I8", "I9");
                oblast_fakt_2.ApplyStyle(hlavicka2, flagAll);
                oblast_fakt_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                this.AsposeBook.Worksheets[i + 1].Cells["J8"].PutValue("Z toho");
                this.AsposeBook.Worksheets[i + 1].Cells["J9"].PutValue("způsobilé");
                Range oblast_Z_toho_nak_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("J8", "J9");
                oblast_Z_toho_nak_2.ApplyStyle(hlavicka2, flagAll);
                oblast_Z_toho_nak_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                this.AsposeBook.Worksheets[i + 1].Cells["K8"].PutValue("Z toho");
                this.AsposeBook.Worksheets[i + 1].Cells["K9"].PutValue("nezpúsobilé");
                Range oblast_Z_toho_zhot_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("K8", "K9");
                oblast_Z_toho_zhot_2.ApplyStyle(hlavicka2, flagAll);
                oblast_Z_toho_zhot_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);



                this.AsposeBook.Worksheets[i + 1].Cells["L8"].PutValue("Celkem");
                this.AsposeBook.Worksheets[i + 1].Cells["L9"].PutValue("fakturováno");
                Range oblast_CELKEM_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("L8", "L9");
                oblast_CELKEM_2.ApplyStyle(hlavicka2, flagAll);
                oblast_CELKEM_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);



                this.AsposeBook.Worksheets[i + 1].Cells["M8"].PutValue("Zbývá vyčerpat");
                Range oblast_rozdil_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("M8", "M9");
                oblast_rozdil_2.ApplyStyle(hlavicka2, flagAll);
                oblast_rozdil_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                this.AsposeBook.Worksheets[i + 1].Cells["N8"].PutValue("Čerpání");
                this.AsposeBook.Worksheets[i + 1].Cells["N9"].PutValue("%");
                Range oblast_CERP_2 = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("N8", "N9");
                oblast_CERP_2.ApplyStyle(hlavicka2, flagAll);
                oblast_CERP_2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                if (TiskPozastavka == true) { 
                this.AsposeBook.Worksheets[i + 1].Cells["O8"].PutValue("Celkem");
                this.AsposeBook.Worksheets[i + 1].Cells["O9"].PutValue("pozastávka");
                Range oblast_pozastavka = this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("O8", "O9");
                oblast_pozastavka.ApplyStyle(hlavicka2, flagAll);
                oblast_pozastavka.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);
                }
                this.AsposeBook.Worksheets[i + 1].Cells.CreateRange("B8", (posledni_sloupec + "9")).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);

            }

            // State for the single pass over table 2: roz_pozn and roz_pozn_n hold the trimmed CPD
            // code and name of the group being written, used for the change test and for the
            // subtotal caption.
            string roz_pozn = string.Empty;
            string roz_pozn_n = string.Empty;
            // Next row to write, in 1-based Excel numbering. It starts at 10, just below the
            // caption rows, and is shared by all sheets, so a given item or subtotal sits on the
            // same row everywhere.
            int rozp_index_rad = 10;
            // First item row of the current group. The starting value 10 also marks that no group
            // is open yet: the first group header takes row 10 and sets this to 11, so later
            // groups never see 10 here.
            int zacatek_roz_pozn = 10;
            // First owner's eligible values, captured later in the overview loop and printed on
            // the activity row.
            decimal akt_zaklad0 = 0;
            decimal akt_zaklad1 = 0;

            // Position of the current item in table 2; the same position is read from each owner's
            // own table, so those tables must list the items in the same order and have at least
            // as many rows.
            int index_radku_puv = 0;
            // Groups form only from consecutive equal CPD values, so table 2 must already be
            // ordered by CPD; a CPD that reappears later opens a second group with its own header
            // and subtotal.
            foreach (DataRow row in dataSet.Tables[2].Rows)
            {

                // A first row whose CPD is not blank differs from the empty starting value and
                // opens the first group.
                if (roz_pozn != row["CPD"].ToString().Trim())
                    {

                        // Closes the previous group before opening the new one. Example: header on
                        // row 10, items on rows 11 to 13, and the fourth item has a new CPD:
                        // rozp_index_rad is 14, so row 14 gets the subtotal over rows 11 to 13 and
                        // the new header goes to row 15.
                        if (zacatek_roz_pozn != 10)
                        {
                            for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                            {
                                // GroupRows takes zero-based indexes, so zacatek_roz_pozn - 1 and
                                // rozp_index_rad - 2 are the 1-based rows zacatek_roz_pozn to
                                // rozp_index_rad - 1: the group's item rows, leaving header and
                                // subtotal outside the outline.
                                AsposeBook.Worksheets[i + 1].Cells.GroupRows(zacatek_roz_pozn - 1, rozp_index_rad - 2);
                                AsposeBook.Worksheets[i + 1].Cells["C" + rozp_index_rad].PutValue("Celkem " + roz_pozn_n);
                                AsposeBook.Worksheets[i + 1].Cells["C" + rozp_index_rad].SetStyle(head3);
                                // D, E, F, H, I, J, K and O are summed over the group's item rows;
                                // G, L, M and N are recomputed on the subtotal row from its own
                                // sums, so the ratio in N is total invoiced over total current
                                // budget, not a sum of item ratios.
                                AsposeBook.Worksheets[i + 1].Cells["D" + rozp_index_rad].Formula = "= SUM(D" + zacatek_roz_pozn + ":D" + (rozp_index_rad - 1) + ")";
                                AsposeBook.Worksheets[i + 1].Cells["D" + rozp_index_rad].SetStyle(STYLE_format_1);
                                AsposeBook.Worksheets[i + 1].Cells["E" + rozp_index_rad].Formula = "= SUM(E" + zacatek_roz_pozn + ":E" + (rozp_index_rad - 1) + ")";
                                AsposeBook.Worksheets[i + 1].Cells["E" + rozp_index_rad].SetStyle(STYLE_format_1);
                                AsposeBook.Worksheets[i + 1].Cells["F" + rozp_index_rad].Formula = "= SUM(F" + zacatek_roz_pozn + ":F" + (rozp_index_rad - 1) + ")";
                                AsposeBook.Worksheets[i + 1].Cells["F" + rozp_index_rad].SetStyle(STYLE_format_1);
                                // Price change is current budget minus original budget.
                                AsposeBook.Worksheets[i + 1].Cells["G" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-D" + rozp_index_rad;
                                AsposeBook.Worksheets[i + 1].Cells["G" + rozp_index_rad].SetStyle(STYLE_format_1);

                                AsposeBook.Worksheets[i + 1].Cells["H" + rozp_index_rad].Formula = "= SUM(H" + zacatek_roz_pozn + ":H" + (rozp_index_rad - 1) + ")";
                                AsposeBook.Worksheets[i + 1].Cells["H" + rozp_index_rad].SetStyle(STYLE_format_0);
                                AsposeBook.Worksheets[i + 1].Cells["I" + rozp_index_rad].Formula = "= SUM(I" + zacatek_roz_pozn + ":I" + (rozp_index_rad - 1) + ")";
                                AsposeBook.Worksheets[i + 1].Cells["I" + rozp_index_rad].SetStyle(STYLE_format_0);
                                AsposeBook.Worksheets[i + 1].Cells["J" + rozp_index_rad].Formula = "= SUM(J" + zacatek_roz_pozn + ":J" + (rozp_index_rad - 1) + ")";
                                AsposeBook.Worksheets[i + 1].Cells["J" + rozp_index_rad].SetStyle(STYLE_format_0);

                                AsposeBook.Worksheets[i + 1].Cells["K" + rozp_index_rad].Formula = "= SUM(K" + zacatek_roz_pozn + ":K" + (rozp_index_rad - 1) + ")";
                                AsposeBook.Worksheets[i + 1].Cells["K" + rozp_index_rad].SetStyle(STYLE_format_0);

                                // L adds the amount invoiced up to the previous period and the
                                // current protocol amount, M is current budget minus L, and N
                                // divides L by E, returning 0 when E is 0 instead of a division
                                // error.
                                AsposeBook.Worksheets[i + 1].Cells["L" + rozp_index_rad].Formula = "=H" + rozp_index_rad + "+I" + rozp_index_rad;
                                AsposeBook.Worksheets[i + 1].Cells["L" + rozp_index_rad].SetStyle(STYLE_format_0);
                                AsposeBook.Worksheets[i + 1].Cells["M" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-L" + rozp_index_rad;
                                AsposeBook.Worksheets[i + 1].Cells["M" + rozp_index_rad].SetStyle(STYLE_format_1);
                                AsposeBook.Worksheets[i + 1].Cells["N" + rozp_index_rad].Formula = "=IF(E" + rozp_index_rad + "=0,0,(SUM(L" + rozp_index_rad + ")/E" + rozp_index_rad + "))";
                                AsposeBook.Worksheets[i + 1].Cells["N" + rozp_index_rad].SetStyle(STYLE_CPV);
                                if (TiskPozastavka == true) { 
                                AsposeBook.Worksheets[i + 1].Cells["O" + rozp_index_rad].Formula ="= SUM(O" + zacatek_roz_pozn + ":O" + (rozp_index_rad - 1) + ")";
                                AsposeBook.Worksheets[i + 1].Cells["O" + rozp_index_rad].SetStyle(STYLE_format_0); }


                                // Medium frame across the subtotal row from B to the last column.
                                AsposeBook.Worksheets[i + 1].Cells.CreateRange("B" + rozp_index_rad, posledni_sloupec + rozp_index_rad).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);


                                // The recap subtotal is written once, with owner 0, on the same
                                // row; its SUMs run over the recap's own item rows, which hold the
                                // cross-sheet formulas.
                                if (i == 0) {    wsRekapitulace.Cells.GroupRows(zacatek_roz_pozn - 1, rozp_index_rad - 2);
                                    wsRekapitulace.Cells["C" + rozp_index_rad].PutValue("Celkem " + roz_pozn_n);
                                    wsRekapitulace.Cells["C" + rozp_index_rad].SetStyle(head3);
                                    wsRekapitulace.Cells["D" + rozp_index_rad].Formula = "= SUM(D" + zacatek_roz_pozn + ":D" + (rozp_index_rad - 1) + ")";
                                    wsRekapitulace.Cells["D" + rozp_index_rad].SetStyle(STYLE_format_1);
                                    wsRekapitulace.Cells["E" + rozp_index_rad].Formula = "= SUM(E" + zacatek_roz_pozn + ":E" + (rozp_index_rad - 1) + ")";
                                    wsRekapitulace.Cells["E" + rozp_index_rad].SetStyle(STYLE_format_1);
                                    wsRekapitulace.Cells["F" + rozp_index_rad].Formula = "= SUM(F" + zacatek_roz_pozn + ":F" + (rozp_index_rad - 1) + ")";
                                    wsRekapitulace.Cells["F" + rozp_index_rad].SetStyle(STYLE_format_1);
                                    wsRekapitulace.Cells["G" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-D" + rozp_index_rad;
                                    wsRekapitulace.Cells["G" + rozp_index_rad].SetStyle(STYLE_format_1);

                                    wsRekapitulace.Cells["H" + rozp_index_rad].Formula = "= SUM(H" + zacatek_roz_pozn + ":H" + (rozp_index_rad - 1) + ")";
                                    wsRekapitulace.Cells["H" + rozp_index_rad].SetStyle(STYLE_format_0);
                                    wsRekapitulace.Cells["I" + rozp_index_rad].Formula = "= SUM(I" + zacatek_roz_pozn + ":I" + (rozp_index_rad - 1) + ")";
                                    wsRekapitulace.Cells["I" + rozp_index_rad].SetStyle(STYLE_format_0);
                                    wsRekapitulace.Cells["J" + rozp_index_rad].Formula = "= SUM(J" + zacatek_roz_pozn + ":J" + (rozp_index_rad - 1) + ")";
                                    wsRekapitulace.Cells["J" + rozp_index_rad].SetStyle(STYLE_format_0);
                                    wsRekapitulace.Cells["K" + rozp_index_rad].Formula = "= SUM(K" + zacatek_roz_pozn + ":K" + (rozp_index_rad - 1) + ")";
                                    wsRekapitulace.Cells["K" + rozp_index_rad].SetStyle(STYLE_format_0);

                                    wsRekapitulace.Cells["L" + rozp_index_rad].Formula = "=H" + rozp_index_rad + "+I" + rozp_index_rad;
                                    wsRekapitulace.Cells["L" + rozp_index_rad].SetStyle(STYLE_format_0);
                                    wsRekapitulace.Cells["M" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-L" + rozp_index_rad;
                                    wsRekapitulace.Cells["M" + rozp_index_rad].SetStyle(STYLE_format_1);
                                    wsRekapitulace.Cells["N" + rozp_index_rad].Formula = "=IF(E" + rozp_index_rad + "=0,0,(SUM(L" + rozp_index_rad + ")/E" + rozp_index_rad + "))";
                                    wsRekapitulace.Cells["N" + rozp_index_rad].SetStyle(STYLE_CPV);
                                    if (TiskPozastavka == true) { 
                                    wsRekapitulace.Cells["O" + rozp_index_rad].Formula ="= SUM(O" + zacatek_roz_pozn + ":O" + (rozp_index_rad - 1) + ")";
                                    wsRekapitulace.Cells["O" + rozp_index_rad].SetStyle(STYLE_format_0); }


                                     wsRekapitulace.Cells.CreateRange("B" + rozp_index_rad, posledni_sloupec + rozp_index_rad).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                                }

                            }
                            // Moves past the subtotal row just written, so the new header lands on
                            // the next row.
                            rozp_index_rad++;
                        }

                        // Writes the group header "CPD CPDNazev" into B on the recap and on every
                        // owner sheet, with a medium frame across the row.
                        for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                        {
                            if (i == 0) { 
                            wsRekapitulace.Cells["B" + rozp_index_rad].PutValue(row["CPD"].ToString().Trim() + " " + row["CPDNazev"].ToString().Trim());
                            wsRekapitulace.Cells["B" + rozp_index_rad].SetStyle(head3b);
                            wsRekapitulace.Cells.CreateRange("B" + rozp_index_rad, posledni_sloupec + rozp_index_rad).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                            zacatek_roz_pozn = rozp_index_rad;
                            }
                            
                            AsposeBook.Worksheets[i + 1].Cells["B" + rozp_index_rad].PutValue(row["CPD"].ToString().Trim() + " " + row["CPDNazev"].ToString().Trim());
                            AsposeBook.Worksheets[i + 1].Cells["B" + rozp_index_rad].SetStyle(head3b);
                            AsposeBook.Worksheets[i + 1].Cells.CreateRange("B" + rozp_index_rad, posledni_sloupec + rozp_index_rad).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                         

                        }

                        // Remembers the new group and moves past its header, so the first item row
                        // becomes the group's first data row; the zacatek_roz_pozn set inside the
                        // loop above is replaced here.
                        roz_pozn = row["CPD"].ToString().Trim();
                        roz_pozn_n = row["CPDNazev"].ToString().Trim();
                        rozp_index_rad++;
                        zacatek_roz_pozn = rozp_index_rad;
                    }

                    // Writes the current item on every owner sheet from that owner's own table,
                    // and builds the recap row from references to those sheets; both use row
                    // rozp_index_rad.
                    for (int i = 0; i < dataSet.Tables["Majitele"].Rows.Count; i++)
                    {

                        DataRow drw_majitel = dataSet.Tables[0].Rows[i];
                        // The owner's table is found by its kod used as a table name, and its row
                        // by the item's position in table 2; a missing table or a shorter one
                        // makes this line throw.
                        DataRow drw_already = dataSet.Tables[drw_majitel["kod"].ToString().Trim()].Rows[index_radku_puv];

                        // Code and name reach the recap only through owner 0; they are written
                        // again with a style in the recap block below.
                        if (i == 0)
                            { wsRekapitulace.Cells["B" + rozp_index_rad].PutValue(row["znacka"].ToString().Trim());
                            wsRekapitulace.Cells["C" + rozp_index_rad].PutValue(row["nazev"].ToString().Trim());
                        }


                        AsposeBook.Worksheets[i + 1].Cells["B" + rozp_index_rad].PutValue(row["znacka"].ToString().Trim());
                        AsposeBook.Worksheets[i + 1].Cells["B" + rozp_index_rad].SetStyle(sloupecDodavatel);
                        AsposeBook.Worksheets[i + 1].Cells["C" + rozp_index_rad].PutValue(row["nazev"].ToString().Trim());
                        AsposeBook.Worksheets[i + 1].Cells["C" + rozp_index_rad].SetStyle(sloupecDodavatel);
                        // Values are written only when both puv_cena and akt_cena are present;
                        // otherwise this owner's sheet shows just code and name for the item, and
                        // its value cells stay empty, which the recap references and the SUMs
                        // count as 0.
                        if ((drw_already["puv_cena"] != System.DBNull.Value) && (drw_already["akt_cena"] != System.DBNull.Value))
                        {
                            AsposeBook.Worksheets[i + 1].Cells["D" + rozp_index_rad].PutValue(GlobalObj.VratJakoDecimalIDBnull(drw_already["puv_cena"]));
                            AsposeBook.Worksheets[i + 1].Cells["D" + rozp_index_rad].SetStyle(STYLE_format_1);

                            AsposeBook.Worksheets[i + 1].Cells["E" + rozp_index_rad].PutValue(GlobalObj.VratJakoDecimalIDBnull(drw_already["akt_cena"]));
                            AsposeBook.Worksheets[i + 1].Cells["E" + rozp_index_rad].SetStyle(STYLE_format_1);
                            AsposeBook.Worksheets[i + 1].Cells["F" + rozp_index_rad].PutValue(GlobalObj.VratJakoDecimalIDBnull(drw_already["cena_dodatek"]));
                            AsposeBook.Worksheets[i + 1].Cells["F" + rozp_index_rad].SetStyle(STYLE_format_1);
                            // G on an item row is a formula, not data: current minus original
                            // budget.
                            AsposeBook.Worksheets[i + 1].Cells["G" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-D" + rozp_index_rad;
                            AsposeBook.Worksheets[i + 1].Cells["G" + rozp_index_rad].SetStyle(STYLE_format_1);

                            AsposeBook.Worksheets[i + 1].Cells["H" + rozp_index_rad].PutValue(GlobalObj.VratJakoDecimalIDBnull(drw_already["zaklad_do"]));
                            AsposeBook.Worksheets[i + 1].Cells["H" + rozp_index_rad].SetStyle(STYLE_format_0);
                            AsposeBook.Worksheets[i + 1].Cells["I" + rozp_index_rad].PutValue(GlobalObj.VratJakoDecimalIDBnull(drw_already["zaklad_akt"]));
                            AsposeBook.Worksheets[i + 1].Cells["I" + rozp_index_rad].SetStyle(STYLE_format_0);
                            // J and K get values only when Zakazka.cerp_zapocitatelne holds a bool
                            // that is true; a database null or any non-bool value counts as false,
                            // and the two cells then stay empty but still receive borders and
                            // format.
                            bool cerp_zap = false;
                            if (dataSet.Tables["Zakazka"].Rows[0]["cerp_zapocitatelne"] is bool)
                            {
                                cerp_zap = Convert.ToBoolean(dataSet.Tables["Zakazka"].Rows[0]["cerp_zapocitatelne"]);
                            }
                            else { cerp_zap = false; }

                            if (cerp_zap == true)
                            {
                                AsposeBook.Worksheets[i + 1].Cells["J" + rozp_index_rad].PutValue(GlobalObj.VratJakoDecimalIDBnull(drw_already["zaklad_zapocitatelne"]));
                                AsposeBook.Worksheets[i + 1].Cells["K" + rozp_index_rad].PutValue(GlobalObj.VratJakoDecimalIDBnull(drw_already["zaklad_nezapocitatelne"]));
                            }
                            AsposeBook.Worksheets[i + 1].Cells["J" + rozp_index_rad].SetStyle(STYLE_format_0);
                            AsposeBook.Worksheets[i + 1].Cells["K" + rozp_index_rad].SetStyle(STYLE_format_0);
                            // L, M and N use the same formulas as on subtotal rows, so they stay
                            // consistent with the values written on this row.
                            AsposeBook.Worksheets[i + 1].Cells["L" + rozp_index_rad].Formula = "=H" + rozp_index_rad + "+I" + rozp_index_rad;
                            AsposeBook.Worksheets[i + 1].Cells["L" + rozp_index_rad].SetStyle(STYLE_format_1);
                            AsposeBook.Worksheets[i + 1].Cells["M" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-L" + rozp_index_rad;
                            AsposeBook.Worksheets[i + 1].Cells["M" + rozp_index_rad].SetStyle(STYLE_format_1);
                            AsposeBook.Worksheets[i + 1].Cells["N" + rozp_index_rad].Formula = "=IF(E" + rozp_index_rad + "=0,0,(SUM(L" + rozp_index_rad + ")/E" + rozp_index_rad + "))";
                            AsposeBook.Worksheets[i + 1].Cells["N" + rozp_index_rad].SetStyle(STYLE_CPV);

                            // Retention amount per owner and item, only when TiskPozastavka is
                            // true.
                            if (TiskPozastavka == true) { 
                            AsposeBook.Worksheets[i + 1].Cells["O" + rozp_index_rad].PutValue(GlobalObj.VratJakoDecimalIDBnull(drw_already["pozastavka"]));
                            AsposeBook.Worksheets[i + 1].Cells["O" + rozp_index_rad].SetStyle(STYLE_format_0); }
                        }

                        // Recap item row: B and C get the bordered style here, and each value
                        // column is a formula over the owner sheets rather than a stored value, so
                        // editing an owner sheet updates the recap.
                        if (i == 0)
                        {

                            wsRekapitulace.Cells["B" + rozp_index_rad].PutValue(row["znacka"].ToString().Trim());
                            wsRekapitulace.Cells["B" + rozp_index_rad].SetStyle(sloupecDodavatel);
                            wsRekapitulace.Cells["C" + rozp_index_rad].PutValue(row["nazev"].ToString().Trim());
                            wsRekapitulace.Cells["C" + rozp_index_rad].SetStyle(sloupecDodavatel);

                            // Owner 0 starts the recap formula with "='Sheet'!Xn", and each later
                            // owner appends "+'Sheet'!Xn". The recap cell ends up as the sum of that
                            // cell across all owner sheets. L, M and N are computed from the
                            // recap's own columns and are never extended.
                            wsRekapitulace.Cells["D" + rozp_index_rad].Formula = "='" + AsposeBook.Worksheets[i + 1].Name + "'!D" + rozp_index_rad;
                            wsRekapitulace.Cells["D" + rozp_index_rad].SetStyle(STYLE_format_1);
                            wsRekapitulace.Cells["E" + rozp_index_rad].Formula = "='" + AsposeBook.Worksheets[i + 1].Name + "'!E" + rozp_index_rad;
                            wsRekapitulace.Cells["E" + rozp_index_rad].SetStyle(STYLE_format_1);
                            wsRekapitulace.Cells["F" + rozp_index_rad].Formula = "='" + AsposeBook.Worksheets[i + 1].Name + "'!F" + rozp_index_rad;
                            wsRekapitulace.Cells["F" + rozp_index_rad].SetStyle(STYLE_format_1);
                            wsRekapitulace.Cells["G" + rozp_index_rad].Formula = "='" + AsposeBook.Worksheets[i + 1].Name + "'!G" + rozp_index_rad;
                            wsRekapitulace.Cells["G" + rozp_index_rad].SetStyle(STYLE_format_1);

                            wsRekapitulace.Cells["H" + rozp_index_rad].Formula = "='" + AsposeBook.Worksheets[i + 1].Name + "'!H" + rozp_index_rad;
                            wsRekapitulace.Cells["H" + rozp_index_rad].SetStyle(STYLE_format_0);
                            wsRekapitulace.Cells["I" + rozp_index_rad].Formula = "='" + AsposeBook.Worksheets[i + 1].Name + "'!I" + rozp_index_rad;
                            wsRekapitulace.Cells["I" + rozp_index_rad].SetStyle(STYLE_format_0);
                            wsRekapitulace.Cells["J" + rozp_index_rad].Formula = "='" + AsposeBook.Worksheets[i + 1].Name + "'!J" + rozp_index_rad;
                            wsRekapitulace.Cells["J" + rozp_index_rad].SetStyle(STYLE_format_0);
                            wsRekapitulace.Cells["K" + rozp_index_rad].Formula = "='" + AsposeBook.Worksheets[i + 1].Name + "'!K" + rozp_index_rad;
                            wsRekapitulace.Cells["K" + rozp_index_rad].SetStyle(STYLE_format_0);

                            wsRekapitulace.Cells["L" + rozp_index_rad].Formula = "=H" + rozp_index_rad + "+I" + rozp_index_rad;
                            wsRekapitulace.Cells["L" + rozp_index_rad].SetStyle(STYLE_format_0);
                            wsRekapitulace.Cells["M" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-L" + rozp_index_rad;
                            wsRekapitulace.Cells["M" + rozp_index_rad].SetStyle(STYLE_format_1);
                            wsRekapitulace.Cells["N" + rozp_index_rad].Formula = "=IF(E" + rozp_index_rad + "=0,0,(SUM(L" + rozp_index_rad + ")/E" + rozp_index_rad + "))";
                            wsRekapitulace.Cells["N" + rozp_index_rad].SetStyle(STYLE_CPV);
                            if (TiskPozastavka == true) { 
                            wsRekapitulace.Cells["O" + rozp_index_rad].Formula = "='" + AsposeBook.Worksheets[i + 1].Name + "'!O" + rozp_index_rad;
                            wsRekapitulace.Cells["O" + rozp_index_rad].SetStyle(STYLE_format_0); }
                        }
                        
                        else
                        {

                            // For owners after the first, the formula already stored is read back
                            // and one more sheet reference is appended. Example with owner sheets
                            // A and B on row 12: D becomes ='A'!D12+'B'!D12.
                            wsRekapitulace.Cells["D" + rozp_index_rad].Formula = wsRekapitulace.Cells["D" + rozp_index_rad].Formula + "+'" + AsposeBook.Worksheets[i + 1].Name + "'!D" + rozp_index_rad;
                            wsRekapitulace.Cells["E" + rozp_index_rad].Formula = wsRekapitulace.Cells["E" + rozp_index_rad].Formula + "+'" + AsposeBook.Worksheets[i + 1].Name + "'!E" + rozp_index_rad;
                            wsRekapitulace.Cells["F" + rozp_index_rad].Formula = wsRekapitulace.Cells["F" + rozp_index_rad].Formula + "+'" + AsposeBook.Worksheets[i + 1].Name + "'!F" + rozp_index_rad;
                            wsRekapitulace.Cells["G" + rozp_index_rad].Formula = wsRekapitulace.Cells["G" + rozp_index_rad].Formula + "+'" + AsposeBook.Worksheets[i + 1].Name + "'!G" + rozp_index_rad;

                            wsRekapitulace.Cells["H" + rozp_index_rad].Formula = wsRekapitulace.Cells["H" + rozp_index_rad].Formula + "+'" + AsposeBook.Worksheets[i + 1].Name + "'!H" + rozp_index_rad;
                            wsRekapitulace.Cells["I" + rozp_index_rad].Formula = wsRekapitulace.Cells["I" + rozp_index_rad].Formula + "+'" + AsposeBook.Worksheets[i + 1].Name + "'!I" + rozp_index_rad;
                            wsRekapitulace.Cells["J" + rozp_index_rad].Formula = wsRekapitulace.Cells["J" + rozp_index_rad].Formula + "+'" + AsposeBook.Worksheets[i + 1].Name + "'!J" + rozp_index_rad;
                            wsRekapitulace.Cells["K" + rozp_index_rad].Formula = wsRekapitulace.Cells["K" + rozp_index_rad].Formula + "+'" + AsposeBook.Worksheets[i + 1].Name + "'!K" + rozp_index_rad;

                        }



                    }
                    // Both counters advance together after every item: the sheet row and the
                    // position into the owner tables.
                    rozp_index_rad++;			
                    index_radku_puv++;

            }

            // Closes the last group, which no CPD change ends, with the same subtotal row as
            // inside the loop, on every owner sheet and, through i == 0, on the recap.
            for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
            {
                AsposeBook.Worksheets[i + 1].Cells.GroupRows(zacatek_roz_pozn - 1, rozp_index_rad - 2);
                AsposeBook.Worksheets[i + 1].Cells["C" + rozp_index_rad].PutValue("Celkem " + roz_pozn_n);
                AsposeBook.Worksheets[i + 1].Cells["C" + rozp_index_rad].SetStyle(head3);
                AsposeBook.Worksheets[i + 1].Cells["D" + rozp_index_rad].Formula = "= SUM(D" + zacatek_roz_pozn + ":D" + (rozp_index_rad - 1) + ")";
                AsposeBook.Worksheets[i + 1].Cells["D" + rozp_index_rad].SetStyle(STYLE_format_1);
                AsposeBook.Worksheets[i + 1].Cells["E" + rozp_index_rad].Formula = "= SUM(E" + zacatek_roz_pozn + ":E" + (rozp_index_rad - 1) + ")";
                AsposeBook.Worksheets[i + 1].Cells["E" + rozp_index_rad].SetStyle(STYLE_format_1);
                AsposeBook.Worksheets[i + 1].Cells["F" + rozp_index_rad].Formula = "= SUM(F" + zacatek_roz_pozn + ":F" + (rozp_index_rad - 1) + ")";
                AsposeBook.Worksheets[i + 1].Cells["F" + rozp_index_rad].SetStyle(STYLE_format_1);
                AsposeBook.Worksheets[i + 1].Cells["G" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-D" + rozp_index_rad;
                AsposeBook.Worksheets[i + 1].Cells["G" + rozp_index_rad].SetStyle(STYLE_format_1);

                AsposeBook.Worksheets[i + 1].Cells["H" + rozp_index_rad].Formula = "= SUM(H" + zacatek_roz_pozn + ":H" + (rozp_index_rad - 1) + ")";
                AsposeBook.Worksheets[i + 1].Cells["H" + rozp_index_rad].SetStyle(STYLE_format_0);                
                AsposeBook.Worksheets[i + 1].Cells["I" + rozp_index_rad].Formula = "= SUM(I" + zacatek_roz_pozn + ":I" + (rozp_index_rad - 1) + ")";
                AsposeBook.Worksheets[i + 1].Cells["I" + rozp_index_rad].SetStyle(STYLE_format_0);
                AsposeBook.Worksheets[i + 1].Cells["J" + rozp_index_rad].Formula = "= SUM(J" + zacatek_roz_pozn + ":J" + (rozp_index_rad - 1) + ")";
                AsposeBook.Worksheets[i + 1].Cells["J" + rozp_index_rad].SetStyle(STYLE_format_0);
                AsposeBook.Worksheets[i + 1].Cells["K" + rozp_index_rad].Formula = "= SUM(K" + zacatek_roz_pozn + ":K" + (rozp_index_rad - 1) + ")";
                AsposeBook.Worksheets[i + 1].Cells["K" + rozp_index_rad].SetStyle(STYLE_format_0);

                AsposeBook.Worksheets[i + 1].Cells["L" + rozp_index_rad].Formula = "=H" + rozp_index_rad + "+I" + rozp_index_rad;
                AsposeBook.Worksheets[i + 1].Cells["L" + rozp_index_rad].SetStyle(STYLE_format_0);
                AsposeBook.Worksheets[i + 1].Cells["M" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-L" + rozp_index_rad;
                AsposeBook.Worksheets[i + 1].Cells["M" + rozp_index_rad].SetStyle(STYLE_format_1);
                AsposeBook.Worksheets[i + 1].Cells["N" + rozp_index_rad].Formula = "=IF(E" + rozp_index_rad + "=0,0,(SUM(L" + rozp_index_rad + ")/E" + rozp_index_rad + "))";
                AsposeBook.Worksheets[i + 1].Cells["N" + rozp_index_rad].SetStyle(STYLE_CPV);
                if (TiskPozastavka == true) { 
                AsposeBook.Worksheets[i + 1].Cells["O" + rozp_index_rad].Formula ="= SUM(O" + zacatek_roz_pozn + ":O" + (rozp_index_rad - 1) + ")";
                AsposeBook.Worksheets[i + 1].Cells["O" + rozp_index_rad].SetStyle(STYLE_format_0); }
                AsposeBook.Worksheets[i + 1].Cells.CreateRange("B" + rozp_index_rad, posledni_sloupec + rozp_index_rad).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                // After the last subtotal, a medium frame is drawn around the whole body from B10
                // to the last column and the final subtotal row.
                AsposeBook.Worksheets[i + 1].Cells.CreateRange("B10", posledni_sloupec + rozp_index_rad).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);

                if (i == 0)
                {
                    wsRekapitulace.Cells.GroupRows(zacatek_roz_pozn - 1, rozp_index_rad - 2);
                    wsRekapitulace.Cells["C" + rozp_index_rad].PutValue("Celkem " + roz_pozn_n);
                    wsRekapitulace.Cells["C" + rozp_index_rad].SetStyle(head3);
                    wsRekapitulace.Cells["D" + rozp_index_rad].Formula = "= SUM(D" + zacatek_roz_pozn + ":D" + (rozp_index_rad - 1) + ")";
                    wsRekapitulace.Cells["D" + rozp_index_rad].SetStyle(STYLE_format_1);
                    wsRekapitulace.Cells["E" + rozp_index_rad].Formula = "= SUM(E" + zacatek_roz_pozn + ":E" + (rozp_index_rad - 1) + ")";
                    wsRekapitulace.Cells["E" + rozp_index_rad].SetStyle(STYLE_format_1);
                    wsRekapitulace.Cells["F" + rozp_index_rad].Formula = "= SUM(F" + zacatek_roz_pozn + ":F" + (rozp_index_rad - 1) + ")";
                    wsRekapitulace.Cells["F" + rozp_index_rad].SetStyle(STYLE_format_1);
                    wsRekapitulace.Cells["G" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-D" + rozp_index_rad;
                    wsRekapitulace.Cells["G" + rozp_index_rad].SetStyle(STYLE_format_1);

                    wsRekapitulace.Cells["H" + rozp_index_rad].Formula = "= SUM(H" + zacatek_roz_pozn + ":H" + (rozp_index_rad - 1) + ")";
                    wsRekapitulace.Cells["H" + rozp_index_rad].SetStyle(STYLE_format_0);
                    wsRekapitulace.Cells["I" + rozp_index_rad].Formula = "= SUM(I" + zacatek_roz_pozn + ":I" + (rozp_index_rad - 1) + ")";
                    wsRekapitulace.Cells["I" + rozp_index_rad].SetStyle(STYLE_format_0);
                    wsRekapitulace.Cells["J" + rozp_index_rad].Formula = "= SUM(J" + zacatek_roz_pozn + ":J" + (rozp_index_rad - 1) + ")";
                    wsRekapitulace.Cells["J" + rozp_index_rad].SetStyle(STYLE_format_0);
                    wsRekapitulace.Cells["K" + rozp_index_rad].Formula = "= SUM(K" + zacatek_roz_pozn + ":K" + (rozp_index_rad - 1) + ")";
                    wsRekapitulace.Cells["K" + rozp_index_rad].SetStyle(STYLE_format_0);

                    wsRekapitulace.Cells["L" + rozp_index_rad].Formula = "=H" + rozp_index_rad + "+I" + rozp_index_rad;
                    wsRekapitulace.Cells["L" + rozp_index_rad].SetStyle(STYLE_format_0);
                    wsRekapitulace.Cells["M" + rozp_index_rad].Formula = "=E" + rozp_index_rad + "-L" + rozp_index_rad;
                    wsRekapitulace.Cells["M" + rozp_index_rad].SetStyle(STYLE_format_1);
                    wsRekapitulace.Cells["N" + rozp_index_rad].Formula = "=IF(E" + rozp_index_rad + "=0,0,(SUM(L" + rozp_index_rad + ")/E" + rozp_index_rad + "))";
                    wsRekapitulace.Cells["N" + rozp_index_rad].SetStyle(STYLE_CPV);
                    if (TiskPozastavka == true) { 
                    wsRekapitulace.Cells["O" + rozp_index_rad].Formula ="= SUM(O" + zacatek_roz_pozn + ":O" + (rozp_index_rad - 1) + ")";
                    wsRekapitulace.Cells["O" + rozp_index_rad].SetStyle(STYLE_format_0); }

                    wsRekapitulace.Cells.CreateRange("B" + rozp_index_rad, posledni_sloupec + rozp_index_rad).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                    wsRekapitulace.Cells.CreateRange("B10", posledni_sloupec + rozp_index_rad).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);

                }

            }

            // Afterwards rozp_index_rad is two rows past the final subtotal, leaving one blank
            // row; the grand totals are written on that row.
            rozp_index_rad++; //Celkem
            rozp_index_rad++; //Prazdne






            // The overview sheet is built only when Parametry.Prehled is true; the explicit bool
            // cast throws if the column holds a database null or another type. The sheet is added
            // after all owner sheets, so it comes last.
            if ((bool)dataSet.Tables["Parametry"].Rows[0]["Prehled"] == true)
            {
                AsposeBook.Worksheets.Add("Přehled");
                // wsSoupis is fetched by name right after adding the sheet; it is used for every
                // overview cell below and again in the final loop.
                this.wsSoupis = AsposeBook.Worksheets["Přehled"];

                this.wsSoupis.Pictures.Add(0, 0, logoASPE);
                this.wsSoupis.Pictures[0].Height = 16;
                this.wsSoupis.Pictures[0].Width = 65;
                // This auto-fit of column A is overridden by the fixed widths set at the end of
                // this block.
                this.wsSoupis.AutoFitColumn(0);
                this.wsSoupis.Cells[0, 1].PutValue(" Aspe");

                if (ZhotovitelVZahlavi == 1) { this.wsSoupis.Cells["C1"].PutValue("Firma: " + dataSet.Tables["Firma"].Rows[0]["nazev"].ToString().Trim()); }
                else if (ZhotovitelVZahlavi == 2) { this.wsSoupis.Cells["C1"].PutValue("Firma: " + dataSet.Tables["Zakazka"].Rows[0]["naz_provadi"].ToString().Trim()); }


                // The overview table ends at J, or K with retention, so its header line and date
                // sit one column further right when retention is printed.
                this.wsSoupis.Cells.CreateRange("A1", ((TiskPozastavka==false)? "J":"K") + "1").SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Medium, System.Drawing.Color.Black);
                this.wsSoupis.Cells[1, 1].PutValue("6.5.2");


                // Same date rule as on the other sheets, shifted to the overview's last two
                // columns.
                if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["datum_cas"]) == true)
                {
                    if (TiskPozastavka == true) { 
                    this.wsSoupis.Cells["J2"].PutValue("Datum:"); this.wsSoupis.Cells["J2"].SetStyle(centerAlignment);
                    this.wsSoupis.Cells["K2"].PutValue(System.DateTime.Now.ToShortDateString());
                    }
                    else { 
                    this.wsSoupis.Cells["I2"].PutValue("Datum:"); this.wsSoupis.Cells["I2"].SetStyle(centerAlignment);
                    this.wsSoupis.Cells["J2"].PutValue(System.DateTime.Now.ToShortDateString());
                    }
                }




                // The overview header has no job name; B3 carries only the tracked period.
                this.wsSoupis.Cells["B3"].PutValue("Sledované období: " + dataSet.Tables["Parametry"].Rows[0]["Obdobi_mesic_textDO"] + " " + dataSet.Tables["Parametry"].Rows[0]["Obdobi_rokDO"]);
                this.wsSoupis.Cells["E5"].PutValue("Soupis zjišťovacích protokolů");
                this.wsSoupis.Cells["E5"].SetStyle(head5);


                // The overview uses its own column layout: no change sheets, price change or
                // eligibility columns, because the eligible and non-eligible split is shown as
                // separate rows instead.
                this.wsSoupis.Cells["B8"].PutValue("Budoucí");
                this.wsSoupis.Cells["B9"].PutValue("majitel");
                Range oblast_PSSO_2b = this.wsSoupis.Cells.CreateRange("B8", "B9");
                oblast_PSSO_2b.ApplyStyle(hlavicka2, flagAll);
                oblast_PSSO_2b.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                this.wsSoupis.Cells["C8"].PutValue("Název PS, SO");
                Range oblast_NPSSO_2b = this.wsSoupis.Cells.CreateRange("C8", "C9");
                oblast_NPSSO_2b.ApplyStyle(hlavicka2, flagAll);
                oblast_NPSSO_2b.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                this.wsSoupis.Cells["D8"].PutValue("Původní");
                this.wsSoupis.Cells["D9"].PutValue("rozpočet");
                Range oblast_PUV_2b = this.wsSoupis.Cells.CreateRange("D8", "D9");
                oblast_PUV_2b.ApplyStyle(hlavicka2, flagAll);
                oblast_PUV_2b.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                this.wsSoupis.Cells["E8"].PutValue("Rozpočet");
                this.wsSoupis.Cells["E9"].PutValue("po změnách");
                Range oblast_ROZP_2b = this.wsSoupis.Cells.CreateRange("E8", "E9");
                oblast_ROZP_2b.ApplyStyle(hlavicka2, flagAll);
                oblast_ROZP_2b.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                this.wsSoupis.Cells["F8"].PutValue("Fakt. do konce");
                this.wsSoupis.Cells["F9"].PutValue("min. období");
                Range oblast_DO_KONCE_2b = this.wsSoupis.Cells.CreateRange("F8", "F9");
                oblast_DO_KONCE_2b.ApplyStyle(hlavicka2, flagAll);
                oblast_DO_KONCE_2b.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                this.wsSoupis.Cells["G8"].PutValue("Částka dle");
                this.wsSoupis.Cells["G9"].PutValue("zjišťovacího prot.");
                Range oblast_fakt_2b = this.wsSoupis.Cells.CreateRange("G8", "G9");
                oblast_fakt_2b.ApplyStyle(hlavicka2, flagAll);
                oblast_fakt_2b.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);


                this.wsSoupis.Cells["H8"].PutValue("Celkem");
                this.wsSoupis.Cells["H9"].PutValue("fakturováno");
                Range oblast_CELKEM_2b = this.wsSoupis.Cells.CreateRange("H8", "H9");
                oblast_CELKEM_2b.ApplyStyle(hlavicka2, flagAll);
                oblast_CELKEM_2b.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);



                this.wsSoupis.Cells["I8"].PutValue("Zůstatek");
                Range oblast_rozdil_2b = this.wsSoupis.Cells.CreateRange("I8", "I9");
                oblast_rozdil_2b.ApplyStyle(hlavicka2, flagAll);
                oblast_rozdil_2b.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                this.wsSoupis.Cells["J8"].PutValue("Čerpání");
                this.wsSoupis.Cells["J9"].PutValue("%");
                Range oblast_CERP_2b = this.wsSoupis.Cells.CreateRange("J8", "J9");
                oblast_CERP_2b.ApplyStyle(hlavicka2, flagAll);
                oblast_CERP_2b.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                if (TiskPozastavka == true) { 

                this.wsSoupis.Cells["K8"].PutValue("Celkem");
                this.wsSoupis.Cells["K9"].PutValue("pozastávka");
                Range oblast_pozastavka = this.wsSoupis.Cells.CreateRange("K8", "K9");
                oblast_pozastavka.ApplyStyle(hlavicka2, flagAll);
                oblast_pozastavka.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                }


                // Row 10 is the all-owner total row; owner i then takes three rows starting at 10
                // + 3i + 1: eligible, non-eligible and owner total. Example: owner 0 uses rows 11
                // to 13, owner 1 rows 14 to 16.
                int rozp_index_rad2 = 10;
                decimal Celk_Za_Stavbu_Fakt_Puv=0; 
                decimal Celk_Za_Stavbu_Fakt_Fakt=0; 
                decimal Celk_Za_Stavbu_Fakt_Zmena=0; 
                decimal Celk_Za_Stavbu_Fakt_Rozpo=0; 
                decimal Celk_Za_Stavbu_Fakt_Fakt_do_konce=0; 
                decimal Celk_Za_Stavbu_Fakt_Fakt_Zast=0; 
                decimal Celk_Za_Stavbu_Fakt_NAK=0; 

                // Keeps the first owner's prehled row; the activity row of the CEF block shows
                // that owner's values only.
                DataRowView neki_zakaznik=null;
                for (int i = 0; i < dataSet.Tables["Majitele"].Rows.Count; i++)
				{
					
					DataRow drw_majitel2 = dataSet.Tables[0].Rows[i];
                    // prehled rows with kod above zero, sorted by kod so that Find can search by
                    // the owner's kod. Find returns -1 when the owner is missing, and indexing the
                    // view with it throws, so every owner needs a matching row.
                    DataView dataView2 = new DataView(dataSet.Tables["prehled"], "kod>0", "kod ASC", System.Data.DataViewRowState.CurrentRows);
                    DataRowView zakaznik = dataView2[dataView2.Find(drw_majitel2["kod"])];

                    // Convert.ToDecimal is applied directly, so a database null in any of these
                    // columns throws for that owner.
                    Celk_Za_Stavbu_Fakt_Puv += System.Convert.ToDecimal(zakaznik["zaklad_zapocitatelne_aktN"]);
                    Celk_Za_Stavbu_Fakt_Fakt += System.Convert.ToDecimal(zakaznik["zaklad_zapocitatelne_akt0"]);
                    Celk_Za_Stavbu_Fakt_Zmena += System.Convert.ToDecimal(zakaznik["zaklad_zapocitatelne_akt1"]);
                    Celk_Za_Stavbu_Fakt_Rozpo += System.Convert.ToDecimal(zakaznik["zaklad_zapocitatelne_akt2"]);
                    Celk_Za_Stavbu_Fakt_Fakt_do_konce += System.Convert.ToDecimal(zakaznik["zaklad_zapocitatelne_akt3"]);

                    Celk_Za_Stavbu_Fakt_Fakt_Zast += System.Convert.ToDecimal(zakaznik["zaklad_zapocitatelne_akt4"]);
                    Celk_Za_Stavbu_Fakt_NAK += System.Convert.ToDecimal(zakaznik["zaklad_zapocitatelne_akt5"]);


                    if (i == 0)
                    { neki_zakaznik = zakaznik; }

					// Labels for the all-owner row are written once, with owner 0, and made bold
					// after the bordered style has been applied.
					if (i == 0) { 
						wsSoupis.Cells["B" + rozp_index_rad2].PutValue("Celkem");
						wsSoupis.Cells["B" + rozp_index_rad2].SetStyle(sloupecDodavatel);

						wsSoupis.Cells["C" + rozp_index_rad2].PutValue("Celkem");
						wsSoupis.Cells["C" + rozp_index_rad2].SetStyle(sloupecDodavatel);
                        Aspose.Cells.Style st_oran = wsSoupis.Cells["B" + rozp_index_rad2].GetStyle();
                        st_oran.Font.IsBold = true;
                            wsSoupis.Cells["B" + rozp_index_rad2].SetStyle(st_oran);
				        Aspose.Cells.Style st_oran2 = wsSoupis.Cells["C" + rozp_index_rad2].GetStyle();
                        st_oran2.Font.IsBold = true;
	            			wsSoupis.Cells["C" + rozp_index_rad2].SetStyle(st_oran2);
					}

						// Rows per owner: +1 eligible, +2 non-eligible, +3 owner total, all
						// shifted by 3i from row 10. B repeats znacka on the split rows and C says
						// which part the row holds.
						wsSoupis.Cells["B" + (rozp_index_rad2 + (i * 3) + 1)].PutValue(drw_majitel2["znacka"].ToString().Trim());
						wsSoupis.Cells["C" + (rozp_index_rad2 + (i * 3) + 1)].PutValue(drw_majitel2["znacka"].ToString().Trim() + " způsobilé");
						wsSoupis.Cells["B" + (rozp_index_rad2 + (i * 3) + 2)].PutValue(drw_majitel2["znacka"].ToString().Trim());
						wsSoupis.Cells["C" + (rozp_index_rad2 + (i * 3) + 2)].PutValue(drw_majitel2["znacka"].ToString().Trim() + " nezpůsobilé");


						wsSoupis.Cells["B" + (rozp_index_rad2 + (i * 3) + 1)].SetStyle(sloupecDodavatel);
						wsSoupis.Cells["B" + (rozp_index_rad2 + (i * 3) + 2)].SetStyle(sloupecDodavatel);
						
						wsSoupis.Cells["C" + (rozp_index_rad2 + (i * 3) + 1)].SetStyle(sloupecDodavatel);
						wsSoupis.Cells["C" + (rozp_index_rad2 + (i * 3) + 2)].SetStyle(sloupecDodavatel);

						wsSoupis.Cells["B" + (rozp_index_rad2 + (i * 3) + 3)].PutValue(drw_majitel2["znacka"].ToString().Trim() + " celkem");
						wsSoupis.Cells["C" + (rozp_index_rad2 + (i * 3) + 3)].PutValue(drw_majitel2["znacka"].ToString().Trim() + " celkem");
						wsSoupis.Cells["B" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(sloupecDodavatel);
						wsSoupis.Cells["C" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(sloupecDodavatel);
						// Bold marks the owner total row; the same fetch, set bold and write back
						// sequence repeats for every total cell below.
						Aspose.Cells.Style typstyly3 = wsSoupis.Cells["B" + (rozp_index_rad2 + (i * 3) + 3)].GetStyle();
                        typstyly3.Font.IsBold = true;
                            wsSoupis.Cells["B" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(typstyly3);
				        Aspose.Cells.Style typstyly4 = wsSoupis.Cells["C" + (rozp_index_rad2 + (i * 3) + 3)].GetStyle();
                        typstyly4.Font.IsBold = true;
                        wsSoupis.Cells["C" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(typstyly4);

						// D: the original budget total and its eligible part come from prehled,
						// and the non-eligible row is their difference. Example: puv_cena 1000 and
						// puv_cena_zapocitatelne 700 give 300 on the +2 row.
						wsSoupis.Cells["D" + (rozp_index_rad2 + (i * 3) + 1)].PutValue(GlobalObj.VratJakoDecimalIDBnull(zakaznik["puv_cena_zapocitatelne"]));
						wsSoupis.Cells["D" + (rozp_index_rad2 + (i * 3) + 3)].PutValue(GlobalObj.VratJakoDecimalIDBnull(zakaznik["puv_cena"]));
						wsSoupis.Cells["D" + (rozp_index_rad2 + (i * 3) + 2)].Formula = "=D" + (rozp_index_rad2 + (i * 3) + 3) + "-D" + (rozp_index_rad2 + (i * 3) + 1);
						wsSoupis.Cells["D" + (rozp_index_rad2 + (i * 3) + 1)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["D" + (rozp_index_rad2 + (i * 3) + 2)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["D" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(STYLE_format_1);
						Aspose.Cells.Style typstyly5 = wsSoupis.Cells["D" + (rozp_index_rad2 + (i * 3) + 3)].GetStyle();
                        typstyly5.Font.IsBold = true;
                            wsSoupis.Cells["D" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(typstyly5);

						// D10 and E10 only get a style here; their formulas are set in the final
						// loop, where they point at the recap grand total.
						if (i == 0) { 
							wsSoupis.Cells["D" + rozp_index_rad2].SetStyle(STYLE_format_1);
							Aspose.Cells.Style typstyly6 = wsSoupis.Cells["D" + rozp_index_rad2].GetStyle();
                            typstyly6.Font.IsBold = true;
                            wsSoupis.Cells["D" + rozp_index_rad2].SetStyle(typstyly6);
						}

						// E follows the same pattern for the current budget: eligible from
						// akt_cena_zapocitatelne, total from akt_cena, non-eligible as total minus
						// eligible.
						wsSoupis.Cells["E" + (rozp_index_rad2 + (i * 3) + 1)].PutValue(GlobalObj.VratJakoDecimalIDBnull(zakaznik["akt_cena_zapocitatelne"]));
						// The first owner's eligible current budget is kept for column B of the
						// activity row.
						if (i == 0) { akt_zaklad0 = GlobalObj.VratJakoDecimalIDBnull(zakaznik["akt_cena_zapocitatelne"]); }
						wsSoupis.Cells["E" + (rozp_index_rad2 + (i * 3) + 3)].PutValue(GlobalObj.VratJakoDecimalIDBnull(zakaznik["akt_cena"]));
						wsSoupis.Cells["E" + (rozp_index_rad2 + (i * 3) + 2)].Formula = "=E" + (rozp_index_rad2 + (i * 3) + 3) + "-E" + (rozp_index_rad2 + (i * 3) + 1);
						wsSoupis.Cells["E" + (rozp_index_rad2 + (i * 3) + 1)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["E" + (rozp_index_rad2 + (i * 3) + 2)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["E" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(STYLE_format_1);
						Aspose.Cells.Style typstyly7 = wsSoupis.Cells["E" + (rozp_index_rad2 + (i * 3) + 3)].GetStyle();
                        typstyly7.Font.IsBold = true;
                        wsSoupis.Cells["E" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(typstyly7);

						if (i == 0) { 
							wsSoupis.Cells["E" + rozp_index_rad2].SetStyle(STYLE_format_1);
							Aspose.Cells.Style typstyly8 = wsSoupis.Cells["E" + rozp_index_rad2].GetStyle();
                            typstyly8.Font.IsBold = true;
                            wsSoupis.Cells["E" + rozp_index_rad2].SetStyle(typstyly8);
						}

						// F: invoicing up to the previous period, with both parts read from
						// prehled and the total as their SUM, the reverse of D and E, where the
						// total is read and one part derived.
						wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 1)].PutValue(GlobalObj.VratJakoDecimalIDBnull(zakaznik["zaklad_do_zapocitatelne"]));
						wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 2)].PutValue(GlobalObj.VratJakoDecimalIDBnull(zakaznik["zaklad_do_nezapocitatelne"]));


						// Cell.Name yields the A1 address, so for owner 0 this formula is
						// =SUM(F11:F12).
						wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 3)].Formula =
							"=SUM("+wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 1)].Name+":" +
							wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 2)].Name + ")";

						wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 1)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 2)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(STYLE_format_1);
						Aspose.Cells.Style typstyly9 = wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 3)].GetStyle();
                        typstyly9.Font.IsBold = true;
                        wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(typstyly9);


						// F10 starts as a reference to owner 0's total, and each later owner
						// appends a plus and its own total cell. Example with two owners: F10 adds
						// up F13 and F16.
						if (i == 0) { 
							wsSoupis.Cells["F" + rozp_index_rad2].Formula = " = F" + (rozp_index_rad2 + (i * 3) + 3);
							wsSoupis.Cells["F" + rozp_index_rad2].SetStyle(STYLE_format_1);
							Aspose.Cells.Style typstyly10 = wsSoupis.Cells["F" + rozp_index_rad2].GetStyle();
                            typstyly10.Font.IsBold = true;
                                wsSoupis.Cells["F" + rozp_index_rad2].SetStyle(typstyly10);
							}
						else {
							wsSoupis.Cells["F" + rozp_index_rad2].Formula = wsSoupis.Cells["F" + rozp_index_rad2].Formula + "+" + wsSoupis.Cells["F" + (rozp_index_rad2 + (i * 3) + 3)].Name;
							}

						// G works like F for the current protocol amount, from
						// zaklad_zapocitatelne and zaklad_nezapocitatelne.
						wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 1)].PutValue(GlobalObj.VratJakoDecimalIDBnull(zakaznik["zaklad_zapocitatelne"]));
						// The first owner's eligible current amount is kept for column C of the
						// activity row.
						if (i == 0) { akt_zaklad1 = GlobalObj.VratJakoDecimalIDBnull(zakaznik["zaklad_zapocitatelne"]); }
						wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 2)].PutValue(GlobalObj.VratJakoDecimalIDBnull(zakaznik["zaklad_nezapocitatelne"]));

						wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 3)].Formula =
							"=SUM(" + wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 1)].Name + ":" +
							wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 2)].Name + ")"; 
						wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 1)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 2)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(STYLE_format_1);

						Aspose.Cells.Style typstyly11 = wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 3)].GetStyle();
                        typstyly11.Font.IsBold = true;
                        wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(typstyly11);

						if (i == 0)
						{   
							wsSoupis.Cells["G" + rozp_index_rad2].Formula = " = G" + (rozp_index_rad2 + (i * 3) + 3);
							wsSoupis.Cells["G" + rozp_index_rad2].SetStyle(STYLE_format_1);
							Aspose.Cells.Style typstyly12 = wsSoupis.Cells["G" + rozp_index_rad2].GetStyle();
                            typstyly12.Font.IsBold = true;
                            wsSoupis.Cells["G" + rozp_index_rad2].SetStyle(typstyly12);
					 	}
						else
                        {
							wsSoupis.Cells["G" + rozp_index_rad2].Formula = wsSoupis.Cells["G" + rozp_index_rad2].Formula + "+" + wsSoupis.Cells["G" + (rozp_index_rad2 + (i * 3) + 3)].Name;
							}
                        

                        //Celkem
						string[] typfty2 = new string[7]; 
						// The seven-slot arrays leave their trailing slots null, which
						// string.Concat treats as empty. H on each split row is SUM over F and G
						// of that row, that is F plus G; for owner 0's eligible row this is
						// SUM(F11:G11).
						typfty2[0] =" = SUM(F" ;typfty2[1]=(rozp_index_rad2 + (i * 3) + 1).ToString();
						typfty2[2] =":G" ;typfty2[3]=(rozp_index_rad2 + (i * 3) + 1).ToString();typfty2[4]=")";
						wsSoupis.Cells["H" + (rozp_index_rad2 + (i * 3) + 1)].Formula = string.Concat(typfty2);

						string[] typfty3 = new string[7]; 
						typfty3[0] =" = SUM(F" ;typfty3[1]=(rozp_index_rad2 + (i * 3) + 2).ToString();
						typfty3[2] =":G" ;typfty3[3]=(rozp_index_rad2 + (i * 3) + 2).ToString();typfty3[4]=")";
						wsSoupis.Cells["H" + (rozp_index_rad2 + (i * 3) + 2)].Formula = string.Concat(typfty3);



						// The owner's H total sums the two split rows, so it equals the F total
						// plus the G total.
						string[] typfty4 = new string[7]; 
						typfty4[0] ="=SUM(H" ;typfty4[1]=(rozp_index_rad2 + (i * 3) + 1).ToString();
						typfty4[2] =":H" ;typfty4[3]=(rozp_index_rad2 + (i * 3) + 2).ToString();typfty4[4]=")";
						wsSoupis.Cells["H" + (rozp_index_rad2 + (i * 3) + 3)].Formula = string.Concat(typfty4);

						wsSoupis.Cells["H" + (rozp_index_rad2 + (i * 3) + 1)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["H" + (rozp_index_rad2 + (i * 3) + 2)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["H" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(STYLE_format_1);
						Aspose.Cells.Style typstyly13 = wsSoupis.Cells["H" + (rozp_index_rad2 + (i * 3) + 3)].GetStyle();
                        typstyly13.Font.IsBold = true;
                        wsSoupis.Cells["H" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(typstyly13);
						// H10 chains the owner totals the same way as F10 and G10.
						if (i == 0)
						{   
							wsSoupis.Cells["H" + rozp_index_rad2].Formula = " = H" + (rozp_index_rad2 + (i * 3) + 3);
							wsSoupis.Cells["H" + rozp_index_rad2].SetStyle(STYLE_format_1);
							Aspose.Cells.Style typstyly14 = wsSoupis.Cells["H" + rozp_index_rad2].GetStyle();
                            typstyly14.Font.IsBold = true;
                            wsSoupis.Cells["H" + rozp_index_rad2].SetStyle(typstyly14);
					 	}
						else {
							wsSoupis.Cells["H" + rozp_index_rad2].Formula = wsSoupis.Cells["H" + rozp_index_rad2].Formula + "+" + wsSoupis.Cells["H" + (rozp_index_rad2 + (i * 3) + 3)].Name;
							}


						//zustatek
						string[] typfty5 = new string[3]; 
						typfty5[0] =" = E" ;typfty5[1]=(rozp_index_rad2 + (i * 3) + 1).ToString() ; typfty5[2] ="-H"+(rozp_index_rad2 + (i * 3) + 1).ToString();
						wsSoupis.Cells["I" + (rozp_index_rad2 + (i * 3) + 1)].Formula = string.Concat(typfty5);

						string[] typfty6 = new string[3]; 
						typfty6[0] =" = E" ;typfty6[1]=(rozp_index_rad2 + (i * 3) + 2).ToString();typfty6[2] ="-H"+(rozp_index_rad2 + (i * 3) + 2).ToString() ;
						wsSoupis.Cells["I" + (rozp_index_rad2 + (i * 3) + 2)].Formula = string.Concat(typfty6);



						// The owner's remainder total sums the two split remainders, which equals
						// E total minus H total because the E split rows add up to the E total by
						// construction.
						string[] typfty7 = new string[7]; 
						typfty7[0] ="=SUM(I" ;typfty7[1]=(rozp_index_rad2 + (i * 3) + 1).ToString();
						typfty7[2] =":I" ;typfty7[3]=(rozp_index_rad2 + (i * 3) + 2).ToString();typfty7[4]=")";
						wsSoupis.Cells["I" + (rozp_index_rad2 + (i * 3) + 3)].Formula = string.Concat(typfty7);

						wsSoupis.Cells["I" + (rozp_index_rad2 + (i * 3) + 1)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["I" + (rozp_index_rad2 + (i * 3) + 2)].SetStyle(STYLE_format_1);
						wsSoupis.Cells["I" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(STYLE_format_1);
						Aspose.Cells.Style typstyly15 = wsSoupis.Cells["I" + (rozp_index_rad2 + (i * 3) + 3)].GetStyle();
                        typstyly15.Font.IsBold = true;
                        wsSoupis.Cells["I" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(typstyly15);

						// I10 chains the owner totals like the other total columns.
						if (i == 0)
						{  
							wsSoupis.Cells["I" + rozp_index_rad2].Formula = " = I" + (rozp_index_rad2 + (i * 3) + 3);
							wsSoupis.Cells["I" + rozp_index_rad2].SetStyle(STYLE_format_1);
							Aspose.Cells.Style typstyly16 = wsSoupis.Cells["I" + rozp_index_rad2].GetStyle();
                            typstyly16.Font.IsBold = true;
                            wsSoupis.Cells["I" + rozp_index_rad2].SetStyle(typstyly16);
						}
						else {
							wsSoupis.Cells["I" + rozp_index_rad2].Formula = wsSoupis.Cells["I" + rozp_index_rad2].Formula + "+" + wsSoupis.Cells["I" + (rozp_index_rad2 + (i * 3) + 3)].Name;
							}

						//Cerpani %
						string[] typfty8 = new string[9]; 
						// J divides the invoiced total H by the current budget E of the same row,
						// returning 0 when E is 0. Example: H 250 and E 1000 give 0.25, shown with
						// STYLE_CPV.
						typfty8[0] ="=IF(E" ;typfty8[1]=(rozp_index_rad2 + (i * 3) + 1).ToString();
						typfty8[2] ="=0,0,(SUM(H" ;typfty8[3]=(rozp_index_rad2 + (i * 3) + 1).ToString();typfty8[4]=")/E";
						typfty8[5]=(rozp_index_rad2 + (i * 3) + 1).ToString();typfty8[6]="))";
						wsSoupis.Cells["J" + (rozp_index_rad2 + (i * 3) + 1)].Formula = string.Concat(typfty8);

						string[] typfty9 = new string[9]; 
						typfty9[0] ="=IF(E" ;typfty9[1]=(rozp_index_rad2 + (i * 3) + 2).ToString();
						typfty9[2] ="=0,0,(SUM(H" ;typfty9[3]=(rozp_index_rad2 + (i * 3) + 2).ToString();typfty9[4]=")/E";
						typfty9[5]=(rozp_index_rad2 + (i * 3) + 2).ToString();typfty9[6]="))";
						wsSoupis.Cells["J" + (rozp_index_rad2 + (i * 3) + 2)].Formula = string.Concat(typfty9);

						string[] typfty10 = new string[9]; 
						typfty10[0] ="=IF(E" ;typfty10[1]=(rozp_index_rad2 + (i * 3) + 3).ToString();
						typfty10[2] ="=0,0,(SUM(H" ;typfty10[3]=(rozp_index_rad2 + (i * 3) + 3).ToString();typfty10[4]=")/E";
						typfty10[5]=(rozp_index_rad2 + (i * 3) + 3).ToString();typfty10[6]="))";
						wsSoupis.Cells["J" + (rozp_index_rad2 + (i * 3) + 3)].Formula = string.Concat(typfty10);

						wsSoupis.Cells["J" + (rozp_index_rad2 + (i * 3) + 1)].SetStyle(STYLE_CPV);
						wsSoupis.Cells["J" + (rozp_index_rad2 + (i * 3) + 2)].SetStyle(STYLE_CPV);

						wsSoupis.Cells["J" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(STYLE_CPV);
						Aspose.Cells.Style typstyly17 = wsSoupis.Cells["J" + (rozp_index_rad2 + (i * 3) + 3)].GetStyle();
                            typstyly17.Font.IsBold = true;
                            wsSoupis.Cells["J" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(typstyly17);


						if (i == 0)
						{   
							// Row 10's ratio uses row 10's own H and E, so it is total invoiced
							// over total budget of all owners, not a sum of owner ratios; it is
							// set once, with owner 0.
							wsSoupis.Cells["J" + rozp_index_rad2].Formula = "=IF(E" + rozp_index_rad2 + "=0,0,(SUM(H" + rozp_index_rad2 + ")/E" + rozp_index_rad2 + "))";

							wsSoupis.Cells["J" + rozp_index_rad2].SetStyle(STYLE_CPV);


							Aspose.Cells.Style typstyly = wsSoupis.Cells["J" + rozp_index_rad2].GetStyle();
                            typstyly.Font.IsBold = true;
                            wsSoupis.Cells["J" + rozp_index_rad2].SetStyle(typstyly);
					 	}




                // Retention on the overview exists only with TiskPozastavka; the parts come from
                // prehled, the owner total is their SUM, and the totals are chained into K10 like
                // the other columns.
                if (TiskPozastavka == true)
                {


					//pozastavka
					wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 1)].PutValue(GlobalObj.VratJakoDecimalIDBnull(zakaznik["pozastavka_zapocit"]));
					wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 2)].PutValue(GlobalObj.VratJakoDecimalIDBnull(zakaznik["pozastavka_nezapocit"]));

						wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 3)].Formula =
							"=SUM(" + wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 1)].Name + ":" +
							wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 2)].Name + ")"; 



					wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 1)].SetStyle(STYLE_format_0);
					wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 2)].SetStyle(STYLE_format_0);
					wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(STYLE_format_0);

				 			Aspose.Cells.Style typstyly18 = wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 3)].GetStyle();
                            typstyly18.Font.IsBold = true;
						  wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 3)].SetStyle(typstyly18);

						if (i == 0)
						{   
							wsSoupis.Cells["K" + rozp_index_rad2].Formula = " = K" + (rozp_index_rad2 + (i * 3) + 3);
							wsSoupis.Cells["K" + rozp_index_rad2].SetStyle(STYLE_format_0);
							Aspose.Cells.Style typstyly19 = wsSoupis.Cells["K" + rozp_index_rad2].GetStyle();
                            typstyly19.Font.IsBold = true;
                            wsSoupis.Cells["K" + rozp_index_rad2].SetStyle(typstyly19);
                            // Drawn once, with owner 0, as a medium frame across row 10 from B to
                            // K.
                            wsSoupis.Cells.CreateRange("B" + rozp_index_rad2, "K" + rozp_index_rad2).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);

				}
						else {
							wsSoupis.Cells["K" + rozp_index_rad2].Formula = wsSoupis.Cells["K" + rozp_index_rad2].Formula + "+" + wsSoupis.Cells["K" + (rozp_index_rad2 + (i * 3) + 3)].Name;
							}

                        }
                }


				// Sets the row to just past the owner blocks, leaving one blank row: 10 + 3 ×
				// owners + 2. Example: with two owners the last block ends at row 16, so the next
				// section starts at row 18.
				rozp_index_rad2 = 10 + (dataSet.Tables[0].Rows.Count) * 3+2;
                // The activity breakdown is written only when Zakazka.financovani_CEF is true; the
                // bool cast throws on a database null.
                if ((bool)dataSet.Tables["Zakazka"].Rows[0]["financovani_CEF"] == true)
                {
                    // Section title, then a second title two rows further down; both use head5.
                    wsSoupis.Cells["D" + rozp_index_rad2].PutValue("Rozděleni podle aktivit");
                    wsSoupis.Cells["D" + rozp_index_rad2].SetStyle(head5);
                    rozp_index_rad2 = rozp_index_rad2 + 2; //Prazdne

                    wsSoupis.Cells["D" + rozp_index_rad2].PutValue("Celkem za investora TALTETRA způsobilé podle ZP:");
                    wsSoupis.Cells["D" + rozp_index_rad2].SetStyle(head5);
                    rozp_index_rad2++; rozp_index_rad2++;

                    // Two-row captions over B to J: current budget, protocol amount, activities 1
                    // to 6, and a column for amounts not assigned to an activity.
                    wsSoupis.Cells["B" + (rozp_index_rad2 + 0)].PutValue("Rozpočet");
                    wsSoupis.Cells["B" + (rozp_index_rad2 + 1)].PutValue("po změnách");

                    Range oblast_bodX = wsSoupis.Cells.CreateRange("B" + (rozp_index_rad2 + 0), "B" + (rozp_index_rad2 + 1));
                    oblast_bodX.ApplyStyle(hlavicka2, flagAll);
                    oblast_bodX.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["C" + (rozp_index_rad2 + 0)].PutValue("Částka dle");
                    wsSoupis.Cells["C" + (rozp_index_rad2 + 1)].PutValue("zjišťovacího prot.");
                    Range oblast_podil = wsSoupis.Cells.CreateRange("C" + (rozp_index_rad2 + 0), "C" + (rozp_index_rad2 + 1));
                    oblast_podil.ApplyStyle(hlavicka2, flagAll);
                    oblast_podil.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);



                    wsSoupis.Cells["D" + (rozp_index_rad2 + 0)].PutValue("Z toho aktivita 1");
                    Range oblast_wat = wsSoupis.Cells.CreateRange("D" + (rozp_index_rad2 + 0), "D" + (rozp_index_rad2 + 1));
                    oblast_wat.ApplyStyle(hlavicka2, flagAll);
                    oblast_wat.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["E" + (rozp_index_rad2 + 0)].PutValue("Z toho aktivita 2");
                    Range oblast_ptk = wsSoupis.Cells.CreateRange("E" + (rozp_index_rad2 + 0), "E" + (rozp_index_rad2 + 1));
                    oblast_ptk.ApplyStyle(hlavicka2, flagAll);
                    oblast_ptk.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["F" + (rozp_index_rad2 + 0)].PutValue("Z toho aktivita 3");
                    Range oblast_hum = wsSoupis.Cells.CreateRange("F" + (rozp_index_rad2 + 0), "F" + (rozp_index_rad2 + 1));
                    oblast_hum.ApplyStyle(hlavicka2, flagAll);
                    oblast_hum.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["G" + (rozp_index_rad2 + 0)].PutValue("Z toho aktivita 4");
                    Range oblast_sik1 = wsSoupis.Cells.CreateRange("G" + (rozp_index_rad2 + 0), "G" + (rozp_index_rad2 + 1));
                    oblast_sik1.ApplyStyle(hlavicka2, flagAll);
                    oblast_sik1.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["H" + (rozp_index_rad2 + 0)].PutValue("Z toho aktivita 5");
                    Range oblast_sik2 = wsSoupis.Cells.CreateRange("H" + (rozp_index_rad2 + 0), "H" + (rozp_index_rad2 + 1));
                    oblast_sik2.ApplyStyle(hlavicka2, flagAll);
                    oblast_sik2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["I" + (rozp_index_rad2 + 0)].PutValue("Z toho aktivita 6");
                    Range oblast_sik3 = wsSoupis.Cells.CreateRange("I" + (rozp_index_rad2 + 0), "I" + (rozp_index_rad2 + 1));
                    oblast_sik3.ApplyStyle(hlavicka2, flagAll);
                    oblast_sik3.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["J" + (rozp_index_rad2 + 0)].PutValue("Nezařazené");
                    Range oblast_sik4 = wsSoupis.Cells.CreateRange("J" + (rozp_index_rad2 + 0), "J" + (rozp_index_rad2 + 1));
                    oblast_sik4.ApplyStyle(hlavicka2, flagAll);
                    oblast_sik4.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    rozp_index_rad2++; rozp_index_rad2++;

                    wsSoupis.Cells["B" + (rozp_index_rad2)].PutValue(akt_zaklad0);
                    wsSoupis.Cells["B" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["C" + (rozp_index_rad2)].PutValue(akt_zaklad1);
                    wsSoupis.Cells["C" + (rozp_index_rad2)].SetStyle(STYLE_format_1);

                    wsSoupis.Cells["D" + (rozp_index_rad2)].PutValue(neki_zakaznik["zaklad_zapocitatelne_akt0"]);
                    wsSoupis.Cells["D" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["E" + (rozp_index_rad2)].PutValue(neki_zakaznik["zaklad_zapocitatelne_akt1"]);
                    wsSoupis.Cells["E" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["F" + (rozp_index_rad2)].PutValue(neki_zakaznik["zaklad_zapocitatelne_akt2"]);
                    wsSoupis.Cells["F" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["G" + (rozp_index_rad2)].PutValue(neki_zakaznik["zaklad_zapocitatelne_akt3"]);
                    wsSoupis.Cells["G" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["H" + (rozp_index_rad2)].PutValue(neki_zakaznik["zaklad_zapocitatelne_akt4"]);
                    wsSoupis.Cells["H" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["I" + (rozp_index_rad2)].PutValue(neki_zakaznik["zaklad_zapocitatelne_akt5"]);
                    wsSoupis.Cells["I" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["J" + (rozp_index_rad2)].PutValue(neki_zakaznik["zaklad_zapocitatelne_aktN"]);
                    wsSoupis.Cells["J" + (rozp_index_rad2)].SetStyle(STYLE_format_1);

                    // Two blank rows separate the first-owner breakdown from the construction
                    // total table.
                    rozp_index_rad2++; rozp_index_rad2++; rozp_index_rad2++;

                    wsSoupis.Cells["B" + (rozp_index_rad2 + 0)].PutValue("Aktivity CEF");
                    Range oblast_bod2X = wsSoupis.Cells.CreateRange("B" + (rozp_index_rad2 + 0), "C" + (rozp_index_rad2 + 0));
                    oblast_bod2X.ApplyStyle(hlavicka2, flagAll);
                    oblast_bod2X.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["D" + (rozp_index_rad2 + 0)].PutValue("aktivita 1");
                    Range oblast_usrk = wsSoupis.Cells.CreateRange("D" + (rozp_index_rad2 + 0), "D" + (rozp_index_rad2 + 0));
                    oblast_usrk.ApplyStyle(hlavicka2, flagAll);
                    oblast_usrk.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["E" + (rozp_index_rad2 + 0)].PutValue("aktivita 2");
                    Range oblast_cvut = wsSoupis.Cells.CreateRange("E" + (rozp_index_rad2 + 0), "E" + (rozp_index_rad2 + 0));
                    oblast_cvut.ApplyStyle(hlavicka2, flagAll);
                    oblast_cvut.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["F" + (rozp_index_rad2 + 0)].PutValue("aktivita 3");
                    Range oblast_nezap2 = wsSoupis.Cells.CreateRange("F" + (rozp_index_rad2 + 0), "F" + (rozp_index_rad2 + 0));
                    oblast_nezap2.ApplyStyle(hlavicka2, flagAll);
                    oblast_nezap2.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["G" + (rozp_index_rad2 + 0)].PutValue("aktivita 4");
                    Range oblast_nezap = wsSoupis.Cells.CreateRange("G" + (rozp_index_rad2 + 0), "G" + (rozp_index_rad2 + 0));
                    oblast_nezap.ApplyStyle(hlavicka2, flagAll);
                    oblast_nezap.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["H" + (rozp_index_rad2 + 0)].PutValue("aktivita 5");
                    Range oblast_cel = wsSoupis.Cells.CreateRange("H" + (rozp_index_rad2 + 0), "H" + (rozp_index_rad2 + 0));
                    oblast_cel.ApplyStyle(hlavicka2, flagAll);
                    oblast_cel.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["I" + (rozp_index_rad2 + 0)].PutValue("aktivita 6");
                    Range oblast_fakt_cel = wsSoupis.Cells.CreateRange("I" + (rozp_index_rad2 + 0), "I" + (rozp_index_rad2 + 0));
                    oblast_fakt_cel.ApplyStyle(hlavicka2, flagAll);
                    oblast_fakt_cel.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["J" + (rozp_index_rad2 + 0)].PutValue("Nezařazené");
                    Range oblast_FULL_fakt_cel = wsSoupis.Cells.CreateRange("J" + (rozp_index_rad2 + 0), "J" + (rozp_index_rad2 + 0));
                    oblast_FULL_fakt_cel.ApplyStyle(hlavicka2, flagAll);
                    oblast_FULL_fakt_cel.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    rozp_index_rad2++;

                    wsSoupis.Cells["B" + (rozp_index_rad2)].PutValue("Celkem za stavbu");
                    Range oblast_FULL_fakt_cel_N = wsSoupis.Cells.CreateRange("B" + (rozp_index_rad2), "C" + (rozp_index_rad2));
                    oblast_FULL_fakt_cel_N.ApplyStyle(hlavicka2, flagAll);
                    oblast_FULL_fakt_cel_N.SetOutlineBorders(CellBorderType.Thin, System.Drawing.Color.Black);

                    wsSoupis.Cells["D" + (rozp_index_rad2)].PutValue(Celk_Za_Stavbu_Fakt_Fakt);
                    wsSoupis.Cells["D" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["E" + (rozp_index_rad2)].PutValue(Celk_Za_Stavbu_Fakt_Zmena);
                    wsSoupis.Cells["E" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["F" + (rozp_index_rad2)].PutValue(Celk_Za_Stavbu_Fakt_Rozpo);
                    wsSoupis.Cells["F" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["G" + (rozp_index_rad2)].PutValue(Celk_Za_Stavbu_Fakt_Fakt_do_konce);
                    wsSoupis.Cells["G" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["H" + (rozp_index_rad2)].PutValue(Celk_Za_Stavbu_Fakt_Fakt_Zast);
                    wsSoupis.Cells["H" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["I" + (rozp_index_rad2)].PutValue(Celk_Za_Stavbu_Fakt_NAK);
                    wsSoupis.Cells["I" + (rozp_index_rad2)].SetStyle(STYLE_format_1);
                    wsSoupis.Cells["J" + (rozp_index_rad2)].PutValue(Celk_Za_Stavbu_Fakt_Puv);
                    wsSoupis.Cells["J" + (rozp_index_rad2)].SetStyle(STYLE_format_1);

                }

                // One blank row before the signature block, whether or not the activity breakdown
                // was written.
                rozp_index_rad2++; rozp_index_rad2++;

                // Typ_firmy is read with an explicit byte cast, so the column must hold a byte.
                // Value 0 names Zakazka.naz_provadi as contractor and naz_investor as client; any
                // other value names naz_dodavatel as contractor and naz_provadi as client.
                if ((byte)dataSet.Tables["Firma"].Rows[0]["Typ_firmy"] == 0)
                {
                    DataRow zakazka_podpis = dataSet.Tables["Zakazka"].Rows[0];
                    wsSoupis.Cells["D" + rozp_index_rad2].PutValue("Zhotovitel:");
                    wsSoupis.Cells["E" + rozp_index_rad2].PutValue(zakazka_podpis["naz_provadi"]);
                    // The bold style starts from D's current style and is then applied to both the
                    // label cell and the name cell.
                    Aspose.Cells.Style tucny_styl = wsSoupis.Cells["D" + rozp_index_rad2].GetStyle();
                    tucny_styl.Font.IsBold = true;
                    wsSoupis.Cells["D" + rozp_index_rad2].SetStyle(tucny_styl);
                    wsSoupis.Cells["E" + rozp_index_rad2].SetStyle(tucny_styl);
                    rozp_index_rad2++;
                    // The second line joins za_zhotov and za_zhot_f, each trimmed, with a space
                    // between.
                    wsSoupis.Cells["E" + rozp_index_rad2].PutValue(zakazka_podpis["za_zhotov"].ToString().Trim() + " " + zakazka_podpis["za_zhot_f"].ToString().Trim());
                    rozp_index_rad2++;
                    wsSoupis.Cells["D" + rozp_index_rad2].PutValue("Dne");
                    // The issue date is printed only with Parametry.tiskDatumu; otherwise the Dne
                    // line has no value. H marks the place for stamp and signature.
                    if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["tiskDatumu"]) == true)
                    { wsSoupis.Cells["E" + rozp_index_rad2].PutValue(Convert.ToDateTime(dataSet.Tables["Parametry"].Rows[0]["DatumVystaveni"]).ToShortDateString()); }
                    wsSoupis.Cells["H" + rozp_index_rad2].PutValue("Razítko a podpis");
                    rozp_index_rad2++; rozp_index_rad2++;

                    wsSoupis.Cells["D" + rozp_index_rad2].PutValue("Objednatel:");
                    wsSoupis.Cells["E" + rozp_index_rad2].PutValue(zakazka_podpis["naz_investor"]);
                    wsSoupis.Cells["D" + rozp_index_rad2].SetStyle(tucny_styl);
                    wsSoupis.Cells["E" + rozp_index_rad2].SetStyle(tucny_styl);
                    rozp_index_rad2++;
                    wsSoupis.Cells["E" + rozp_index_rad2].PutValue(zakazka_podpis["za_objedn"].ToString().Trim() + " " + zakazka_podpis["za_obje_f"].ToString().Trim());
                    rozp_index_rad2++;
                    wsSoupis.Cells["D" + rozp_index_rad2].PutValue("Dne");
                    if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["tiskDatumu"]) == true)
                    { wsSoupis.Cells["E" + rozp_index_rad2].PutValue(Convert.ToDateTime(dataSet.Tables["Parametry"].Rows[0]["DatumVystaveni"]).ToShortDateString()); }
                    wsSoupis.Cells["H" + rozp_index_rad2].PutValue("Razítko a podpis");
                }
                else
                {
                    // Same layout as the branch above with the other party names; here the client
                    // representative's line is also made bold.
                    DataRow zakazka_podpis = dataSet.Tables["Zakazka"].Rows[0];
                    wsSoupis.Cells["D" + rozp_index_rad2].PutValue("Zhotovitel:");
                    wsSoupis.Cells["E" + rozp_index_rad2].PutValue(zakazka_podpis["naz_dodavatel"].ToString().Trim());
                    Aspose.Cells.Style tucny_styl = wsSoupis.Cells["D" + rozp_index_rad2].GetStyle();
                    tucny_styl.Font.IsBold = true;
                    wsSoupis.Cells["D" + rozp_index_rad2].SetStyle(tucny_styl);
                    wsSoupis.Cells["E" + rozp_index_rad2].SetStyle(tucny_styl);
                    rozp_index_rad2++;
                    wsSoupis.Cells["E" + rozp_index_rad2].PutValue(zakazka_podpis["za_zhotov"].ToString().Trim() + " " + zakazka_podpis["za_zhot_f"].ToString().Trim());
                    rozp_index_rad2++;
                    wsSoupis.Cells["D" + rozp_index_rad2].PutValue("Dne");
                    if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["tiskDatumu"]) == true)
                    { wsSoupis.Cells["E" + rozp_index_rad2].PutValue(Convert.ToDateTime(dataSet.Tables["Parametry"].Rows[0]["DatumVystaveni"]).ToShortDateString()); }
                    wsSoupis.Cells["H" + rozp_index_rad2].PutValue("Razítko a podpis");
                    rozp_index_rad2++; rozp_index_rad2++;

                    wsSoupis.Cells["D" + rozp_index_rad2].PutValue("Objednatel:");
                    wsSoupis.Cells["E" + rozp_index_rad2].PutValue(zakazka_podpis["naz_provadi"]);
                    wsSoupis.Cells["D" + rozp_index_rad2].SetStyle(tucny_styl);
                    wsSoupis.Cells["E" + rozp_index_rad2].SetStyle(tucny_styl);
                    rozp_index_rad2++;
                    wsSoupis.Cells["E" + rozp_index_rad2].PutValue(zakazka_podpis["za_objedn"].ToString().Trim() + " " + zakazka_podpis["za_obje_f"].ToString().Trim());
                    wsSoupis.Cells["E" + rozp_index_rad2].SetStyle(tucny_styl);
                    rozp_index_rad2++;
                    wsSoupis.Cells["D" + rozp_index_rad2].PutValue("Dne");
                    if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["tiskDatumu"]) == true)
                    { wsSoupis.Cells["E" + rozp_index_rad2].PutValue(Convert.ToDateTime(dataSet.Tables["Parametry"].Rows[0]["DatumVystaveni"]).ToShortDateString()); }
                    wsSoupis.Cells["H" + rozp_index_rad2].PutValue("Razítko a podpis");
                }

                // Fixed widths for columns A to K of the overview, set last so they replace the
                // earlier auto-fit of column A.
                wsSoupis.Cells.Columns[0].Width = 2;
                wsSoupis.Cells.Columns[1].Width = 15;
                wsSoupis.Cells.Columns[2].Width = 20;
                wsSoupis.Cells.Columns[3].Width = 15;
                wsSoupis.Cells.Columns[4].Width = 15;
                wsSoupis.Cells.Columns[5].Width = 15;
                wsSoupis.Cells.Columns[6].Width = 15;
                wsSoupis.Cells.Columns[7].Width = 15;
                wsSoupis.Cells.Columns[8].Width = 15;
                wsSoupis.Cells.Columns[9].Width = 15;
                wsSoupis.Cells.Columns[10].Width = 15;
            }

            // Grand total row on every owner sheet and, with owner 0, on the recap, followed by
            // freeze panes, column widths and the recap's per-owner summary.
            for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
            {
                DataRow dr = dataSet.Tables[0].Rows[i];

                AsposeBook.Worksheets[i + 1].Cells["B" + (rozp_index_rad)].PutValue("CELKEM ");
                // The range from row 10 holds every item row and every group subtotal, so each
                // amount appears twice; dividing by 2 leaves the item total. Example: items 100
                // and 50 with subtotal 150 sum to 300, halved to 150. Header rows and the blank
                // row hold no values in these columns.
                AsposeBook.Worksheets[i + 1].Cells["D" + (rozp_index_rad)].Formula = "= SUM(D10:D" + (rozp_index_rad - 1) + ")/2";
                AsposeBook.Worksheets[i + 1].Cells["D" + (rozp_index_rad)].SetStyle(STYLE_format_1);

                AsposeBook.Worksheets[i + 1].Cells["E" + (rozp_index_rad)].Formula = "= SUM(E10:E" + (rozp_index_rad - 1) + ")/2";
                AsposeBook.Worksheets[i + 1].Cells["E" + (rozp_index_rad)].SetStyle(STYLE_format_1);

                AsposeBook.Worksheets[i + 1].Cells["F" + (rozp_index_rad)].Formula = "= SUM(F10:F" + (rozp_index_rad - 1) + ")/2";
                AsposeBook.Worksheets[i + 1].Cells["F" + (rozp_index_rad)].SetStyle(STYLE_format_1);

                // G, L, M and N are recomputed from the grand totals on this row instead of halved
                // sums.
                AsposeBook.Worksheets[i + 1].Cells["G" + (rozp_index_rad)].Formula = "=E" + (rozp_index_rad) + "-D" + (rozp_index_rad);
                AsposeBook.Worksheets[i + 1].Cells["G" + (rozp_index_rad)].SetStyle(STYLE_format_1);

                AsposeBook.Worksheets[i + 1].Cells["H" + (rozp_index_rad)].Formula = "= SUM(H10:H" + (rozp_index_rad - 1) + ")/2";
                AsposeBook.Worksheets[i + 1].Cells["H" + (rozp_index_rad)].SetStyle(STYLE_format_0);
                AsposeBook.Worksheets[i + 1].Cells["I" + (rozp_index_rad)].Formula = "= SUM(I10:I" + (rozp_index_rad - 1) + ")/2";
                AsposeBook.Worksheets[i + 1].Cells["I" + (rozp_index_rad)].SetStyle(STYLE_format_0);
                AsposeBook.Worksheets[i + 1].Cells["J" + (rozp_index_rad)].Formula = "= SUM(J10:J" + (rozp_index_rad - 1) + ")/2";
                AsposeBook.Worksheets[i + 1].Cells["J" + (rozp_index_rad)].SetStyle(STYLE_format_0);

                AsposeBook.Worksheets[i + 1].Cells["K" + (rozp_index_rad)].Formula = "= SUM(K10:K" + (rozp_index_rad - 1) + ")/2";
                AsposeBook.Worksheets[i + 1].Cells["K" + (rozp_index_rad)].SetStyle(STYLE_format_0);

                AsposeBook.Worksheets[i + 1].Cells["L" + (rozp_index_rad)].Formula = "=H" + rozp_index_rad + "+I" + rozp_index_rad;
                AsposeBook.Worksheets[i + 1].Cells["L" + (rozp_index_rad)].SetStyle(STYLE_format_0);

                AsposeBook.Worksheets[i + 1].Cells["M" + (rozp_index_rad)].Formula = "=E" + rozp_index_rad + "-L" + rozp_index_rad;
                AsposeBook.Worksheets[i + 1].Cells["M" + (rozp_index_rad)].SetStyle(STYLE_format_1);

                AsposeBook.Worksheets[i + 1].Cells["N" + (rozp_index_rad)].Formula = "=IF(E" + rozp_index_rad + "=0,0,(SUM(L" + rozp_index_rad + ")/E" + rozp_index_rad + "))";
                AsposeBook.Worksheets[i + 1].Cells["N" + (rozp_index_rad)].SetStyle(STYLE_CPV);

				if (TiskPozastavka == true) { 
				AsposeBook.Worksheets[i + 1].Cells["O" + (rozp_index_rad)].Formula ="= SUM(O10:O" + (rozp_index_rad - 1) + ")/2";
				AsposeBook.Worksheets[i + 1].Cells["O" + (rozp_index_rad)].SetStyle(STYLE_format_0); }

                AsposeBook.Worksheets[i + 1].Cells.CreateRange("B" + (rozp_index_rad), posledni_sloupec + (rozp_index_rad)).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                // Freezing at D10 keeps rows 1 to 9 and columns A to C in view while scrolling.
                AsposeBook.Worksheets[i + 1].FreezePanes("D10", 10, 4);

                // Column C is widened for long item names; the widths run up to index 16, past the
                // last table column.
                AsposeBook.Worksheets[i + 1].Cells.Columns[0].Width = 2;
                AsposeBook.Worksheets[i + 1].Cells.Columns[1].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[2].Width = 80;
                AsposeBook.Worksheets[i + 1].Cells.Columns[3].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[4].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[5].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[6].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[7].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[8].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[9].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[10].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[11].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[12].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[13].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[14].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[15].Width = 15;
                AsposeBook.Worksheets[i + 1].Cells.Columns[16].Width = 15;

                // The recap grand total is written once, with owner 0, using the same halved sums
                // over the recap's own rows.
                if (i == 0)
                {
                    wsRekapitulace.Cells["B" + (rozp_index_rad)].PutValue("Celkem ");
                    wsRekapitulace.Cells["D" + (rozp_index_rad)].Formula = "= SUM(D10:D" + (rozp_index_rad - 1) + ")/2";
                    wsRekapitulace.Cells["D" + (rozp_index_rad)].SetStyle(STYLE_format_1);

                    wsRekapitulace.Cells["E" + (rozp_index_rad)].Formula = "= SUM(E10:E" + (rozp_index_rad - 1) + ")/2";
                    wsRekapitulace.Cells["E" + (rozp_index_rad)].SetStyle(STYLE_format_1);
                    // Only now do the overview's D10 and E10 get formulas: they refer to the recap
                    // grand-total cells, whose row is known at this point. The sheet name is not
                    // quoted here, which works for Rekapitulace because it has no spaces.
                    if ((bool)dataSet.Tables["Parametry"].Rows[0]["Prehled"] == true)
                    {
                        this.wsSoupis.Cells["D10"].Formula = "= " + wsRekapitulace.Name + "!D" + (rozp_index_rad);
                        this.wsSoupis.Cells["E10"].Formula = "= " + wsRekapitulace.Name + "!E" + (rozp_index_rad);
                    }
                    wsRekapitulace.Cells["F" + (rozp_index_rad)].Formula = "= SUM(F10:F" + (rozp_index_rad - 1) + ")/2";
                    wsRekapitulace.Cells["F" + (rozp_index_rad)].SetStyle(STYLE_format_1);

                    wsRekapitulace.Cells["G" + (rozp_index_rad)].Formula = "=E" + (rozp_index_rad) + "-D" + (rozp_index_rad);
                    wsRekapitulace.Cells["G" + (rozp_index_rad)].SetStyle(STYLE_format_1);

                    wsRekapitulace.Cells["H" + (rozp_index_rad)].Formula = "= SUM(H10:H" + (rozp_index_rad - 1) + ")/2";
                    wsRekapitulace.Cells["H" + (rozp_index_rad)].SetStyle(STYLE_format_0);
                    wsRekapitulace.Cells["I" + (rozp_index_rad)].Formula = "= SUM(I10:I" + (rozp_index_rad - 1) + ")/2";
                    wsRekapitulace.Cells["I" + (rozp_index_rad)].SetStyle(STYLE_format_0);
                    wsRekapitulace.Cells["J" + (rozp_index_rad)].Formula = "= SUM(J10:J" + (rozp_index_rad - 1) + ")/2";
                    wsRekapitulace.Cells["J" + (rozp_index_rad)].SetStyle(STYLE_format_0);

                    wsRekapitulace.Cells["K" + (rozp_index_rad)].Formula = "= SUM(K10:K" + (rozp_index_rad - 1) + ")/2";
                    wsRekapitulace.Cells["K" + (rozp_index_rad)].SetStyle(STYLE_format_0);

                    wsRekapitulace.Cells["L" + (rozp_index_rad)].Formula = "=H" + rozp_index_rad + "+I" + rozp_index_rad;
                    wsRekapitulace.Cells["L" + (rozp_index_rad)].SetStyle(STYLE_format_0);

                    wsRekapitulace.Cells["M" + (rozp_index_rad)].Formula = "=E" + rozp_index_rad + "-L" + rozp_index_rad;
                    wsRekapitulace.Cells["M" + (rozp_index_rad)].SetStyle(STYLE_format_1);

                    wsRekapitulace.Cells["N" + (rozp_index_rad)].Formula = "=IF(E" + rozp_index_rad + "=0,0,(SUM(L" + rozp_index_rad + ")/E" + rozp_index_rad + "))";
                    wsRekapitulace.Cells["N" + (rozp_index_rad)].SetStyle(STYLE_CPV);

					if (TiskPozastavka == true) { 
					wsRekapitulace.Cells["O" + (rozp_index_rad)].Formula ="= SUM(O10:O" + (rozp_index_rad - 1) + ")/2";
					wsRekapitulace.Cells["O" + (rozp_index_rad)].SetStyle(STYLE_format_0); }

                    wsRekapitulace.Cells.CreateRange("B" + (rozp_index_rad), posledni_sloupec + (rozp_index_rad)).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);
                    wsRekapitulace.FreezePanes("D10", 10, 4);

                    wsRekapitulace.Cells.Columns[0].Width = 2;
                    wsRekapitulace.Cells.Columns[1].Width = 15;
                    wsRekapitulace.Cells.Columns[2].Width = 80;
                    wsRekapitulace.Cells.Columns[3].Width = 15;
                    wsRekapitulace.Cells.Columns[4].Width = 15;
                    wsRekapitulace.Cells.Columns[5].Width = 15;
                    wsRekapitulace.Cells.Columns[6].Width = 15;
                    wsRekapitulace.Cells.Columns[7].Width = 15;
                    wsRekapitulace.Cells.Columns[8].Width = 15;
                    wsRekapitulace.Cells.Columns[9].Width = 15;
                    wsRekapitulace.Cells.Columns[10].Width = 15;
                    wsRekapitulace.Cells.Columns[11].Width = 15;
                    wsRekapitulace.Cells.Columns[12].Width = 15;
                    wsRekapitulace.Cells.Columns[13].Width = 15;
                    wsRekapitulace.Cells.Columns[14].Width = 15;



                }
                // Per-owner summary on the recap: one row per owner with a blank row between,
                // starting two rows below the grand total. Example: grand total on row 40 gives
                // owner 0 row 42 and owner 1 row 44. The value columns point at that owner's
                // grand-total row.
                wsRekapitulace.Cells["B" + (rozp_index_rad + (2 * i + 2))].PutValue("Celkem ");
                wsRekapitulace.Cells["C" + (rozp_index_rad + (2 * i + 2))].PutValue(dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim());
                // Sheet names are enclosed in quotes, so the formula reference also works for
                // names that need quoting.
                wsRekapitulace.Cells["D" + (rozp_index_rad + (2 * i + 2))].Formula = "= '" + AsposeBook.Worksheets[i + 1].Name + "'!D" + (rozp_index_rad);
                wsRekapitulace.Cells["D" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_1);
                wsRekapitulace.Cells["E" + (rozp_index_rad + (2 * i + 2))].Formula = "= '" + AsposeBook.Worksheets[i + 1].Name + "'!E" + (rozp_index_rad);
                wsRekapitulace.Cells["E" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_1);
                wsRekapitulace.Cells["F" + (rozp_index_rad + (2 * i + 2))].Formula = "= '" + AsposeBook.Worksheets[i + 1].Name + "'!F" + (rozp_index_rad);
                wsRekapitulace.Cells["F" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_1);
                // G, L, M and N are computed from this row's own cells, as on every other row.
                wsRekapitulace.Cells["G" + (rozp_index_rad + (2 * i + 2))].Formula = "=E" + (rozp_index_rad + (2 * i + 2)) + "-D" + (rozp_index_rad + (2 * i + 2));
                wsRekapitulace.Cells["G" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_1);
                wsRekapitulace.Cells["H" + (rozp_index_rad + (2 * i + 2))].Formula = "= '" + AsposeBook.Worksheets[i + 1].Name + "'!H" + (rozp_index_rad);
                wsRekapitulace.Cells["H" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_0);
                wsRekapitulace.Cells["I" + (rozp_index_rad + (2 * i + 2))].Formula = "= '" + AsposeBook.Worksheets[i + 1].Name + "'!I" + (rozp_index_rad);
                wsRekapitulace.Cells["I" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_0);
                wsRekapitulace.Cells["J" + (rozp_index_rad + (2 * i + 2))].Formula = "= '" + AsposeBook.Worksheets[i + 1].Name + "'!J" + (rozp_index_rad);
                wsRekapitulace.Cells["J" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_0);
                wsRekapitulace.Cells["K" + (rozp_index_rad + (2 * i + 2))].Formula = "= '" + AsposeBook.Worksheets[i + 1].Name + "'!K" + (rozp_index_rad);
                wsRekapitulace.Cells["K" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_0);
                wsRekapitulace.Cells["L" + (rozp_index_rad + (2 * i + 2))].Formula = "=H" + (rozp_index_rad + (2 * i + 2)) + "+I" + (rozp_index_rad + (2 * i + 2));
                wsRekapitulace.Cells["L" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_0);
                wsRekapitulace.Cells["M" + (rozp_index_rad + (2 * i + 2))].Formula = "=E" + (rozp_index_rad + (2 * i + 2)) + "-L" + (rozp_index_rad + (2 * i + 2));
                wsRekapitulace.Cells["M" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_1);
                wsRekapitulace.Cells["N" + (rozp_index_rad + (2 * i + 2))].Formula = "=IF(E" + (rozp_index_rad + (2 * i + 2)) + "=0,0,(SUM(L" + (rozp_index_rad + (2 * i + 2)) + ")/E" + (rozp_index_rad + (2 * i + 2)) + "))";
                wsRekapitulace.Cells["N" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_CPV);
				if (TiskPozastavka == true) { 
				wsRekapitulace.Cells["O" + (rozp_index_rad + (2 * i + 2))].Formula ="= '" + AsposeBook.Worksheets[i + 1].Name + "'!O" + (rozp_index_rad);
				wsRekapitulace.Cells["O" + (rozp_index_rad + (2 * i + 2))].SetStyle(STYLE_format_0); }
                wsRekapitulace.Cells.CreateRange("B" + (rozp_index_rad + (2 * i + 2)), posledni_sloupec + (rozp_index_rad + (2 * i + 2))).SetOutlineBorders(CellBorderType.Medium, System.Drawing.Color.Black);

            }
        }
    }
}
