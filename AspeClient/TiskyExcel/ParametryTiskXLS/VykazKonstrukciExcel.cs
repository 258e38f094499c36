/*
 * Builds a spreadsheet with Aspose.Cells for the tree element given to the form, listing building
 * parts, their items with quantities, descriptions and measurement lines, and the follow-on items
 * of each item, then saves it in the format picked in a save dialog. The lookup's three-dot button
 * opens that dialog and sets path and filtrXLS, which enable the create button; clearing the
 * lookup text disables it again. On click, NactiDataset fetches the report DataSet from the
 * server, adds a classification text per cover sheet, converts XML measurements through
 * PridejVykaz and splits follow-on items into a NavazujiciPol table. The handler then applies the
 * Aspose licences, writes the header and rows, draws borders, saves, opens the file and closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.IO;

using AspeServer;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;

using Excel = Microsoft.Office.Interop.Excel;
using Aspose.Cells;

namespace AspeClient.TiskyExcel.ParametryTiskXLS
{
    public partial class VykazKonstrukciExcel : AspeBaseForm
    {
        /// <summary>
        /// The tree element the report is built for; both the click handler and NactiDataset climb
        /// its Parent chain to the nearest IVarianta, so it or one of its ancestors must be one.
        /// </summary>
        IPrvek _prvek;
        //jmeno souboru
        private string path = string.Empty;
        /// <summary>
        /// Holds the dialog's 1-based FilterIndex in filter1's order: 1 xls, 2 xlsx, 3 ods; it is 0
        /// after a cancelled dialog, which the save step handles like 1.
        /// </summary>
        private int filtrXLS;
        //filtry pro xls
        private string filter1 = "Microsoft Excel files (*.xls)|*.xls|Microsoft Excel 2010 Files (*.xlsx)|*.xlsx|OpenOffice files (*.ods)|*.ods";

        /// <summary>
        /// The create button starts disabled; only a confirmed save dialog enables it, and the
        /// TextChanged hook on the lookup's text box disables it again when that text is cleared.
        /// </summary>
        public VykazKonstrukciExcel(IPrvek prvek)
        {
            InitializeComponent();
            _prvek = prvek;
            btnVytvorExcel.Enabled = false;
            ucAutoLookSoubor.likeTextBox.TextChanged += new EventHandler(FileName_TextChanged);
        }

        /// <summary>
        /// Writes the whole sheet in one pass. j counts rows written below the header, so every
        /// data write goes to row i_start + j and each building part, item, description,
        /// measurement line or follow-on item advances j by one. Cursor and button state are
        /// restored on both exits: the early one when NactiDataset returns null and the final one
        /// before the form closes.
        /// </summary>
        private void btnVytvorExcel_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            btnVytvorExcel.Enabled = false;

            DataSet dataset_tisk = NactiDataset();
            // NactiDataset returns null when the uf_nasledniky query finds no rows for the
            // variant; nothing is printed and the form stays open.
            if (dataset_tisk == null)
            {
                this.Cursor = Cursors.Default;
                btnVytvorExcel.Enabled = true;
                return;
            }

            // The licences are applied before the Workbook is created, so the workbook is produced
            // under them.
            Nastav_licenci_ASPOSE();

            Workbook l_book = new Workbook();
            // Centres text and draws a thin box on all four sides; it sets no bold font and is
            // used for the sub-header cells B9 to F9.
            Style boldStyle = new Style();
            boldStyle.HorizontalAlignment = TextAlignmentType.Center;
            boldStyle.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            boldStyle.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            boldStyle.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            boldStyle.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);

            Style center = new Style();
            center.HorizontalAlignment = TextAlignmentType.Center;

            // Cells addressed by name such as "A1" use one-based Excel rows, while the Cells[row,
            // col] indexer used further down is zero-based, so Cells[3, 3] is D4 and Cells[0, 3]
            // is D1.
            Worksheet sheet = l_book.Worksheets[0];
            sheet.IsGridlinesVisible = false;
            sheet.Cells["A1"].PutValue("Aspe");
            sheet.Cells["C1"].PutValue("Firma:");
            sheet.Cells["A4"].PutValue("Stavba:");
            sheet.Cells["A5"].PutValue("Časť stavby:");
            sheet.Cells["A6"].PutValue("Klasifikácia stavby:");

            // The header occupies rows 8 and 9. Column A keeps its two-word label on two separate
            // rows inside one outline instead of merging them.
            Range range = sheet.Cells.CreateRange("A8", "A9");
            sheet.Cells["A8"].PutValue("Klasifikácia");
            sheet.Cells["A8"].SetStyle(center);
            sheet.Cells["A9"].PutValue("produkcie");
            sheet.Cells["A9"].SetStyle(center);
            range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);

            //pozice
            range = sheet.Cells.CreateRange("B8", "D8");
            // The label spans B8:D8 merged, above the three row-9 sub-columns for order number,
            // item mark and follow-on mark.
            sheet.Cells["B8"].PutValue("Číslo položky");
            sheet.Cells["B8"].SetStyle(center);
            range.Merge();
            range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);

            // A bottom border on B7 draws the line along the top edge of B8.
            range = sheet.Cells.CreateRange("B7", "B7");
            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            
            sheet.Cells["B9"].PutValue("p.č.");
            sheet.Cells["B9"].SetStyle(boldStyle);
            sheet.Cells["C9"].PutValue("položka");
            sheet.Cells["C9"].SetStyle(boldStyle);
            sheet.Cells["D9"].PutValue("podpoložka");
            sheet.Cells["D9"].SetStyle(boldStyle);

            //výkaz
            range = sheet.Cells.CreateRange("E8", "F8");
            // E8:F8 is merged over the two row-9 sub-columns for the measurement text and its
            // numeric value.
            sheet.Cells["E8"].PutValue("Výkaz konštrukcií a pracovných činností");
            sheet.Cells["E8"].SetStyle(center);
            range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            range.Merge();
            sheet.Cells["E9"].PutValue("výkaz");
            sheet.Cells["E9"].SetStyle(boldStyle);
            sheet.Cells["F9"].PutValue("výmera");
            sheet.Cells["F9"].SetStyle(boldStyle);

            //mj
            range = sheet.Cells.CreateRange("G8", "G9");
            sheet.Cells["G8"].PutValue("M.j.");
            sheet.Cells["G8"].SetStyle(center);
            range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            range.Merge();

            //mnozstvi
            range = sheet.Cells.CreateRange("H8", "H9");
            sheet.Cells["H8"].PutValue("Množstvo");
            sheet.Cells["H8"].SetStyle(center);
            range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            range.Merge();
            
            //cenova soustava
            range = sheet.Cells.CreateRange("I8", "I9");
            sheet.Cells["I8"].PutValue("TP");
            sheet.Cells["I8"].SetStyle(center);
            range.SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            range.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            range.Merge();
            // Without checkBoxIxlatra the quantity-type column is hidden: its label is blanked, an
            // outline is put around I8:I12, and column index 8 (I) gets zero width, which the
            // later AutoFit leaves alone.
            if (!checkBoxIxlatra.Checked)
            {
                sheet.Cells["I8"].PutValue("");
                sheet.Cells.CreateRange("I8", "I12").SetOutlineBorders(CellBorderType.Thin, Color.Black);

                sheet.Cells.Columns[8].Width = 0;


            }

            //Vypisov·nÌ tabulky
            int j = 0;
            // Zero-based row 10 is Excel row 11, so Excel row 10 (index 9) stays empty between
            // header and data; the border ranges below start at i_start - 1 to include it.
            int i_start = 10;

            // Only the first Varianta row is read, as only the first row of Firma, Zakazka,
            // Objekty and KryciListy is read below; each table must hold at least one row.
            int c_varianty = Convert.ToInt32(dataset_tisk.Tables["Varianta"].Rows[0]["kod"]);
            int kz = Convert.ToInt32(dataset_tisk.Tables["Varianta"].Rows[0]["k_zakazka"]);


            // Same climb as in NactiDataset; the IVarianta reached runs the SQL lookups via
            // ProvedPrikazVracejiciData.
            IPrvek iprvek = _prvek;
            while ((iprvek is IVarianta) == false)
                iprvek = iprvek.Parent;

            // The project's quantity decimal count picks the number format: 0 gives " ### ### ###
            // ##0", 2 gives " ### ### ### ##0.00", and any value outside 0 to 6 keeps the
            // one-decimal default.
            int _deset_mist_mnoz = Convert.ToInt32(((IVarianta)iprvek).ProvedPrikazVracejiciData("select pocet_des_mnoz_pr from r_zakazky where kod = " + kz).Tables[0].Rows[0]["pocet_des_mnoz_pr"]);
            string myFormat = " ### ### ### ##0.0";
            if (_deset_mist_mnoz == 0) myFormat = " ### ### ### ##0";
            if (_deset_mist_mnoz == 1) myFormat = " ### ### ### ##0.0";
            if (_deset_mist_mnoz == 2) myFormat = " ### ### ### ##0.00";
            if (_deset_mist_mnoz == 3) myFormat = " ### ### ### ##0.000";
            if (_deset_mist_mnoz == 4) myFormat = " ### ### ### ##0.0000";
            if (_deset_mist_mnoz == 5) myFormat = " ### ### ### ##0.00000";
            if (_deset_mist_mnoz == 6) myFormat = " ### ### ### ##0.000000";

            // Row styles: stylePolozkaZnacka bold for marks, names and units; stylePolozkaNazev
            // bold with double accounting underline for building part names; styleNeKonstrukcni
            // bold with the quantity format for item quantities; styleVyskazy the quantity format
            // alone for measurement values and follow-on quantities; styleMeninaCely italic for
            // follow-on descriptions.
            Style stylePolozkaZnacka = new Style();
            stylePolozkaZnacka.Font.IsBold = true;

            Style stylePolozkaNazev = new Style();
            stylePolozkaNazev.Font.IsBold = true;
            stylePolozkaNazev.Font.Underline = FontUnderlineType.DoubleAccounting;

            Style styleNeKonstrukcni = new Style();
            styleNeKonstrukcni.Font.IsBold = true;
            styleNeKonstrukcni.Custom = myFormat;

            Style styleVyskazy = new Style();
            styleVyskazy.Custom = myFormat;

            Style styleMeninaCely = new Style();
            styleMeninaCely.Font.IsItalic = true;

            sheet.Cells["A1"].SetStyle(stylePolozkaZnacka);

            //parametry
            if (checkBox3.Checked)
                sheet.Cells[0, 3].PutValue(dataset_tisk.Tables["Firma"].Rows[0]["nazev"].ToString());

            // Project mark and name go to D4 and E4, object mark and name to D5 and E5, beside the
            // labels written in column A.
            sheet.Cells[3, 3].PutValue(dataset_tisk.Tables["Zakazka"].Rows[0]["znacka"].ToString());
            sheet.Cells[3, 3].SetStyle(stylePolozkaZnacka);
            sheet.Cells[3, 4].PutValue(dataset_tisk.Tables["Zakazka"].Rows[0]["nazev"].ToString());
            sheet.Cells[3, 4].SetStyle(stylePolozkaZnacka);

            sheet.Cells[4, 3].PutValue(dataset_tisk.Tables["Objekty"].Rows[0]["znacka"].ToString());
            sheet.Cells[4, 4].PutValue(dataset_tisk.Tables["Objekty"].Rows[0]["nazev"].ToString());

            // Date goes to F2 and time to H2, each only with its checkbox set, both in the current
            // culture's short format.
            if (checkBox4.Checked)
                sheet.Cells[1, 5].PutValue("Datum: " + DateTime.Now.ToShortDateString());
            if (checkBox5.Checked)
                sheet.Cells[1, 7].PutValue("Čas: " + DateTime.Now.ToShortTimeString());

            // The skp column is filled by NactiDataset; only the first cover-sheet row is printed,
            // into D6, and a DBNull leaves D6 empty.
            if (dataset_tisk.Tables["KryciListy"].Rows[0]["skp"] != DBNull.Value)
            {
                sheet.Cells["D6"].PutValue(dataset_tisk.Tables["KryciListy"].Rows[0]["skp"].ToString());
            }



            Boolean skupina_polozek;

            // When this flag of the variant is set, measurement lines containing "Celkem:" are
            // relabelled "Spolu:" below.
            skupina_polozek = Convert.ToBoolean(((IVarianta)iprvek).ProvedPrikazVracejiciData("select skupina_polozek from r_zakazky_var where kod = " + c_varianty).Tables[0].Rows[0]["skupina_polozek"]);

            //jednotlive stavebni dily
            foreach (DataRow polStavebniDil in dataset_tisk.Tables["StavebniDily"].Select("", "znacka"))
            {
                //pozice
                sheet.Cells[(i_start + j), 0].PutValue(polStavebniDil["znacka"]);
                // Each building part opens its block with its mark in column A and its name in
                // column E on the same row; j then moves to the first item row.
                sheet.Cells[(i_start + j), 0].SetStyle(stylePolozkaZnacka);

                //zaznam
                sheet.Cells[(i_start + j), 4].PutValue(polStavebniDil["nazev"].ToString());
                sheet.Cells[(i_start + j), 4].SetStyle(stylePolozkaNazev);
                j++;
                //vyber polozek daneho stavebniho dilu
                foreach (DataRow polP in dataset_tisk.Tables["Polozky"].Select("", "znacka"))
                {

                    // Every building part scans the whole Polozky table. Keys are compared as
                    // strings, and a DBNull k_predch turns into "", so only items without a
                    // predecessor print here. Rows NactiDataset left in Polozky with a k_predch
                    // set match neither this test nor the follow-on table, so they do not appear
                    // in the sheet.
                    if (polP["k_stav_dil"].ToString() == polStavebniDil["kod"].ToString() && polP["k_predch"].ToString() == "")
                    {
                        // Column B receives the order number only with checkBox1; follow-on items
                        // use checkBox2 for the same column.
                        if (checkBox1.Checked)
                            sheet.Cells[(i_start + j), 1].PutValue(polP["por_cislo"].ToString().Trim());

                        //zaznam polozky
                        if (polP["varianta"].ToString().Trim() != "")
                            sheet.Cells[(i_start + j), 2].PutValue(polP["znacka"].ToString().Trim() + "." + polP["varianta"].ToString().Trim());
                        else
                            sheet.Cells[(i_start + j), 2].PutValue(polP["znacka"].ToString().Trim());

                        // The mark in column C is znacka alone, or znacka and varianta joined by a
                        // dot, e.g. "1234" with variant "01" gives "1234.01"; follow-on marks go
                        // to column D instead.
                        sheet.Cells[(i_start + j), 2].SetStyle(stylePolozkaZnacka);

                        sheet.Cells[(i_start + j), 4].PutValue(polP["nazev"].ToString());
                        sheet.Cells[(i_start + j), 4].SetStyle(stylePolozkaZnacka);
                        sheet.Cells[(i_start + j), 6].PutValue(polP["mj"].ToString());
                        sheet.Cells[(i_start + j), 6].SetStyle(stylePolozkaZnacka);
                        // The raw column value is written, so the quantity stays a number in the
                        // cell and styleNeKonstrukcni applies the decimal format.
                        sheet.Cells[(i_start + j), 7].PutValue(polP["mnozstvi"]);
                        sheet.Cells[(i_start + j), 7].SetStyle(styleNeKonstrukcni);

                        if (checkBoxIxlatra.Checked)
                        {
                            // The quantity type code is turned into text through s__vyctove_typy
                            // and put in column I; a non-numeric code or a missing row leaves the
                            // cell empty. This runs one query per printed item.
                            string typMnozstvi = polP["typ_mnozstvi"].ToString();
                            int typMnozstviKod;
                            if (int.TryParse(typMnozstvi, out typMnozstviKod))
                            {
                                DataSet ds = ((IVarianta)iprvek).ProvedPrikazVracejiciData("select popis from s__vyctove_typy where tabulka = 'r_polozky' and sloupec = 'typ_mnozstvi' and hodnota = " + typMnozstviKod);
                                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                                {
                                    sheet.Cells[(i_start + j), 8].PutValue(ds.Tables[0].Rows[0]["popis"].ToString());
                                }
                            }
                        }

                        j++;

                        //popis
                        if (polP["popis"].ToString() != "")
                        {
                            // A non-empty description takes its own row in column E.
                            sheet.Cells[(i_start + j), 4].PutValue(polP["popis"].ToString());
                            j++;
                        }

                        //vykaz
                        if (polP["vykaz"].ToString() != "")
                        {
                            // vykaz holds the plain text PridejVykaz made from the XML in vymera;
                            // each line becomes one row. A failed conversion left it "", so
                            // nothing is printed for that item.
                            string vykaz_string = polP["vykaz"].ToString();

                            foreach (string _radekVykazu in vykaz_string.Split('\n'))
                            {
                                //slouceni mezivýsledků
                                if (_radekVykazu.Contains("Celkem:") & skupina_polozek)
                                    sheet.Cells[(i_start + j), 4].PutValue("Spolu:" + _radekVykazu.Remove(0, 7));
                                else
                                    sheet.Cells[(i_start + j), 4].PutValue(_radekVykazu);

                                // The value is taken from between the first '=' and the next '[':
                                // "2*3=6 [m2]" gives "6 ", which decimal.TryParse accepts with its
                                // trailing space and writes as 6 in column F. A line without '='
                                // leaves F empty.
                                string[] _arr = _radekVykazu.Split('=');
                                if (_arr.Length > 1)
                                {
                                    string[] _radekArr = _arr[1].Split('[');
                                    if (_radekArr.Length > 0)
                                    {
                                        string _cislo = _radekArr[0];
                                        decimal _decimal;
                                        // Parsing follows the current culture's decimal and group
                                        // separators.
                                        if (decimal.TryParse(_cislo, out _decimal))
                                        {
                                            sheet.Cells[(i_start + j), 5].PutValue(_decimal);
                                            sheet.Cells[(i_start + j), 5].SetStyle(styleVyskazy);
                                        }
                                        else
                                        {
                                            //vkáže atku, že může být víceslovné ? odstraníme
                                            if (decimal.TryParse(_cislo.Replace(" ", ""), out _decimal))
                                            {
                                                // The retry strips plain spaces, so a grouped value
                                                // such as "1 250" that the first parse rejects
                                                // becomes "1250".
                                                sheet.Cells[(i_start + j), 5].PutValue(_decimal);
                                                sheet.Cells[(i_start + j), 5].SetStyle(styleVyskazy);
                                            }
                                        }

                                    }
                                }
                                j++;
                            }



                        }

                        //navaz konskrukce
                        foreach (DataRow _navazPolo in dataset_tisk.Tables["NavazujiciPol"].Select("", "znacka"))
                        {

                            // Follow-on rows are linked by trimmed string comparison of the item's
                            // kod with their k_predch; they print directly under their item, after
                            // its description and measurement lines. The whole NavazujiciPol table
                            // is scanned for each item.
                            if (polP["kod"].ToString().Trim() == _navazPolo["k_predch"].ToString().Trim())
                            {

                                if (checkBox2.Checked)
                                    sheet.Cells[(i_start + j), 1].PutValue(_navazPolo["por_cislo"].ToString().Trim());

                                //zaznam polozky
                                if (_navazPolo["varianta"].ToString().Trim() != "")
                                    sheet.Cells[(i_start + j), 3].PutValue(_navazPolo["znacka"].ToString().Trim() + "." + _navazPolo["varianta"].ToString().Trim());
                                else
                                    sheet.Cells[(i_start + j), 3].PutValue(_navazPolo["znacka"].ToString().Trim());

                                // Name, unit and quantity use the same columns E, G and H as
                                // items, but without bold.
                                sheet.Cells[(i_start + j), 4].PutValue(_navazPolo["nazev"].ToString());
                                sheet.Cells[(i_start + j), 6].PutValue(_navazPolo["mj"].ToString());
                                sheet.Cells[(i_start + j), 7].PutValue(_navazPolo["mnozstvi"]);
                                sheet.Cells[(i_start + j), 7].SetStyle(styleVyskazy);
                                j++;

                                //popis
                                if (_navazPolo["popis"].ToString() != "")
                                {
                                    // Follow-on descriptions are italic.
                                    sheet.Cells[(i_start + j), 4].PutValue(_navazPolo["popis"].ToString());
                                    sheet.Cells[(i_start + j), 4].SetStyle(styleMeninaCely);
                                    j++;
                                }
                                //vykaz
                                if (_navazPolo["vykaz"].ToString() != "")
                                {
                                    // Handled like the item's measurement lines, except a value
                                    // the first parse rejects is not retried without spaces, so
                                    // column F stays empty for it.
                                    string vykaz_string = _navazPolo["vykaz"].ToString();

                                    foreach (string _radekVykazu in vykaz_string.Split('\n'))
                                    {
                                        //slouceni mezivýsledků
                                        if (_radekVykazu.Contains("Celkem:") & skupina_polozek)
                                            sheet.Cells[(i_start + j), 4].PutValue("Spolu:" + _radekVykazu.Remove(0, 7));
                                        else
                                            sheet.Cells[(i_start + j), 4].PutValue(_radekVykazu);

                                        string[] _arr = _radekVykazu.Split('=');
                                        if (_arr.Length > 1)
                                        {
                                            string[] _radekArr = _arr[1].Split('[');
                                            if (_radekArr.Length > 0)
                                            {
                                                string _cislo = _radekArr[0];
                                                decimal _decimal;
                                                if (decimal.TryParse(_cislo, out _decimal))
                                                {
                                                    sheet.Cells[(i_start + j), 5].PutValue(_decimal);
                                                    sheet.Cells[(i_start + j), 5].SetStyle(styleVyskazy);
                                                }
                                            }
                                        }
                                        j++;
                                    }
                                }
                            }
                        } //konec navazujici polozka
                    }
                }
            }

            // Data fills rows i_start to i_start + j - 1; this closing line sits on top of row
            // i_start + j + 1 across columns A to I. With j = 3 the data is Excel rows 11 to 13
            // and the line tops Excel row 15.
            sheet.Cells.CreateRange((i_start + j + 1), 0, 1, 9).SetOutlineBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);

            //plny okraj

            Range rR = null;
            // Vertical lines run from row i_start - 1 for j + 2 rows, one row past the data; with
            // j = 3 that is Excel rows 10 to 14, ending where the closing line starts.
            rR = sheet.Cells.CreateRange((i_start - 1), 0, j+2, 1);
            rR.SetOutlineBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
            rR.SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);

            sheet.Cells.CreateRange((i_start - 1), 1, j + 2, 1).SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            sheet.Cells.CreateRange((i_start - 1), 2, j + 2, 1).SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            sheet.Cells.CreateRange((i_start - 1), 3, j + 2, 1).SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            sheet.Cells.CreateRange((i_start - 1), 4, j + 2, 1).SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            sheet.Cells.CreateRange((i_start - 1), 5, j + 2, 1).SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            sheet.Cells.CreateRange((i_start - 1), 6, j + 2, 1).SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            sheet.Cells.CreateRange((i_start - 1), 7, j + 2, 1).SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
            sheet.Cells.CreateRange((i_start - 1), 8, j + 2, 1).SetOutlineBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);

            //vyplneni sloupcumaximalni šířkou
            sheet.AutoFitColumn(0);
            sheet.AutoFitColumn(1);
            sheet.AutoFitColumn(2);
            // This overload fits column D only to zero-based row 8, Excel row 9, which holds
            // "podpoložka"; column E is not fitted but given a fixed width below.
            sheet.AutoFitColumn(3, 8, 8); 
            sheet.AutoFitColumn(5);
            sheet.AutoFitColumn(6);
            sheet.AutoFitColumn(7);

            if (checkBoxIxlatra.Checked)
            {
                sheet.AutoFitColumn(8);
            }

            // Row index 7 is Excel row 8, the upper header row; column E gets a fixed width rather
            // than fitting to its long names and measurement lines.
            sheet.Cells.SetRowHeight(7, 24);
            sheet.Cells.SetColumnWidth(4, 70.86);

            // path is empty only when no file was chosen; then nothing is saved, but the form
            // still closes.
            if (path != string.Empty)
            {
                try
                {
                    // FilterIndex order from filter1: 1 saves xls, 2 xlsx, 3 ods; any other value,
                    // including 0, falls back to xls.
                    if (filtrXLS == 1)
                        l_book.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                    else

                        if (filtrXLS == 2)
                            l_book.Save(path, new XlsSaveOptions(SaveFormat.Xlsx));
                        else
                            if (filtrXLS == 3)
                                l_book.Save(path, SaveFormat.Ods);
                            else
                                l_book.Save(path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                }
                catch
                {
                    MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Process.Start with a file path opens it in the application registered for its
                // extension. Saving and opening are caught separately, each showing its own
                // message.
                try
                {
                    System.Diagnostics.Process.Start(path);
                }
                catch
                {
                    MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            this.Cursor = Cursors.Default;
            btnVytvorExcel.Enabled = true;

            // The form closes on every path that reaches the end, whether or not saving succeeded.
            this.Close();


        }

        /// <summary>
        /// Adds string column novyCol to table nazevTab and, unless jenSloupecVytvorit is set,
        /// fills it per row with the text Znacky.XMLVratText makes from the XML in nazevCol. The
        /// same DataSet is returned, changed in place. Adding a column name that already exists
        /// throws, so it runs once per table and column name.
        /// </summary>
        protected DataSet PridejVykaz(DataSet ds_tisk, string nazevTab, string nazevCol, string novyCol, bool jenSloupecVytvorit)
        {
            //zalozim novy a zatim prazdny sloupec
            string _chybaString = "";
            string _novyRadek = "";
            ds_tisk.Tables[nazevTab].Columns.Add(novyCol, typeof(string));

            if (!jenSloupecVytvorit)
            {
                for (int i = 0; i < ds_tisk.Tables[nazevTab].Rows.Count; i++)
                {
                    // Rows with an empty source are skipped and keep DBNull in the new column.
                    if (ds_tisk.Tables[nazevTab].Rows[i][nazevCol] != null && ds_tisk.Tables[nazevTab].Rows[i][nazevCol].ToString() != "")
                    {
                        try
                        {
                            AspeShared.Dodatky.Znacky xDoc = new AspeShared.Dodatky.Znacky();

                            // The decimal count comes from a Parametry table only when it exists,
                            // has a row and has the column; otherwise PocetDesetinnychMist stays
                            // as the new Znacky object sets it.
                            if (ds_tisk.Tables.Contains("Parametry") &&
                                ds_tisk.Tables["Parametry"].Rows.Count > 0 &&
                                ds_tisk.Tables["Parametry"].Columns.Contains("pocet_des_mnoz_pr") &&
                                ds_tisk.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr"] != null)
                            {
                                xDoc.PocetDesetinnychMist = Convert.ToInt32(ds_tisk.Tables["Parametry"].Rows[0]["pocet_des_mnoz_pr"]);
                            }

                            string _text = xDoc.XMLVratText(ds_tisk.Tables[nazevTab].Rows[i][nazevCol].ToString());

                            ds_tisk.Tables[nazevTab].Rows[i][novyCol] = _text;
                        }
                        catch
                        {
                            // A failed conversion blanks the row's text and adds a log line naming
                            // it, which needs znacka, varianta and nazev columns: znacka "101",
                            // varianta "A", nazev "Beton" gives a tab, "101.A - Beton" and a line
                            // break. The variant is appended only after a mark; without a mark the
                            // name alone is used.
                            if (ds_tisk.Tables[nazevTab].Rows[i]["znacka"] != DBNull.Value)
                                _novyRadek = "\t" + ds_tisk.Tables[nazevTab].Rows[i]["znacka"].ToString().Trim();
                            if (ds_tisk.Tables[nazevTab].Rows[i]["varianta"] != DBNull.Value && _novyRadek != "")
                                _novyRadek += "." + ds_tisk.Tables[nazevTab].Rows[i]["varianta"].ToString().Trim();

                            if (ds_tisk.Tables[nazevTab].Rows[i]["nazev"] != DBNull.Value)
                                if (_novyRadek != "")
                                    _novyRadek += " - " + ds_tisk.Tables[nazevTab].Rows[i]["nazev"].ToString().Trim();
                                else
                                    _novyRadek = ds_tisk.Tables[nazevTab].Rows[i]["nazev"].ToString().Trim();
                            if (_novyRadek != "")
                            {
                                _novyRadek += "\r\n";
                                _chybaString += _novyRadek;
                            }
                            ds_tisk.Tables[nazevTab].Rows[i][novyCol] = "";
                        }
                    }
                }
                // All failures are listed together in one non-modal frmLog window after the loop.
                if (_chybaString != "")
                {
                    frmLog inf = new frmLog(StringResource.GetString("strNalezeneChybneVykazy") + "\r\n\r\n" + _chybaString, "Aspe");
                    inf.Show();
                }
            }
            return ds_tisk;
        }


        /// <summary>
        /// Returns null when the uf_nasledniky query for the variant's tree node finds no rows;
        /// otherwise fetches the konstrukcni_vykaz dataset from the server and prepares it for the
        /// click handler by adding skp text per cover sheet, vykaz text per item and a
        /// NavazujiciPol table split off from Polozky.
        /// </summary>
        DataSet NactiDataset()
        {
            Boolean existuji_navazujici_polozky = true;
            DataSet dataset_tisk = null;


            IPrvek iprvek = _prvek;
            while ((iprvek is IVarianta) == false)
                iprvek = iprvek.Parent;
            // The variant found is also cast to IRstrom for the tree node code passed to
            // uf_nasledniky.
            int kodPrvku = ((IRstrom)iprvek).KodRStrom;
            if (((IVarianta)iprvek).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + kodPrvku + ",15)").Tables[0].Rows.Count == 0)
                existuji_navazujici_polozky = false;


            if (existuji_navazujici_polozky)
            {
                //jen polozky konskrukci a datasety
                dataset_tisk = ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.konstrukcni_vykaz, new object[] { _prvek, 0, null, null, 1, 0 });


                //ziskani skp
                string _skp = "";
                // Each cover-sheet row's classification is looked up by its kod; only a single-row
                // result is used, giving "znacka - nazev" or whichever part is present, and any
                // other count leaves "". _skp is reset after each row so a value cannot carry over
                // to the next.
                dataset_tisk.Tables["KryciListy"].Columns.Add("skp", typeof(string));
                for (int _j = 0; _j < dataset_tisk.Tables["KryciListy"].Rows.Count; _j++)
                {
                    int kod_kryciho_listu = (int)dataset_tisk.Tables["KryciListy"].Rows[_j]["kod"];
                    DataSet _ds = ((IVarianta)iprvek).ProvedPrikazVracejiciData(string.Format("select znacka, nazev from c_skp where kod = any (select k_skp from r_etapy_var where kod = {0})", kod_kryciho_listu));
                    if (_ds != null && _ds.Tables[0].Rows.Count == 1)
                    {
                        if (_ds.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                            _skp = _ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                        if (_ds.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                            if (_skp != "")
                                _skp += " - " + _ds.Tables[0].Rows[0]["nazev"].ToString().Trim();
                            else
                                _skp = _ds.Tables[0].Rows[0]["nazev"].ToString().Trim();

                    }
                    dataset_tisk.Tables["KryciListy"].Rows[_j]["skp"] = _skp.ToString().Trim();
                    _skp = "";
                    _ds = null;

                }

                //odchyceni vyskazu
                PridejVykaz(dataset_tisk, "Polozky", "vymera", "vykaz", false);

                //rozdeleni na navazujici a nenavazujici
                DataTable _navazPolKonsSkrukce = dataset_tisk.Tables["Polozky"].Clone();
                // The clone copies Polozky's columns, including the vykaz column just added, but
                // no rows; the new name makes Merge add it as a separate table. The smazat marker
                // is added to Polozky only after cloning, so NavazujiciPol does not carry it.
                _navazPolKonsSkrukce.TableName = "NavazujiciPol";
                dataset_tisk.Tables["Polozky"].Columns.Add("smazat", typeof(string));
                foreach (DataRow _rNavaz in dataset_tisk.Tables["Polozky"].Rows)
                {
                    if (_rNavaz["k_predch"] != DBNull.Value)
                    {
                        //najit prvek k_predch
                        DataRow[] rows = dataset_tisk.Tables["Polozky"].Select(string.Format("kod = {0}", _rNavaz["k_predch"]));
                        // A row moves to NavazujiciPol only when its predecessor is found exactly
                        // once in Polozky and has a non-zero typ_skupina; the cast requires that
                        // column to hold a byte. Other rows with a predecessor stay in Polozky.
                        if (rows.Length == 1)
                        {
                            if (rows[0]["typ_skupina"] != DBNull.Value && (byte)rows[0]["typ_skupina"] != 0)
                            {
                                _navazPolKonsSkrukce.ImportRow(_rNavaz);
                                _rNavaz["smazat"] = "true";
                            }
                        }
                    }
                }

                //mazani
                foreach (DataRow _rNavaz in dataset_tisk.Tables["Polozky"].Rows)
                {
                    // Marking and deleting are separate passes, so every predecessor is still
                    // present while Select looks it up.
                    if (_rNavaz["smazat"] != DBNull.Value)
                    {
                        _rNavaz.Delete();
                    }
                }

                // Merge adds NavazujiciPol as a new table, and AcceptChanges commits the
                // deletions, removing the moved rows from Polozky before the click handler loops
                // over it.
                dataset_tisk.Merge(_navazPolKonsSkrukce);
                dataset_tisk.AcceptChanges();
            }


            return dataset_tisk;
        }


        /// <summary>
        /// Reads two licence files embedded in the assembly that defines AspeClient.Tools.Resource,
        /// one for the Aspose grid control and one for Aspose.Cells, and applies each; the click
        /// handler calls it before creating its workbook.
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {

            //===============================================
            // Nastaveni palety GO z aspose.cells.grid.desktop
            //===============================================

            //embedded resource - umožní při spuštění embedded z výkonného programu modulu číst licenci
            Assembly myAssemblyGD = Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));
            Stream myStreamGD = myAssemblyGD.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");

            Aspose.Cells.GridDesktop.License gridDesktopLicense = new Aspose.Cells.GridDesktop.License();
            gridDesktopLicense.SetLicense(myStreamGD);

            //===============================================
            //Nastaveni celotslového aspose.cells.dll
            //===============================================

            //embeded resource
            Stream myStreamAspose = myAssemblyGD.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");
            Aspose.Cells.License celotslovaLicenseCell = new Aspose.Cells.License();
            celotslovaLicenseCell.SetLicense(myStreamAspose);
        }

        //zvoli soubor a zjisti jeho jmeno a ulozi se filtr souboru
        void SaveFileName_Click(object sender, System.EventArgs e)
        {
            // Same handling as the lookup's three-dot button; cancelling clears the text, path and
            // filtrXLS and disables the create button.
            System.Windows.Forms.SaveFileDialog file_XLS = new System.Windows.Forms.SaveFileDialog();
            file_XLS.Filter = filter1;
            file_XLS.FilterIndex = 1;
            file_XLS.RestoreDirectory = true;
            file_XLS.ValidateNames = true;
            file_XLS.OverwritePrompt = true;
            file_XLS.AddExtension = true;

            if (file_XLS.ShowDialog() == DialogResult.OK)
            {
                btnVytvorExcel.Enabled = true;
                path = file_XLS.FileName;
                ucAutoLookSoubor.likeTextBox.Text = path;
                filtrXLS = file_XLS.FilterIndex;
            }
            else
            {
                ucAutoLookSoubor.likeTextBox.Text = "";
                path = "";
                filtrXLS = 0;
                btnVytvorExcel.Enabled = false;
            }
        }

        /// <summary>
        /// Only disables the button; enabling comes solely from a confirmed dialog, and path keeps
        /// the last chosen name.
        /// </summary>
        void FileName_TextChanged(object sender, System.EventArgs e)
        {
            if (ucAutoLookSoubor.likeTextBox.Text == string.Empty)
            {
                btnVytvorExcel.Enabled = false;
            }
        }

        /// <summary>
        /// Wired to the lookup's OnThreeDotButtonClick. The dialog opens on filter 1 (xls) and
        /// returns the filter last picked, which becomes filtrXLS; AddExtension appends that
        /// filter's extension to a bare name, and OverwritePrompt asks before replacing an existing
        /// file.
        /// </summary>
        private void ucAutoLookSoubor_OnThreeDotButtonClick(object sender)
        {
            System.Windows.Forms.SaveFileDialog file_XLS = new System.Windows.Forms.SaveFileDialog();
            file_XLS.Filter = filter1;
            file_XLS.FilterIndex = 1;
            file_XLS.RestoreDirectory = true;
            file_XLS.ValidateNames = true;
            file_XLS.OverwritePrompt = true;
            file_XLS.AddExtension = true;

            if (file_XLS.ShowDialog() == DialogResult.OK)
            {
                btnVytvorExcel.Enabled = true;
                path = file_XLS.FileName;
                ucAutoLookSoubor.likeTextBox.Text = path;
                filtrXLS = file_XLS.FilterIndex;
            }
            else
            {
                ucAutoLookSoubor.likeTextBox.Text = "";
                path = "";
                filtrXLS = 0;
                btnVytvorExcel.Enabled = false;
            }
        }

        private void ucAutoLookSoubor_OnThreeDotButtonClick_1(object sender)
        {

        }
    }
}
