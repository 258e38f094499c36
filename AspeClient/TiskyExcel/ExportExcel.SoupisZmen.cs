/*
 * Builds one worksheet of an Excel workbook with Aspose.Cells, listing the items of one object and
 * how much of each was drawn in a period. The method first defines the cell styles. It then writes
 * a title, a block that identifies the construction and object, and a column header in row 9. Item
 * rows follow from row 10, each with its formulas, and then total rows. The boolean
 * NeoddelovatNovePol from the Parametry table runs through every stage: when true, all items share
 * one table that adds columns Q to V and a signature block; when false, items with pol_dod = 1 are
 * moved to their own section with a subtotal and a grand total.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using AspeClient.modulAspe;
using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        #region 6217 (Soupis změn)


        /// <summary>
        /// Reads the tables Parametry, Zakazka, Objekty, Firma and Partner, plus Tables[0] for the
        /// items, from dataSet. Rows[0] of Parametry and Zakazka must exist, as must one Objekty
        /// row for kod_OBJEKTU, or the indexers throw. Cells are written to Worksheets[list] rather
        /// than to the sheet returned by Add, so cisloListu must be the index of the sheet the
        /// caller wants filled.
        /// </summary>
        void ExportToExcel6217(DataSet dataSet, string wsName, int cisloListu, int kod_OBJEKTU)
        {
            // A negative sheet index is clamped to 0, so the first sheet is written instead of an
            // exception being thrown.
            int list = cisloListu;
            if (list < 0)
            {
                list = 0;
            }
            // The new sheet is only named here. All later writes go through the index in list.
            AsposeBook.Worksheets.Add(wsName);
            Color ciOdpisMnoz = Color.FromArgb(255, 204, 204);

            Color ciAktualiz = Color.FromArgb(255, 255, 204);
            // White is used as both foreground and background of the bordered cell styles, so item
            // cells get a solid white fill.
            Color ciBezVyp = Color.FromArgb(255, 255, 255);

            #region Style pro listy

            Style style1 = new Style();
            //nastaveni stylu pro cell
            style1.Font.Size = 10;
            style1.Pattern = BackgroundType.Solid;
            style1.Font.IsBold = true;
            style1.Custom = nastavDesMista(3);

            style1.Font.Name = "Arial";
            style1.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style1.HorizontalAlignment = TextAlignmentType.Center;


            #region Style pro vypocty
            Style style2 = new Style();
            //nastaveni stylu pro cell
            style2.Font.Size = 10;
            style2.Pattern = BackgroundType.Solid;
            style2.Font.IsBold = true;
            style2.Custom = nastavDesMista(3);

            style2.Font.Name = "Arial";
            #endregion

            // style3 is bold, left-aligned and formatted with nastavDesMista(2). It is applied to
            // the title range and to whole total rows; the summed cells on those rows are then
            // overridden with style4.
            Style style3 = new Style();
            //nastaveni stylu pro cell
            style3.Font.Size = 10;
            style3.Pattern = BackgroundType.Solid;
            style3.Font.IsBold = true;
            style3.Font.Name = "Arial";



            style3.Custom = nastavDesMista(2);
            style3.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style3.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;


            // style4 is bold with the nastavDesMista(2) format and no alignment or borders. It is
            // set on each formula cell of a total row after style3 has covered the row.
            Style style4 = new Style();
            //nastaveni stylu pro cell
            style4.Font.Size = 10;
            style4.Pattern = BackgroundType.Solid;
            style4.Font.IsBold = true;
            style4.Font.Name = "Arial";

            style4.Custom = nastavDesMista(2);

            // style5 is the regular item-cell style: thin black borders on all four sides, no
            // wrapping, and nastavDesMista(2). It is applied to columns K, N and P and to Q
            // through V.
            Style style5 = new Style();
            #region Style pro cell 

            //nastaveni stylu pro cell
            style5.Font.Size = 10;
            style5.Font.IsBold = false;
            style5.Font.Name = "Arial";

            style5.Pattern = BackgroundType.Solid;
            style5.ForegroundColor = ciBezVyp;
            style5.IsTextWrapped = false;
            style5.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style5.BackgroundColor = ciBezVyp;



            style5.Custom = nastavDesMista(2);

            style5.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style5.Borders[BorderType.TopBorder].Color = Color.Black;

            style5.Borders[BorderType.LeftBorder].Color = Color.Black;
            style5.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;

            style5.Borders[BorderType.RightBorder].Color = Color.Black;
            style5.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

            style5.Borders[BorderType.BottomBorder].Color = Color.Black;
            style5.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            #endregion

            // style5b matches style5 except that its format comes from nastavDesMista(3). It is
            // applied to whole item rows A to P first, so every column not restyled later keeps
            // this format.
            Style style5b = new Style();
            #region Style pro cell 
            //nastaveni stylu pro cell
            style5b.Font.Size = 10;
            style5b.Font.IsBold = false;

            style5b.Font.Name = "Arial";
            style5b.Pattern = BackgroundType.Solid;
            style5b.ForegroundColor = ciBezVyp;
            style5b.IsTextWrapped = false;
            style5b.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style5b.BackgroundColor = ciBezVyp;


            style5b.Custom = nastavDesMista(3);

            style5b.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style5b.Borders[BorderType.TopBorder].Color = Color.Black;

            style5b.Borders[BorderType.LeftBorder].Color = Color.Black;
            style5b.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;

            style5b.Borders[BorderType.RightBorder].Color = Color.Black;
            style5b.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

            style5b.Borders[BorderType.BottomBorder].Color = Color.Black;
            style5b.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            #endregion

            // style8 and style9 mirror style5 and style5b with a red font. They are applied to an
            // item row only in the bToto branch.
            Style style8 = new Style();
            #region Style pro cell 
            //nastaveni stylu pro cell
            style8.Font.Size = 10;
            style8.Font.IsBold = false;

            style8.Font.Color = Color.Red;
            style8.Font.Name = "Arial";
            style8.Pattern = BackgroundType.Solid;
            style8.ForegroundColor = ciBezVyp;
            style8.IsTextWrapped = false;
            style8.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style8.BackgroundColor = ciBezVyp;



            style8.Custom = nastavDesMista(2);

            style8.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style8.Borders[BorderType.TopBorder].Color = Color.Black;

            style8.Borders[BorderType.LeftBorder].Color = Color.Black;
            style8.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;

            style8.Borders[BorderType.RightBorder].Color = Color.Black;
            style8.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

            style8.Borders[BorderType.BottomBorder].Color = Color.Black;
            style8.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            #endregion
            Style style9 = new Style();
            #region Style pro cell 


            style9.Font.Size = 10;
            style9.Font.IsBold = false;

            style9.Font.Color = Color.Red;
            style9.Font.Name = "Arial";
            style9.Pattern = BackgroundType.Solid;
            style9.ForegroundColor = ciBezVyp;
            style9.IsTextWrapped = false;
            style9.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style9.BackgroundColor = ciBezVyp;


            style9.Custom = nastavDesMista(3);

            style9.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style9.Borders[BorderType.TopBorder].Color = Color.Black;

            style9.Borders[BorderType.LeftBorder].Color = Color.Black;
            style9.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;

            style9.Borders[BorderType.RightBorder].Color = Color.Black;
            style9.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;

            style9.Borders[BorderType.BottomBorder].Color = Color.Black;
            style9.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            #endregion
            // style10 is the header style. Wrapping is on because the header texts contain line
            // breaks, and AutoFitRow later grows row 9 to fit them. It has medium borders and top
            // alignment.
            Style style10 = new Style();
            #region Style pro cell 
            //nastaveni stylu pro cell

            style10.Font.Size = 9;
            style10.Font.IsBold = true;
            style10.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            style10.Font.Name = "Arial";

            style10.Pattern = BackgroundType.Solid;

            style10.IsTextWrapped = true;
            style10.VerticalAlignment = Aspose.Cells.TextAlignmentType.Top;


            style10.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
            style10.Borders[BorderType.TopBorder].Color = Color.Black;

            style10.Borders[BorderType.LeftBorder].Color = Color.Black;
            style10.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;

            style10.Borders[BorderType.RightBorder].Color = Color.Black;
            style10.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;

            style10.Borders[BorderType.BottomBorder].Color = Color.Black;
            style10.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
            #endregion

            Style style11 = new Style()
            {
                Font = { Size = 10, IsBold = false, Name = "Arial" },
                Pattern = BackgroundType.Solid,
                ForegroundColor = ciBezVyp,
                IsTextWrapped = false,
                VerticalAlignment = TextAlignmentType.Center,
                BackgroundColor = ciBezVyp
            };
            #region Style pro cell 


            style11.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style11.Borders[BorderType.TopBorder].Color = Color.Black;

            style11.Borders[BorderType.LeftBorder].Color = Color.Black;
            style11.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;

            style11.Borders[BorderType.RightBorder].Color = Color.Black;
            style11.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;

            style11.Borders[BorderType.BottomBorder].Color = Color.Black;
            style11.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
            #endregion

            Style style12 = new Style();
            #region Style pro cell 

            //nastaveni stylu pro cell

            style12.Font.Size = 9;
            style12.Font.IsBold = false;
            style12.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            style12.Font.Name = "Arial";

            style12.Pattern = BackgroundType.Solid;
            style12.ForegroundColor = ciBezVyp;
            style12.IsTextWrapped = false;
            style12.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style12.BackgroundColor = ciBezVyp;


            style12.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Medium;
            style12.Borders[BorderType.TopBorder].Color = Color.Black;

            style12.Borders[BorderType.LeftBorder].Color = Color.Black;
            style12.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Medium;

            style12.Borders[BorderType.RightBorder].Color = Color.Black;
            style12.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Medium;

            style12.Borders[BorderType.BottomBorder].Color = Color.Black;
            style12.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Medium;
            #endregion

            // style13 has no borders and right-aligned size 9 text. It is used only for the
            // signature captions below the total in NeoddelovatNovePol mode.
            Style style13 = new Style();
            #region Style pro cell 
            //nastaveni stylu pro cell

            style13.Font.Size = 9;
            style13.Font.IsBold = false;
            style13.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            style13.Font.Name = "Arial";

            style13.Pattern = BackgroundType.Solid;
            style13.ForegroundColor = ciBezVyp;
            style13.IsTextWrapped = false;
            style13.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            style13.BackgroundColor = ciBezVyp;
            #endregion


            // These two column letters decide where values in the top block go. osneodsazovat
            // holds the column for the construction and object values in rows 3 to 7;
            // stredneodsazovat holds the column for the period text in row 1.
            string osneodsazovat = "D";
            string stredneodsazovat = "E";
            // When NeoddelovatNovePol is true, both letters become N, so the values sit beyond the
            // hidden columns F to M. Otherwise the values go to D and the period to E.
            // Convert.ToBoolean throws on DBNull, so the parameter must be filled.
            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["NeoddelovatNovePol"]))
            {
                osneodsazovat = "N";
                stredneodsazovat = "N";
            }
            #endregion

            #region Nadpis pametka
            // PutValue writes the title text into A1; the period text goes into the cell to its
            // right.
            AsposeBook.Worksheets[list].Cells["A1"].PutValue("Změna soupisu množství");
            // Mesice is indexed with the month minus one, so month values must run from 1 to 12.
            // For example, mesic 3 and rok 2024 with mesic_do 5 and rok_do 2024 produce Mesice[2]
            // + " 2024-" + Mesice[4] + " 2024". A month of 0 or 13 throws
            // IndexOutOfRangeException, and the (int) casts throw if the columns are not boxed
            // ints.
            AsposeBook.Worksheets[list].Cells[stredneodsazovat + 1].PutValue(Mesice[(int)dataSet.Tables["Parametry"].Rows[0]["mesic"] - 1] + " " + dataSet.Tables["Parametry"].Rows[0]["rok"].ToString()
                           + "-" + Mesice[(int)dataSet.Tables["Parametry"].Rows[0]["mesic_do"] - 1] + " " + dataSet.Tables["Parametry"].Rows[0]["rok_do"].ToString());
            // The range runs from A1 to E1 or from A1 to N1, depending on stredneodsazovat, so the
            // title and period share one style.
            Aspose.Cells.Range range = AsposeBook.Worksheets[list].Cells.CreateRange("A1", stredneodsazovat + 1);


            // With All set to true, every property of the style is applied to the range. The same
            // flag is reused for every ApplyStyle call below.
            StyleFlag flag = new StyleFlag();
            flag.All = true;
            range.ApplyStyle(style3, flag);


            #endregion


            #region Cast Podrobneji
            AsposeBook.Worksheets[list].Cells["A3"].Value = "Číslo a název stavby:";
            // The construction label is built as znacka-nazev, both trimmed. For example, " 12 "
            // and "Bridge" give "12-Bridge".
            AsposeBook.Worksheets[list].Cells[osneodsazovat + 3].Value = dataSet.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + "-"
         + dataSet.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim();
            // The Objekty row is found by matching K_ETAPY_max_objektu against kod_OBJEKTU. [0]
            // throws IndexOutOfRangeException when no row matches. rowSC is used again later for
            // the za_objednatele signature name.
            DataRow rowSC = dataSet.Tables["Objekty"].Select("K_ETAPY_max_objektu=" + kod_OBJEKTU.ToString())[0];
            // When typ_struktury_obj is 0, and VratJakoIntIDBnull presumably maps DBNull to 0 as
            // well, only the object and sub-object rows 5 and 6 are written and row 4 stays empty.
            // Any other value also fills row 4 with the SC_ZNACKA and SC_NAZEV pair.
            if (GlobalObj.VratJakoIntIDBnull(rowSC["typ_struktury_obj"]) == 0)
            {
                AsposeBook.Worksheets[list].Cells["A5"].Value = "Číslo a název objektu:";
                AsposeBook.Worksheets[list].Cells[osneodsazovat + 5].Value = rowSC["prvni_objekt_ZNACKA"].ToString().Trim() + "-"
          + rowSC["prvni_objekt_NAZEV"].ToString().Trim();
                AsposeBook.Worksheets[list].Cells["A6"].Value = "Číslo a název podobjektu:";
                AsposeBook.Worksheets[list].Cells[osneodsazovat + 6].Value = rowSC["nadrizeny_objekt_ZNACKA"].ToString().Trim() + "-"
         + rowSC["nadrizeny_objekt_NAZEV"].ToString().Trim();
            }
            else

            {
                AsposeBook.Worksheets[list].Cells["A4"].Value = "Číslo a název stavebního celku:";
                AsposeBook.Worksheets[list].Cells[osneodsazovat + 4].Value = rowSC["SC_ZNACKA"].ToString().Trim() + "-"
         + rowSC["SC_NAZEV"].ToString().Trim();
                AsposeBook.Worksheets[list].Cells["A5"].Value = "Číslo a název objektu:";
                AsposeBook.Worksheets[list].Cells[osneodsazovat + 5].Value = rowSC["prvni_objekt_ZNACKA"].ToString().Trim() + "-"
          + rowSC["prvni_objekt_NAZEV"].ToString().Trim();
                AsposeBook.Worksheets[list].Cells["A6"].Value = "Číslo a název podobjektu:";
                AsposeBook.Worksheets[list].Cells[osneodsazovat + 6].Value = rowSC["nadrizeny_objekt_ZNACKA"].ToString().Trim() + "-"
                     + rowSC["nadrizeny_objekt_NAZEV"].ToString().Trim();
            }
            // Row 7 is written only when the Objednatel parameter is positive. In that case Firma
            // and Partner must each have a first row.
            if (GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Parametry"].Rows[0]["Objednatel"]) > 0)
            {
                // The label in A7 depends on Typ_firmy: 0 selects the first caption and any other
                // value the second. The value beside it always comes from Partner.
                if (GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Firma"].Rows[0]["Typ_firmy"]) == 0)
                {
                    AsposeBook.Worksheets[list].Cells["A7"].Value = "Investor: ";
                }
                else
                {
                    AsposeBook.Worksheets[list].Cells["A7"].Value = "Dodavatel: ";
                }
                AsposeBook.Worksheets[list].Cells[osneodsazovat + 7].Value = dataSet.Tables["Partner"].Rows[0]["znacka"].ToString().Trim() + "-"
                      + dataSet.Tables["Partner"].Rows[0]["nazev"].ToString().Trim();
            }
            #endregion

            #region hlavicka tabulky

            // The header is fixed in row 9, so item rows start at row 10, which is the start value
            // of inn and the lower bound of every Sum formula below.
            AsposeBook.Worksheets[list].Cells["A" + 9].Value = "poř.č.";
            AsposeBook.Worksheets[list].Cells["B" + 9].Value = "značka pol.";
            AsposeBook.Worksheets[list].Cells["C" + 9].Value = "varianta";
            AsposeBook.Worksheets[list].Cells["D" + 9].Value = "kody";
            AsposeBook.Worksheets[list].Cells["E" + 9].Value = "název položky";
            AsposeBook.Worksheets[list].Cells["F" + 9].Value = "m.j.";
            AsposeBook.Worksheets[list].Cells["G" + 9].Value = "množství v \nZDS";
            AsposeBook.Worksheets[list].Cells["H" + 9].Value = "množství ve \nsmlouvě \nzaokrouhlené \nsměrem dolů na 3 \ndesetinném místě";
            AsposeBook.Worksheets[list].Cells["I" + 9].Value = "množství ve \nzměně";
            AsposeBook.Worksheets[list].Cells["J" + 9].Value = "množství \nrozdílu";
            AsposeBook.Worksheets[list].Cells["K" + 9].Value = "cena za m.j. \nv Kč";
            AsposeBook.Worksheets[list].Cells["L" + 9].Value = "čerpané \nmnožství \nza období";
            AsposeBook.Worksheets[list].Cells["M" + 9].Value = "čerpané množství \ncelkem";
            AsposeBook.Worksheets[list].Cells["N" + 9].Value = "čerpaná cena \nza období ";
            AsposeBook.Worksheets[list].Cells["O" + 9].Value = "čerpané \nmnožství \nza období \ndo výše ZDS";
            AsposeBook.Worksheets[list].Cells["P" + 9].Value = "čerpaná cena \nza období do \nvýše ZDS";
            // The extra columns Q to V exist only in NeoddelovatNovePol mode. The header style is
            // then applied to A9:V9 instead of A9:P9.
            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["NeoddelovatNovePol"]))
            {
                AsposeBook.Worksheets[list].Cells["Q" + 9].Value = "další uvolnění \ndo \nvýše ZDS";

                AsposeBook.Worksheets[list].Cells["R" + 9].Value = "další \nuvolnění \ndle kodu \n 1 - 5";
                AsposeBook.Worksheets[list].Cells["S" + 9].Value = "další \nuvolnění \ndle kodu \n 6 - 8";
                AsposeBook.Worksheets[list].Cells["T" + 9].Value = "další \nuvolnění \ndle kodu \n 9 - 10";
                AsposeBook.Worksheets[list].Cells["U" + 9].Value = "další \nuvolnění \ndle kodu \n 11 - 15";
                AsposeBook.Worksheets[list].Cells["V" + 9].Value = "zbývá \nuhradit";
                AsposeBook.Worksheets[list].Cells.CreateRange("A9", "V9").ApplyStyle(style10, flag);
            }
            else
            {
                AsposeBook.Worksheets[list].Cells.CreateRange("A9", "P9").ApplyStyle(style10, flag);
            }

            // AutoFitRow takes a zero-based row index, so 8 resizes sheet row 9, the header, to
            // fit its wrapped multi-line texts.
            AsposeBook.Worksheets[list].AutoFitRow(8);
            #endregion

            #region polozky
            // inn is the 1-based sheet row currently being written. It is shared by the item
            // section, the totals and the new-items section, so each section starts where the
            // previous one ended.
            int inn = 10;
            DataRow[] rows = null;

            // In NeoddelovatNovePol mode all items of the object are listed in one table.
            // Otherwise only rows with pol_dod = 0 are selected here, and pol_dod = 1 rows are
            // handled in the new-items section.
            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["NeoddelovatNovePol"]))
            {
                rows = dataSet.Tables[0].Select("K_ETAPY=" + kod_OBJEKTU);
            }
            else
            {
                rows = dataSet.Tables[0].Select("pol_dod =0 and  K_ETAPY=" + kod_OBJEKTU); ;
            }



            // konecDatpol keeps the last item row of this section for the Sum ranges. It stays 0
            // when there are no items.
            int konecDatpol = 0;

            // With no matching items, no rows, totals or signature block are written and inn stays
            // 10, so any new items start directly below the header.
            if (rows.Length > 0)
            {
                foreach (DataRow valueRow in rows)
                {
                    bool bToto = false;
                    // Order number and item code are stored as trimmed strings through PutValue;
                    // the remaining text columns are assigned through Value.
                    AsposeBook.Worksheets[list].Cells["A" + inn.ToString()].PutValue(valueRow["por_cislo"].ToString().Trim());

                    AsposeBook.Worksheets[list].Cells["B" + inn.ToString()].PutValue(valueRow["znacka"].ToString().Trim());
                    AsposeBook.Worksheets[list].Cells["C" + inn.ToString()].Value = valueRow["varianta"].ToString().Trim();

                    AsposeBook.Worksheets[list].Cells["E" + inn.ToString()].Value = valueRow["nazev"].ToString().Trim();
                    AsposeBook.Worksheets[list].Cells["F" + inn.ToString()].Value = valueRow["MJ"].ToString().Trim();
                    // _ZzdsMnoz stays 0 for rows whose pol_dod is not 0, because G and H are
                    // filled only for pol_dod = 0.
                    decimal _ZzdsMnoz;
                    _ZzdsMnoz = 0;
                    if (GlobalObj.VratJakoIntIDBnull(valueRow["pol_dod"]) == 0)
                    {
                        AsposeBook.Worksheets[list].Cells["G" + inn.ToString()].Value = valueRow["puv_mnozstvi"];
                        _ZzdsMnoz = (decimal)valueRow["puv_mnozstvi"];
                        // Column H receives puv_mnozstvi passed through Round5 with 3, while G
                        // holds the raw value. The O formula below reads H, but the branch that
                        // picks the formula uses the raw value.
                        AsposeBook.Worksheets[list].Cells["H" + inn.ToString()].Value = AspeShared.Dodatky.Znacky.Round5((decimal)valueRow["puv_mnozstvi"], 3);

                    }
                    AsposeBook.Worksheets[list].Cells["I" + inn.ToString()].Value = valueRow["celk_mn"];
                    AsposeBook.Worksheets[list].Cells["J" + inn.ToString()].Value = valueRow["dod_mnozstvi"];
                    // These (decimal) unboxings throw InvalidCastException if a column holds
                    // DBNull or another numeric type. All quantity columns read here must
                    // therefore be non-null decimals.
                    decimal _PrirMnoz = (decimal)valueRow["dod_mnozstvi"];

                    decimal _VysledneMnoz = (decimal)valueRow["celk_mn"];

                    AsposeBook.Worksheets[list].Cells["K" + inn.ToString()].Value = valueRow["JOC"];

                    AsposeBook.Worksheets[list].Cells["L" + inn.ToString()].Value = valueRow["mn_cerpano_obd"];
                    decimal _MnozSoucObd = (decimal)valueRow["mn_cerpano_obd"];

                    AsposeBook.Worksheets[list].Cells["M" + inn.ToString()].Value = valueRow["mn_cerpano_celkem"];

                    decimal _MnozSoucCelk = (decimal)valueRow["mn_cerpano_celkem"];

                    AsposeBook.Worksheets[list].Cells["N" + inn.ToString()].Value = valueRow["cena_cerpano_obd"];
                    if (GlobalObj.VratJakoIntIDBnull(valueRow["pol_dod"]) == 0)
                    {
                        // _MnozZbyvajicich is the ZDS quantity left before this period: ZDS minus
                        // what was drawn before the period (total minus period). For example, ZDS
                        // 100, total 95 and period 10 give 100 − 85 = 15.
                        decimal _MnozZbyvajicich = AspeShared.Dodatky.Znacky.Round5((_ZzdsMnoz - (_MnozSoucCelk - _MnozSoucObd)), 3);
                        // Column O gets 0 when nothing was drawn this period or when earlier draws
                        // already exceeded ZDS. For example, ZDS 100, total 110 and period 5 give
                        // 100 − 105 = −5, which is below 0.
                        if (_MnozSoucObd == 0 || _MnozZbyvajicich < 0)
                        {
                            AsposeBook.Worksheets[list].Cells["O" + inn.ToString()].Value = 0m;
                        }
                        else if (_MnozZbyvajicich > _MnozSoucObd)
                        {
                            // When the remainder is larger than the period quantity, the whole
                            // period quantity fits within ZDS. O then simply references L; in the
                            // 100/95/10 example it shows 10.
                            AsposeBook.Worksheets[list].Cells["O" + inn.ToString()].Formula = "=L" + inn.ToString();
                        }
                        else
                        {
                            // Otherwise only the remainder fits, and the formula recomputes it
                            // from the cells. For example, ZDS 100, total 105 and period 10 give
                            // round(100 − (105 − 10), 3) = 5. An equal remainder and period
                            // quantity also lands here and yields the same value as L.
                            AsposeBook.Worksheets[list].Cells["O" + inn.ToString()].Formula = "=round(H" + inn.ToString() + "-(M" + inn.ToString() + "-L" + inn.ToString() + "),3)";
                        }
                        // P prices the quantity from O at the unit price in K, rounded to 2
                        // places. For example, O = 5 and K = 12.5 give 62.5.
                        AsposeBook.Worksheets[list].Cells["P" + inn.ToString()].Formula = "=ROUND(O" + inn.ToString().Trim() + "*K" + inn.ToString().Trim() + ",2)";
                    }
                    else
                    {
                        // For rows with pol_dod not 0, which reach this loop only in
                        // NeoddelovatNovePol mode, O is set to zero and P is left empty.
                        AsposeBook.Worksheets[list].Cells["O" + inn.ToString()].Value = 0d;
                    }

                    if (bToto)
                    {
                        AsposeBook.Worksheets[list].Cells.CreateRange("A" + inn.ToString().Trim(), "P" + inn.ToString().Trim()).ApplyStyle(style9, flag);
                        AsposeBook.Worksheets[list].Cells.CreateRange("K" + inn.ToString().Trim(), "K" + inn.ToString().Trim()).ApplyStyle(style8, flag);

                        AsposeBook.Worksheets[list].Cells.CreateRange("N" + inn.ToString().Trim(), "N" + inn.ToString().Trim()).ApplyStyle(style8, flag);

                        AsposeBook.Worksheets[list].Cells.CreateRange("P" + inn.ToString().Trim(), "P" + inn.ToString().Trim()).ApplyStyle(style8, flag);
                    }
                    else
                    {
                        // The whole row first gets style5b. K, N and P are then restyled with
                        // style5, and because the later ApplyStyle wins, those three columns carry
                        // the nastavDesMista(2) format.
                        AsposeBook.Worksheets[list].Cells.CreateRange("A" + inn.ToString().Trim(), "P" + inn.ToString().Trim()).ApplyStyle(style5b, flag);
                        AsposeBook.Worksheets[list].Cells.CreateRange("K" + inn.ToString().Trim(), "K" + inn.ToString().Trim()).ApplyStyle(style5, flag);

                        AsposeBook.Worksheets[list].Cells.CreateRange("N" + inn.ToString().Trim(), "N" + inn.ToString().Trim()).ApplyStyle(style5, flag);

                        AsposeBook.Worksheets[list].Cells.CreateRange("P" + inn.ToString().Trim(), "P" + inn.ToString().Trim()).ApplyStyle(style5, flag);
                    }
                    // In NeoddelovatNovePol mode each row also gets the bordered Q to V cells.
                    if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["NeoddelovatNovePol"]))
                    {
                        // Q to U start at 0d as cells to be filled in the sheet. Until someone
                        // types values there, V equals N.
                        AsposeBook.Worksheets[list].Cells["Q" + inn.ToString()].Value = 0d;
                        AsposeBook.Worksheets[list].Cells.CreateRange("Q" + inn.ToString().Trim(), "Q" + inn.ToString().Trim()).ApplyStyle(style5, flag);


                        AsposeBook.Worksheets[list].Cells["R" + inn.ToString()].Value = 0d;
                        AsposeBook.Worksheets[list].Cells.CreateRange("R" + inn.ToString().Trim(), "R" + inn.ToString().Trim()).ApplyStyle(style5, flag);


                        AsposeBook.Worksheets[list].Cells["S" + inn.ToString()].Value = 0d;
                        AsposeBook.Worksheets[list].Cells.CreateRange("S" + inn.ToString().Trim(), "S" + inn.ToString().Trim()).ApplyStyle(style5, flag);

                        AsposeBook.Worksheets[list].Cells["T" + inn.ToString()].Value = 0d;
                        AsposeBook.Worksheets[list].Cells.CreateRange("T" + inn.ToString().Trim(), "T" + inn.ToString().Trim()).ApplyStyle(style5, flag);

                        AsposeBook.Worksheets[list].Cells["U" + inn.ToString()].Value = 0d;
                        AsposeBook.Worksheets[list].Cells.CreateRange("U" + inn.ToString().Trim(), "U" + inn.ToString().Trim()).ApplyStyle(style5, flag);

                        // V subtracts Q through U from the period price in N. For example, in row
                        // 10 it becomes "= N10-Q10-R10-S10-T10-U10".
                        AsposeBook.Worksheets[list].Cells["V" + inn.ToString()].Formula = "= N" + inn + "-Q" + inn + "-R" + inn + "-S" + inn + "-T" + inn + "-U" + inn;
                        AsposeBook.Worksheets[list].Cells.CreateRange("V" + inn.ToString().Trim(), "V" + inn.ToString().Trim()).ApplyStyle(style5, flag);
                    }
                    inn++;
                }
                // After the loop, inn points one row past the last item. With three items in rows
                // 10 to 12, konecDatpol is 12 and the total goes to row 13.
                konecDatpol = inn - 1;

                // The total row is styled across the same width as the table, A to V or A to P.
                // The summed cells are then restyled individually with style4.
                AsposeBook.Worksheets[list].Cells["E" + inn.ToString()].Value = "celkem";

                if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["NeoddelovatNovePol"]))
                {
                    AsposeBook.Worksheets[list].Cells.CreateRange("A" + inn.ToString(), "V" + inn.ToString()).ApplyStyle(style3, flag);
                }
                else
                {
                    AsposeBook.Worksheets[list].Cells.CreateRange("A" + inn.ToString(), "P" + inn.ToString()).ApplyStyle(style3, flag);
                }
                // The totals sum N and P over rows 10 to konecDatpol; in the example above that is
                // =Sum(N10:N12). P sums the ROUND results of each row, so the total is a sum of
                // rounded row prices.
                AsposeBook.Worksheets[list].Cells["N" + inn.ToString()].Formula = "=Sum(N10:N" + konecDatpol.ToString().Trim() + ")";


                AsposeBook.Worksheets[list].Cells["N" + inn.ToString()].SetStyle(style4);

                AsposeBook.Worksheets[list].Cells["P" + inn.ToString()].Formula = "=Sum(P10:P" + konecDatpol.ToString().Trim() + ")";
                AsposeBook.Worksheets[list].Cells["P" + inn.ToString()].SetStyle(style4);

                // Only in NeoddelovatNovePol mode are Q to V totalled and the signature block
                // added.
                if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["NeoddelovatNovePol"]))
                {
                    AsposeBook.Worksheets[list].Cells["Q" + inn.ToString()].Formula = "=Sum(Q10:Q" + konecDatpol.ToString().Trim() + ")";
                    AsposeBook.Worksheets[list].Cells["Q" + inn.ToString()].SetStyle(style4);

                    AsposeBook.Worksheets[list].Cells["R" + inn.ToString()].Formula = "=Sum(R10:R" + konecDatpol.ToString().Trim() + ")";
                    AsposeBook.Worksheets[list].Cells["R" + inn.ToString()].SetStyle(style4);

                    AsposeBook.Worksheets[list].Cells["S" + inn.ToString()].Formula = "=Sum(S10:S" + konecDatpol.ToString().Trim() + ")";
                    AsposeBook.Worksheets[list].Cells["S" + inn.ToString()].SetStyle(style4);

                    AsposeBook.Worksheets[list].Cells["T" + inn.ToString()].Formula = "=Sum(T10:T" + konecDatpol.ToString().Trim() + ")";
                    AsposeBook.Worksheets[list].Cells["T" + inn.ToString()].SetStyle(style4);

                    AsposeBook.Worksheets[list].Cells["U" + inn.ToString()].Formula = "=Sum(U10:U" + konecDatpol.ToString().Trim() + ")";
                    AsposeBook.Worksheets[list].Cells["U" + inn.ToString()].SetStyle(style4);

                    AsposeBook.Worksheets[list].Cells["V" + inn.ToString()].Formula = "=Sum(V10:V" + konecDatpol.ToString().Trim() + ")";
                    AsposeBook.Worksheets[list].Cells["V" + inn.ToString()].SetStyle(style4);

                    // The signature captions go into S and T, two and five rows below the total.
                    // With the total in row 13, they land in rows 15 and 18.
                    AsposeBook.Worksheets[list].Cells["S" + (inn + 2).ToString()].Value = "Za mandatáře Firma Example, a.s.";


                    AsposeBook.Worksheets[list].Cells["S" + (inn + 2).ToString()].SetStyle(style13);

                    // The name under the signature caption comes from the za_objednatele column of
                    // the Objekty row found earlier.
                    AsposeBook.Worksheets[list].Cells["S" + (inn + 5).ToString()].Value = rowSC["za_objednatele"].ToString().Trim();

                    AsposeBook.Worksheets[list].Cells["S" + (inn + 5).ToString()].SetStyle(style13);


                    AsposeBook.Worksheets[list].Cells["T" + (inn + 2).ToString()].Value = "Datum:";

                    AsposeBook.Worksheets[list].Cells["T" + (inn + 2).ToString()].SetStyle(style13);

                    AsposeBook.Worksheets[list].Cells["T" + (inn + 5).ToString()].Value = "Podpis:";


                    AsposeBook.Worksheets[list].Cells["T" + (inn + 5).ToString()].SetStyle(style13);

                }
                // This moves inn past the total row, so a following section starts on the next
                // row. With the total in row 13, inn becomes 14.
                inn++;
            }
            #endregion

            #region Nove polozky
            // The separate new-items section exists only when NeoddelovatNovePol is false.
            // Otherwise these rows were already in the main table.
            if (!Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["NeoddelovatNovePol"]))
            {


                // New items are the rows with pol_dod = 1 for the same K_ETAPY. rows is reused, so
                // the main-section selection is no longer available after this.
                rows = dataSet.Tables[0].Select("pol_dod =1 and  K_ETAPY=" + kod_OBJEKTU);
                // konecDatpol1 and konecDatpol2 are the first and last rows of the new-items
                // block. They are set properly once the caption row has been written.
                int konecDatpol1 = inn;
                int konecDatpol2 = 0;

                if (rows.Length > 0)
                {
                    // The section caption goes into column B of the row after the main total. In
                    // the running example that is B14.
                    AsposeBook.Worksheets[list].Cells["B" + inn.ToString()].Value = "nové položky";
                    // The caption takes one row, so the first new item starts below it, in row 15
                    // in the example.
                    inn++;    //preskočení hlavičky
                    konecDatpol1 = inn;


                    foreach (DataRow valueRow in rows)
                    {
                        AsposeBook.Worksheets[list].Cells["A" + inn.ToString()].PutValue(valueRow["por_cislo"].ToString().Trim());
                        AsposeBook.Worksheets[list].Cells["B" + inn.ToString()].PutValue(valueRow["znacka"].ToString().Trim());

                        AsposeBook.Worksheets[list].Cells["C" + inn.ToString()].Value = valueRow["varianta"].ToString().Trim();

                        AsposeBook.Worksheets[list].Cells["E" + inn.ToString()].Value = valueRow["nazev"].ToString().Trim();
                        AsposeBook.Worksheets[list].Cells["F" + inn.ToString()].Value = valueRow["MJ"].ToString().Trim();

                        // New items have no ZDS quantity, so G and H are not written. Only the
                        // change, drawn quantities and prices are filled.
                        AsposeBook.Worksheets[list].Cells["I" + inn.ToString()].Value = valueRow["celk_mn"];
                        AsposeBook.Worksheets[list].Cells["J" + inn.ToString()].Value = valueRow["dod_mnozstvi"];
                        AsposeBook.Worksheets[list].Cells["K" + inn.ToString()].Value = valueRow["JOC"];

                        AsposeBook.Worksheets[list].Cells["L" + inn.ToString()].Value = valueRow["mn_cerpano_obd"];


                        AsposeBook.Worksheets[list].Cells["M" + inn.ToString()].Value = valueRow["mn_cerpano_celkem"];





                        AsposeBook.Worksheets[list].Cells["N" + inn.ToString()].Value = valueRow["cena_cerpano_obd"];

                        // Column O is fixed at zero for new items and no P formula is written, so
                        // the P subtotal below sums empty cells for this block.
                        AsposeBook.Worksheets[list].Cells["O" + inn.ToString()].Value = 0d;


                        inn++;
                    }

                    // konecDatpol2 is the last new-item row. With two items in rows 15 and 16 it
                    // is 16, and the subtotal goes to row 17.
                    konecDatpol2 = inn - 1;

                    if (konecDatpol1 <= konecDatpol2)
                    {
                        AsposeBook.Worksheets[list].Cells.CreateRange("A" + konecDatpol1.ToString(), "P" + konecDatpol2.ToString().Trim()).ApplyStyle(style5b, flag);
                        AsposeBook.Worksheets[list].Cells.CreateRange("K" + konecDatpol1.ToString(), "K" + konecDatpol2.ToString().Trim()).ApplyStyle(style5, flag);

                        AsposeBook.Worksheets[list].Cells.CreateRange("N" + konecDatpol1.ToString(), "N" + konecDatpol2.ToString().Trim()).ApplyStyle(style5, flag);

                        AsposeBook.Worksheets[list].Cells.CreateRange("P" + konecDatpol1.ToString(), "P" + konecDatpol2.ToString().Trim()).ApplyStyle(style5, flag);
                    }

                    AsposeBook.Worksheets[list].Cells["E" + inn.ToString()].Value = "celkem nové položky";
                    // The subtotal row gets style3 across A to P. Its N and P cells get Sum
                    // formulas over the new-items block, for example =Sum(N15:N16).
                    AsposeBook.Worksheets[list].Cells.CreateRange("A" + inn.ToString(), "P" + inn.ToString()).ApplyStyle(style3, flag);



                    AsposeBook.Worksheets[list].Cells["N" + inn.ToString()].Formula = "=Sum(N" + konecDatpol1.ToString().Trim() + ":N" + konecDatpol2.ToString().Trim() + ")";
                    AsposeBook.Worksheets[list].Cells["N" + inn.ToString()].SetStyle(style4);

                    AsposeBook.Worksheets[list].Cells["P" + inn.ToString()].Formula = "=Sum(P" + konecDatpol1.ToString().Trim() + ":P" + konecDatpol2.ToString().Trim() + ")";
                    AsposeBook.Worksheets[list].Cells["P" + inn.ToString()].SetStyle(style4);

                    // Two increments leave one empty row between the subtotal and the grand total.
                    // In the example, the grand total goes to row 19.
                    inn++;
                    inn++;
                    // Each of these increments moves one row onto the total row of its section.
                    // konecDatpol goes from the last main item (12) to the main total (13), and
                    // konecDatpol2 goes from the last new item (16) to the new-items subtotal
                    // (17).
                    konecDatpol++;
                    konecDatpol2++;
                    AsposeBook.Worksheets[list].Cells["E" + inn.ToString()].Value = "celkem";
                    AsposeBook.Worksheets[list].Cells.CreateRange("A" + inn.ToString(), "P" + inn.ToString()).ApplyStyle(style3, flag);

                    // The grand total adds the two section totals, giving =N13+N17 in the example,
                    // and P is built the same way.
                    AsposeBook.Worksheets[list].Cells["N" + inn.ToString()].Formula = "=N" + konecDatpol.ToString().Trim() + "+N" + konecDatpol2.ToString().Trim();

                    AsposeBook.Worksheets[list].Cells["N" + inn.ToString()].SetStyle(style4);

                    AsposeBook.Worksheets[list].Cells["P" + inn.ToString()].Formula = "=P" + konecDatpol.ToString().Trim() + "+P" + konecDatpol2.ToString().Trim();
                    AsposeBook.Worksheets[list].Cells["P" + inn.ToString()].SetStyle(style4);


                }
            }
            #endregion

            #region nastaveni sloupecu

            #region sirky sloupcu
            // Column widths depend on the mode. Cells.Columns takes zero-based indexes, so index 4
            // is column E, the item name.
            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["NeoddelovatNovePol"]))
            {
                // Order number and item code stay narrow at width 6.
                AsposeBook.Worksheets[list].Cells.Columns[0].Width = 6;
                AsposeBook.Worksheets[list].Cells.Columns[1].Width = 6;
                // A width of 0 hides a column. In this mode C, D and F to M are hidden, leaving
                // the name, N, O, P and the extra columns Q to V visible at width 14.
                AsposeBook.Worksheets[list].Cells.Columns[2].Width = 0;
                AsposeBook.Worksheets[list].Cells.Columns[3].Width = 0;
                AsposeBook.Worksheets[list].Cells.Columns[4].Width = 75;
                AsposeBook.Worksheets[list].Cells.Columns[5].Width = 0;
                AsposeBook.Worksheets[list].Cells.Columns[6].Width = 0;
                AsposeBook.Worksheets[list].Cells.Columns[7].Width = 0;
                AsposeBook.Worksheets[list].Cells.Columns[8].Width = 0;
                AsposeBook.Worksheets[list].Cells.Columns[9].Width = 0;
                AsposeBook.Worksheets[list].Cells.Columns[10].Width = 0;
                AsposeBook.Worksheets[list].Cells.Columns[11].Width = 0;
                AsposeBook.Worksheets[list].Cells.Columns[12].Width = 0;
                AsposeBook.Worksheets[list].Cells.Columns[13].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[14].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[15].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[16].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[17].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[18].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[19].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[20].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[21].Width = 14;

                // Panes are frozen at cell V10 with 10 rows and 0 columns, so the rows above the
                // data stay in view when scrolling.
                AsposeBook.Worksheets[list].FreezePanes("V" + 10, 10, 0);

            }
            else
            {
                // Without NeoddelovatNovePol all columns A to P stay visible. The four leading
                // columns are 6 wide, the name is 75 and every numeric column is 14.
                AsposeBook.Worksheets[list].Cells.Columns[0].Width = 6;
                AsposeBook.Worksheets[list].Cells.Columns[1].Width = 6;
                AsposeBook.Worksheets[list].Cells.Columns[2].Width = 6;
                AsposeBook.Worksheets[list].Cells.Columns[3].Width = 6;
                AsposeBook.Worksheets[list].Cells.Columns[4].Width = 75;
                AsposeBook.Worksheets[list].Cells.Columns[5].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[6].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[7].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[8].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[9].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[10].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[11].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[12].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[13].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[14].Width = 14;
                AsposeBook.Worksheets[list].Cells.Columns[15].Width = 14;


                // The freeze uses P10 with the same 10 rows and no columns, matching the narrower
                // table that ends at P.
                AsposeBook.Worksheets[list].FreezePanes("P" + 10, 10, 0);

            }
            #endregion


            #endregion


        }


        #endregion
    }
}
