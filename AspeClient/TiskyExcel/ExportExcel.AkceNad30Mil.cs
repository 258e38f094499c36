/*
 * Builds and saves Excel reports with Aspose.Cells, plus helpers that format the sheets.
 * pridejListOAkciNad30mil turns one DataRow into a fixed-layout worksheet named after the row's
 * external ID. The other helpers mark changed values in red, strike out a row, fill a cell with a
 * colour, estimate how many wrapped lines a text takes in a column, and format a date as
 * month/year. ExportReport115 and ExportReport116 share one flow: check that the DataSet has rows,
 * ask for a path and format, build the report into AsposeBook, save it, and then ask the system to
 * open the file.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using Excel=Microsoft.Office.Interop.Excel;
using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {

        /// <summary>
        /// Caps text at 32,000 characters so it stays under Excel's 32,767-character limit per
        /// cell; shorter text is returned as is. Callers pass strings that default to "" rather
        /// than null, because Length on null would throw.
        /// </summary>
        private string getShortSubString32K(string val)
        {
            if (val.Length <= 32000)
            {
                return val;
            }
            else
            {
                return val.Substring(0, 32000);
            }
        }

        /// <summary>
        /// Marks a changed value in red in cell (cRadku, cSloupec). For a string cell, only the
        /// character run found by getDataProOznaceniRozdilu is coloured; for any other cell type,
        /// the whole cell font turns red when the values differ. novy must not be null, since both
        /// branches call a method on it.
        /// </summary>
        private void porovnej(object novy, object puvodni, bool poPismenkach, Worksheet ws, int cRadku, int cSloupec)
        {
            if (ws.Cells[cRadku, cSloupec].Type == CellValueType.IsString)
            {
                Tuple<int, int> data = getDataProOznaceniRozdilu(novy.ToString(), puvodni.ToString(), poPismenkach);

                // When the strings are equal, the run is (0, 0), which has zero length, so no
                // character changes colour.
                ws.Cells[cRadku, cSloupec].Characters(data.Item1, data.Item2).Font.Color = Color.Red;
            }
            else
            {
                // Equals compares the boxed objects, so values of different types, such as int and
                // double, count as different even when numerically equal.
                if (!novy.Equals(puvodni))
                {
                    // The style is read, changed and written back because changing the returned
                    // Style alone does not update the cell.
                    Style s = ws.Cells[cRadku, cSloupec].GetStyle();

                    s.Font.Color = Color.Red;

                    ws.Cells[cRadku, cSloupec].SetStyle(s);
                }
            }
        }

        /// <summary>
        /// Returns (start, length) of the part of novy to highlight. Character mode highlights from
        /// the first differing position to the end of novy; whole mode highlights all of novy.
        /// Example in character mode: novy "ABCX9", puvodni "ABDX" differ first at index 2, which
        /// gives (2, 3).
        /// </summary>
        private Tuple<int, int> getDataProOznaceniRozdilu(string novy, string puvodni, bool poPismenkach)
        {
            int start = 0;
            int delka = 0;

            if (poPismenkach)
            {
                // If novy is a prefix of puvodni, such as "AB" against "ABC", the loop ends
                // without a mismatch and the result stays (0, 0), so nothing is highlighted.
                if (!novy.Equals(puvodni))
                {
                    for (int i = 0; i < novy.Length; i++)
                    {
                        if (i < puvodni.Length)
                        {
                            if (novy[i] != puvodni[i])
                            {
                                start = i;
                                delka = novy.Length - i;

                                break;
                            }
                        }
                        else
                        {
                            start = i;
                            delka = novy.Length - i;

                            break;
                        }
                    }
                }
            }
            else
            {
                if (!novy.Equals(puvodni))
                {
                    start = 0;
                    delka = novy.Length;
                }
            }

            return Tuple.Create(start, delka);
        }

        /// <summary>
        /// Adds one worksheet for a single action row. A header block fills rows 0–5, NPV and IRR
        /// sit in columns 9–10, and four long-text sections start every 10 rows from row 8. Each
        /// column must hold a string or DBNull; any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private void pridejListOAkciNad30mil(DataRow dr, Workbook wb)
        {
            string popis_soucas_stav = "";
            string pozadavky = "";
            string zduvodneni = "";
            string hodnoceni = "";
            string id_externi = "";
            string nazev = "";
            string prijemce = "";
            string isprofin = "";
            string npv = "";
            string irr = "";

            // DBNull turns into "", so every value passed later to getShortSubString32K is
            // non-null.
            if (dr["id_externi"] != DBNull.Value)
            {
                id_externi = (string)dr["id_externi"];
            }

            if (dr["nazev"] != DBNull.Value)
            {
                nazev = (string)dr["nazev"];
            }

            if (dr["prijemce"] != DBNull.Value)
            {
                prijemce = (string)dr["prijemce"];
            }

            if (dr["isprofin"] != DBNull.Value)
            {
                isprofin = (string)dr["isprofin"];
            }

            if (dr["popis_soucas_stav"] != DBNull.Value)
            {
                popis_soucas_stav = (string)dr["popis_soucas_stav"];
            }
            if (dr["pozadavky"] != DBNull.Value)
            {
                pozadavky = (string)dr["pozadavky"];
            }
            if (dr["zduvodneni"] != DBNull.Value)
            {
                zduvodneni = (string)dr["zduvodneni"];
            }

            if (dr["hodnoceni"] != DBNull.Value)
            {
                hodnoceni = (string)dr["hodnoceni"];
            }
            if(dr["npv"] != DBNull.Value)
            {
                npv = (string)dr["npv"];
            }

            if (dr["irr"] != DBNull.Value)
            {
                irr = (string)dr["irr"];
            }

            // The sheet is added under a name and then fetched by that same name. Two rows with
            // the same id_externi would ask for a duplicate sheet name.
            wb.Worksheets.Add("ID " + id_externi);

            Worksheet ws = wb.Worksheets["ID " + id_externi];

            //pro synchronizaci radku
            for(int i = 0; i < 100; i++)
            {
                ws.Cells.SetRowHeight(i, 15);
            }

            // Nadpis
            ws.Cells[0, 0].Value = "Investiční akce s náklady nad 30. mil Kč bez DPH";
            // Merge takes first row, first column, row count and column count, so this joins row 0
            // across columns 0–10. That is the full width used by the text boxes below.
            ws.Cells.Merge(0, 0, 1, 11);
            Style stylend30 = ws.Cells[0, 0].GetStyle();
            stylend30.Font.Name = "Arial";         
            stylend30.Font.Size = 11;
            stylend30.Font.IsBold = true;
            stylend30.HorizontalAlignment = TextAlignmentType.Center;
            ws.Cells[0, 0].SetStyle(stylend30);

            ws.Cells[2, 0].Value = "ID akce:";
            // Labels fill merged columns 0–1, and values start at column 2. Their merge widths
            // differ by field (3, 7, 6 or 3 columns).
            ws.Cells.Merge(2, 0, 1, 2);
            stylend30 = ws.Cells[2, 0].GetStyle();
            stylend30.Font.Name = "Arial";          
            stylend30.Font.Size = 11;
            ws.Cells[2, 0].SetStyle(stylend30);

            ws.Cells[2, 2].Value = getShortSubString32K(id_externi);
            ws.Cells.Merge(2, 2, 1, 3);
            stylend30 = ws.Cells[2, 2].GetStyle();
            stylend30.Font.Name = "Arial";     
            stylend30.Font.Size = 11;
            ws.Cells[2, 2].SetStyle(stylend30);

            ws.Cells[3, 0].Value = "Název akce";
            ws.Cells.Merge(3, 0, 1, 2);          
            stylend30 = ws.Cells[3, 0].GetStyle();
            stylend30.Font.Name = "Arial";            
            stylend30.Font.Size = 11;
            ws.Cells[3, 0].SetStyle(stylend30);

            ws.Cells[3, 2].Value = getShortSubString32K(nazev);
            ws.Cells.Merge(3, 2, 1, 7);
            stylend30 = ws.Cells[3, 2].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 11;
            // Only the action name among the header values is bold.
            stylend30.Font.IsBold = true;
            ws.Cells[3, 2].SetStyle(stylend30);

            ws.Cells[4, 0].Value = "Příjemce";
            ws.Cells.Merge(4, 0, 1, 2);        
            stylend30 = ws.Cells[4, 0].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 11;
            ws.Cells[4, 0].SetStyle(stylend30);

            ws.Cells[4, 2].Value = getShortSubString32K(prijemce);
            ws.Cells.Merge(4, 2, 1, 6);
            stylend30 = ws.Cells[4, 2].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 11;
            ws.Cells[4, 2].SetStyle(stylend30);

            ws.Cells[5, 0].Value = "ISPROFOND";
            ws.Cells.Merge(5, 0, 1, 2);
            // The style here is read from row 4, column 0, not from the ISPROFOND cell itself, and
            // is then applied to row 5.
            stylend30 = ws.Cells[4, 0].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 11;
            ws.Cells[5, 0].SetStyle(stylend30);

            ws.Cells[5, 2].Value = getShortSubString32K(isprofin);
            ws.Cells.Merge(5, 2, 1, 3);
            stylend30 = ws.Cells[5, 2].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 11;
            ws.Cells[5, 2].SetStyle(stylend30);

            //Hodnoceni akce
            ws.Cells[4, 9].Value = "NPV";
            // NPV and IRR each get a bordered label in column 9 and a bordered value in column 10.
            // These cells are not merged, unlike the header fields.
            ws.Cells.CreateRange(4, 9, 1, 1).SetOutlineBorders(CellBorderType.Thin, Color.Black);
            stylend30 = ws.Cells[4, 9].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 11;
            stylend30.HorizontalAlignment = TextAlignmentType.Center;
            ws.Cells[4, 9].SetStyle(stylend30);
            ws.Cells[4, 10].PutValue(getShortSubString32K(npv));

            ws.Cells[5, 9].Value = "IRR";
            ws.Cells.CreateRange(5, 9, 1, 1).SetOutlineBorders(CellBorderType.Thin, Color.Black);
            stylend30 = ws.Cells[5, 9].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 11;
            stylend30.HorizontalAlignment = TextAlignmentType.Center;
            ws.Cells[5, 9].SetStyle(stylend30);
            ws.Cells[5, 10].PutValue(getShortSubString32K(irr));

            ws.Cells.CreateRange(4, 10, 1, 1).SetOutlineBorders(CellBorderType.Thin, Color.Black);
            ws.Cells.CreateRange(5, 10, 1, 1).SetOutlineBorders(CellBorderType.Thin, Color.Black);

            //Popis soucasneho stavu
            ws.Cells[8, 0].Value = "Popis současného stavu:";
            ws.Cells.Merge(8, 0, 1, 3);
            stylend30 = ws.Cells[8, 0].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 10;
            stylend30.Font.IsBold = true;
            ws.Cells[8, 0].SetStyle(stylend30);

            ws.Cells[9, 0].Value = getShortSubString32K(popis_soucas_stav);
            // The border is drawn around the whole 8-row by 11-column block before it is merged.
            // The text goes into the top-left cell, which becomes the visible content of the
            // merged area.
            ws.Cells.CreateRange(9, 0, 8, 11).SetOutlineBorders(CellBorderType.Thin, Color.Black);
            ws.Cells.Merge(9, 0, 8, 11);
            stylend30 = ws.Cells[9, 0].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 10;
            stylend30.HorizontalAlignment = TextAlignmentType.Left;
            // Top-left alignment with wrapping lets long text flow downward inside the 8-row box
            // instead of spilling sideways.
            stylend30.VerticalAlignment = TextAlignmentType.Top;
            stylend30.IsTextWrapped = true;
            ws.Cells[9, 0].SetStyle(stylend30);

            //Požadavky na reseni
            ws.Cells[18, 0].Value = "Požadavky na řešení stavby:";
            ws.Cells.Merge(18, 0, 1, 3);
            stylend30 = ws.Cells[18, 0].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 10;
            stylend30.Font.IsBold = true;
            ws.Cells[18, 0].SetStyle(stylend30);

            ws.Cells[19, 0].Value = getShortSubString32K(pozadavky);
            ws.Cells.CreateRange(19, 0, 8, 11).SetOutlineBorders(CellBorderType.Thin, Color.Black);
            ws.Cells.Merge(19, 0, 8, 11);
            stylend30 = ws.Cells[19, 0].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 10;
            stylend30.HorizontalAlignment = TextAlignmentType.Left;
            stylend30.VerticalAlignment = TextAlignmentType.Top;
            stylend30.IsTextWrapped = true;
            ws.Cells[19, 0].SetStyle(stylend30);

            //Zduvodneni pozadavku
            ws.Cells[28, 0].Value = "Zdůvodnění požadavků:";
            ws.Cells.Merge(28, 0, 1, 3);
            stylend30 = ws.Cells[28, 0].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 10;
            stylend30.Font.IsBold = true;
            ws.Cells[28, 0].SetStyle(stylend30);

            ws.Cells[29, 0].Value = getShortSubString32K(zduvodneni);
            ws.Cells.CreateRange(29, 0, 8, 11).SetOutlineBorders(CellBorderType.Thin, Color.Black);
            ws.Cells.Merge(29, 0, 8, 11);
            stylend30 = ws.Cells[29, 0].GetStyle();
            stylend30.Font.Name = "Arial";          
            stylend30.Font.Size = 10;
            stylend30.HorizontalAlignment = TextAlignmentType.Left;
            stylend30.VerticalAlignment = TextAlignmentType.Top;
            stylend30.IsTextWrapped = true;
            ws.Cells[29, 0].SetStyle(stylend30);

            //Hodnocení efektivnosti
            ws.Cells[38, 0].Value = "Hodnocení efektivnosti:";
            ws.Cells.Merge(38, 0, 1, 3);
            stylend30 = ws.Cells[38, 0].GetStyle();
            stylend30.Font.Name = "Arial";
            stylend30.Font.Size = 10;
            stylend30.Font.IsBold = true;
            ws.Cells[38, 0].SetStyle(stylend30);

            ws.Cells[39, 0].Value = getShortSubString32K(hodnoceni);
            ws.Cells.CreateRange(39, 0, 8, 11).SetOutlineBorders(CellBorderType.Thin, Color.Black);
            ws.Cells.Merge(39, 0, 8, 11);
            stylend30 = ws.Cells[39, 0].GetStyle();
            stylend30.Font.Name = "Arial";          
            stylend30.Font.Size = 10;
            stylend30.HorizontalAlignment = TextAlignmentType.Left;
            stylend30.VerticalAlignment = TextAlignmentType.Top;
            stylend30.IsTextWrapped = true;
            ws.Cells[39, 0].SetStyle(stylend30);

            // Runs after all values and styles are set, so row heights are fitted to the final
            // content. This replaces the fixed heights set earlier for rows the content affects.
            ws.AutoFitRows();

            popis_soucas_stav = "";
            pozadavky = "";
            zduvodneni = "";
            hodnoceni = "";
            id_externi = "";
            nazev = "";
            prijemce = "";
            isprofin = "";
            npv = "";
            irr = "";
            stylend30 = null;
        }        

        /// <summary>
        /// metoda pro vrácení počtu řádků textu
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="cislo_radku"></param>
        /// <param name="sloupec"> sloupec, z něhož se bude vycházet pro výpočet šířky - udaje v cm...</param>
        /// <param name="puvodniVyskaRadku"></param>
        /// <param name="text"></param>
        private int vratPocetRadkuProString(Worksheet ws, int cislo_radku, int sloupec, double puvodniVyskaRadku, string text)
        {
            // The column width is multiplied by 0.35 and treated as centimetres, then converted to
            // pixels. Example: width 20 gives 7, and at 96 DPI this becomes 7 * 96 / 3.5 = 192
            // pixels. The font used for measuring comes from the cell in row cislo_radku.
            var mujWidth = CentimeterToPixel(ws.Cells.GetColumnWidth(sloupec)*0.35);
            return vratPocetRadku(text, mujWidth, ws.Cells[cislo_radku, sloupec].GetStyle().Font);
        }

        /// <summary>
        /// Counts lines by greedy word wrapping. Words are added to the current line while the
        /// measured width stays below myWidth; otherwise the word starts a new line. Example: "aa
        /// bb cc", where "aa bb" fits but "aa bb cc" does not, gives lineCount 2 and a result of 3.
        /// </summary>
        private int vratPocetRadku(string text, decimal myWidth, Aspose.Cells.Font f)
        {
            // Only spaces separate words, so a newline stays inside its word and is measured as
            // part of it. Newlines are counted separately below.
            var words = text.Split(' ').ToList();

            // The GDI font is built from the Aspose font's name and size only, so bold and italic
            // do not affect the measurement.
            System.Drawing.Font drawFont = new System.Drawing.Font(f.Name,(float)f.Size);
            var actual = "";
            int lineCount = 1;

            //Pro kazde slovo vezmi existujici text, pokud je mensi nez width, slovo pridej 
            //v opacnem pripade odsun slovo na novy radek a navys pocet radku

            foreach (var word in words)
            {
                StringBuilder tempstr = new StringBuilder(text.Length);
                tempstr.Append(actual);
                if (actual != "")
                    tempstr.Append(' ');
                tempstr.Append(word);
                if ((decimal) TextRenderer.MeasureText(tempstr.ToString(), drawFont).Width < myWidth)
                    actual = tempstr.ToString();
                else
                {
                    actual = word;
                    lineCount++;
                }
            }
            //mohly bt i nove radky vytvoreny entrem, ktere jsou a nejsou jejich soucasti...
            var pocetTennder = text.Count(X => X == '\n');

            // The result is the wrapped line count plus one extra line plus one for each '\n'. An
            // empty text gives 1 + 1 + 0 = 2.
            return lineCount + 1 + pocetTennder;
        }

        /// <summary>
        /// Converts using the screen's vertical DPI from a temporary Form's Graphics, dividing by
        /// 3.5. The result is truncated to int. The -1 start value is always overwritten before it
        /// is returned.
        /// </summary>
        private int CentimeterToPixel(double Centimeter)
        {
            double pixel = -1;
            using (Graphics g = new Form().CreateGraphics())
            {
                pixel = Centimeter * g.DpiY / 3.5;
            }
            return (int)pixel;
        }

        /// <summary>
        /// Gives each cell in the row, from index 0 up to bunky.Columns.Count, a red strikeout
        /// font. Columns at or beyond that count are left untouched.
        /// </summary>
        private void preskrtniRadek(Cells bunky, int cislo_radku)
        {
            for (int i = 0; i < bunky.Columns.Count; i++)
            {
                Style s = bunky[cislo_radku, i].GetStyle();
                s.Font.IsStrikeout = true;
                s.Font.Color = Color.Red;
                bunky[cislo_radku, i].SetStyle(s);
            }
        }

        private void nastavObarveni(Cell bunka, Color barva)
        {
            Style s = bunka.GetStyle();
            // A solid pattern is needed for ForegroundColor to show as the cell's fill colour.
            s.Pattern = BackgroundType.Solid;
            s.ForegroundColor = barva;
            bunka.SetStyle(s);
        }

        /// <summary>
        /// Formats as "MM/YY": month 7 gives "07" and years 1999 and 2003 give "99" and "03". The
        /// year must have four digits, because a year below 1000 makes Substring(2, 2) throw.
        /// </summary>
        private string getDateMMYYsLomitkem(DateTime dt)
        {
            string year;
            string month;

            year = dt.Year.ToString().Substring(2, 2);
            month = dt.Month < 10 ? "0" + dt.Month : dt.Month.ToString();

            return month + "/" + year;
        }

        /// <summary>
        /// Entry point for report 115. It runs only when the first table has rows; otherwise it
        /// shows an information message and does nothing else.
        /// </summary>
        public void ExportReport115(DataSet _ds)
        {
            DataSet ds = _ds;

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                string cesta = "";

                frmTiskyExcel_ASPOSE ftiskyExcel = new frmTiskyExcel_ASPOSE();

                // Cancelling the dialog leaves the method without building or saving anything.
                if (ftiskyExcel.ShowDialog() == DialogResult.OK)
                {
                    cesta = ftiskyExcel.Path;
                    // The file-type filter index chosen in the dialog picks the save format below.
                    int regionIndex = ftiskyExcel.FilterIndex;

                    String s = cesta;

                    Nastav_licenci_ASPOSE();

                    // The report is built before the empty-path check. An empty path therefore
                    // still runs the export but skips saving and opening.
                    ExportToExcel115(ds);

                    if (s != string.Empty)
                    {
                        if (AsposeBook.Worksheets.Count > 0)
                        {
                            try
                            {
                                // Filter 1 saves as Excel 97–2003, 2 as XLSX and 3 as ODS. Any
                                // other index falls back to Excel 97–2003.
                                switch (regionIndex)
                                {
                                    case 1:
                                        AsposeBook.Save(s, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                    case 2:
                                        AsposeBook.Save(s, new XlsSaveOptions(SaveFormat.Xlsx));
                                        break;
                                    case 3:
                                        AsposeBook.Save(s, SaveFormat.Ods);
                                        break;
                                    default:
                                        AsposeBook.Save(s, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                }
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Returning here skips the attempt to open a file that was not
                                // written.
                                return;
                            }
                            
                            try
                            {
                                // A message box is shown first, and then the saved file path is
                                // started as a process so the system opens it. Any failure in this
                                // step only shows an error message.
                                System.Diagnostics.Process prc = new System.Diagnostics.Process();
                                MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                                prc.StartInfo = new System.Diagnostics.ProcessStartInfo(s);
                                prc.Start();
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Works the same as ExportReport115 but builds report 116. Here the licence setup is
        /// called before the path is copied; the order relative to building the report is the same.
        /// </summary>
        public void ExportReport116(DataSet _ds)
        {
            DataSet ds = _ds;

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                string cesta = "";

                frmTiskyExcel_ASPOSE ftiskyExcel = new frmTiskyExcel_ASPOSE();

                if (ftiskyExcel.ShowDialog() == DialogResult.OK)
                {
                    cesta = ftiskyExcel.Path;
                    int regionIndex = ftiskyExcel.FilterIndex;

                    Nastav_licenci_ASPOSE();

                    String s = cesta;

                    // As in report 115, the report is built even when the chosen path is empty,
                    // and saving and opening are then skipped.
                    ExportToExcel116(ds);

                    if (s != string.Empty)
                    {
                        if (AsposeBook.Worksheets.Count > 0)
                        {
                            try
                            {
                                // The same index-to-format mapping as in report 115: 1 is XLS, 2
                                // is XLSX, 3 is ODS, and anything else is XLS.
                                switch (regionIndex)
                                {
                                    case 1:
                                        AsposeBook.Save(s, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                    case 2:
                                        AsposeBook.Save(s, new XlsSaveOptions(SaveFormat.Xlsx));
                                        break;
                                    case 3:
                                        AsposeBook.Save(s, SaveFormat.Ods);
                                        break;
                                    default:
                                        AsposeBook.Save(s, new XlsSaveOptions(SaveFormat.Excel97To2003));
                                        break;
                                }
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // A failed save ends the method, so the file is not opened.
                                return;
                            }

                            try
                            {
                                // Shows a message, then asks the system to open the saved file. A
                                // failure to open is reported but does not undo the save.
                                System.Diagnostics.Process prc = new System.Diagnostics.Process();
                                MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                                prc.StartInfo = new System.Diagnostics.ProcessStartInfo(s);
                                prc.Start();
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
            else
            {
                // Shown when the DataSet is null, has no tables, or its first table has no rows.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
