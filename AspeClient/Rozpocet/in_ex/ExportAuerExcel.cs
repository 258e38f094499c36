/*
 * Exports a budget tree to a one-sheet spreadsheet in a fixed 38-column layout, written with
 * Aspose.Cells. The user picks a path and format in button3_Click, and btnOK_Click starts
 * ProvedAkci. ProvedAkci shows a modal ProgressWindow and queues DoSomeWork on the thread pool.
 * DoSomeWork stores the progress callback in a field, loads the DataSet from the variant interface
 * and calls ExportASPOSE, which reads both fields. ExportASPOSE writes a header row, then a
 * summary row from table 0. Under it come category rows, their sub-category rows and then item
 * rows, linked through kod_predch in table 1, before it saves in the chosen format and opens the
 * file.
 */
using System;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;
using System.Data.SqlClient;
using AspeClient.SdileneCtrls.Progress;
using AspeServer.Interface;
using System.Data;
using System.Drawing;
using AspeClient.SdileneCtrls.TextBoxs;
using System.Xml.Serialization;
using System.IO;

using Aspose.Cells;



namespace AspeClient.Rozpocet.in_ex
{
	/// <summary>
	/// Dialog form holding a path text box and three buttons; the export itself runs on a pool
	/// thread while the progress dialog is shown.
	/// </summary>
	public class ExportAuerExcel : AspeClient.Tools.AspeBaseForm
	{
        private Button button3;
        private Button button2;
        private Button btnOK;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox1;
        private Label label1;
        /// <summary>
        /// Created only in button3_Click, so it stays null until the user browses; ExportASPOSE
        /// then falls back to format index 1.
        /// </summary>
        private SaveFileDialog saveFileDialog1;

		/// <summary>
		/// Source of the export data; its VratDSExportMIROTRA result replaces ds in DoSomeWork.
		/// </summary>
		private IVarianta Ivar;
		/// <summary>
		/// Set by DoSomeWork before ExportASPOSE runs; ExportASPOSE calls StepTo and SetText on it,
		/// so calling the export before this is assigned would fail.
		/// </summary>
		private IProgressCallback callback;
        /// <summary>
        /// Starts as an empty DataSet with no tables, so the export guard rejects it until
        /// DoSomeWork loads real data.
        /// </summary>
        private DataSet ds = new DataSet();

        /// <summary>
        /// The order of the three entries matches FilterIndex 1, 2 and 3 in the save switch, so
        /// reordering them changes which format is written.
        /// </summary>
        private string filter = "Microsoft Excel files (*.xls)|*.xls|Microsoft Excel 2010 Files (*.xlsx)|*.xlsx|OpenOffice files (*.ods)|*.ods";

		/// <summary>
		/// Only stores the interface; no data is loaded until the export runs.
		/// </summary>
		public ExportAuerExcel(IVarianta _Ivar)
		{
			this.InitializeComponent();
			this.Ivar = _Ivar;
		}

		/// <summary>
		/// Vrátí formát desetinných míst
		/// </summary>
		/// <param name="pocet_Des_Mist">Počet desetinných míst</param>
		protected string nastavDesMista(byte pocet_Des_Mist)
		{
			// Maps a decimal-place count to a custom number format whose spaces group digits; for
			// example 3 gives "### ### ### ##0.000", and any value above 6 falls back to two
			// decimals.
			switch (pocet_Des_Mist)
			{
				case 0:
					return "### ### ### ##0";
				case 1:
					return "### ### ### ##0.0";
				case 2:
					return "### ### ### ##0.00";
				case 3:
					return "### ### ### ##0.000";
				case 4:
					return "### ### ### ##0.0000";
				case 5:
					return "### ### ### ##0.00000";
				case 6:
					return "### ### ### ##0.000000";
				default:
					return "### ### ### ##0.00";
			}
		}

        /// <summary>
        /// Export do MS EXEL
        /// </summary>
        public void ExportASPOSE()
    {
        
            // Export proceeds only when table 1 (the tree nodes) has rows; table 0 row 0 is then
            // read for the summary row and for number formats.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
            {
                string cestaSoubor = "";
                string varovani = string.Empty;
                int varovaniPocet = 0;
                

                // The path is read from the text box, which btnOK_Click has already checked for
                // emptiness.
                cestaSoubor = this.textBox1.Text;

                // FilterIndex is 1-based; without a dialog, index 1 (the .xls entry) is used.
                int pretypovatJako = this.saveFileDialog1 != null ? this.saveFileDialog1.FilterIndex : 1;

                Aspose.Cells.Workbook excel = new Workbook();
                Aspose.Cells.Worksheet ws = excel.Worksheets[0];
                // The workbook starts with one sheet, which is renamed; all later writes go to
                // Worksheets[0].
                ws.Name = "AUER";

                // Licences are applied before any cell is written, on every export call.
                Nastav_licenci_ASPOSE();

                //záhlaví tabulky
                Aspose.Cells.Style styl8_Bold = new Aspose.Cells.Style();
                
                // Header style: bold Arial 8, centred vertically, hair borders on all four sides.
                styl8_Bold.Font.Size = 8;
                styl8_Bold.Pattern = BackgroundType.Solid;
                styl8_Bold.Font.IsBold = true;
                styl8_Bold.Font.Name = "Arial";
                styl8_Bold.VerticalAlignment = TextAlignmentType.Center;
                styl8_Bold.SetBorder((Aspose.Cells.BorderType.BottomBorder), CellBorderType.Hair, Color.Black);
                styl8_Bold.SetBorder((Aspose.Cells.BorderType.LeftBorder), CellBorderType.Hair, Color.Black);
                styl8_Bold.SetBorder((Aspose.Cells.BorderType.RightBorder), CellBorderType.Hair, Color.Black);
                styl8_Bold.SetBorder((Aspose.Cells.BorderType.TopBorder), CellBorderType.Hair, Color.Black);

                //kategorie
                Aspose.Cells.Style styl8 = new Aspose.Cells.Style() { Font = { Size = 8, IsBold = false, Name = "Arial" }, Pattern = BackgroundType.Solid, IsTextWrapped = true, VerticalAlignment = TextAlignmentType.Top, Custom = nastavDesMista(Convert.ToByte(ds.Tables[0].Rows[0]["pocet_des_mnoz_pr"])) };
                styl8.SetBorder((Aspose.Cells.BorderType.BottomBorder), CellBorderType.Hair, Color.Black);
                styl8.SetBorder((Aspose.Cells.BorderType.LeftBorder), CellBorderType.Hair, Color.Black);
                styl8.SetBorder((Aspose.Cells.BorderType.RightBorder), CellBorderType.Hair, Color.Black);
                styl8.SetBorder((Aspose.Cells.BorderType.TopBorder), CellBorderType.Hair, Color.Black);

                //položka
                Aspose.Cells.Style styl8Txt = new Aspose.Cells.Style { Font = { Size = 8, IsBold = false, Name = "Arial" }, Pattern = BackgroundType.Solid, IsTextWrapped = true, VerticalAlignment = TextAlignmentType.Top, Custom = nastavDesMista(Convert.ToByte(ds.Tables[0].Rows[0]["zaokrou_jc"])) };
                // Default cell style; its decimals come from the zaokrou_jc value in table 0 row
                // 0, passed through nastavDesMista.
                styl8Txt.SetBorder((Aspose.Cells.BorderType.BottomBorder), CellBorderType.Hair, Color.Black);
                styl8Txt.SetBorder((Aspose.Cells.BorderType.LeftBorder), CellBorderType.Hair, Color.Black);
                styl8Txt.SetBorder((Aspose.Cells.BorderType.RightBorder), CellBorderType.Hair, Color.Black);
                styl8Txt.SetBorder((Aspose.Cells.BorderType.TopBorder), CellBorderType.Hair, Color.Black);

                //položka - vytýkající
                Aspose.Cells.Style styl8_Red = new Aspose.Cells.Style();
                styl8_Red.Font.Size = 8; 
                styl8_Red.Font.IsBold = false; 
                styl8_Red.Font.Name = "Arial";
                styl8_Red.Pattern = BackgroundType.Solid;
                styl8_Red.IsTextWrapped = true;
                styl8_Red.VerticalAlignment = TextAlignmentType.Top;
                styl8_Red.Font.Color = Color.Red;

                //osotatní bunky
                Aspose.Cells.Style styl8_White_Bordered = new Aspose.Cells.Style() { Custom = nastavDesMista(Convert.ToByte(0)), Font = { Size = 8, IsBold = false, Name = "Arial" }, Pattern = BackgroundType.Solid, IsTextWrapped = true, VerticalAlignment = TextAlignmentType.Top };
                // Zero-decimal bordered style, applied only to the AG cells of every data row.
                styl8_White_Bordered.SetBorder((Aspose.Cells.BorderType.BottomBorder), CellBorderType.Hair, Color.Black);
                styl8_White_Bordered.SetBorder((Aspose.Cells.BorderType.LeftBorder), CellBorderType.Hair, Color.Black);
                styl8_White_Bordered.SetBorder((Aspose.Cells.BorderType.RightBorder), CellBorderType.Hair, Color.Black);
                styl8_White_Bordered.SetBorder((Aspose.Cells.BorderType.TopBorder), CellBorderType.Hair, Color.Black);

                // Setting All makes ApplyStyle copy every attribute of the style, including the
                // number format; the border flags are set explicitly as well.
                StyleFlag all = new StyleFlag();

                all.All = true;
                all.TopBorder = true;
                all.BottomBorder = true;
                all.RightBorder = true;
                all.LeftBorder = true;

                excel.Worksheets[0].IsGridlinesVisible = true;


                // Gives every cell the default style first, so the header and AG styles applied
                // later override it; reversing the order would erase those.
                excel.Worksheets[0].Cells.ApplyStyle(styl8Txt, all);

            // The header texts fill A1 to AL1, one label per column, 38 in all.
            excel.Worksheets[0].Cells["A1"].PutValue("Císlo pozice");
            excel.Worksheets[0].Cells["B1"].PutValue("Krátký text");
            excel.Worksheets[0].Cells["C1"].PutValue("Dlouhý text");
            excel.Worksheets[0].Cells["D1"].PutValue("Druh sazby");
            excel.Worksheets[0].Cells["E1"].PutValue("Druh pozice");
            excel.Worksheets[0].Cells["F1"].PutValue("Variantní oznacení");
            excel.Worksheets[0].Cells["G1"].PutValue("Znak prirazení");
            excel.Worksheets[0].Cells["H1"].PutValue("Duležitá pozice");
            excel.Worksheets[0].Cells["I1"].PutValue("Znak puvodu");
            excel.Worksheets[0].Cells["J1"].PutValue("Množství v SV");
            excel.Worksheets[0].Cells["K1"].PutValue("Jednotka");
            excel.Worksheets[0].Cells["L1"].PutValue("Cást výkonu");
            excel.Worksheets[0].Cells["M1"].PutValue("Pdoíl JC 1");
            excel.Worksheets[0].Cells["N1"].PutValue("Pdoíl JC 2");
            excel.Worksheets[0].Cells["O1"].PutValue("Pdoíl JC 3");
            excel.Worksheets[0].Cells["P1"].PutValue("Pdoíl JC 4");
            excel.Worksheets[0].Cells["Q1"].PutValue("Jednotková cena");
            excel.Worksheets[0].Cells["R1"].PutValue("Náklady");
            excel.Worksheets[0].Cells["S1"].PutValue("Hodinové soucty");
            excel.Worksheets[0].Cells["T1"].PutValue("Predpokládané množství 1");
            excel.Worksheets[0].Cells["U1"].PutValue("Predpokládané množství 2");
            excel.Worksheets[0].Cells["V1"].PutValue("Predpokládané množství 3");
            excel.Worksheets[0].Cells["W1"].PutValue("Predpokládané množství 4");
            excel.Worksheets[0].Cells["X1"].PutValue("Zúctovací množství");
            excel.Worksheets[0].Cells["Y1"].PutValue("opr. zúčtovací množství");
            excel.Worksheets[0].Cells["Z1"].PutValue("Prirazené množství");
            excel.Worksheets[0].Cells["AA1"].PutValue("Cena k odsouhlasení");
            excel.Worksheets[0].Cells["AB1"].PutValue("Cena rozpisu");
            excel.Worksheets[0].Cells["AC1"].PutValue("Poznámky");
            excel.Worksheets[0].Cells["AD1"].PutValue("LB-Nr");
            excel.Worksheets[0].Cells["AE1"].PutValue("Klíc stavebních nákladu");
            excel.Worksheets[0].Cells["AF1"].PutValue("Znacení");
            excel.Worksheets[0].Cells["AG1"].PutValue("dodatecná zakázka");
            excel.Worksheets[0].Cells["AH1"].PutValue("Zkrácený text (druhý jazyk)");
            excel.Worksheets[0].Cells["AI1"].PutValue("Celý text (druhý jazyk)");
            excel.Worksheets[0].Cells["AJ1"].PutValue("JE (druhý jazyk)");
            excel.Worksheets[0].Cells["AK1"].PutValue("Vyradit cástku položek");
            excel.Worksheets[0].Cells["AL1"].PutValue("Pozice není nabízena");
            //hlavičky sloupců
            excel.Worksheets[0].Cells.CreateRange("A1", "AL1").ApplyStyle(styl8_Bold, all);
           
                // Row 2 summarises the whole budget. PadRight followed by Substring gives exactly
                // 14 characters, so short text never throws; for example znacka "ABC" becomes "0
                // ABC" plus nine spaces. Column B is cut or padded to 43 characters in the same
                // way.
                excel.Worksheets[0].Cells["A2"].PutValue((("0 " + ds.Tables[0].Rows[0]["znacka"].ToString().TrimEnd())).PadRight(14, ' ').Substring(0, 14));
                excel.Worksheets[0].Cells["B2"].PutValue(ds.Tables[0].Rows[0]["nazev"].ToString().PadRight(43, ' ').Substring(0, 43));
                // Row kind codes: the summary row gets HG/H, categories OG/O and sub-categories
                // LG/L, while item rows leave D and E empty.
                excel.Worksheets[0].Cells["D2"].PutValue("HG");
                excel.Worksheets[0].Cells["E2"].PutValue("H");
                excel.Worksheets[0].Cells["H2"].PutValue("N");
                excel.Worksheets[0].Cells["I2"].PutValue("Z");
                // The numeric columns of non-item rows are filled with 0 instead of being left
                // blank.
                excel.Worksheets[0].Cells["L2"].PutValue(0);
                excel.Worksheets[0].Cells["M2"].PutValue(0);
                excel.Worksheets[0].Cells["N2"].PutValue(0);
                excel.Worksheets[0].Cells["O2"].PutValue(0);
                excel.Worksheets[0].Cells["P2"].PutValue(0);
                excel.Worksheets[0].Cells["R2"].PutValue(0);
                excel.Worksheets[0].Cells["S2"].PutValue(0);
                excel.Worksheets[0].Cells["T2"].PutValue(0);
                excel.Worksheets[0].Cells["U2"].PutValue(0);
                excel.Worksheets[0].Cells["V2"].PutValue(0);
                excel.Worksheets[0].Cells["W2"].PutValue(0);
                excel.Worksheets[0].Cells["X2"].PutValue(0);
                excel.Worksheets[0].Cells["Y2"].PutValue(0);
                excel.Worksheets[0].Cells["Z2"].PutValue(0);
                excel.Worksheets[0].Cells["AA2"].PutValue(0);
                excel.Worksheets[0].Cells["AB2"].PutValue(0);
                excel.Worksheets[0].Cells["AG2"].PutValue(0);
                // AG gets its own zero-decimal style after the value is put in.
                excel.Worksheets[0].Cells["AG2"].SetStyle(styl8_White_Bordered);
                excel.Worksheets[0].Cells["AD2"].PutValue(ds.Tables[0].Rows[0]["znacka"].ToString().TrimEnd());
                excel.Worksheets[0].Cells["AH2"].PutValue(ds.Tables[0].Rows[0]["nazev_jazyk"].ToString().PadRight(43, ' ').Substring(0, 43));
                excel.Worksheets[0].Cells["AL2"].PutValue(ds.Tables[0].Rows[0]["nazev_jazyk"].ToString().TrimEnd());

                //procházení kategorií
                DataRow[] kat = ds.Tables[1].Select("k_typ_uzlu = 12");
               
                // radekK is the 1-based sheet row number; it starts at 2 so the first category
                // lands on row 3. c numbers the categories from 1.
                int radekK = 2;
                int c = 0;

                foreach (DataRow k in kat)
                {
                    radekK++;
                    // Progress counts written rows below the summary: the first category (row 3)
                    // reports 0, the next row 1, and so on.
                    callback.StepTo(radekK - 3);

                    c++;

                    // The category number is padded to three digits, so c = 7 gives "007".
                    excel.Worksheets[0].Cells["A" + radekK.ToString()].PutValue(c.ToString().PadLeft(3, '0'));
                    excel.Worksheets[0].Cells["B" + radekK.ToString()].PutValue(k["nazev"].ToString().PadRight(43, ' ').Substring(0, 43));
                    // The long text joins the display code and the name, separated by one space.
                    excel.Worksheets[0].Cells["C" + radekK.ToString()].PutValue(k["zobrazim"].ToString().TrimEnd() + " " + k["nazev"].ToString().TrimEnd());
                    excel.Worksheets[0].Cells["D" + radekK.ToString()].PutValue("OG");
                    excel.Worksheets[0].Cells["E" + radekK.ToString()].PutValue("O");
                    excel.Worksheets[0].Cells["H" + radekK.ToString()].PutValue("N");
                    excel.Worksheets[0].Cells["I" + radekK.ToString()].PutValue("Z");
                    excel.Worksheets[0].Cells["L" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["M" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["N" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["O" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["P" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["R" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["S" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["T" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["U" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["V" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["W" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["X" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["Y" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["Z" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["AA" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["AB" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["AG" + radekK.ToString()].PutValue(0);
                    excel.Worksheets[0].Cells["AG" + radekK.ToString()].SetStyle(styl8_White_Bordered);
                    excel.Worksheets[0].Cells["AD" + radekK.ToString()].PutValue(k["znacka"].ToString().TrimEnd());
                    excel.Worksheets[0].Cells["AH" + radekK.ToString()].PutValue(k["nazev_jazyk"].ToString().PadRight(43, ' ').Substring(0, 43));
                    excel.Worksheets[0].Cells["AL" + radekK.ToString()].PutValue(k["nazev_jazyk"].ToString().TrimEnd());

                    // The filter string is built by appending the category's kod value; only node
                    // type 14 rows whose parent is this category are picked.
                    DataRow[] podkat = ds.Tables[1].Select("k_typ_uzlu = 14 and kod_predch=" + k["kod"]);

                    // d restarts at 0 for each category, so sub-category numbers restart per
                    // category.
                    int d = 0;

                    foreach (DataRow pod in podkat)
                    {
                        radekK++;
                        
                        callback.StepTo(radekK - 3);

                        d++;

                        // Code is the category number plus a two-digit sub-category number; c = 7
                        // and d = 3 give "00703", padded with spaces to 14 characters.
                        excel.Worksheets[0].Cells["A" + radekK.ToString()].PutValue((c.ToString().PadLeft(3, '0') + d.ToString().TrimEnd().PadLeft(2, '0')).PadRight(14, ' ').Substring(0, 14));
                        excel.Worksheets[0].Cells["B" + radekK.ToString()].PutValue(pod["nazev"].ToString().PadRight(43, ' ').Substring(0, 43));
                        excel.Worksheets[0].Cells["C" + radekK.ToString()].PutValue(pod["zobrazim"].ToString().TrimEnd() + " " + pod["nazev"].ToString().TrimEnd());
                        excel.Worksheets[0].Cells["D" + radekK.ToString()].PutValue("LG");
                        excel.Worksheets[0].Cells["E" + radekK.ToString()].PutValue("L");
                        excel.Worksheets[0].Cells["H" + radekK.ToString()].PutValue("N");
                        excel.Worksheets[0].Cells["I" + radekK.ToString()].PutValue("Z");
                        excel.Worksheets[0].Cells["L" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["M" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["N" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["O" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["P" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["R" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["S" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["T" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["U" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["V" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["W" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["X" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["Y" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["Z" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["AA" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["AB" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["AD" + radekK.ToString()].PutValue(pod["znacka"].ToString().TrimEnd());
                        excel.Worksheets[0].Cells["AG" + radekK.ToString()].PutValue(0);
                        excel.Worksheets[0].Cells["AG" + radekK.ToString()].SetStyle(styl8_White_Bordered);
                        excel.Worksheets[0].Cells["AH" + radekK.ToString()].PutValue(pod["nazev_jazyk"].ToString().PadRight(43, ' ').Substring(0, 43));
                        excel.Worksheets[0].Cells["AI" + radekK.ToString()].PutValue(pod["nazev_jazyk"].ToString().TrimEnd());
                   
                        // Item nodes (type 15) whose parent is the current sub-category.
                        DataRow[] polozky = ds.Tables[1].Select("k_typ_uzlu = 15 and kod_predch=" + pod["kod"]);

                        #region cyklus procházení položek
                        foreach (DataRow pol in polozky)
                        {
                            radekK++;
                            
                            callback.StepTo(radekK - 3);

                            // Item code is category number + sub-category number + item znacka,
                            // and must fit in 14 characters. Example: c = 1, d = 2, znacka "12 345
                            // 678 9" gives 17 characters; removing the spaces gives
                            // "00102123456789", exactly 14, which is written.
                            String zacatekZnacky = c.ToString().PadLeft(3, '0') + d.ToString().TrimEnd().PadLeft(2, '0') + pol["znacka"].ToString().TrimEnd();
                            if (zacatekZnacky.Length > 14)
                            {
                                zacatekZnacky = c.ToString().PadLeft(3, '0') + d.ToString().TrimEnd().PadLeft(2, '0') + pol["znacka"].ToString().TrimEnd().Replace(" ", String.Empty);
                                // Still too long after removing spaces: the full code is written
                                // without truncation, its font turned red, and the row counted for
                                // the warning.
                                if (zacatekZnacky.Length > 14)
                                {
                                    excel.Worksheets[0].Cells["A" + radekK.ToString()].PutValue(c.ToString().PadLeft(3, '0') + d.ToString().TrimEnd().PadLeft(2, '0') + pol["znacka"].ToString().TrimEnd());
                                    // The cell's current style is copied, recoloured and set back,
                                    // so the cell keeps its other formatting.
                                    Aspose.Cells.Style red = excel.Worksheets[0].Cells["A" + radekK.ToString()].GetStyle();
                                    red.Font.Color = Color.Red;
                                    excel.Worksheets[0].Cells["A" + radekK.ToString()].SetStyle(red);
                                    varovaniPocet++;
                                    // The warning text is set only on the first over-long code;
                                    // later ones only raise the count.
                                    if(varovani==String.Empty)
                                    varovani = "Soubor byl vyexportován s nezkrácenou značkou položky!\nPro import do AUER je nutné značku v souboru upravit.";
                                }
                                else
                                {
                                    // The space-free code fits, so it is padded to exactly 14
                                    // characters.
                                    excel.Worksheets[0].Cells["A" + radekK.ToString()].PutValue(zacatekZnacky.PadRight(14, ' ').Substring(0, 14));
                                }
                            }
                            else
                            {
                                excel.Worksheets[0].Cells["A" + radekK.ToString()].PutValue(zacatekZnacky.PadRight(14, ' ').Substring(0, 14));
                            } 
                            
                            excel.Worksheets[0].Cells["B" + radekK.ToString()].PutValue(pol["nazev"].ToString().PadRight(43, ' ').Substring(0, 43));
                            
                             //nastavení desítkových mist u textu
                            //-----------------------------

                            AspeShared.Dodatky.Znacky dodatkyZnacky = new AspeShared.Dodatky.Znacky();
                            // Converter for the XML stored in vymera, set to two decimal places.
                            dodatkyZnacky.PocetDesetinnychMist = 2;

                            string text = pol["vymera"].ToString();
                            if (text.Length > 0)
                            {
                                // A conversion failure only drops the measurement text for this
                                // item; the export continues.
                                try
                                {
                                    text = dodatkyZnacky.XMLVratText(text);
                                }
                                catch (Exception)
                                {
                                    text = "";
                                }

                            }

                            //-----------------------------

                            excel.Worksheets[0].Cells["C" + radekK.ToString()].PutValue(pol["zobrazim"].ToString().TrimEnd() + " " + pol["nazev"].ToString().TrimEnd() + (pol["popis"].ToString().TrimEnd() == "" ? "" : "\n" + pol["popis"].ToString().TrimEnd()) + (text.Trim() == "" ? "" : "\n" + text));
                            excel.Worksheets[0].Cells["H" + radekK.ToString()].PutValue("N");
                            excel.Worksheets[0].Cells["I" + radekK.ToString()].PutValue("Z");
                            // The quantity and the unit price are put in as raw database values
                            // rather than text.
                            excel.Worksheets[0].Cells["J" + radekK.ToString()].PutValue(pol["mnozstvi"]);
                            excel.Worksheets[0].Cells["K" + radekK.ToString()].PutValue(pol["MJ"].ToString().TrimEnd());
                            excel.Worksheets[0].Cells["L" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["M" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["N" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["O" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["P" + radekK.ToString()].PutValue(0);
                                                        
                            excel.Worksheets[0].Cells["Q" + radekK.ToString()].PutValue(pol["JOC"]);
                            // The default style is set again on the price cell, so it shows the
                            // zaokrou_jc decimals.
                            excel.Worksheets[0].Cells["Q" + radekK.ToString()].SetStyle(styl8Txt);

                            excel.Worksheets[0].Cells["R" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["S" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["T" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["U" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["V" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["W" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["X" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["Y" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["Z" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["AA" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["AB" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["AG" + radekK.ToString()].PutValue(0);
                            excel.Worksheets[0].Cells["AG" + radekK.ToString()].SetStyle(styl8_White_Bordered);

                            // The remarks column combines DZ and specifikace with "~"; when DZ is
                            // empty a fixed placeholder is used, e.g. empty DZ and specifikace "X"
                            // give "[bez vazby na DZ]~X".
                            excel.Worksheets[0].Cells["AC" + radekK.ToString()].PutValue((pol["DZ"].ToString().TrimEnd() == "" ? "[bez vazby na DZ]" : pol["DZ"].ToString().TrimEnd()) + "~" + pol["specifikace"].ToString().TrimEnd());
                            excel.Worksheets[0].Cells["AD" + radekK.ToString()].PutValue(pol["znacka"].ToString().TrimEnd());
                            excel.Worksheets[0].Cells["AH" + radekK.ToString()].PutValue(pol["nazev_jazyk"].ToString().PadRight(43, ' ').Substring(0, 43));
                            excel.Worksheets[0].Cells["AI" + radekK.ToString()].PutValue(pol["nazev_jazyk"].ToString().TrimEnd());
                            // Item rows get "N" in AL, whereas the summary and category rows put
                            // the second-language name there.
                            excel.Worksheets[0].Cells["AL" + radekK.ToString()].PutValue("N");
                            excel.Worksheets[0].Cells["AJ" + radekK.ToString()].PutValue(pol["MJ_jazyk"].ToString().TrimEnd());

                            // Rows whose long text has an extra line get a taller height. The Rows
                            // collection is 0-based, so row radekK is at index radekK - 1.
                            if (pol["popis"].ToString().TrimEnd() != "" || text != "")
                            {
                                excel.Worksheets[0].Cells.Rows[radekK -1].Height = 23.00;
                            }
                        }
                        #endregion
                    }
                }



                excel.Worksheets[0].IsGridlinesVisible = true;
                
                // Column indices are 0-based: 0 to 2 are A to C, 28 is AC, 29 is AD, 33 is AH and
                // 34 is AI.
                excel.Worksheets[0].Cells.Columns[0].Width = 13;
                excel.Worksheets[0].Cells.Columns[1].Width = 42;
                excel.Worksheets[0].Cells.Columns[2].Width = 60;
                excel.Worksheets[0].Cells.Columns[28].Width = 20;
                excel.Worksheets[0].Cells.Columns[29].Width = 16;
                excel.Worksheets[0].Cells.Columns[33].Width = 42;
                excel.Worksheets[0].Cells.Columns[34].Width = 60;


                #region uložení do souboru
                // The progress window's text is switched before saving, which can take a while for
                // large trees.
                callback.SetText("Ukládám data");
                // With an empty path nothing is saved or opened.
                if (cestaSoubor != string.Empty)
                {
                    try
                    {
                        // 1 writes .xls, 2 writes .xlsx, 3 writes .ods, and any other index falls
                        // back to .xls.
                        switch (pretypovatJako)
						{
					        case 1:
                                excel.Save(cestaSoubor, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
					            break;
                            case 2:
                                excel.Save(cestaSoubor, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel2007Xlsx));
					            break;
					        case 3:
                                excel.Save(cestaSoubor, Aspose.Cells.SaveFormat.Ods);
					            break;
							
					        default:
                                excel.Save(cestaSoubor, new XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
					            break;
						}
                        // The warning appears only after a successful save and includes the count,
                        // e.g. three over-long codes give "(3 vět)".
                        if (varovani != string.Empty)
                        {
                            MessageBox.Show(this,varovani +"\n("+ varovaniPocet +" vět)","Aspe",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        }
                    }
                    catch
                    {
                        // Any save exception gives one generic message; the code then still tries
                        // to open the path.
                        MessageBox.Show(StringResource.GetString("strUlozeniChyba"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    try
                    {
                        // Opens the saved file with the application associated with its extension;
                        // a failure gives its own message.
                        System.Diagnostics.Process.Start(cestaSoubor);
                    }
                    catch
                    {
                        MessageBox.Show(StringResource.GetString("strOtevreniExcelChyba"),"Info",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    }
                }
                #endregion

            }
            else
            {
                // Shown when the loaded data has no tree rows; nothing is saved.
                MessageBox.Show(StringResource.GetString("strProSestavuNejsouData"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Metoda pro realizaci samotnje akce. Vyvolaní progress baru.
        /// </summary>
        private void ProvedAkci()
        {
            // The progress window is the IProgressCallback handed to the worker as its state
            // object. The work is queued before ShowDialog so it runs while the modal dialog is
            // up.
            ProgressWindow progressWnd = new ProgressWindow();
            progressWnd.InfiniteMode = false;
            progressWnd.Text = StringResource.GetString("strExportDoAUER");
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), progressWnd);
            progressWnd.ShowDialog();
        }

        /// <summary>
        /// Progress bar.
        /// </summary>
        private void DoSomeWork(object status)
        {
            // The callback is also stored in the field, because ExportASPOSE reads it from there.
            IProgressCallback callback = status as IProgressCallback;

            this.callback = callback;
            try
            {
                // A 0 to 100 range is used while loading; after loading, the range is reset to the
                // number of rows in table 1, one step per written row.
                callback.Begin(0, 100);
                callback.SetText("Probíhá načítání dat.");
                // Replaces the form's DataSet; ExportASPOSE reads only this field.
                this.ds = this.Ivar.VratDSExportMIROTRA();

                callback.SetText("Probíhá export do MS Excel");
                callback.Begin(0, this.ds.Tables[1].Rows.Count);
                   this.ExportASPOSE();

                     // The export form is closed once the export returns.
                     this.Close();
            }
            catch (ThreadAbortException)
            {
                // Only thread abort and interrupt are caught here; they end the work quietly.
                return;
            }
            catch (ThreadInterruptedException)
            {
                return;
            }
            finally
            {
                // End runs on every path, including the abort and interrupt returns.
                if (callback != null)
                    callback.End();
            }
        }

        /// <summary>
        /// Applies two licences, the GridDesktop one first and then the Cells one, both read from
        /// resources embedded in the assembly that contains the Resource type.
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {
            //Set license of Aspose.Cells.GridDesktop
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));
            // Resource names must match the embedded names exactly; GetManifestResourceStream
            // returns null when no such resource exists.
            System.IO.Stream stream = assembly.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
            Aspose.Cells.GridDesktop.License Gridlicense = new Aspose.Cells.GridDesktop.License();
            Gridlicense.SetLicense(stream);


            //Set license of Aspose.Cells
            System.IO.Stream stream2 = assembly.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");
            Aspose.Cells.License license = new Aspose.Cells.License();
            license.SetLicense(stream2);
        }
    
        #region Nastavení


		/// <summary>
		/// Designer setup: control properties, help and tooltip texts come from the form's
		/// resources, and the three click handlers are attached here.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportAuerExcel));
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.errorProvider.SetError(this.button3, resources.GetString("button3.Error"));
            this.helpProvider.SetHelpKeyword(this.button3, resources.GetString("button3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button3, resources.GetString("button3.HelpString"));
            this.errorProvider.SetIconAlignment(this.button3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button3, ((int)(resources.GetObject("button3.IconPadding"))));
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.toolTip.SetToolTip(this.button3, resources.GetString("button3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.errorProvider.SetError(this.button2, resources.GetString("button2.Error"));
            this.helpProvider.SetHelpKeyword(this.button2, resources.GetString("button2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.button2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("button2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.button2, resources.GetString("button2.HelpString"));
            this.errorProvider.SetIconAlignment(this.button2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("button2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.button2, ((int)(resources.GetObject("button2.IconPadding"))));
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.errorProvider.SetError(this.btnOK, resources.GetString("btnOK.Error"));
            this.helpProvider.SetHelpKeyword(this.btnOK, resources.GetString("btnOK.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnOK.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnOK, resources.GetString("btnOK.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOK.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnOK, ((int)(resources.GetObject("btnOK.IconPadding"))));
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnOK, resources.GetString("btnOK.ToolTipTitle"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            this.errorProvider.SetError(this.textBox1, resources.GetString("textBox1.Error"));
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.textBox1, resources.GetString("textBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.textBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.textBox1, resources.GetString("textBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.textBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBox1, ((int)(resources.GetObject("textBox1.IconPadding"))));
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // ExportAuerExcel
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "ExportAuerExcel";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        /// <summary>
        /// Spuštění funkce pro export do EXCELU.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only a non-empty path starts the export; an empty one gives a warning and nothing
            // runs.
            if (this.textBox1.Text != "")
            {
                this.ProvedAkci();
                return;
            }
            MessageBox.Show(StringResource.GetString("strCestaKsouboruNeniPlatna"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void button3_Click(object sender, EventArgs e)
        {
             // A new dialog is created on each click; it starts at index 1 and then takes the
             // stored format choice, if one exists.
             saveFileDialog1 = new SaveFileDialog();
            this.saveFileDialog1.Filter = filter;
            this.saveFileDialog1.FilterIndex = 1;
            this.saveFileDialog1.RestoreDirectory = true;
            this.saveFileDialog1.ValidateNames = true;
            this.saveFileDialog1.OverwritePrompt = true;
            this.saveFileDialog1.AddExtension = true;

            object o1 = AspeClient.Tools.Konfigurace.VratKonfiguraci("saveFileDialogExportAuerExcel");
            if (o1 != null)
            {
                // The stored configuration value is cast straight to int.
                this.saveFileDialog1.FilterIndex = (int)o1;
            }


            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chosen format index is stored for next time, and the picked file name
                // becomes the export path.
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci("saveFileDialogExportAuerExcel", this.saveFileDialog1.FilterIndex, false);
                this.textBox1.Text = this.saveFileDialog1.FileName;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closes the form without exporting.
            this.Close();
        }
        #endregion
    }
}
