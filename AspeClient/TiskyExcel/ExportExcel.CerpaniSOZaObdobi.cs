/*
 * Writes the construction draw reports to Excel through Aspose.Cells and keeps the workbook in the
 * shared AsposeBook field. ExportujNaStranku6218 appends one sheet for a single object, with the
 * logo, the period title, the construction and object rows, and fixed item columns A to H. From
 * column J it adds a quantity and price pair for each month of the period, then a closing block
 * with the remaining quantity, the drawn percentage and the remaining price. Its rows come from
 * StavDily for the object, from Polozky for each building part and from Cerpani for each item and
 * month. The period, the options and the rounding come from the first rows of Parametry and
 * Zakazka. ExportWithSaveDialog asks for a target file, builds a new workbook with two named
 * sheets, passes both to Exportuj6219, saves in the chosen format and opens the result.
 */
using System;
using System.Linq;
using AspeClient.modulAspe;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using AspeClient.TiskyExcel;
using System.Text;
using C1.Win.C1FlexGrid;
using AspeServer;
using System.Drawing.Drawing2D;
using AspeShared;
using AspeShared.Dodatky;
using System.Security.Policy;
using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Trida pro REP 6218 a 6216
    /// </summary>
    public partial class ExportExcel
    {        
        /// <summary>
        /// Do zadaneho aspose workbooku provede na pozadovany list vystup 
        /// </summary>
        private void ExportujNaStranku6218(DataSet dataSet, string wsName, int cisloListu, int kod_zpracocavaneho_OBJEKTU)
        {
            #region Inicializace potrebnych stylu

            // The method reads the tables Zakazka, Parametry, Objekty, StavDily, Polozky and
            // Cerpani from the DataSet, and uses only the first row of Zakazka and Parametry. It
            // adds to whatever workbook AsposeBook holds, so one must be in place first. All
            // styles are built before the sheet is touched and are applied later, cell by cell,
            // with SetStyle or ApplyStyle. StavbaObjekt is the bold 11 pt left-aligned style for
            // the title, the construction and object rows and each building part heading.
            Aspose.Cells.Style StavbaObjekt = new Aspose.Cells.Style();
            StavbaObjekt.Font.Size = 11;
            StavbaObjekt.Pattern = BackgroundType.Solid;
            StavbaObjekt.Font.IsBold = true;
            StavbaObjekt.Font.Name = "Arial";
            StavbaObjekt.VerticalAlignment = TextAlignmentType.Center;
            StavbaObjekt.HorizontalAlignment = TextAlignmentType.Left;

            // Radek is the header style: centred, wrapped, top-aligned text with a medium border
            // on all four sides. It is used for every caption, sub-caption and column number cell.
            Aspose.Cells.Style Radek = new Aspose.Cells.Style();
            Radek.Font.Size = 9;
            Radek.Font.IsBold = false;
            Radek.HorizontalAlignment = TextAlignmentType.Center;
            Radek.Font.Name = "Arial";
            Radek.Pattern = BackgroundType.Solid;
            Radek.IsTextWrapped = true;
            Radek.VerticalAlignment = TextAlignmentType.Top;
            Radek.SetBorder(BorderType.LeftBorder, CellBorderType.Medium, Color.Black);
            Radek.SetBorder(BorderType.RightBorder, CellBorderType.Medium, Color.Black);
            Radek.SetBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
            Radek.SetBorder(BorderType.BottomBorder, CellBorderType.Medium, Color.Black);


            // verze 1
            Aspose.Cells.Style BunkyTemp = new Aspose.Cells.Style();
            // BunkyTemp has thin borders and the number format that nastavDesMista returns for 2
            // places. It styles the text columns A to E of each item and the drawn percentage.
            BunkyTemp.Font.Size = 9;
            BunkyTemp.Font.IsBold = false;
            BunkyTemp.Font.Name = "Arial";
            BunkyTemp.Pattern = BackgroundType.Solid;
            BunkyTemp.IsTextWrapped = true;
            BunkyTemp.VerticalAlignment = TextAlignmentType.Center;
            BunkyTemp.HorizontalAlignment = TextAlignmentType.Left;
            BunkyTemp.Custom = nastavDesMista(2);
            BunkyTemp.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            BunkyTemp.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            BunkyTemp.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            BunkyTemp.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            // BunkySpecifikace and BunkyVymera have no borders and no number format, so the
            // specification and measurement rows under an item read as free text in column D.
            Aspose.Cells.Style BunkySpecifikace = new Aspose.Cells.Style();
            BunkySpecifikace.Font.Size = 9;
            BunkySpecifikace.Font.IsBold = false;
            BunkySpecifikace.Font.Name = "Arial";
            BunkySpecifikace.Pattern = BackgroundType.Solid;
            BunkySpecifikace.IsTextWrapped = true;
            BunkySpecifikace.VerticalAlignment = TextAlignmentType.Center;
            BunkySpecifikace.HorizontalAlignment = TextAlignmentType.Left;

            Aspose.Cells.Style BunkyVymera = new Aspose.Cells.Style();
            BunkyVymera.Font.Size = 9;
            BunkyVymera.Font.IsBold = false;
            BunkyVymera.Font.Name = "Arial";
            BunkyVymera.Pattern = BackgroundType.Solid;
            BunkyVymera.IsTextWrapped = true;
            BunkyVymera.VerticalAlignment = TextAlignmentType.Center;
            BunkyVymera.HorizontalAlignment = TextAlignmentType.Left;

            //Verze 2
            int pocetDesetinnychMistProMnozstvi = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["joc_zaokr"]);
            // Together with the line above, five decimal-place counts are read from the first
            // Zakazka row. They reach cells only through the style built from each one. joc_zaokr
            // goes to column G, and mn_rozpocet_zaokr to column F and the remaining price.
            // mn_cerp_zaokr goes to the monthly and remaining quantities, rozpocet_zaokr to the
            // monthly prices and Cerp_zaokr to column H.
            int pocetDesetinnychMistProVP = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["Cerp_zaokr"]);
            int pocetDesetinnychMistProROZP = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["rozpocet_zaokr"]);
            int pocetDesetinnychMistProProcenta = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["mn_rozpocet_zaokr"]);
            int pocetDesetinnychMistProMnoziVPCeleho = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dataSet.Tables["Zakazka"].Rows[0]["mn_cerp_zaokr"]);

            // The five numeric styles below share right alignment, wrapping and thin borders. They
            // differ only in the Custom number format, which nastavDesMistaInt builds from one of
            // the counts above.
            Aspose.Cells.Style BunkyMnozstviCerp = new Aspose.Cells.Style();           
            BunkyMnozstviCerp.Font.Size = 9;
            BunkyMnozstviCerp.Font.IsBold = false;
            BunkyMnozstviCerp.HorizontalAlignment = TextAlignmentType.Right;            
            BunkyMnozstviCerp.Font.Name = "Arial";
            BunkyMnozstviCerp.Pattern = BackgroundType.Solid;
            BunkyMnozstviCerp.IsTextWrapped = true;
            BunkyMnozstviCerp.VerticalAlignment = TextAlignmentType.Center;
            BunkyMnozstviCerp.Custom = nastavDesMistaInt(pocetDesetinnychMistProMnozstvi);                        
            BunkyMnozstviCerp.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            BunkyMnozstviCerp.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            BunkyMnozstviCerp.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            BunkyMnozstviCerp.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style BunkyProcentaLec = new Aspose.Cells.Style();
            BunkyProcentaLec.Font.Size = 9;
            BunkyProcentaLec.Font.IsBold = false;
            BunkyProcentaLec.HorizontalAlignment = TextAlignmentType.Right;
            BunkyProcentaLec.Font.Name = "Arial";
            BunkyProcentaLec.Pattern = BackgroundType.Solid;
            BunkyProcentaLec.IsTextWrapped = true;
            BunkyProcentaLec.VerticalAlignment = TextAlignmentType.Center;
            BunkyProcentaLec.Custom = nastavDesMistaInt(pocetDesetinnychMistProProcenta);           
            BunkyProcentaLec.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            BunkyProcentaLec.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            BunkyProcentaLec.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            BunkyProcentaLec.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style BunkyProcentaVP = new Aspose.Cells.Style();
            BunkyProcentaVP.Font.Size = 9;
            BunkyProcentaVP.Font.IsBold = false;
            BunkyProcentaVP.HorizontalAlignment = TextAlignmentType.Right;
            BunkyProcentaVP.Font.Name = "Arial";
            BunkyProcentaVP.Pattern = BackgroundType.Solid;
            BunkyProcentaVP.IsTextWrapped = true;
            BunkyProcentaVP.VerticalAlignment = TextAlignmentType.Center;
            BunkyProcentaVP.Custom = nastavDesMistaInt(pocetDesetinnychMistProMnoziVPCeleho);            
            BunkyProcentaVP.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            BunkyProcentaVP.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            BunkyProcentaVP.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            BunkyProcentaVP.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

            Aspose.Cells.Style BunkyCena = new Aspose.Cells.Style();
            BunkyCena.Font.Size = 9;
            BunkyCena.Font.IsBold = false;
            BunkyCena.HorizontalAlignment = TextAlignmentType.Right;
            BunkyCena.Font.Name = "Arial";
            BunkyCena.Pattern = BackgroundType.Solid;
            BunkyCena.IsTextWrapped = true;
            BunkyCena.VerticalAlignment = TextAlignmentType.Center;
            BunkyCena.Custom = nastavDesMistaInt(pocetDesetinnychMistProROZP);
            BunkyCena.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            BunkyCena.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            BunkyCena.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            BunkyCena.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);            

            Aspose.Cells.Style BunkyCerpani = new Aspose.Cells.Style();
            BunkyCerpani.Font.Size = 9;
            BunkyCerpani.Font.IsBold = false;
            BunkyCerpani.HorizontalAlignment = TextAlignmentType.Right;
            BunkyCerpani.Font.Name = "Arial";
            BunkyCerpani.Pattern = BackgroundType.Solid;
            BunkyCerpani.IsTextWrapped = true;
            BunkyCerpani.VerticalAlignment = TextAlignmentType.Center;
            BunkyCerpani.Custom = nastavDesMistaInt(pocetDesetinnychMistProVP);
            BunkyCerpani.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            BunkyCerpani.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            BunkyCerpani.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            BunkyCerpani.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);            

            
            // With All set, SetStyle and ApplyStyle apply every property of a style. Each call
            // therefore replaces the font, fill, alignment, borders and number format of the
            // target cells together.
            StyleFlag flag = new StyleFlag();
            flag.All = true;

            #endregion

            // radek holds the current row in A1 numbering. Cells indexed by row and column are
            // zero-based, which is why later code writes to radek - 1 to reach the same row.
            int radek = 1;
            // A sheet is appended, but the one filled is taken by cisloListu, so the caller must
            // pass the index of the sheet just added.
            AsposeBook.Worksheets.Add();
            Aspose.Cells.Worksheet asposeWorkSheet = AsposeBook.Worksheets[cisloListu];
            asposeWorkSheet.Name = wsName;

            #region Sirka sloupcu
            asposeWorkSheet.Cells.Columns[0].Width = 10;
            asposeWorkSheet.Cells.Columns[1].Width = 11;
            asposeWorkSheet.Cells.Columns[2].Width = 13;
            asposeWorkSheet.Cells.Columns[3].Width = 60;
            asposeWorkSheet.Cells.Columns[5].Width = 11;
            asposeWorkSheet.Cells.Columns[6].Width = 14;
            asposeWorkSheet.Cells.Columns[7].Width = 14;
            #endregion

            #region Velikost vyskouRadku
            // The first three rows get fixed heights. Row 1 holds the logo and is set again after
            // auto-fitting.
            asposeWorkSheet.Cells.Rows[0].Height = 23;
            asposeWorkSheet.Cells.Rows[1].Height = 22;
            asposeWorkSheet.Cells.Rows[2].Height = 23;
            #endregion

            #region Logo
            // The resource bitmap is written into a memory stream in its own raw format, because
            // Pictures.Add is given a stream here.
            Bitmap logo = Properties.Resources.logo_aspe_tisk;
            MemoryStream ms = new MemoryStream();
            logo.Save(ms, logo.RawFormat);
            // The stream must be rewound after Save, otherwise Pictures.Add would start reading at
            // its end.
            ms.Position = 0;
            // The picture is added at the top-left cell. As the first picture on the new sheet it
            // has index 0, which the next line relies on. Left and Top then offset it by 3, and
            // the size is given in centimetres.
            asposeWorkSheet.Pictures.Add(0, 0, ms);
            var shape = asposeWorkSheet.Pictures[0];
            shape.Left = 3;
            shape.Top = 3;
            shape.HeightCM = 0.71;
            shape.WidthCM = 2.17;

            #endregion


            #region  ......................... VYSTUP ...........................................

            #region Do info s jakym obdobim zde pracuji


            // The period start and end come from the first Parametry row. Convert.ToInt32 throws
            // if any of these four fields is DBNull.
            int rokOD = Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Rok"]);
            int mesicOD = Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Mesic"]);
            int rokDO = Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Rok_do"]);
            int mesicDO = Convert.ToInt32(dataSet.Tables["Parametry"].Rows[0]["Mesic_do"]);

            #endregion

            #region Hlavicka
            // The title goes into A2, so row 1 stays free for the logo. VratObdobi builds the
            // period text from the four values, and that text is lower-cased after the fixed
            // prefix. The two increments that follow move radek to 3.
            asposeWorkSheet.Cells["A2"].PutValue("Rekapitulace čerpání stavby za období " + VratObdobi(0, mesicOD, rokOD, mesicDO, rokDO).ToLower());
            asposeWorkSheet.Cells["A2"].SetStyle(StavbaObjekt, flag);
            radek++;
            radek++;

            ////Stavba            
            asposeWorkSheet.Cells["A" + radek].PutValue("Stavba");
            // The Stavba row lands on row 3, with the code and name of the construction from the
            // first Zakazka row placed in C and D.
            asposeWorkSheet.Cells["C" + radek].PutValue(dataSet.Tables["Zakazka"].Rows[0]["znacka"]);
            asposeWorkSheet.Cells["C" + radek].SetStyle(StavbaObjekt, flag);
            asposeWorkSheet.Cells["D" + radek].PutValue(dataSet.Tables["Zakazka"].Rows[0]["nazev"]);
            asposeWorkSheet.Cells["D" + radek].SetStyle(StavbaObjekt, flag);

            radek++;

            //  Objekt            
            asposeWorkSheet.Cells["A" + radek].PutValue("Číslo a název SO");
            // This assumes the object code exists in "Objekty". If it is missing, indexing [0]
            // throws.
            asposeWorkSheet.Cells["C" + radek].PutValue(dataSet.Tables["Objekty"].Select("kod =" + kod_zpracocavaneho_OBJEKTU)[0]["znacka"]);
            asposeWorkSheet.Cells["C" + radek].SetStyle(StavbaObjekt, flag);
            asposeWorkSheet.Cells["D" + radek].PutValue(dataSet.Tables["Objekty"].Select("kod =" + kod_zpracocavaneho_OBJEKTU)[0]["nazev"]);
            asposeWorkSheet.Cells["D" + radek].SetStyle(StavbaObjekt, flag);
            // After the object row on row 4, radek jumps twice to 6, which leaves row 5 blank
            // above the header block.
            radek++;
            radek++;

            #region Hlavicka
            // Hlavicky
            asposeWorkSheet.Cells["A" + radek].PutValue("Poř.\nč.pol");
            // Each caption is merged over two rows, and the row below holds the column number. The
            // month and remaining headers follow the same three-row layout.
            Range range1 = asposeWorkSheet.Cells.CreateRange("A" + radek, "A" + (radek + 1));
            // The range is styled before Merge, so the merged cell keeps its border on all sides.
            range1.ApplyStyle(Radek, flag);
            range1.Merge();

            // The column number row is radek + 2, which is row 8 with this layout, so data starts
            // on row 9.
            asposeWorkSheet.Cells["A" + (radek + 2)].PutValue("1");
            asposeWorkSheet.Cells["A" + (radek + 2)].SetStyle(Radek, flag);

            asposeWorkSheet.Cells["B" + radek].PutValue("Kód\npoložky");
            Range range2 = asposeWorkSheet.Cells.CreateRange("B" + radek, "B" + (radek + 1));
            range2.ApplyStyle(Radek, flag);
            range2.Merge();

            asposeWorkSheet.Cells["B" + (radek + 2)].PutValue("2");
            asposeWorkSheet.Cells["b" + (radek + 2)].SetStyle(Radek, flag);

            asposeWorkSheet.Cells["C" + radek].PutValue("Varianta\npoložky");
            Range range3 = asposeWorkSheet.Cells.CreateRange("C" + radek, "C" + (radek + 1));
            range3.ApplyStyle(Radek, flag);
            range3.Merge();

            asposeWorkSheet.Cells["C" + (radek + 2)].PutValue("3");
            asposeWorkSheet.Cells["c" + (radek + 2)].SetStyle(Radek, flag);

            asposeWorkSheet.Cells["D" + radek].PutValue("Název položky");
            Range range4 = asposeWorkSheet.Cells.CreateRange("D" + radek, "D" + (radek + 1));
            range4.ApplyStyle(Radek, flag);
            range4.Merge();

            asposeWorkSheet.Cells["D" + (radek + 2)].PutValue("4");
            asposeWorkSheet.Cells["D" + (radek + 2)].SetStyle(Radek, flag);


            asposeWorkSheet.Cells["E" + radek].PutValue("jednotka");
            Range range5 = asposeWorkSheet.Cells.CreateRange("E" + radek, "E" + (radek + 1));
            range5.ApplyStyle(Radek, flag);
            range5.Merge();

            asposeWorkSheet.Cells["E" + (radek + 2)].PutValue("5");
            asposeWorkSheet.Cells["E" + (radek + 2)].SetStyle(Radek, flag);

            asposeWorkSheet.Cells["F" + radek].PutValue("Počet\njednotek");
            Range range6 = asposeWorkSheet.Cells.CreateRange("F" + radek, "F" + (radek + 1));
            range6.ApplyStyle(Radek, flag);
            range6.Merge();

            asposeWorkSheet.Cells["F" + (radek + 2)].PutValue("6");
            asposeWorkSheet.Cells["F" + (radek + 2)].SetStyle(Radek, flag);


            // Cena is merged across G and H on the caption row only. Its two sub-captions sit on
            // the next row, so G and H are not merged vertically like A to F.
            asposeWorkSheet.Cells["G" + radek].PutValue("Cena");
            Range range7 = asposeWorkSheet.Cells.CreateRange("G" + radek, "H" + radek);
            range7.ApplyStyle(Radek, flag);
            range7.Merge();

            asposeWorkSheet.Cells["G" + (radek + 1)].PutValue("jednotková");
            asposeWorkSheet.Cells["G" + (radek + 1)].SetStyle(Radek, flag);
            asposeWorkSheet.Cells["G" + (radek + 2)].PutValue("7");
            asposeWorkSheet.Cells["G" + (radek + 2)].SetStyle(Radek, flag);

            asposeWorkSheet.Cells["H" + (radek + 1)].PutValue("celkem");
            asposeWorkSheet.Cells["H" + (radek + 1)].SetStyle(Radek, flag);
            asposeWorkSheet.Cells["H" + (radek + 2)].PutValue("8");
            asposeWorkSheet.Cells["H" + (radek + 2)].SetStyle(Radek, flag);

            // Hlavicka pro jednotlive mesice
            int pocatecniSLoupec = 9;
            int logickySloupec = 0;
            for (int rok = rokOD; rok <= rokDO; rok++)
            {
                // This walks every month from mesicOD/rokOD through mesicDO/rokDO. The first year
                // starts at mesicOD and the last year stops at mesicDO. The draw loop below uses
                // exactly the same bounds, so both loops produce the same number of columns. If
                // the start is after the end, no month columns appear.
                int zacinamDo = (rok == rokDO) ? mesicDO : 12;
                int zacinamOd = (rok > rokOD) ? 1 : mesicOD;
                for (int mesic = zacinamOd; mesic <= zacinamDo; mesic++)
                {
                    // hlavicky mesice
                    asposeWorkSheet.Cells[radek - 1, logickySloupec * 2 + (pocatecniSLoupec)].PutValue(MesiceVP[mesic - 1] + " " + rok);
                    // The month caption sits on the caption row and is merged over its pair.
                    // MesiceVP is indexed from 0, so month 1 reads element 0. For example, the
                    // third month of the period has logickySloupec 2 and covers columns 13 and 14,
                    // N and O.
                    Range rangeVP = asposeWorkSheet.Cells.CreateRange(radek - 1, logickySloupec * 2 + (pocatecniSLoupec), 1, 2);
                    rangeVP.ApplyStyle(Radek, flag);
                    rangeVP.Merge();

                    // hlavicky dold
                    asposeWorkSheet.Cells[radek, logickySloupec * 2 + (pocatecniSLoupec)].PutValue("Množství");
                    asposeWorkSheet.Cells[radek, logickySloupec * 2 + (pocatecniSLoupec)].SetStyle(Radek, flag);
                    asposeWorkSheet.Cells[radek, logickySloupec * 2 + (pocatecniSLoupec) + 1].PutValue("Cena");
                    asposeWorkSheet.Cells[radek, logickySloupec * 2 + (pocatecniSLoupec) + 1].SetStyle(Radek, flag);

                    // radeni sloupcu
                    asposeWorkSheet.Cells.Columns[logickySloupec * 2 + (pocatecniSLoupec)].Width = 14;
                    asposeWorkSheet.Cells.Columns[logickySloupec * 2 + (pocatecniSLoupec) + 1].Width = 14;
                    logickySloupec++;
                }
            }

            // dodatecne sloupce (zbyva) 
            asposeWorkSheet.Cells[radek - 1, logickySloupec * 2 + (pocatecniSLoupec) + 1].PutValue("Zbýva");
            // After the loop, logickySloupec equals the month count. The Zbýva caption starts one
            // column past the last month pair and is merged over three columns. For example, four
            // months fill columns 9 to 16, the caption merges 18 to 20, and quantity, percentage
            // and price sit in 18, 19 and 20 below it.
            Range rangeZbyvaNapis = asposeWorkSheet.Cells.CreateRange(radek - 1, logickySloupec * 2 + (pocatecniSLoupec) + 1, 1, 3);
            rangeZbyvaNapis.ApplyStyle(Radek, flag);
            rangeZbyvaNapis.Merge();
            asposeWorkSheet.Cells[radek, logickySloupec * 2 + (pocatecniSLoupec) + 1].PutValue("Množstvi");
            asposeWorkSheet.Cells[radek, logickySloupec * 2 + (pocatecniSLoupec) + 1].SetStyle(Radek, flag);
            asposeWorkSheet.Cells.Columns[logickySloupec * 2 + (pocatecniSLoupec) + 1].Width = 14;
            asposeWorkSheet.Cells[radek, logickySloupec * 2 + (pocatecniSLoupec) + 2].PutValue("%");
            asposeWorkSheet.Cells[radek, logickySloupec * 2 + (pocatecniSLoupec) + 2].SetStyle(Radek, flag);
            asposeWorkSheet.Cells.Columns[logickySloupec * 2 + (pocatecniSLoupec) + 2].Width = 14;
            asposeWorkSheet.Cells[radek, logickySloupec * 2 + (pocatecniSLoupec) + 3].PutValue("Cena");
            asposeWorkSheet.Cells[radek, logickySloupec * 2 + (pocatecniSLoupec) + 3].SetStyle(Radek, flag);
            asposeWorkSheet.Cells.Columns[logickySloupec * 2 + (pocatecniSLoupec) + 3].Width = 14;
            #endregion

            #endregion

            #region Sablona unikatnich radku

            // With gridlines hidden, only the borders set by the styles are visible.
            asposeWorkSheet.IsGridlinesVisible = false;
            // Only building parts of the processed object are listed, sorted by cesta_trid. An
            // object with none yields just the headers.
            DataView dvObjekty = new DataView(dataSet.Tables["StavDily"], "minObjekt =" + kod_zpracocavaneho_OBJEKTU, "cesta_trid asc", DataViewRowState.CurrentRows);

            // radek still points at the first header row. The headers take three rows (title,
            // subtitle, column numbers), so the data starts below them.
            radek += 3;
            // i counts the building parts written so far and only decides whether the separating
            // border is drawn.
            int i = 0;
            foreach (DataRowView dr2 in dvObjekty)
            {
                // The building part heading goes to C and D of the current row, and the other
                // columns of that row stay unstyled.
                asposeWorkSheet.Cells["C" + radek].PutValue(dr2["znacka"]);
                asposeWorkSheet.Cells["C" + radek].SetStyle(StavbaObjekt, flag);
                asposeWorkSheet.Cells["D" + radek].PutValue(dr2["nazev"]);
                asposeWorkSheet.Cells["D" + radek].SetStyle(StavbaObjekt, flag);

                if (i != 0)
                {
                    // This draws a medium top border over columns A to H above every section
                    // except the first, which separates one building part from the next. Cells row
                    // indexes are zero-based, so radek - 1 is the current row in A1 notation.
                    Range range = asposeWorkSheet.Cells.CreateRange(radek - 1, 0, 1, 8);
                    range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Medium, Color.Black);
                }
                i++;


                // This selects the items of one building part, also sorted by cesta_trid. A part
                // with no items prints only its heading row.
                DataView dvMaterialy = new DataView(dataSet.Tables["Polozky"], "SD =" + dr2["KOD"], "cesta_trid asc", DataViewRowState.CurrentRows);

                // The heading row is closed before the items, so the first item lands on the row
                // below it.
                radek++;
                foreach (DataRowView dr in dvMaterialy)
                {
                    // Columns A to H of the item row take the Polozky fields unchanged. Numeric
                    // columns F, G and H get the formats tied to the decimal-place counts.
                    asposeWorkSheet.Cells["A" + radek].PutValue(dr["por_cislo"]);
                    asposeWorkSheet.Cells["A" + radek].SetStyle(BunkyTemp, flag);
                    asposeWorkSheet.Cells["B" + radek].PutValue(dr["znacka"]);
                    asposeWorkSheet.Cells["B" + radek].SetStyle(BunkyTemp, flag);
                    asposeWorkSheet.Cells["C" + radek].PutValue(dr["Varianta"]);
                    asposeWorkSheet.Cells["C" + radek].SetStyle(BunkyTemp, flag);

                    asposeWorkSheet.Cells["D" + radek].PutValue(dr["nazev"]);
                    asposeWorkSheet.Cells["D" + radek].SetStyle(BunkyTemp, flag);

                    asposeWorkSheet.Cells["E" + radek].PutValue(dr["znackaMJ"]);
                    asposeWorkSheet.Cells["E" + radek].SetStyle(BunkyTemp, flag);

                    asposeWorkSheet.Cells["F" + radek].PutValue(dr["mnozstvi"]);
                    asposeWorkSheet.Cells["F" + radek].SetStyle(BunkyProcentaLec, flag);

                    // cena_rozp in column H is also the budget price from which the remaining
                    // price is computed after the months.
                    asposeWorkSheet.Cells["G" + radek].PutValue(dr["joc"]);
                    asposeWorkSheet.Cells["G" + radek].SetStyle(BunkyMnozstviCerp, flag);


                    asposeWorkSheet.Cells["H" + radek].PutValue(dr["cena_rozp"]);
                    asposeWorkSheet.Cells["H" + radek].SetStyle(BunkyCerpani, flag);


                    // Both budget values are converted with VratJakoDecimalIDBnull for the
                    // remaining values, and the two draw totals restart at zero for every item.
                    decimal PocetJednotek = GlobalObj.VratJakoDecimalIDBnull(dr["mnozstvi"]);
                    decimal cenaPolozky = GlobalObj.VratJakoDecimalIDBnull(dr["cena_rozp"]);

                    decimal CelkemMNCerpani = 0;
                    decimal CelkemCelkemCerpani = 0;

                    // index restarts at 0 for each item and advances in the same month order as
                    // the header loop, so each draw lands under its own month caption.
                    int index = 0;
                    // cerpani
                    for (int rok = rokOD; rok <= rokDO; rok++)
                    {
                        int zacinamDo = (rok == rokDO) ? mesicDO : 12;
                        int zacinamOd = (rok > rokOD) ? 1 : mesicOD;
                        for (int mesic = zacinamOd; mesic <= zacinamDo; mesic++)
                        {
                            // Each item is written on the row above radek, because radek was
                            // advanced once before the loop over items. Month blocks start at
                            // column 9 (J), two columns per month, so with an index of 3 the
                            // quantity goes to column 15 and the price to 16.
                            foreach (DataRow rowCerpani in dataSet.Tables["Cerpani"].Select("k_polozka = " + dr["kod"] + " and rok ='" + rok + "' and mesic='" + (mesic < 10 ? "0" + mesic : mesic.ToString()) + "'"))
                            {
                                // The filter matches the item key as a number and the year and
                                // month as text, with the month padded to two digits, so month 3
                                // is compared as '03'. Each matching row adds its mnozstvi and
                                // zaklad to the item totals.
                                asposeWorkSheet.Cells[radek - 1, index * 2 + pocatecniSLoupec].PutValue(rowCerpani["mnozstvi"]);
                                asposeWorkSheet.Cells[radek - 1, index * 2 + (pocatecniSLoupec) + 1].PutValue(rowCerpani["zaklad"]);
                                CelkemMNCerpani += GlobalObj.VratJakoDecimalIDBnull(rowCerpani["mnozstvi"]);
                                CelkemCelkemCerpani += GlobalObj.VratJakoDecimalIDBnull((rowCerpani["zaklad"]));
                            }
                            // The style is applied even when no draw row matched, so months
                            // without a draw still get borders and a number format.
                            asposeWorkSheet.Cells[radek - 1, index * 2 + pocatecniSLoupec].SetStyle(BunkyProcentaVP, flag);
                            asposeWorkSheet.Cells[radek - 1, index * 2 + (pocatecniSLoupec) + 1].SetStyle(BunkyCena, flag);
                            index++;
                        }
                    }

                    // dodatek
                    asposeWorkSheet.Cells[radek - 1, index * 2 + (pocatecniSLoupec) + 1].PutValue((PocetJednotek - CelkemMNCerpani));
                    // After the month loop, index equals the month count, just as logickySloupec
                    // did in the header. The remaining quantity is the budget units minus the
                    // draws in the period. For example, 100 units with draws of 30 and 45 leave
                    // 25. Draws outside the period are not counted.
                    asposeWorkSheet.Cells[radek - 1, index * 2 + (pocatecniSLoupec) + 1].SetStyle(BunkyProcentaVP, flag);

                    // This is the share already drawn, not the share remaining. For example, 25
                    // drawn out of 100 units gives 25.00. When the unit count is zero the result
                    // is 0, which avoids a division by zero.
                    asposeWorkSheet.Cells[radek - 1, index * 2 + (pocatecniSLoupec) + 2].PutValue(Znacky.Round5((PocetJednotek != 0) ? ((CelkemMNCerpani / PocetJednotek) * 100) : 0, 2));
                    // The percentage uses BunkyTemp with its fixed 2 decimal places, which matches
                    // the rounding to 2 places.
                    asposeWorkSheet.Cells[radek - 1, index * 2 + (pocatecniSLoupec) + 2].SetStyle(BunkyTemp, flag);

                    // The remaining price is the budget price minus the sum of the monthly
                    // "zaklad" values. A negative value means more was drawn than budgeted.
                    asposeWorkSheet.Cells[radek - 1, index * 2 + (pocatecniSLoupec) + 3].PutValue((cenaPolozky - CelkemCelkemCerpani));
                    asposeWorkSheet.Cells[radek - 1, index * 2 + (pocatecniSLoupec) + 3].SetStyle(BunkyProcentaLec, flag);


                    // The item row is finished, and radek now points at the row below it, where
                    // optional text rows or the next item go.
                    radek++;
                    // When enabled, the specification and the measurement text each take a row of
                    // their own under the item, so radek moves forward for each.
                    if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["Specifikace"]))
                    {
                        // Specifikace is read from Parametry again for every item, and
                        // Convert.ToBoolean throws if it is DBNull.
                        asposeWorkSheet.Cells["D" + radek].PutValue((dr["specifikace"]));
                        asposeWorkSheet.Cells["D" + radek].SetStyle(BunkySpecifikace, flag);
                        radek++;
                    }
                    if (System.Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["VV"]))
                    {
                        // A new Znacky with 2 decimal places is created for each item before the
                        // stored measurement XML is turned into text.
                        Znacky znacka = new Znacky();
                        znacka.PocetDesetinnychMist = 2;
                        string vv = dr["vymera"].ToString();

                        // If the measurement XML cannot be read, the text is treated as empty and
                        // only a blank row is left. A single failing item does not abort the whole
                        // export.
                        if (vv.Length > 0)
                        {
                            try
                            {
                                vv = znacka.XMLVratText(vv);
                            }
                            catch (Exception)
                            {

                                vv = "";
                            }
                        }

                        // Text made only of whitespace counts as empty, so nothing is written to
                        // D.
                        if (vv.Trim() != String.Empty)
                        {
                            // The false argument means the text is not converted to a number or
                            // date and is written as it is.
                            asposeWorkSheet.Cells["D" + radek].PutValue(vv, false);
                            asposeWorkSheet.Cells["D" + radek].SetStyle(BunkyVymera, flag);
                        }
                        // A row is kept even when the text is empty, so items keep the same
                        // spacing whenever VV is on.
                        radek++;
                    }
                }
            }

            #endregion

            #endregion

            #region Ostatni nastaveni
            // Auto-fitting changes the height of the first row as well, so it is reset afterwards
            // to keep room for the logo.
            asposeWorkSheet.AutoFitRows();
            asposeWorkSheet.Cells.Rows[0].Height = 23;
            asposeWorkSheet.FreezePanes("J9", 9, 9);
            #endregion

        }


        /// <summary>
        /// Vygeneruje tisk a ulozi jej do souboru zvoleneho v dialogu
        /// </summary>
        public void ExportWithSaveDialog(DataSet ds)
        {

            // This assumes the "Objekty" table exists. The dialog and the export run only when it
            // has rows. When the user cancels the dialog, the "no data" message is shown.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["Objekty"].Rows.Count > 0)
            {
                // path stays empty unless the dialog is confirmed, and is then taken from the
                // dialog's Path property. When ds is null, has no tables or Objekty has no rows,
                // the method returns without any message.
                string path = "";

                frmTiskyExcel_ASPOSE ow = new frmTiskyExcel_ASPOSE();
                // FilterIndex is set to 2 before the dialog opens and read back afterwards, and
                // the switch below maps 2 to the xlsx format.
                ow.FilterIndex = 2;
                if (ow.ShowDialog() == DialogResult.OK)
                {
                    path = ow.Path;
                    int ftype = ow.FilterIndex;


                    // The Aspose license is set before the workbook is created, and the new
                    // Workbook replaces any earlier one in AsposeBook.
                    Nastav_licenci_ASPOSE();

                    AsposeBook = new Workbook();
                    // The new workbook comes with a default sheet, which is removed here so that
                    // only the two named sheets remain.
                    AsposeBook.Worksheets.Clear();
                    // pridame zalozky
                    AsposeBook.Worksheets.Add("Všechny objekty");
                    AsposeBook.Worksheets.Add("Pouze čerpané objekty");

                    // Both sheets are looked up by the names just given, so the Add calls and
                    // these lookups must use identical names.
                    Exportuj6219(ds, AsposeBook.Worksheets["Všechny objekty"], AsposeBook.Worksheets["Pouze čerpané objekty"]);


                    #region "save"            
                    // An empty path from the dialog skips both saving and opening.
                    if (path != string.Empty)
                    {
                        try
                        {
                            // The filter index picks the format: 1 is Excel 97-2003, 2 is xlsx and
                            // 3 is OpenDocument. Any other value falls back to Excel 97-2003.
                            switch (ftype)
                            {
                                case 1:
                                    AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                                case 2:
                                    AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                    break;
                                case 3:
                                    AsposeBook.Save(path, Aspose.Cells.SaveFormat.Ods);
                                    break;
                                default:
                                    AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            // Any exception from Save is caught without its details, and the user
                            // sees only the localized message from StringResource.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        try
                        {
                            // Opening is attempted only after a successful save.
                            System.Diagnostics.Process.Start(path);
                        }
                        catch
                        {
                            // A failure to open only shows a message, and the saved file stays
                            // where it was written.
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    #endregion

                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            }
        }

       
    }
}
