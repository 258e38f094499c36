/*
 * Builds an Excel report of quantities and prices per item, with columns for the original amount,
 * the amount to the end of the previous period, in the period, to the end of the period and the
 * amount remaining. The constructor reads the formatting settings from the DataSet, fills the
 * translation table and runs vytiskniDoSouboru under a progress dialog before saving the file.
 * vytiskniDoSouboru walks the distinct Objekty rows. For each one it writes a header block and
 * then every part (Stav_dily) with its items (Polozky). Between objects it lists the addenda items
 * (Dodatky) of the object just finished. Item cells hold plain values, while every total is an
 * Excel SUM formula built from {sheet index, 1-based row} pairs collected in shared lists, so
 * totals still work when a block spills onto a new sheet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Aspose.Cells;

namespace AspeClient.TiskyExcel.MB
{
    /// <summary>
    /// Report exporter built on TiskSestava, whose workbook, maxRow, progress, languageTable,
    /// nastavJazyk, nastavDesMista, preklad, logoASPE, the file dialog and the save helper are used
    /// here; everything is started from the constructor.
    /// </summary>
    class TSRekapitulaceCerpRozpEE : TiskSestava
    {
        #region PRIVATE PROPERTY

        /// <summary>
        /// Price decimal places from the first Zakazka row. They set the number format of every
        /// price style and the Round5 precision of the prices computed for main item rows; addenda
        /// rows round with the digit count stored on each Dodatky row instead.
        /// </summary>
        private byte pocet_des_celk_oc_pr_cerp;
        /// <summary>
        /// Read from the first Zakazka row together with the price digits; the byte cast is an
        /// unboxing, so the column must hold a boxed byte.
        /// </summary>
        private byte pocet_des_celk_oc_pr;
        private byte pocet_des_mnoz_pr_cerp;
        /// <summary>
        /// Lower-cased text of the V_mene parameter. Only the exact value "true" switches unit
        /// prices, stored prices and report totals to their *_mena columns and adds the currency
        /// tag to price captions; the empty default behaves like false.
        /// </summary>
        private String V_mene = String.Empty;
        /// <summary>
        /// Positions {sheet index, 1-based row} of the part subtotals written for the current
        /// object row. The podobjekt total sums between its first and last entry, and the list is
        /// cleared after every object row, whether or not that total was written.
        /// </summary>
        private List<int[]> sumyZaStavDil;
        /// <summary>
        /// Part subtotal positions, from both main parts and addenda parts, kept until the
        /// first-level object changes or the report ends. The object (or budget) total sums between
        /// the first and last entries and then clears the list.
        /// </summary>
        private List<int[]> sumyZaPodObjekt;
        /// <summary>
        /// Positions collected over the whole report: part subtotals, addenda totals and object
        /// totals; it is never cleared. Part subtotals sit in F, I, L, O and R, and every higher
        /// total sits one column right (G, J, M, P, S). A sum over F..R from the first to the last
        /// entry therefore adds only part subtotals and counts nothing twice.
        /// </summary>
        private List<int[]> sumyZaObjekt;
        /// <summary>
        /// Number-format strings made by nastavDesMista from digit counts in Parametry;
        /// GLOBdesMnCerpani is the format applied to the quantity columns.
        /// </summary>
        private String GLOBdesCeny;
        private String GLOBdesMnRozpocty;
        private String GLOBdesMnCerpani;
        private String GLOBdesCenaCerpani;
        private String GlobdesCenaRozp;
        private String GlobdesJCrozp;
        /// <summary>
        /// Format string for the Zakazka price digit count, built once in the constructor.
        /// </summary>
        private string pocet_des_celk_oc_pr_cerp_zobr;
        /// <summary>
        /// Font size from Parametry for body cells; the title, the header boxes and the table
        /// header use fixed sizes of 12, 10 and 8.
        /// </summary>
        private Int32 velikostFontu;
        /// <summary>
        /// Running count of main item rows written across all objects, divided by the Polozky row
        /// count to give the progress percentage; addenda rows are not counted.
        /// </summary>
        private int zpracovanychPolozek;
        /// <summary>
        /// Last distinct Objekty row whose header was printed. Its prvni_objekt and
        /// nadrizeny_objekt_sd select the addenda listed before the next object, and it is
        /// reassigned only after that listing, so the listing always refers to the finished object.
        /// </summary>
        private DataRow predchoziRowObjek;
        /// <summary>
        /// Report language cast from Parametry "Jazyk"; it is passed to nastavJazyk with
        /// _jazykSestavy and languageTable for every table caption.
        /// </summary>
        private TiskSestava.Language pouzityJazyk;
        /// <summary>
        /// Calculation mode for main item rows, compared with Status.StatusKompability.Scetno and
        /// Sdileno. Under Scetno each period price is recomputed as quantity × unit price through
        /// Round5; under Sdileno the stored price column is printed. It starts at 1 and is not
        /// reassigned in this class. A value that matches neither mode leaves the period price
        /// cells empty.
        /// </summary>
        private byte rezim_kompability_vypoctu = 1;
        /// <summary>
        /// The same mode switch for addenda rows, used in both addenda listings; it also starts at
        /// 1.
        /// </summary>
        private byte rezim_kompability_vypoctu_dod = 1;
        /// <summary>
        /// "ZNACKA NAZEV" text of the first-level object last printed. When the next distinct row
        /// yields a different text, the object or budget total is written before that row's header.
        /// </summary>
        private String druha_uroven = "";
        /// <summary>
        /// "ZNACKA NAZEV" text of the parent object. It is set from the first row and refreshed
        /// whenever a row with OBJEKTOVA_anomalie "N" prints its podobjekt header.
        /// </summary>
        private String treti_uroven = "";
        /// <summary>
        /// True until the first distinct Objekty row is handled. That row has no predecessor, so it
        /// gets no addenda listing and no object total in front of it.
        /// </summary>
        private bool prvni_pruchod = true;
        /// <summary>
        /// One row per distinct (r_dod__kod, r_dod__znacka, nadrizeny_objekt_pl) in Dodatky, so
        /// each addendum appears once per parent object. Both addenda listings filter it by parent
        /// and sort it by r_dod__znacka.
        /// </summary>
        private DataTable dodatkyDistinct;
        /// <summary>
        /// Rows kept free at the bottom of a sheet. A block of n rows moves to a new sheet when the
        /// row index exceeds maxRow − rezerva − n; for example, with maxRow 1000, a part with 40
        /// items starting at row 870 moves on, because 870 &gt; 1000 − 100 − 40 = 860. Cross-sheet
        /// sums also treat maxRow − rezerva as the last row of every earlier sheet.
        /// </summary>
        private int rezerva = 100;

        #endregion

        #region KONSTRUKTOR

        /// <summary>
        /// Inicializace hashtabulky a ostatních podstatných dat
        /// </summary>
        /// <param name="dataSet">DataSet s daty sestavy</param>
        /// <param name="jazykSestavy">Jazyk sestavy</param>
        public TSRekapitulaceCerpRozpEE(DataSet dataSet, String jazykSestavy)
            : base(dataSet, jazykSestavy)
        {
            // Each list holds int[2] pairs {sheet index, 1-based row}. They start empty and are
            // filled only by vytiskniDoSouboru.
            sumyZaStavDil = new List<int[]>();
            sumyZaPodObjekt = new List<int[]>();
            sumyZaObjekt = new List<int[]>();

            //pocet desetinných míst pro cenu položek
            pocet_des_celk_oc_pr_cerp = (byte)this.dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr_cerp"];
            //pocet desetinných míst pro počet položek
            pocet_des_celk_oc_pr = (byte)this.dataSet.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"];

            //V_mene
            V_mene = this.dataSet.Tables["parametry"].Rows[0]["V_mene"].ToString().ToLower();

            //pocet desetinných míst pro počet položek
            pocet_des_mnoz_pr_cerp = (byte)this.dataSet.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr_cerp"];

            //velikost zvoleneho fontu
            velikostFontu = (Int32)this.dataSet.Tables["Parametry"].Rows[0]["velikost_fontu"];

            //formát desetinných míst

            GLOBdesCeny = nastavDesMista((byte)this.dataSet.Tables["Parametry"].Rows[0]["GLOBdesCeny"]);
            // Each digit count is unboxed with a byte cast, so every one of these Parametry
            // columns must hold a boxed byte. An int or DBNull there throws InvalidCastException
            // before the save dialog is shown.
            GLOBdesMnRozpocty = nastavDesMista((byte)this.dataSet.Tables["Parametry"].Rows[0]["GLOBdesMnRozpocty"]);
            GLOBdesMnCerpani = nastavDesMista((byte)this.dataSet.Tables["Parametry"].Rows[0]["GLOBdesMnCerpani"]);
            GLOBdesCenaCerpani = nastavDesMista((byte)this.dataSet.Tables["Parametry"].Rows[0]["GLOBdesCenaCerpani"]);
            GlobdesCenaRozp = nastavDesMista((byte)this.dataSet.Tables["Parametry"].Rows[0]["GlobdesCenaRozp"]);
            GlobdesJCrozp = nastavDesMista((byte)this.dataSet.Tables["Parametry"].Rows[0]["GlobdesJCrozp"]);

            // Built from the Zakazka digit count; the price styles call nastavDesMista again with
            // the same value instead of reading this field.
            pocet_des_celk_oc_pr_cerp_zobr = nastavDesMista(pocet_des_celk_oc_pr_cerp);

            // The Jazyk column is cast directly to the enum, so it must hold a value of the enum's
            // underlying type.
            pouzityJazyk = (TiskSestava.Language)this.dataSet.Tables["Parametry"].Rows[0]["Jazyk"];

            // ToTable with distinct = true drops repeated combinations of the three columns and
            // keeps only those columns. The addenda banner later reads r_dod__nazev from the full
            // Dodatky rows instead.
            dodatkyDistinct = this.dataSet.Tables["Dodatky"].DefaultView.ToTable(true, "r_dod__kod", "r_dod__znacka", "nadrizeny_objekt_pl");

            //nechá si vybrat cílovy soubor u dialogu pro uložení
            if (vybratCilovySoubor())
            {
                //inicializace hashTable
                //slouží k nahrazování slov při přepínání jazyků
                vytvorHashTable();
                //Jednoduchý dialog, který "poslouchá" průběh vykreslování a jeho progress zobrazovat do labelu dialogu
                progress = new ProgressBar("Zpracovává se export do MS Excel 0% hotovo.");
                //Spuštění vykreslování a callback funkcí
                progress.Run(vytiskniDoSouboru, konecExportu);
                //uložení vygenerovaného souboru XLS
                ulozSouborXLS();
            }
        }

        #endregion

        #region METHOD

        /// <summary>
        /// Naplnění hashtable slovy, které jsou závislé na uživatelském jazyce
        /// </summary>
        private void vytvorHashTable()
        {
            //Od kondic
            languageTable.Add("Do kon. před. obd.", "To the end of forg.per.");
            // Keys must match, character for character, the Czech literals passed to nastavJazyk
            // in the table header; each value is the English caption for the same column.
            languageTable.Add("V sledov. obd.", "In the monit.per.");
            languageTable.Add("Do kon. sled. obd.", "To the end of mon.per.");
            languageTable.Add("Zbývá", "Remains");
            languageTable.Add("Položka", "Item");
            languageTable.Add("Popis", "Description");
            languageTable.Add("MJ", "UM");
            languageTable.Add("Jed.cena", "un.Price");
            languageTable.Add("Množství", "Quantity");
            languageTable.Add("Cena", "Price");
           
        }
        /// <summary>
        /// Metoda pro nastavení a vrácení řetězce označující měnu pro Aspec tabulku
        /// </summary>
        /// <returns>String označující měnu</returns>
        private string nastavCurrency()
        {
            // V_mene was lower-cased in the constructor, so "True" or "TRUE" in the data also adds
            // the tag.
            if (V_mene == "true")
            {
                // A mena value of " EUR " becomes "[EUR]", which is appended with no space, giving
                // "Cena[EUR]" or "Price[EUR]".
                return "[" + dataSet.Tables["Varianta"].Rows[0]["mena"].ToString().Trim() + "]";
            }
            else
            {
                // Without the currency switch, price captions are left as plain text.
                return String.Empty;
            }
        }

        /// <summary>
        /// Tisk a vykreslování podstatných informací do souboru XLS
        /// </summary>
        /// <param name="context">Context threadu ASPE (background)</param>
        /// <param name="status">Status operace background worker -> pro volání metod z worker thradu</param>
        private void vytiskniDoSouboru(Object context, Object status)
        {
            /* Dulezite! Objekt obslugujici tisk je volan v RunWorkerThread.
             * Je nutne znovu nahrat ASPE object zpet z AppDomainu threadu,
             * ASPE classes pouzivaji ASPE object ulozeny jako data v AppDomain threadu
             */
            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

            //Styl pro první titulky ve formátu
            Aspose.Cells.Style style12;
            // Title style: 12 pt bold, centred, used on the report name row that is merged across
            // 20 columns.
            style12 = new Aspose.Cells.Style();
            style12.Font.Size = 12;
            style12.HorizontalAlignment = TextAlignmentType.Center;
            style12.Font.IsBold = true;
            style12.Font.Name = "Times New Roman";

            //Styl pro ceny,části tabulky - cena,text
            Aspose.Cells.Style style10bold;
            // Right-aligned bold 10 pt style for the labels in column A of the Stavba, stavební
            // celek, objekt and podobjekt boxes.
            style10bold = new Aspose.Cells.Style();
            style10bold.Font.Size = 10;
            style10bold.Font.IsBold = true;
            style10bold.HorizontalAlignment = TextAlignmentType.Right;
            style10bold.Font.Name = "Times New Roman";

            //Styl pro nazvy objektu a pro popis 
            Aspose.Cells.Style style10boldLeft;
            // Left-aligned bold style for the values of those boxes, which are merged from column
            // B across 19 columns.
            style10boldLeft = new Aspose.Cells.Style();
            style10boldLeft.Font.Size = 10;
            style10boldLeft.Font.IsBold = true;
            style10boldLeft.HorizontalAlignment = TextAlignmentType.Left;
            style10boldLeft.Font.Name = "Times New Roman";
         

            //Styl + Formát pro nazvy 
            Aspose.Cells.Style stylePodObject;
            // Part heading style: bold with a double accounting underline, in the body font size;
            // used for main and addenda part names merged over columns A–G.
            stylePodObject = new Aspose.Cells.Style();
            stylePodObject.Font.Name = "Times New Roman";
            stylePodObject.Font.Size = velikostFontu;
            stylePodObject.Font.IsBold = true;
            stylePodObject.Font.Underline = FontUnderlineType.DoubleAccounting;

            //Styl + Formát pro normální text
            Aspose.Cells.Style styleText;
            // Plain body style for the item code in column A.
            styleText = new Aspose.Cells.Style();
            styleText.Font.Name = "Times New Roman";
            styleText.Font.Size = velikostFontu;

      

            //STYLE pro záhlaví tabulky, zalomení textu, zarovnání textu, polotučné, směrem doleva, 1000.2 formát, malé písmo, výška tabulky
            Aspose.Cells.Style styleZahlaviTabulky;
            // Table header style: 8 pt, centred and wrapped, so long captions fit in the
            // 30-point-high header rows.
            styleZahlaviTabulky = new Aspose.Cells.Style();
            styleZahlaviTabulky.Font.Name = "Times New Roman";
            styleZahlaviTabulky.Font.Size = 8;
            styleZahlaviTabulky.HorizontalAlignment = TextAlignmentType.Center;
            styleZahlaviTabulky.IsTextWrapped = true;

            // Row.ApplyStyle copies only the flagged properties (wrap, font, horizontal alignment)
            // to the whole row, so other formatting in that row is kept.
            StyleFlag flagZahlaviTabulky = new StyleFlag();
            flagZahlaviTabulky.WrapText = true;
            flagZahlaviTabulky.Font = true;
            flagZahlaviTabulky.HorizontalAlignment = true;

            //STYLE pro popisek tabulky - barvy,velikost,zalomeni textu
            Aspose.Cells.Style stylePopis;
            // Wrapped, left-aligned description style for column C. Each item row runs AutoFitRow
            // right after writing the text, so the row height grows with the wrapped description.
            stylePopis = new Aspose.Cells.Style();
            stylePopis.Font.Name = "Times New Roman";
            stylePopis.Font.Size = velikostFontu;
            stylePopis.HorizontalAlignment = TextAlignmentType.Left;
            stylePopis.IsTextWrapped = true;

            //Styl + Formát pro ceny
            Aspose.Cells.Style stylePrice;
            // Custom is the number format string from nastavDesMista; unit prices and computed
            // prices share the Zakazka price digit count.
            stylePrice = new Aspose.Cells.Style();
            stylePrice.Font.Name = "Times New Roman";
            stylePrice.Font.Size = velikostFontu;
            stylePrice.HorizontalAlignment = TextAlignmentType.Right;
            stylePrice.Custom = nastavDesMista(pocet_des_celk_oc_pr_cerp);

            // Same format as stylePrice; used for the period price columns and the remaining
            // price.
            Aspose.Cells.Style stylePriceLink;
            stylePriceLink = new Aspose.Cells.Style();
            stylePriceLink.Font.Name = "Times New Roman";
            stylePriceLink.Font.Size = velikostFontu;
            stylePriceLink.HorizontalAlignment = TextAlignmentType.Right;
            stylePriceLink.Custom = nastavDesMista(pocet_des_celk_oc_pr_cerp);

            //Styl+Formát pro Místo realizace
            Aspose.Cells.Style styleMistoRealizace;
            // Centred style, used here for the unit of measure in column D.
            styleMistoRealizace = new Aspose.Cells.Style();
            styleMistoRealizace.Font.Name = "Times New Roman";
            styleMistoRealizace.Font.Size = velikostFontu;
            styleMistoRealizace.HorizontalAlignment = TextAlignmentType.Center;

            //Styl + Formát pro ceny objektů
            Aspose.Cells.Style styleSumObjecty;
            // Bold right-aligned style for the total labels written into the merged cells A–E.
            styleSumObjecty = new Aspose.Cells.Style();
            styleSumObjecty.Font.Name = "Times New Roman";
            styleSumObjecty.Font.Size = velikostFontu;
            styleSumObjecty.Font.IsBold = true;
            styleSumObjecty.HorizontalAlignment = TextAlignmentType.Right;

            //Styl + Formát pro pocet objektů
            Aspose.Cells.Style stylePocetObjektu;
            // Bold price-format style for the first sum cell of every total row (column F or G).
            stylePocetObjektu = new Aspose.Cells.Style();
            stylePocetObjektu.Font.Name = "Times New Roman";
            stylePocetObjektu.Font.Size = velikostFontu;
            stylePocetObjektu.Font.IsBold = true;
            stylePocetObjektu.HorizontalAlignment = TextAlignmentType.Right;
            stylePocetObjektu.Custom = nastavDesMista(pocet_des_celk_oc_pr_cerp);

            // Quantity format taken from GLOBdesMnCerpani, for the period quantity columns and the
            // remaining quantity.
            Aspose.Cells.Style stylePocetObjektuLinkMnoz;
            stylePocetObjektuLinkMnoz = new Aspose.Cells.Style();
            stylePocetObjektuLinkMnoz.Font.Name = "Times New Roman";
            stylePocetObjektuLinkMnoz.Font.Size = velikostFontu;
            stylePocetObjektuLinkMnoz.HorizontalAlignment = TextAlignmentType.Right;
            stylePocetObjektuLinkMnoz.Custom = GLOBdesMnCerpani;

            // Quantity-format style for the original quantity in column G.
            Aspose.Cells.Style stylePocetObjektuLinkMnozBold;
            stylePocetObjektuLinkMnozBold = new Aspose.Cells.Style();
            stylePocetObjektuLinkMnozBold.Font.Name = "Times New Roman";
            stylePocetObjektuLinkMnozBold.Font.Size = velikostFontu;
            stylePocetObjektuLinkMnozBold.HorizontalAlignment = TextAlignmentType.Right;
            stylePocetObjektuLinkMnozBold.Custom = GLOBdesMnCerpani;

            //Styl + Formát pro ceny
            Aspose.Cells.Style stylePriceObjektyDocs;
            // Bold price-format style for the remaining sum cells of every total row.
            stylePriceObjektyDocs = new Aspose.Cells.Style();
            stylePriceObjektyDocs.Font.Name = "Times New Roman";
            stylePriceObjektyDocs.Font.Size = velikostFontu;
            stylePriceObjektyDocs.Font.IsBold = true;
            stylePriceObjektyDocs.HorizontalAlignment = TextAlignmentType.Right;
            stylePriceObjektyDocs.Custom = nastavDesMista(pocet_des_celk_oc_pr_cerp);

            /**********************************
            * HLAVICKA
            ***********************************/

            //logo aspe
            Aspose.Cells.Style styleFrma;
            // Styles for row 0 of the first sheet, which is written after the data loop: the
            // "Aspe" text, the "Firma:" label and the company name.
            styleFrma = new Aspose.Cells.Style();
            styleFrma.Font.Size = 11;
            styleFrma.Font.IsBold = true;
            styleFrma.HorizontalAlignment = TextAlignmentType.Right;
            styleFrma.Font.Name = "Times New Roman";
            styleFrma.VerticalAlignment = TextAlignmentType.Bottom;

            Aspose.Cells.Style styleAspe;
            styleAspe = new Aspose.Cells.Style();
            styleAspe.Font.Size = 10;
            styleAspe.HorizontalAlignment = TextAlignmentType.Right;
            styleAspe.Font.Name = "Times New Roman";
            styleAspe.VerticalAlignment = TextAlignmentType.Bottom;

            Aspose.Cells.Style styleFrmaText;
            styleFrmaText = new Aspose.Cells.Style();
            styleFrmaText.Font.Size = 10;
            styleFrmaText.HorizontalAlignment = TextAlignmentType.Left;
            styleFrmaText.Font.Name = "Times New Roman";
            styleFrmaText.VerticalAlignment = TextAlignmentType.Bottom;

            /**********************************
             * PODKLAD OBJEKTU
             **********************************/

            //Podklad zpracovani - nazev
            Aspose.Cells.Style stylePodObjektNazev;
            // Gray solid banner that opens each addendum inside an addenda listing, merged over 20
            // columns.
            stylePodObjektNazev = new Aspose.Cells.Style();
            stylePodObjektNazev.Font.Size = 10;
            stylePodObjektNazev.Font.IsBold = true;
            stylePodObjektNazev.BackgroundColor = System.Drawing.Color.Gray;
            stylePodObjektNazev.Pattern = BackgroundType.Solid;
            stylePodObjektNazev.ForegroundColor = System.Drawing.Color.Gray;
            stylePodObjektNazev.HorizontalAlignment = TextAlignmentType.Left;
            stylePodObjektNazev.Font.Name = "Times New Roman";

            //Podklad zpracovani - text v bunkach
            Aspose.Cells.Style stylePodObjektText;
            // Right-aligned 10 pt style for the "6.2.<type>" line at row 1.
            stylePodObjektText = new Aspose.Cells.Style();
            stylePodObjektText.Font.Size = 10;
            stylePodObjektText.HorizontalAlignment = TextAlignmentType.Right;
            stylePodObjektText.Font.Name = "Times New Roman";

            // Bold right-aligned style for the "Čas:" label and the time value in the optional
            // print stamp.
            Aspose.Cells.Style stylePodObjektTextPrice;
            stylePodObjektTextPrice = new Aspose.Cells.Style();
            stylePodObjektTextPrice.Font.Size = 10;
            stylePodObjektTextPrice.Font.IsBold = true;
            stylePodObjektTextPrice.HorizontalAlignment = TextAlignmentType.Right;
            stylePodObjektTextPrice.Font.Name = "Times New Roman";

            //Podklad zpracovani - součet cen - text v bunkach
            Aspose.Cells.Style stylePodObjektPrice;
            // Same look as the previous style; used for the "Datum:" label and the date value.
            stylePodObjektPrice = new Aspose.Cells.Style();
            stylePodObjektPrice.Font.Size = 10;
            stylePodObjektPrice.Font.IsBold = true;
            stylePodObjektPrice.HorizontalAlignment = TextAlignmentType.Right;
            stylePodObjektPrice.Font.Name = "Times New Roman";

            // r is the 0-based row on sheet w, and w is the index of the current sheet. Recorded
            // total positions store r + 1 because Excel formulas count rows from 1.
            int r = 0;
            int w = 0;

            // Row 0 of the first sheet is left for the company line written after the loop; later
            // sheets start at row 0 and use it for data.
            r++;

            //Vypsani formatu zobrazene sestavy
            workbook.Worksheets[w].Cells[r, 0].PutValue("6.2." + dataSet.Tables["Parametry"].Rows[0]["Typ_sestavy"].ToString());
            // The report type is prefixed with the literal "6.2."; for example, a Typ_sestavy of
            // "A" prints "6.2.A".
            workbook.Worksheets[w].Cells[r, 0].SetStyle(stylePodObjektText);
            // Skips one blank row before the title. r is not advanced after the title, so the
            // first object's boxes begin two rows below it.
            r = r + 2;

            //Nazev sestavy
            workbook.Worksheets[w].Cells.Merge(r, 0, 1, 20);
            // The title joins the translated report name with the period "Mesic/Rok -
            // Mesic_do/Rok_do", for example "… 3/… - 5/…", all taken as text from Parametry.
            workbook.Worksheets[w].Cells[r, 0].SetStyle(style12);
            workbook.Worksheets[w].Cells[r, 0].PutValue(preklad.GetTranslatedText(dataSet.Tables["Parametry"].Rows[0]["Nazev_Sestavy"].ToString()) + " " + dataSet.Tables["Parametry"].Rows[0]["Mesic"].ToString() + "/" + dataSet.Tables["Parametry"].Rows[0]["Rok"].ToString() + " - " + dataSet.Tables["Parametry"].Rows[0]["Mesic_do"].ToString() + "/" + dataSet.Tables["Parametry"].Rows[0]["Rok_do"].ToString());
            
            //Pruchod tabulkou všech objektů
            List<DataRow> used = new List<DataRow>();
            // Objekty rows are handled in table order, and a row whose four key columns equal an
            // already kept row is skipped entirely. The position where each key first appears
            // therefore decides where its block is printed.
            foreach (DataRow row in dataSet.Tables["Objekty"].Rows)
            {
                //Kontrola opakování system_code

                bool dup = false;
                // Linear scan over all kept rows, so n rows cost about n²/2 comparisons. The key
                // columns are unboxed as int, and as Byte for typ_pkv, so other stored types throw
                // InvalidCastException.
                foreach (DataRow kontrolaRow in used)
                {
                    if (((int)kontrolaRow["prvni_objekt"] == (int)row["prvni_objekt"]) && ((int)kontrolaRow["nadrizeny_objekt_sd"] == (int)row["nadrizeny_objekt_sd"]) && ((int)kontrolaRow["k_dodavatel"] == (int)row["k_dodavatel"]) && ((Byte)kontrolaRow["typ_pkv"] == (Byte)row["typ_pkv"]))
                    {
                        dup = true;
                        break;
                    }
                }

                if (!dup)
                {
                    // Only kept rows are added, so later duplicates are compared against the first
                    // row of each key.
                    used.Add(row);

                    #region PRVNI PRUCHOD - DEFINICE PROMENYCH

                    // The first kept row only seeds the level texts and the previous-row
                    // reference; nothing is printed for a predecessor.
                    if (prvni_pruchod)
                    {
                        druha_uroven = row["prvni_objekt_ZNACKA"].ToString() + " " + row["prvni_objekt_NAZEV"].ToString();
                        treti_uroven = row["nadrizeny_objekt_ZNACKA"].ToString() + " " + row["nadrizeny_objekt_NAZEV"].ToString();
                        predchoziRowObjek = row;
                    }
                    #endregion


                    #region MEZISOUČET

                    if (prvni_pruchod)
                    {
                        // Cleared here, after the seeding above has already used it, so every
                        // later row takes the else branch.
                        prvni_pruchod = false;
                    }
                    else
                    {

                            // Before the current row's header, the addenda of the object just
                            // finished (predchoziRowObjek) are listed. The last object gets the
                            // same listing in the closing block further down.
                            if (row != predchoziRowObjek)
                            {
                                //Nalezeny dodatky
                                bool HavedATarget = false;
                                // Positions of the addenda part subtotals of the current addendum;
                                // HavedATarget records that at least one part of it produced rows.
                                List<int[]> saveTheDay = new List<int[]>();
                                // Stays null when the previous object has no Stav_dily rows. It is
                                // checked after the part loop, together with HavedATarget, so that
                                // an addendum without parts writes no total.
                                DataRow[] dodatkyDateRows = null;
                                // Iterates the addenda of the previous object's parent, ordered by
                                // r_dod__znacka; each addendum gets its own banner and its own
                                // "Celkem za stavební díly:" total.
                                foreach (DataRow d in dodatkyDistinct.Select("nadrizeny_objekt_pl=" + predchoziRowObjek["nadrizeny_objekt_sd"], "r_dod__znacka ASC"))
                                {
                                    // All parts of the previous object. The query does not depend
                                    // on the addendum, so the same parts are scanned for every
                                    // addendum.
                                    DataRow[] stavDilyNadrizenehoObjektu = dataSet.Tables["Stav_dily"].Select("prvni_objekt=" + predchoziRowObjek["prvni_objekt"] + "and nadrizeny_objekt_sd=" + predchoziRowObjek["nadrizeny_objekt_sd"]);
                                    // Declared per addendum, so the gray banner is printed once,
                                    // above the first part that has rows for it.
                                    bool Prvni = true;
                                    if (stavDilyNadrizenehoObjektu.Length > 0)
                                    {
                                        foreach (DataRow sd in stavDilyNadrizenehoObjektu)
                                        {
                                            // Addendum items for one part and one addendum,
                                            // narrowed by object, parent, part code and addendum
                                            // code.
                                            dodatkyDateRows = dataSet.Tables["Dodatky"].Select("prvni_objekt=" + predchoziRowObjek["prvni_objekt"] + "and nadrizeny_objekt_pl=" + predchoziRowObjek["nadrizeny_objekt_sd"] + "and stav_dil__kod=" + sd["kod"] + "and r_dod__kod=" + d["r_dod__kod"]);

                                            // Sheet break before the part: the rows needed are its
                                            // item count. Example with maxRow − rezerva = 900: 5
                                            // items starting at row 897 exceed 895, so r resets to
                                            // 0 on a new sheet.
                                            if (r > maxRow - rezerva - dodatkyDateRows.Length)
                                            {
                                                r = 0;
                                                w++;
                                                workbook.Worksheets.Add();
                                            }

                                            // Parts with no rows for this addendum print nothing
                                            // and record no position.
                                            if (dodatkyDateRows.Length > 0)
                                            {
                                                HavedATarget = true;
                                                if (Prvni)
                                                {
                                                    Prvni = false;
                                                    // The banner reads number and name from the first
                                                    // matching Dodatky row, because dodatkyDistinct
                                                    // carries no r_dod__nazev.
                                                    workbook.Worksheets[w].Cells.Merge(r, 0, 1, 20);
                                                    workbook.Worksheets[w].Cells[r, 0].SetStyle(stylePodObjektNazev);
                                                    workbook.Worksheets[w].Cells[r, 0].PutValue(dodatkyDateRows[0]["r_dod__znacka"] + " " + dodatkyDateRows[0]["r_dod__nazev"]);
                                                    r++;
                                                }
                                                // Part name merged over columns A–G; the item rows
                                                // start on the next row.
                                                workbook.Worksheets[w].Cells[r, 0].PutValue(sd["znacka"] + " " + sd["nazev"]);
                                                workbook.Worksheets[w].Cells.Merge(r, 0, 1, 7);
                                                workbook.Worksheets[w].Cells[r, 0].SetStyle(stylePodObject);

                                                r++;
                                                // Counts the item rows of this part so that the
                                                // subtotal formula can reach back over exactly those
                                                // rows.
                                                int pocetdat = 0;
                                                foreach (DataRow dodadaDate in dodatkyDateRows)
                                                {
                                                    ///polozky
                                                    workbook.Worksheets[w].Cells[r, 0].PutValue(dodadaDate["znacka"].ToString().Trim());
                                                    workbook.Worksheets[w].Cells[r, 0].SetStyle(styleText);
                                                    // Column C is set to width 80 on every item row so
                                                    // that AutoFitRow measures the wrapped description
                                                    // against that width.
                                                    workbook.Worksheets[w].Cells.SetColumnWidth(2, 80.0d);
                                                    workbook.Worksheets[w].Cells[r, 2].PutValue(dodadaDate["nazev"]);
                                                    workbook.Worksheets[w].Cells[r, 2].SetStyle(stylePopis);
                                                    workbook.Worksheets[w].AutoFitRow((r));
                                                    workbook.Worksheets[w].Cells[r, 3].PutValue(dodadaDate["mj_znacka"].ToString().Trim());
                                                    workbook.Worksheets[w].Cells[r, 3].SetStyle(styleMistoRealizace);
                                                    //pokud je zvoleno koreknitni mena tak pouziju jinou promennou
                                                    decimal joc;
                                                    // The currency switch picks joc_mena instead of joc.
                                                    // Unparsable or DBNull text becomes 0, and the price
                                                    // products below then become 0 too.
                                                    if (V_mene == "true")
                                                    {
                                                        if (!decimal.TryParse(dodadaDate["joc_mena"].ToString(), out joc))
                                                        {
                                                            joc = 0;
                                                        }
                                                        workbook.Worksheets[w].Cells[r, 4].PutValue(joc);
                                                    }
                                                    else
                                                    {
                                                        if (!decimal.TryParse(dodadaDate["joc"].ToString(), out joc))
                                                        {
                                                            joc = 0;
                                                        }
                                                        workbook.Worksheets[w].Cells[r, 4].PutValue(joc);
                                                    }
                                                    workbook.Worksheets[w].Cells[r, 4].SetStyle(stylePrice);
                                                    //Nová Mnozstvi
                                                    decimal tempMnoz;
                                                    // New quantity of the addendum item, shown in column
                                                    // G and used below for the row's price and its
                                                    // remaining quantity.
                                                    if (!decimal.TryParse(dodadaDate["r_pol_dod__mnozstvi"].ToString(), out tempMnoz))
                                                    {
                                                        tempMnoz = 0;
                                                    }
                                                    workbook.Worksheets[w].Cells[r, 6].PutValue(tempMnoz);
                                                    workbook.Worksheets[w].Cells[r, 6].SetStyle(stylePocetObjektuLinkMnozBold);
                                                    decimal tempCena;
                                                    // tempCena is parsed from the same quantity column
                                                    // as tempMnoz, so column H is unit price × new
                                                    // quantity.
                                                    if (!decimal.TryParse(dodadaDate["r_pol_dod__mnozstvi"].ToString(), out tempCena))
                                                    {
                                                        tempCena = 0;
                                                    }
                                                    // Rounded by Round5 to the digit count on the
                                                    // Dodatky row. Example: unit price 12.50 × quantity
                                                    // 4 gives 50.00 with 2 digits.
                                                    decimal RoundSigned = AspeShared.Dodatky.Znacky.Round5(joc * tempCena, (int)dodadaDate["pocet_des_celk_oc_pr_cerp"]);

                                                    workbook.Worksheets[w].Cells[r, 7].PutValue(RoundSigned);
                                                    workbook.Worksheets[w].Cells[r, 7].SetStyle(stylePrice);
                                                    decimal Mnoz;
                                                    // Quantity before the period, shown in column J
                                                    // whatever the mode.
                                                    if (!decimal.TryParse(dodadaDate["mnozstvi_pol_pred_OBDOBIM_s_DOD"].ToString(), out Mnoz))
                                                    {
                                                        Mnoz = 0;
                                                    }
                                                    //SDILENE/SCETNO

                                                    workbook.Worksheets[w].Cells[r, 9].PutValue(Mnoz);
                                                    workbook.Worksheets[w].Cells[r, 9].SetStyle(stylePocetObjektuLinkMnoz);

                                                    decimal Mnoz1, Mnoz2, Mnoz3;
                                                    // Under Scetno the price before the period is
                                                    // recomputed as quantity × unit price; under Sdileno
                                                    // the stored cena_pol_pred_OBDOBIM_s_DOD is shown.
                                                    // Any other mode leaves column K empty.
                                                    if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Scetno)
                                                    {
                                                        decimal tempCerpaniMnoz;
                                                        if (!decimal.TryParse(dodadaDate["mnozstvi_pol_pred_obdobim_s_DOD"].ToString(), out tempCerpaniMnoz))
                                                        {
                                                            tempCerpaniMnoz = 0;
                                                        }
                                                        // Example: 3 units before the period × 12.50 =
                                                        // 37.50, rounded to the row's digit count.
                                                        workbook.Worksheets[w].Cells[r, 10].PutValue(AspeShared.Dodatky.Znacky.Round5((tempCerpaniMnoz * joc), (int)dodadaDate["pocet_des_celk_oc_pr_cerp"]));
                                                    }
                                                    else if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Sdileno)
                                                    {
                                                        decimal tempCerpaniCena;
                                                        // Sdileno prints the stored price without
                                                        // recomputing it, so column K can differ from
                                                        // quantity × unit price.
                                                        if (!decimal.TryParse(dodadaDate["cena_pol_pred_OBDOBIM_s_DOD"].ToString(), out tempCerpaniCena))
                                                        {
                                                            tempCerpaniCena = 0;
                                                        }
                                                        workbook.Worksheets[w].Cells[r, 10].PutValue(tempCerpaniCena);
                                                    }
                                                    workbook.Worksheets[w].Cells[r, 10].SetStyle(stylePriceLink);
                                                    // Mnoz1 is read from the "vcetne_OBDOBI" column and
                                                    // written to column M. It is also the quantity
                                                    // subtracted for the remaining amount in column S.
                                                    if (!decimal.TryParse(dodadaDate["mnozstvi_pol_vcetne_OBDOBI_s_DOD"].ToString(), out Mnoz1))
                                                    {
                                                        Mnoz1 = 0;
                                                    }
                                                    workbook.Worksheets[w].Cells[r, 12].PutValue(Mnoz1);
                                                    workbook.Worksheets[w].Cells[r, 12].SetStyle(stylePocetObjektuLinkMnoz);
                                                    ///SDILENE,SCETNO
                                                    if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Scetno)
                                                    {
                                                        decimal tempCerpaniSdileneMnoz;
                                                        // Scetno price for column N: the quantity from
                                                        // mnozstvi_pol_obdobim_s_DOD × unit price, rounded.
                                                        if (!decimal.TryParse(dodadaDate["mnozstvi_pol_obdobim_s_DOD"].ToString(), out tempCerpaniSdileneMnoz))
                                                        {
                                                            tempCerpaniSdileneMnoz = 0;
                                                        }
                                                        workbook.Worksheets[w].Cells[r, 13].PutValue(AspeShared.Dodatky.Znacky.Round5((tempCerpaniSdileneMnoz * joc), (int)dodadaDate["pocet_des_celk_oc_pr_cerp"]));
                                                    }
                                                    else if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Sdileno)
                                                    {
                                                        decimal tempCerpaniSdilene;
                                                        if (!decimal.TryParse(dodadaDate["cena_pol_OBDOBI_s_DOD"].ToString(), out tempCerpaniSdilene))
                                                        {
                                                            tempCerpaniSdilene = 0;
                                                        }
                                                        workbook.Worksheets[w].Cells[r, 13].PutValue(tempCerpaniSdilene);
                                                    }
                                                    workbook.Worksheets[w].Cells[r, 13].SetStyle(stylePriceLink);
                                                    // Mnoz2 comes from the "OBDOBI" column and is shown
                                                    // in column P.
                                                    if (!decimal.TryParse(dodadaDate["mnozstvi_pol_OBDOBI_s_DOD"].ToString(), out Mnoz2))
                                                    {
                                                        Mnoz2 = 0;
                                                    }
                                                    workbook.Worksheets[w].Cells[r, 15].PutValue(Mnoz2);
                                                    workbook.Worksheets[w].Cells[r, 15].SetStyle(stylePocetObjektuLinkMnoz);
                                                    // Starts at 0 so that, when neither mode matches,
                                                    // the remaining price in column T equals the whole
                                                    // price in column H.
                                                    Mnoz3 = 0;
                                                    if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Scetno)
                                                    {
                                                        // Scetno recomputes the price from Mnoz1. Example: 6
                                                        // × 12.50 = 75.00, and this same value is subtracted
                                                        // for the remaining price.
                                                        Mnoz3 = AspeShared.Dodatky.Znacky.Round5(Mnoz1 * joc, (int)dodadaDate["pocet_des_celk_oc_pr_cerp"]);
                                                        workbook.Worksheets[w].Cells[r, 16].PutValue(Mnoz3);
                                                    }
                                                    else if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Sdileno)
                                                    {
                                                        decimal tempCena3;
                                                        if (!decimal.TryParse(dodadaDate["cena_pol_vcetne_OBDOBI_s_DOD"].ToString(), out tempCena3))
                                                        {
                                                            tempCena3 = 0;
                                                        }
                                                        Mnoz3 = tempCena3;
                                                        workbook.Worksheets[w].Cells[r, 16].PutValue(Mnoz3);
                                                    }
                                                    workbook.Worksheets[w].Cells[r, 16].SetStyle(stylePriceLink);
                                                    // Remaining quantity = new quantity − Mnoz1.
                                                    // Example: 10 − 6 = 4.
                                                    workbook.Worksheets[w].Cells[r, 18].PutValue(tempMnoz - Mnoz1);
                                                    workbook.Worksheets[w].Cells[r, 18].SetStyle(stylePocetObjektuLinkMnoz);
                                                    // Remaining price = column H − Mnoz3. Example:
                                                    // 125.00 − 75.00 = 50.00.
                                                    workbook.Worksheets[w].Cells[r, 19].PutValue(RoundSigned - Mnoz3);
                                                    workbook.Worksheets[w].Cells[r, 19].SetStyle(stylePriceLink);
                                                    r++;
                                                    pocetdat++;
                                                }
                                                // Subtotal row directly below the items; the label
                                                // sits in the merged cells A–E.
                                                workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);
                                                workbook.Worksheets[w].Cells[r, 0].SetStyle(styleSumObjecty);

                                                workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);

                                                // SDKP from the first Varianta row selects the
                                                // label; the cast needs a boxed bool, so DBNull
                                                // throws.
                                                if ((Boolean)dataSet.Tables["Varianta"].Rows[0]["SDKP"])
                                                {
                                                    workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem KP:");
                                                }
                                                else
                                                {
                                                    workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem Stav. díl:");
                                                }

                                                // Each price total is merged over three columns:
                                                // F–H, I–K, L–N, O–Q and R–T. The formulas below go
                                                // into the first cell of each group.
                                                workbook.Worksheets[w].Cells.Merge(r, 5, 1, 3);
                                                workbook.Worksheets[w].Cells.Merge(r, 8, 1, 3);
                                                workbook.Worksheets[w].Cells.Merge(r, 11, 1, 3);
                                                workbook.Worksheets[w].Cells.Merge(r, 14, 1, 3);
                                                workbook.Worksheets[w].Cells.Merge(r, 17, 1, 3);

                                                workbook.Worksheets[w].Cells[r, 5].SetStyle(stylePocetObjektu);
                                                workbook.Worksheets[w].Cells[r, 8].SetStyle(stylePriceObjektyDocs);
                                                workbook.Worksheets[w].Cells[r, 11].SetStyle(stylePriceObjektyDocs);
                                                workbook.Worksheets[w].Cells[r, 14].SetStyle(stylePriceObjektyDocs);
                                                workbook.Worksheets[w].Cells[r, 17].SetStyle(stylePriceObjektyDocs);

                                                // Items occupy 0-based rows r − pocetdat … r − 1,
                                                // which are 1-based rows r − pocetdat + 1 … r.
                                                // Example: 3 items at rows 10–12 leave r = 13, so
                                                // column F sums H11 to H13; K, N, Q and T are summed
                                                // the same way into I, L, O and R.
                                                workbook.Worksheets[w].Cells[r, 5].Formula = "=SUM(H" + ((r - pocetdat) + 1) + " :H" + r + ")";
                                                workbook.Worksheets[w].Cells[r, 8].Formula = "=SUM(K" + ((r - pocetdat) + 1) + " :K" + r + ")";
                                                workbook.Worksheets[w].Cells[r, 11].Formula = "=SUM(N" + ((r - pocetdat) + 1) + " :N" + r + ")";
                                                workbook.Worksheets[w].Cells[r, 14].Formula = "=SUM(Q" +  ((r - pocetdat) + 1) + " :Q" + r + ")";
                                                workbook.Worksheets[w].Cells[r, 17].Formula = "=SUM(T" +  ((r - pocetdat) + 1) + " :T" + r + ")";


                                                // The subtotal's position goes to the addendum's
                                                // list and to the object list, so it feeds both the
                                                // "Celkem za stavební díly:" row and the object
                                                // total.
                                                saveTheDay.Add(new int[] {w , r+1});
                                                sumyZaPodObjekt.Add(new int[] { w, r + 1 });
                                                r++;
                                            }
                                        }
                                        // Skips the addendum total when the previous object had no
                                        // parts at all.
                                        if (dodatkyDateRows != null)
                                        {
                                            // Writes the total only if some part of this addendum
                                            // produced rows; otherwise saveTheDay is empty and
                                            // indexing it would fail.
                                            if (HavedATarget)
                                            {
                                                workbook.Worksheets[w].Cells.Merge(r, 0, 1,5);
                                                workbook.Worksheets[w].Cells[r, 0].SetStyle(styleSumObjecty);
                                                workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem za stavební díly:");

                                                workbook.Worksheets[w].Cells.Merge(r, 6, 1, 2);
                                                workbook.Worksheets[w].Cells.Merge(r, 9, 1, 2);
                                                workbook.Worksheets[w].Cells.Merge(r, 12, 1, 2);
                                                workbook.Worksheets[w].Cells.Merge(r, 15, 1, 2);
                                                workbook.Worksheets[w].Cells.Merge(r, 18, 1, 2);

                                                workbook.Worksheets[w].Cells[r, 6].SetStyle(stylePocetObjektu);
                                                workbook.Worksheets[w].Cells[r, 9].SetStyle(stylePriceObjektyDocs);
                                                workbook.Worksheets[w].Cells[r, 12].SetStyle(stylePriceObjektyDocs);
                                                workbook.Worksheets[w].Cells[r, 15].SetStyle(stylePriceObjektyDocs);
                                                workbook.Worksheets[w].Cells[r, 18].SetStyle(stylePriceObjektyDocs);

                                                // If the first and last subtotal lie on the same
                                                // sheet, one range per column is enough. Without a
                                                // sheet name the range refers to the sheet the total
                                                // is written on.
                                                if (saveTheDay[0][0] == saveTheDay[saveTheDay.Count - 1][0])
                                                {
                                                    workbook.Worksheets[w].Cells[r, 6].Formula = "=SUM(F" + saveTheDay[0][1] + ":F" + saveTheDay[saveTheDay.Count - 1][1] + ")";
                                                    workbook.Worksheets[w].Cells[r, 9].Formula = "=SUM(I" + saveTheDay[0][1] + ":I" + saveTheDay[saveTheDay.Count - 1][1] + ")";
                                                    workbook.Worksheets[w].Cells[r, 12].Formula = "=SUM(L" + saveTheDay[0][1] + ":L" + saveTheDay[saveTheDay.Count - 1][1] + ")";
                                                    workbook.Worksheets[w].Cells[r, 15].Formula = "=SUM(O" + saveTheDay[0][1] + ":O" + saveTheDay[saveTheDay.Count - 1][1] + ")";
                                                    workbook.Worksheets[w].Cells[r, 18].Formula = "=SUM(R" + saveTheDay[0][1] + ":R" + saveTheDay[saveTheDay.Count - 1][1] + ")";
                                                }
                                                else //jsou ve seb sheetech
                                                {
                                                    string sum6 = "=";
                                                    string sum9 = "=";
                                                    string sum12 = "=";
                                                    string sum15 = "=";
                                                    string sum18 = "=";

                                                    // Subtotals spread over several sheets: each earlier
                                                    // sheet adds its own SUM, from the first subtotal
                                                    // row (on the starting sheet) or row 1 up to maxRow
                                                    // − rezerva. Example with maxRow − rezerva = 900 and
                                                    // first {0, 850}, last {2, 40}:
                                                    // =SUM(S0!F850:F900)+SUM(S1!F1:F900)+SUM(S2!F1:F40),
                                                    // where S0–S2 are the sheet names.
                                                    for (int i = saveTheDay[0][0]; i < saveTheDay[saveTheDay.Count-1][0]; i++)
                                                    {
                                                        sum6 = sum6 + "SUM(" + workbook.Worksheets[i].Name + "!F" + (i == saveTheDay[0][0] ? saveTheDay[0][1] : 1) + ":F" + (maxRow - rezerva) + ")+";
                                                        sum9 = sum9 + "SUM(" + workbook.Worksheets[i].Name + "!I" + (i == saveTheDay[0][0] ? saveTheDay[0][1] : 1) + ":I" + (maxRow - rezerva) + ")+";
                                                        sum12 = sum12 + "SUM(" + workbook.Worksheets[i].Name + "!L" + (i == saveTheDay[0][0] ? saveTheDay[0][1] : 1) + ":L" + (maxRow - rezerva) + ")+";
                                                        sum15 = sum15 + "SUM(" + workbook.Worksheets[i].Name + "!O" + (i == saveTheDay[0][0] ? saveTheDay[0][1] : 1) + ":O" + (maxRow - rezerva) + ")+";
                                                        sum18 = sum18 + "SUM(" + workbook.Worksheets[i].Name + "!R" + (i == saveTheDay[0][0] ? saveTheDay[0][1] : 1) + ":R" + (maxRow - rezerva) + ")+";
                                                    }
                                                    // Closes the chain on the last sheet, from row 1 to
                                                    // the last subtotal row, with no trailing plus sign.
                                                    sum6 = sum6 + "SUM(" + workbook.Worksheets[saveTheDay[saveTheDay.Count-1][0]].Name + "!F1:F" + saveTheDay[saveTheDay.Count - 1][1] + ")";
                                                    sum9 = sum9 + "SUM(" + workbook.Worksheets[saveTheDay[saveTheDay.Count - 1][0]].Name + "!I1:I" + saveTheDay[saveTheDay.Count - 1][1] + ")";
                                                    sum12 = sum12 + "SUM(" + workbook.Worksheets[saveTheDay[saveTheDay.Count - 1][0]].Name + "!L1:L" + saveTheDay[saveTheDay.Count - 1][1] + ")";
                                                    sum15 = sum15 + "SUM(" + workbook.Worksheets[saveTheDay[saveTheDay.Count - 1][0]].Name + "!O1:O" + saveTheDay[saveTheDay.Count - 1][1] + ")";
                                                    sum18 = sum18 + "SUM(" + workbook.Worksheets[saveTheDay[saveTheDay.Count - 1][0]].Name + "!R1:R" + saveTheDay[saveTheDay.Count - 1][1] + ")";

                                                    workbook.Worksheets[w].Cells[r, 6].Formula = sum6;
                                                    workbook.Worksheets[w].Cells[r, 9].Formula = sum9;
                                                    workbook.Worksheets[w].Cells[r, 12].Formula = sum12;
                                                    workbook.Worksheets[w].Cells[r, 15].Formula = sum15;
                                                    workbook.Worksheets[w].Cells[r, 18].Formula = sum18;
                                                }
                                                // The addendum total joins the report list; it sits
                                                // in G/J/M/P/S, so the report total's F/I/L/O/R
                                                // range does not count it a second time.
                                                sumyZaObjekt.Add(new int[] { w, r + 1 });

                                                // Cleared and reset so the next addendum of the same
                                                // object starts its own total.
                                                saveTheDay.Clear();
                                                HavedATarget = false;
                                                r++;
                                            }
                                        }
                                    }
                                }
                            }
                        

                    }

                    // A change of the first-level object text closes the previous object with a
                    // total, written after its addenda and before the new header.
                    if (druha_uroven != row["prvni_objekt_ZNACKA"].ToString() + " " + row["prvni_objekt_NAZEV"].ToString())
                    {
                        r++;
                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);
                        // typ_struktury_obj "0" gives the object wording; any other value gives
                        // the budget wording.
                        if (row["typ_struktury_obj"].ToString()== "0")
                        {
                            workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem za objekt:");    
                        }else{
                            workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem za rozpočet:");
                        }
                        workbook.Worksheets[w].Cells[r, 0].SetStyle(styleSumObjecty);

                        workbook.Worksheets[w].Cells.Merge(r, 6, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 9, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 12, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 15, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 18, 1, 2);

                        workbook.Worksheets[w].Cells[r, 6].SetStyle(stylePocetObjektu);
                        workbook.Worksheets[w].Cells[r, 9].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 12].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 15].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 18].SetStyle(stylePriceObjektyDocs);

                        // Sums the part subtotals recorded since the last object total. The list
                        // must not be empty, or indexing entry 0 throws
                        // ArgumentOutOfRangeException.
                        if (sumyZaPodObjekt[0][0] == sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0])
                        {
                            workbook.Worksheets[w].Cells[r, 6].Formula = "=SUM(F" + sumyZaPodObjekt[0][1] + ":F" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 9].Formula = "=SUM(I" + sumyZaPodObjekt[0][1] + ":I" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 12].Formula = "=SUM(L" + sumyZaPodObjekt[0][1] + ":L" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 15].Formula = "=SUM(O" + sumyZaPodObjekt[0][1] + ":O" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 18].Formula = "=SUM(R" + sumyZaPodObjekt[0][1] + ":R" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                        }
                        else
                        {
                            string sum6 = "=";
                            string sum9 = "=";
                            string sum12 = "=";
                            string sum15 = "=";
                            string sum18 = "=";

                            for (int i = sumyZaPodObjekt[0][0]; i < sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]; i++)
                            {
                                sum6 = sum6 + "SUM(" + workbook.Worksheets[i].Name + "!F" + (i == sumyZaPodObjekt[0][0] ? sumyZaPodObjekt[0][1] : 1) + ":F" + (maxRow - rezerva) + ")+";
                                sum9 = sum9 + "SUM(" + workbook.Worksheets[i].Name + "!I" + (i == sumyZaPodObjekt[0][0] ? sumyZaPodObjekt[0][1] : 1) + ":I" + (maxRow - rezerva) + ")+";
                                sum12 = sum12 + "SUM(" + workbook.Worksheets[i].Name + "!L" + (i == sumyZaPodObjekt[0][0] ? sumyZaPodObjekt[0][1] : 1) + ":L" + (maxRow - rezerva) + ")+";
                                sum15 = sum15 + "SUM(" + workbook.Worksheets[i].Name + "!O" + (i == sumyZaPodObjekt[0][0] ? sumyZaPodObjekt[0][1] : 1) + ":O" + (maxRow - rezerva) + ")+";
                                sum18 = sum18 + "SUM(" + workbook.Worksheets[i].Name + "!R" + (i == sumyZaPodObjekt[0][0] ? sumyZaPodObjekt[0][1] : 1) + ":R" + (maxRow - rezerva) + ")+";
                            }
                            sum6 = sum6 + "SUM(" + workbook.Worksheets[sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]].Name + "!F1:F" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            sum9 = sum9 + "SUM(" + workbook.Worksheets[sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]].Name + "!I1:I" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            sum12 = sum12 + "SUM(" + workbook.Worksheets[sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]].Name + "!L1:L" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            sum15 = sum15 + "SUM(" + workbook.Worksheets[sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]].Name + "!O1:O" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            sum18 = sum18 + "SUM(" + workbook.Worksheets[sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]].Name + "!R1:R" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";

                            workbook.Worksheets[w].Cells[r, 6].Formula = sum6;
                            workbook.Worksheets[w].Cells[r, 9].Formula = sum9;
                            workbook.Worksheets[w].Cells[r, 12].Formula = sum12;
                            workbook.Worksheets[w].Cells[r, 15].Formula = sum15;
                            workbook.Worksheets[w].Cells[r, 18].Formula = sum18;
                        }

                        // The object total is recorded for the report total, and the part list is
                        // cleared for the next first-level object.
                        sumyZaObjekt.Add(new int[] { w, r + 1 });
                        sumyZaPodObjekt.Clear();

                        r++;
                    }

                    // From here on the current row is the "previous" one; the closing block below
                    // relies on this when it lists the last object's addenda.
                    predchoziRowObjek = row;
                    #endregion

                    #region HLAVICKY

                    // Two rows of space before the boxes. After a sheet break, r restarts at 0 and
                    // the boxes begin at row 2.
                    r= r + 2;

                    //Box stavba
                    workbook.Worksheets[w].Cells.Merge(r, 1, 1, 19);
                    // Label in column A, value in column B merged over 19 columns up to column T.
                    workbook.Worksheets[w].Cells[r, 0].SetStyle(style10bold);
                    workbook.Worksheets[w].Cells[r, 1].SetStyle(style10boldLeft);
                    workbook.Worksheets[w].Cells[r, 0].PutValue("Stavba");
                    workbook.Worksheets[w].Cells[r, 1].PutValue(dataSet.Tables["Zakazka"].Rows[0]["znacka"].ToString() + " - " + dataSet.Tables["Zakazka"].Rows[0]["nazev"].ToString());

                    r++;

                    //Box stavební celek
                    workbook.Worksheets[w].Cells.Merge(r, 1, 1, 19);
                    workbook.Worksheets[w].Cells[r, 0].SetStyle(style10bold);
                    workbook.Worksheets[w].Cells[r, 1].SetStyle(style10boldLeft);
                    workbook.Worksheets[w].Cells[r, 0].PutValue(row["SC_nazvoslovi"].ToString());
                    workbook.Worksheets[w].Cells[r, 1].PutValue(row["SC_ZNACKA"].ToString() + " " + row["SC_NAZEV"].ToString());
                    // The stavební celek row is hidden, not removed, when its naming is empty or
                    // "nezobrazovat", so the rows below keep their numbers.
                    if ((row["SC_nazvoslovi"].ToString() == String.Empty) || (row["SC_nazvoslovi"].ToString() == "nezobrazovat"))
                    {
                        workbook.Worksheets[w].Cells.HideRow(r);
                    }
                    r++;

                    //Objekt box
                    workbook.Worksheets[w].Cells.Merge(r, 1, 1, 19);
                    workbook.Worksheets[w].Cells[r, 0].SetStyle(style10bold);
                    workbook.Worksheets[w].Cells[r, 1].SetStyle(style10boldLeft);
                    // For OBJEKTOVA_anomalie "A" the label is the fixed word "Objekt"; otherwise
                    // it is the row's own naming.
                    if (row["OBJEKTOVA_anomalie"].ToString() == "A")
                    {
                        workbook.Worksheets[w].Cells[r, 0].PutValue("Objekt");
                    }
                    else 
                    {
                        workbook.Worksheets[w].Cells[r, 0].PutValue(row["prvni_objekt_nazvoslovi"].ToString());
                    }
                    // Updated here so the next row's comparison sees the object just printed.
                    druha_uroven = row["prvni_objekt_ZNACKA"].ToString() + " " + row["prvni_objekt_NAZEV"].ToString();
                    workbook.Worksheets[w].Cells[r, 1].PutValue(druha_uroven);
                    // The row is hidden only by the object naming, even when anomaly "A" supplied
                    // the label text.
                    if (row["prvni_objekt_nazvoslovi"].ToString() == String.Empty)
                    {
                        workbook.Worksheets[w].Cells.HideRow(r);
                    }
                    r++;

                    //Podobjekt box
                    workbook.Worksheets[w].Cells.Merge(r, 1, 1, 19);
                    workbook.Worksheets[w].Cells[r, 0].SetStyle(style10bold);
                    workbook.Worksheets[w].Cells[r, 1].SetStyle(style10boldLeft);
                    // Only anomaly "N" fills the podobjekt row; for other values the row stays
                    // empty, and it is hidden only if the parent naming is empty.
                    if (row["OBJEKTOVA_anomalie"].ToString() == "N")
                    {
                        workbook.Worksheets[w].Cells[r, 0].PutValue(row["nadrizeny_objekt_nazvoslovi"].ToString());
                        treti_uroven = row["nadrizeny_objekt_ZNACKA"].ToString() + " " + row["nadrizeny_objekt_NAZEV"].ToString();
                        workbook.Worksheets[w].Cells[r, 1].PutValue(treti_uroven);
                    }
                    if (row["nadrizeny_objekt_nazvoslovi"].ToString() == string.Empty)
                    {
                        workbook.Worksheets[w].Cells.HideRow(r);
                    }
                    r++;
                    // Leaves one blank row between the boxes and the table header.
                    r++;
                    #endregion

                    #region HLAVNI STRANA - ZAHLAVI TABULKY
                    // First header row: the four period group captions, each merged over a
                    // quantity column and a price column.
                    workbook.Worksheets[w].Cells.Rows[r].ApplyStyle(styleZahlaviTabulky, flagZahlaviTabulky);

                    workbook.Worksheets[w].Cells.Merge(r, 9, 1, 2);
                    workbook.Worksheets[w].Cells[r, 9].PutValue(nastavJazyk("Do kon. před. obd.", pouzityJazyk, _jazykSestavy, languageTable));

                    workbook.Worksheets[w].Cells.Merge(r, 12, 1, 2);
                    workbook.Worksheets[w].Cells[r, 12].PutValue(nastavJazyk("V sledov. obd.", pouzityJazyk, _jazykSestavy, languageTable));

                    workbook.Worksheets[w].Cells.Merge(r, 15, 1, 2);
                    workbook.Worksheets[w].Cells[r, 15].PutValue(nastavJazyk("Do kon. sled. obd.", pouzityJazyk, _jazykSestavy, languageTable));

                    workbook.Worksheets[w].Cells.Merge(r, 18, 1, 2);
                    workbook.Worksheets[w].Cells[r, 18].PutValue(nastavJazyk("Zbývá", pouzityJazyk, _jazykSestavy, languageTable));
                    // 30 points gives the wrapped 8 pt captions room for two lines.
                    workbook.Worksheets[w].Cells.SetRowHeight(r, 30.0d);
                    r++;

                    // Second header row with the column captions under the groups.
                    workbook.Worksheets[w].Cells.Rows[r].ApplyStyle(styleZahlaviTabulky, flagZahlaviTabulky);
                    workbook.Worksheets[w].Cells[r, 0].PutValue(nastavJazyk("Položka", pouzityJazyk, _jazykSestavy, languageTable));
                    // Column B carries "varianta" from the first Polozky row; this runs for every
                    // object header, so Polozky must have at least one row.
                    workbook.Worksheets[w].Cells[r, 1].PutValue(dataSet.Tables["Polozky"].Rows[0]["varianta"]);
                    workbook.Worksheets[w].Cells[r, 2].PutValue(nastavJazyk("Popis", pouzityJazyk, _jazykSestavy, languageTable));
                    workbook.Worksheets[w].Cells[r, 3].PutValue(nastavJazyk("MJ", pouzityJazyk, _jazykSestavy, languageTable));
                    // Price captions get the currency tag, for example "Jed.cena[EUR]".
                    workbook.Worksheets[w].Cells[r, 4].PutValue(nastavJazyk("Jed.cena", pouzityJazyk, _jazykSestavy, languageTable) + nastavCurrency());

                    workbook.Worksheets[w].Cells[r, 6].PutValue(nastavJazyk("Množství", pouzityJazyk, _jazykSestavy, languageTable));
                    workbook.Worksheets[w].Cells[r, 7].PutValue(nastavJazyk("Cena", pouzityJazyk, _jazykSestavy, languageTable) + nastavCurrency());

                    workbook.Worksheets[w].Cells[r, 9].PutValue(nastavJazyk("Množství", pouzityJazyk, _jazykSestavy, languageTable));
                    workbook.Worksheets[w].Cells[r, 10].PutValue(nastavJazyk("Cena", pouzityJazyk, _jazykSestavy, languageTable) + nastavCurrency());

                    workbook.Worksheets[w].Cells[r, 12].PutValue(nastavJazyk("Množství", pouzityJazyk, _jazykSestavy, languageTable));
                    workbook.Worksheets[w].Cells[r, 13].PutValue(nastavJazyk("Cena", pouzityJazyk, _jazykSestavy, languageTable) + nastavCurrency());

                    workbook.Worksheets[w].Cells[r, 15].PutValue(nastavJazyk("Množství", pouzityJazyk, _jazykSestavy, languageTable));
                    workbook.Worksheets[w].Cells[r, 16].PutValue(nastavJazyk("Cena", pouzityJazyk, _jazykSestavy, languageTable) + nastavCurrency());

                    workbook.Worksheets[w].Cells[r, 18].PutValue(nastavJazyk("Množství", pouzityJazyk, _jazykSestavy, languageTable));
                    workbook.Worksheets[w].Cells[r, 19].PutValue(nastavJazyk("Cena", pouzityJazyk, _jazykSestavy, languageTable) + nastavCurrency());
                    workbook.Worksheets[w].Cells.SetRowHeight(r, 30.0d);
                    r++;
                    #endregion

                    #region HLAVNI STRANA - VYPIS POLOZEK
                    // Parts of the current object, matched on all four key columns that define a
                    // distinct Objekty row.
                    DataRow[] objektRows = dataSet.Tables["Stav_dily"].Select("prvni_objekt=" + row["prvni_objekt"] + "and nadrizeny_objekt_sd=" + row["nadrizeny_objekt_sd"] + "and typ_pkv=" + row["typ_pkv"] + "and k_dodavatel=" + row["k_dodavatel"]);
                    foreach (DataRow objektRow in objektRows)
                    {
                        // Items of one part. typ_pkv is not part of this filter; parts are matched
                        // by code, object, parent and supplier.
                        DataRow[] polozkaRow = dataSet.Tables["Polozky"].Select("prvni_objekt=" + objektRow["prvni_objekt"] + "and nadrizeny_objekt_pl=" + objektRow["nadrizeny_objekt_sd"] + "and k_dodavatel=" + objektRow["k_dodavatel"] + "and stav_dil__kod=" + objektRow["kod"]);
                        // Sheet break before a part if its items would run past maxRow − rezerva;
                        // the part heading and the subtotal are not included in the count.
                        if (r > maxRow - rezerva - polozkaRow.Length)
                        {
                            r = 0;
                            w++;
                            workbook.Worksheets.Add();
                        }
                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 7);
                        workbook.Worksheets[w].Cells[r, 0].SetStyle(stylePodObject);
                        workbook.Worksheets[w].Cells[r, 0].PutValue(objektRow["znacka"] + " " + objektRow["nazev"]);
                        r++;

                        // Item rows of this part, used by the subtotal formula to reach back over
                        // exactly these rows.
                        int counter = 0;
                        foreach (DataRow polRow in polozkaRow)
                        {
                            // Column layout of an item row: A code, C description, D unit, E unit
                            // price, G/H original quantity and price, J/K, M/N and P/Q quantity
                            // and price per period, S/T remaining.
                            workbook.Worksheets[w].Cells[r, 0].PutValue(polRow["znacka"].ToString().Trim());
                            workbook.Worksheets[w].Cells[r, 0].SetStyle(styleText);
                            workbook.Worksheets[w].Cells.SetColumnWidth(2, 80.0d);
                            workbook.Worksheets[w].Cells[r, 2].PutValue(polRow["nazev"].ToString());
                            workbook.Worksheets[w].Cells[r, 2].SetStyle(stylePopis);
                            workbook.Worksheets[w].AutoFitRow(r);
                            workbook.Worksheets[w].Cells[r, 3].PutValue(polRow["mj_znacka"].ToString().Trim());
                            workbook.Worksheets[w].Cells[r, 3].SetStyle(styleMistoRealizace);
                            decimal joc;
                            // The currency switch takes joc_mena; an unparsable value gives 0,
                            // which makes every recomputed price of the row 0.
                            if (V_mene == "true")
                            {
                                if (!decimal.TryParse(polRow["joc_mena"].ToString(), out joc))
                                {
                                    joc = 0;
                                }
                                workbook.Worksheets[w].Cells[r, 4].PutValue(joc);
                            }
                            else
                            {
                                if (!decimal.TryParse(polRow["joc"].ToString(), out joc))
                                {
                                    joc = 0;
                                }
                                workbook.Worksheets[w].Cells[r, 4].PutValue(joc);
                            }
                            workbook.Worksheets[w].Cells[r, 4].SetStyle(stylePrice);

                            decimal tempMnoz;
                            // With tisk_dodatky_zvlast "true", the quantities exclude addenda: the
                            // original quantity comes from mnozstvi_puv, and each period quantity
                            // has its _s_DOD part subtracted.
                            if (dataSet.Tables["Parametry"].Rows[0]["tisk_dodatky_zvlast"].ToString().ToLower() == "true")
                            {
                                if (!decimal.TryParse(polRow["mnozstvi_puv"].ToString(), out tempMnoz))
                                {
                                    tempMnoz = 0;
                                }
                                workbook.Worksheets[w].Cells[r, 6].PutValue(tempMnoz);
                            }
                            else
                            {
                                if (!decimal.TryParse(polRow["mnozstvi"].ToString(), out tempMnoz))
                                {
                                    tempMnoz = 0;
                                }
                                workbook.Worksheets[w].Cells[r, 6].PutValue(tempMnoz);
                            }
                            workbook.Worksheets[w].Cells[r, 6].SetStyle(stylePocetObjektuLinkMnozBold);

                            // Original price = unit price × original quantity. Example: 20.00 × 7
                            // = 140.00, rounded with the Zakazka price digits.
                            decimal sumPuv = AspeShared.Dodatky.Znacky.Round5(joc * tempMnoz, (int)pocet_des_celk_oc_pr_cerp);
                            workbook.Worksheets[w].Cells[r, 7].PutValue(sumPuv);
                            workbook.Worksheets[w].Cells[r, 7].SetStyle(stylePriceLink);

                            //Do konce predchoziho obdobi
                            decimal Mnoz;
                            // Quantity to the end of the previous period.
                            if (!decimal.TryParse(polRow["mnozstvi_pol_pred_OBDOBIM"].ToString(), out Mnoz))
                            {
                                Mnoz = 0;
                            }
                            // With addenda printed separately, their share is removed. Example: 10
                            // − 3 = 7 is shown, and the Scetno price below uses the 7.
                            if (dataSet.Tables["Parametry"].Rows[0]["tisk_dodatky_zvlast"].ToString().ToLower() == "true")
                            {
                                decimal dodPoc;
                                if (!decimal.TryParse(polRow["mnozstvi_pol_pred_OBDOBIM_s_DOD"].ToString(), out dodPoc))
                                {
                                    dodPoc = 0;
                                }
                                Mnoz = Mnoz - dodPoc;
                                workbook.Worksheets[w].Cells[r, 9].PutValue(Mnoz);
                            }
                            else
                            {
                                workbook.Worksheets[w].Cells[r, 9].PutValue(Mnoz);
                            }
                            workbook.Worksheets[w].Cells[r, 9].SetStyle(stylePocetObjektuLinkMnoz);
                            decimal CenaPolPredN;
                            // Parsed from the base column first; under Sdileno with the currency
                            // switch it is replaced by the _mena value before being written.
                            if (!decimal.TryParse(polRow["cena_pol_pred_OBDOBIM"].ToString(), out CenaPolPredN))
                            {
                                CenaPolPredN = 0;
                            }
                            // Scetno recomputes from the adjusted quantity; Sdileno shows the
                            // stored price, which is not reduced by the addenda share.
                            if (rezim_kompability_vypoctu == (byte)Status.StatusKompability.Scetno)
                            {
                                workbook.Worksheets[w].Cells[r, 10].PutValue(AspeShared.Dodatky.Znacky.Round5(Mnoz * joc, (int)pocet_des_celk_oc_pr_cerp));
                            }
                            else if (rezim_kompability_vypoctu == (byte)Status.StatusKompability.Sdileno)
                            {
                                if (V_mene == "true")
                                {
                                    if (!decimal.TryParse(polRow["cena_pol_pred_OBDOBIM_mena"].ToString(), out CenaPolPredN))
                                    {
                                        CenaPolPredN = 0;
                                    }
                                    workbook.Worksheets[w].Cells[r, 10].PutValue(CenaPolPredN);
                                }
                                else
                                {
                                    workbook.Worksheets[w].Cells[r, 10].PutValue(CenaPolPredN);
                                }
                            }
                            workbook.Worksheets[w].Cells[r, 10].SetStyle(stylePriceLink);

                            //V sledovanem obdobi
                            decimal Mnoz1Vypocet;
                            // Quantity in the period, reduced by its addenda part when addenda are
                            // printed separately.
                            if (!decimal.TryParse(polRow["mnozstvi_pol_OBDOBI"].ToString(), out Mnoz1Vypocet))
                            {
                                Mnoz1Vypocet = 0;
                            }
                            if (dataSet.Tables["Parametry"].Rows[0]["tisk_dodatky_zvlast"].ToString().ToLower() == "true")
                            {
                                decimal tempdodPoc1;
                                if (!decimal.TryParse(polRow["mnozstvi_pol_OBDOBI_s_DOD"].ToString(), out tempdodPoc1))
                                {
                                    tempdodPoc1 = 0;
                                }
                                Mnoz1Vypocet -= tempdodPoc1;
                                workbook.Worksheets[w].Cells[r, 12].PutValue(Mnoz1Vypocet);
                            }
                            else
                            {
                                workbook.Worksheets[w].Cells[r, 12].PutValue(Mnoz1Vypocet);
                            }
                            workbook.Worksheets[w].Cells[r, 12].SetStyle(stylePocetObjektuLinkMnoz);
                            decimal CenaPolObd;
                            // Stored price in the period; under Scetno it is ignored and a rounded
                            // product is written instead.
                            if (!decimal.TryParse(polRow["cena_pol_OBDOBI"].ToString(), out CenaPolObd))
                            {
                                CenaPolObd = 0;
                            }
                            if (rezim_kompability_vypoctu == (byte)Status.StatusKompability.Scetno)
                            {
                                workbook.Worksheets[w].Cells[r, 13].PutValue(AspeShared.Dodatky.Znacky.Round5(Mnoz1Vypocet * joc, (int)pocet_des_celk_oc_pr_cerp));
                            }
                            else if (rezim_kompability_vypoctu == (byte)Status.StatusKompability.Sdileno)
                            {
                                if (V_mene == "true")
                                {
                                    if (!decimal.TryParse(polRow["cena_pol_OBDOBI_mena"].ToString(), out CenaPolObd))
                                    {
                                        CenaPolObd = 0;
                                    }
                                    workbook.Worksheets[w].Cells[r, 13].PutValue(CenaPolObd);
                                }
                                else
                                {
                                    workbook.Worksheets[w].Cells[r, 13].PutValue(CenaPolObd);
                                }
                            }
                            workbook.Worksheets[w].Cells[r, 13].SetStyle(stylePriceLink);

                            //Do konce sledovaneho obdobi
                            decimal Mnoz2Vypocet;
                            // Quantity to the end of the period; it is also subtracted for the
                            // remaining quantity in column S.
                            if (!decimal.TryParse(polRow["mnozstvi_pol_vcetne_OBDOBI"].ToString(), out Mnoz2Vypocet))
                            {
                                Mnoz2Vypocet = 0;
                            }
                            if (dataSet.Tables["Parametry"].Rows[0]["tisk_dodatky_zvlast"].ToString().ToLower() == "true")
                            {
                                decimal tempdodPoc2;
                                if (!decimal.TryParse(polRow["mnozstvi_pol_vcetne_OBDOBI_s_DOD"].ToString(), out tempdodPoc2))
                                {
                                    tempdodPoc2 = 0;
                                }
                                Mnoz2Vypocet -= tempdodPoc2;
                                workbook.Worksheets[w].Cells[r, 15].PutValue(Mnoz2Vypocet);
                            }
                            else
                            {
                                workbook.Worksheets[w].Cells[r, 15].PutValue(Mnoz2Vypocet);
                            }
                            workbook.Worksheets[w].Cells[r, 15].SetStyle(stylePocetObjektuLinkMnoz);
                            decimal CenaPolVcOb;
                            // Holds the price to the end of the period. It is overwritten under
                            // Scetno and replaced by the _mena value under Sdileno with the
                            // currency switch; with neither mode it keeps the base value without
                            // being written to Q.
                            if (!decimal.TryParse(polRow["cena_pol_vcetne_OBDOBI"].ToString(), out CenaPolVcOb))
                            {
                                CenaPolVcOb = 0;
                            }
                            if (rezim_kompability_vypoctu == (byte)Status.StatusKompability.Scetno)
                            {
                                // Example: 9 × 20.00 = 180.00; this value is written to Q and
                                // later subtracted from the original price.
                                CenaPolVcOb = AspeShared.Dodatky.Znacky.Round5(Mnoz2Vypocet * joc, (int)pocet_des_celk_oc_pr_cerp);
                                workbook.Worksheets[w].Cells[r, 16].PutValue(CenaPolVcOb);
                            }
                            else if (rezim_kompability_vypoctu == (byte)Status.StatusKompability.Sdileno)
                            {
                                if (V_mene == "true")
                                {
                                    if (!decimal.TryParse(polRow["cena_pol_vcetne_OBDOBI_mena"].ToString(), out CenaPolVcOb))
                                    {
                                        CenaPolVcOb = 0;
                                    }
                                    workbook.Worksheets[w].Cells[r, 16].PutValue(CenaPolVcOb);
                                }
                                else
                                {
                                    workbook.Worksheets[w].Cells[r, 16].PutValue(CenaPolVcOb);
                                }
                            }
                            workbook.Worksheets[w].Cells[r, 16].SetStyle(stylePocetObjektuLinkMnoz);

                            //Zbyva
                            workbook.Worksheets[w].Cells[r, 18].PutValue(tempMnoz - Mnoz2Vypocet);
                            // Column S, just written, is original quantity − quantity to the end
                            // of the period. Example: 10 − 9 = 1.
                            workbook.Worksheets[w].Cells[r, 18].SetStyle(stylePocetObjektuLinkMnoz);
                            // Remaining price = original price − price through the end of the
                            // period. Under Scetno that price variable holds the recomputed value
                            // shown in column Q.
                            workbook.Worksheets[w].Cells[r, 19].PutValue(sumPuv - CenaPolVcOb);
                            workbook.Worksheets[w].Cells[r, 19].SetStyle(stylePriceLink);
                            r++;

                            counter++;
                            zpracovanychPolozek++;

                            // Runs only inside the item loop, so Polozky has rows here. Example:
                            // 45 of 180 items gives Math.Round(25.0) = 25, shown as "25% hotovo".
                            progress.nastavText("Zpracovává se export do MS Excel " + Math.Round(((Double)zpracovanychPolozek / (Double)dataSet.Tables["Polozky"].Rows.Count) * 100d) + "% hotovo.");
                        }
                        // Subtotal row for the part, laid out like the addenda subtotal: label in
                        // A–E, sums in F, I, L, O and R.
                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);
                        workbook.Worksheets[w].Cells[r, 0].SetStyle(styleSumObjecty);

                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);

                        if ((Boolean)dataSet.Tables["Varianta"].Rows[0]["SDKP"])
                        {
                            workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem KP:");
                        }
                        else
                        {
                            workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem Stav. díl:");
                        }

                        workbook.Worksheets[w].Cells.Merge(r, 5, 1, 3);
                        workbook.Worksheets[w].Cells.Merge(r, 8, 1, 3);
                        workbook.Worksheets[w].Cells.Merge(r, 11, 1, 3);
                        workbook.Worksheets[w].Cells.Merge(r, 14, 1, 3);
                        workbook.Worksheets[w].Cells.Merge(r, 17, 1, 3);

                        workbook.Worksheets[w].Cells[r, 5].SetStyle(stylePocetObjektu);
                        workbook.Worksheets[w].Cells[r, 8].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 11].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 14].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 17].SetStyle(stylePriceObjektyDocs);

                        // Example: 4 items at 0-based rows 20–23 leave r = 24, so column F sums
                        // H21 to H24.
                        workbook.Worksheets[w].Cells[r, 5].Formula = "=SUM(H" + ((r - counter) + 1) + " :H" + r + ")";
                        workbook.Worksheets[w].Cells[r, 8].Formula = "=SUM(K" + ((r - counter) + 1) + " :K" + r + ")";
                        workbook.Worksheets[w].Cells[r, 11].Formula = "=SUM(N" + ((r - counter) + 1) + " :N" + r + ")";
                        workbook.Worksheets[w].Cells[r, 14].Formula = "=SUM(Q" + ((r - counter) + 1) + " :Q" + r + ")";
                        workbook.Worksheets[w].Cells[r, 17].Formula = "=SUM(T" + ((r - counter) + 1) + " :T" + r + ")";

                        // A single array is shared by all three lists, so its position feeds the
                        // podobjekt, object and report totals.
                        int[] sumaStavDilu = new int[] { w, r + 1 };
                        sumyZaStavDil.Add(sumaStavDilu);
                        sumyZaObjekt.Add(sumaStavDilu);
                        sumyZaPodObjekt.Add(sumaStavDilu);
                        r++;
                    }
                    #endregion

                    // Rows with anomaly "A" get no podobjekt total, but their part subtotals still
                    // reach the object and report totals through the shared lists.
                    if (row["OBJEKTOVA_anomalie"].ToString() != "A")
                    {
                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);
                        workbook.Worksheets[w].Cells[r, 0].SetStyle(styleSumObjecty);
                        workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem za podobjekt:");

                        workbook.Worksheets[w].Cells.Merge(r, 6, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 9, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 12, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 15, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 18, 1, 2);

                        workbook.Worksheets[w].Cells[r, 6].SetStyle(stylePocetObjektu);
                        workbook.Worksheets[w].Cells[r, 9].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 12].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 15].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 18].SetStyle(stylePriceObjektyDocs);

                        // The part list must hold an entry here, which needs at least one
                        // Stav_dily row for the current key; an empty list throws
                        // ArgumentOutOfRangeException.
                        if (sumyZaStavDil[0][0] == sumyZaStavDil[sumyZaStavDil.Count - 1][0])
                        {
                            workbook.Worksheets[w].Cells[r, 6].Formula = "=SUM(F" + sumyZaStavDil[0][1] + ":F" + sumyZaStavDil[sumyZaStavDil.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 9].Formula = "=SUM(I" + sumyZaStavDil[0][1] + ":I" + sumyZaStavDil[sumyZaStavDil.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 12].Formula = "=SUM(L" + sumyZaStavDil[0][1] + ":L" + sumyZaStavDil[sumyZaStavDil.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 15].Formula = "=SUM(O" + sumyZaStavDil[0][1] + ":O" + sumyZaStavDil[sumyZaStavDil.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 18].Formula = "=SUM(R" + sumyZaStavDil[0][1] + ":R" + sumyZaStavDil[sumyZaStavDil.Count - 1][1] + ")";
                        }
                        else
                        {
                            string sum6 = "=";
                            string sum9 = "=";
                            string sum12 = "=";
                            string sum15 = "=";
                            string sum18 = "=";

                            // In this chain each earlier sheet is summed up to maxRow − rezerva +
                            // 1, one row further than in the other cross-sheet totals.
                            for (int i = sumyZaStavDil[0][0]; i < sumyZaStavDil[sumyZaStavDil.Count - 1][0]; i++)
                            {
                                sum6 = sum6 + "SUM(" + workbook.Worksheets[i].Name + "!F" + (i == sumyZaStavDil[0][0] ? sumyZaStavDil[0][1] : 1) + ":F" + (maxRow - rezerva + 1) + ")+";
                                sum9 = sum9 + "SUM(" + workbook.Worksheets[i].Name + "!I" + (i == sumyZaStavDil[0][0] ? sumyZaStavDil[0][1] : 1) + ":I" + (maxRow - rezerva + 1) + ")+";
                                sum12 = sum12 + "SUM(" + workbook.Worksheets[i].Name + "!L" + (i == sumyZaStavDil[0][0] ? sumyZaStavDil[0][1] : 1) + ":L" + (maxRow - rezerva+ 1) + ")+";
                                sum15 = sum15 + "SUM(" + workbook.Worksheets[i].Name + "!O" + (i == sumyZaStavDil[0][0] ? sumyZaStavDil[0][1] : 1) + ":O" + (maxRow - rezerva+ 1) + ")+";
                                sum18 = sum18 + "SUM(" + workbook.Worksheets[i].Name + "!R" + (i == sumyZaStavDil[0][0] ? sumyZaStavDil[0][1] : 1) + ":R" + (maxRow - rezerva + 1) + ")+";
                            }
                            sum6 = sum6 + "SUM(" + workbook.Worksheets[sumyZaStavDil[sumyZaStavDil.Count - 1][0]].Name + "!F1:F" + sumyZaStavDil[sumyZaStavDil.Count - 1][1] + ")";
                            sum9 = sum9 + "SUM(" + workbook.Worksheets[sumyZaStavDil[sumyZaStavDil.Count - 1][0]].Name + "!I1:I" + sumyZaStavDil[sumyZaStavDil.Count - 1][1] + ")";
                            sum12 = sum12 + "SUM(" + workbook.Worksheets[sumyZaStavDil[sumyZaStavDil.Count - 1][0]].Name + "!L1:L" + sumyZaStavDil[sumyZaStavDil.Count - 1][1] + ")";
                            sum15 = sum15 + "SUM(" + workbook.Worksheets[sumyZaStavDil[sumyZaStavDil.Count - 1][0]].Name + "!O1:O" + sumyZaStavDil[sumyZaStavDil.Count - 1][1] + ")";
                            sum18 = sum18 + "SUM(" + workbook.Worksheets[sumyZaStavDil[sumyZaStavDil.Count - 1][0]].Name + "!R1:R" + sumyZaStavDil[sumyZaStavDil.Count - 1][1] + ")";

                            workbook.Worksheets[w].Cells[r, 6].Formula = sum6;
                            workbook.Worksheets[w].Cells[r, 9].Formula = sum9;
                            workbook.Worksheets[w].Cells[r, 12].Formula = sum12;
                            workbook.Worksheets[w].Cells[r, 15].Formula = sum15;
                            workbook.Worksheets[w].Cells[r, 18].Formula = sum18;
                        }
                        r++;
                    }
                 
                    // Cleared even when no podobjekt total was written, so subtotals never carry
                    // over to the next object row.
                    sumyZaStavDil.Clear();

                    // The closing block runs for the kept row whose four key columns equal those
                    // of the table's last row, since duplicates of that key are skipped.
                    if ((int)row["nadrizeny_objekt_sd"] == (int)dataSet.Tables["Objekty"].Rows[dataSet.Tables["Objekty"].Rows.Count-1]["nadrizeny_objekt_sd"]
                        && (int)row["prvni_objekt"] == (int)dataSet.Tables["Objekty"].Rows[dataSet.Tables["Objekty"].Rows.Count - 1]["prvni_objekt"] 
                        && (int)row["k_dodavatel"] == (int)dataSet.Tables["Objekty"].Rows[dataSet.Tables["Objekty"].Rows.Count - 1]["k_dodavatel"]
                        && (Byte)row["typ_pkv"] == (Byte)dataSet.Tables["Objekty"].Rows[dataSet.Tables["Objekty"].Rows.Count - 1]["typ_pkv"])
                    {
                        // dodSvaz and ved_neco play the roles of saveTheDay and HavedATarget in
                        // the earlier listing.
                        List<int[]> dodSvaz = new List<int[]>();
                        bool ved_neco = false;

                        // predchoziRowObjek was set to the current row above, so this lists the
                        // addenda of the last object itself.
                        foreach (DataRow d in dodatkyDistinct.Select("nadrizeny_objekt_pl=" + predchoziRowObjek["nadrizeny_objekt_sd"], "r_dod__znacka ASC"))
                        {
                            // Parts of the last object, queried again for every addendum.
                            DataRow[] stavDilyNadrizenehoObjektu = dataSet.Tables["Stav_dily"].Select("prvni_objekt=" + predchoziRowObjek["prvni_objekt"] + "and nadrizeny_objekt_sd=" + predchoziRowObjek["nadrizeny_objekt_sd"]);
                            bool Prvni = true;
                            if (stavDilyNadrizenehoObjektu.Length > 0)
                            {
                                // Scoped to one addendum here: it is null only when the object has
                                // no parts, which skips the total.
                                DataRow[] dodatkyDateRows = null;
                                foreach (DataRow sd in stavDilyNadrizenehoObjektu)
                                {
                                    dodatkyDateRows = dataSet.Tables["Dodatky"].Select("prvni_objekt=" + predchoziRowObjek["prvni_objekt"] + "and nadrizeny_objekt_pl=" + predchoziRowObjek["nadrizeny_objekt_sd"] + "and stav_dil__kod=" + sd["kod"] + "and r_dod__kod=" + d["r_dod__kod"]);

                                    // Same sheet-break rule as in the earlier listing, based on
                                    // the part's addendum row count.
                                    if (r > maxRow - rezerva - dodatkyDateRows.Length)
                                    {
                                        r = 0;
                                        w++;
                                        workbook.Worksheets.Add();
                                    }

                                    // Parts without rows for this addendum are skipped, as in the
                                    // earlier listing.
                                    if (dodatkyDateRows.Length > 0)
                                    {
                                        // Set by the first part with rows. Unlike HavedATarget it
                                        // is not reset after the total; dodSvaz is cleared
                                        // instead.
                                        ved_neco = true;
                                        if (Prvni)
                                        {
                                            Prvni = false;
                                            workbook.Worksheets[w].Cells.Merge(r, 0, 1, 20);
                                            workbook.Worksheets[w].Cells[r, 0].SetStyle(stylePodObjektNazev);
                                            workbook.Worksheets[w].Cells[r, 0].PutValue(dodatkyDateRows[0]["r_dod__znacka"] + " " + dodatkyDateRows[0]["r_dod__nazev"]);
                                            r++;
                                        }
                                        workbook.Worksheets[w].Cells[r, 0].PutValue(sd["znacka"] + " " + sd["nazev"]);
                                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 7);
                                        workbook.Worksheets[w].Cells[r, 0].SetStyle(stylePodObject);

                                        r++;
                                        int pocetdat = 0;
                                        foreach (DataRow dodadaDate in dodatkyDateRows)
                                        {
                                            ///polozky
                                            workbook.Worksheets[w].Cells[r, 0].PutValue(dodadaDate["znacka"].ToString().Trim());
                                            workbook.Worksheets[w].Cells[r, 0].SetStyle(styleText);
                                            workbook.Worksheets[w].Cells.SetColumnWidth(2, 80.0d);
                                            // Here the description is trimmed before it is
                                            // written; the earlier listing writes the raw value.
                                            workbook.Worksheets[w].Cells[r, 2].PutValue(dodadaDate["nazev"].ToString().Trim());
                                            workbook.Worksheets[w].Cells[r, 2].SetStyle(stylePopis);
                                            workbook.Worksheets[w].AutoFitRow((r));
                                            workbook.Worksheets[w].Cells[r, 3].PutValue(dodadaDate["mj_znacka"].ToString().Trim());
                                            workbook.Worksheets[w].Cells[r, 3].SetStyle(styleMistoRealizace);
                                            //pokud je zvoleno koreknitni mena tak pouziju jinou promennou
                                            decimal joc;
                                            if (V_mene == "true")
                                            {
                                                if (!decimal.TryParse(dodadaDate["joc_mena"].ToString(), out joc))
                                                {
                                                    joc = 0;
                                                }
                                                workbook.Worksheets[w].Cells[r, 4].PutValue(joc);
                                            }
                                            else
                                            {
                                                if (!decimal.TryParse(dodadaDate["joc"].ToString(), out joc))
                                                {
                                                    joc = 0;
                                                }
                                                workbook.Worksheets[w].Cells[r, 4].PutValue(joc);
                                            }
                                            workbook.Worksheets[w].Cells[r, 4].SetStyle(stylePrice);
                                            //Nová Mnozstvi
                                            decimal tempMnoz;
                                            if (!decimal.TryParse(dodadaDate["r_pol_dod__mnozstvi"].ToString(), out tempMnoz))
                                            {
                                                tempMnoz = 0;
                                            }
                                            workbook.Worksheets[w].Cells[r, 6].PutValue(tempMnoz);
                                            workbook.Worksheets[w].Cells[r, 6].SetStyle(stylePocetObjektuLinkMnozBold);
                                            decimal tempCena;
                                            // As in the earlier listing, the price factor is
                                            // parsed from the quantity column, so column H is unit
                                            // price × new quantity.
                                            if (!decimal.TryParse(dodadaDate["r_pol_dod__mnozstvi"].ToString(), out tempCena))
                                            {
                                                tempCena = 0;
                                            }
                                            decimal RoundSigned = AspeShared.Dodatky.Znacky.Round5(joc * tempCena, (int)dodadaDate["pocet_des_celk_oc_pr_cerp"]);

                                            workbook.Worksheets[w].Cells[r, 7].PutValue(RoundSigned);
                                            workbook.Worksheets[w].Cells[r, 7].SetStyle(stylePrice);
                                            decimal Mnoz;
                                            if (!decimal.TryParse(dodadaDate["mnozstvi_pol_pred_OBDOBIM_s_DOD"].ToString(), out Mnoz))
                                            {
                                                Mnoz = 0;
                                            }
                                            //SDILENE/SCETNO

                                            workbook.Worksheets[w].Cells[r, 9].PutValue(Mnoz);
                                            workbook.Worksheets[w].Cells[r, 9].SetStyle(stylePocetObjektuLinkMnoz);

                                            decimal Mnoz1, Mnoz2, Mnoz3;
                                            if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Scetno)
                                            {
                                                decimal tempCerpaniMnoz;
                                                if (!decimal.TryParse(dodadaDate["mnozstvi_pol_pred_obdobim_s_DOD"].ToString(), out tempCerpaniMnoz))
                                                {
                                                    tempCerpaniMnoz = 0;
                                                }
                                                // Scetno: quantity before the period × unit price,
                                                // rounded to the Dodatky row's digit count.
                                                workbook.Worksheets[w].Cells[r, 10].PutValue(AspeShared.Dodatky.Znacky.Round5((tempCerpaniMnoz * joc), (int)dodadaDate["pocet_des_celk_oc_pr_cerp"]));
                                            }
                                            else if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Sdileno)
                                            {
                                                decimal tempCerpaniCena;
                                                if (!decimal.TryParse(dodadaDate["cena_pol_pred_OBDOBIM_s_DOD"].ToString(), out tempCerpaniCena))
                                                {
                                                    tempCerpaniCena = 0;
                                                }
                                                workbook.Worksheets[w].Cells[r, 10].PutValue(tempCerpaniCena);
                                            }
                                            workbook.Worksheets[w].Cells[r, 10].SetStyle(stylePriceLink);
                                            if (!decimal.TryParse(dodadaDate["mnozstvi_pol_vcetne_OBDOBI_s_DOD"].ToString(), out Mnoz1))
                                            {
                                                Mnoz1 = 0;
                                            }
                                            workbook.Worksheets[w].Cells[r, 12].PutValue(Mnoz1);
                                            workbook.Worksheets[w].Cells[r, 12].SetStyle(stylePocetObjektuLinkMnoz);
                                            ///SDILENE,SCETNO
                                            if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Scetno)
                                            {
                                                decimal tempCerpaniSdileneMnoz;
                                                if (!decimal.TryParse(dodadaDate["mnozstvi_pol_obdobim_s_DOD"].ToString(), out tempCerpaniSdileneMnoz))
                                                {
                                                    tempCerpaniSdileneMnoz = 0;
                                                }
                                                workbook.Worksheets[w].Cells[r, 13].PutValue(AspeShared.Dodatky.Znacky.Round5((tempCerpaniSdileneMnoz * joc), (int)dodadaDate["pocet_des_celk_oc_pr_cerp"]));
                                            }
                                            else if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Sdileno)
                                            {
                                                decimal tempCerpaniSdilene;
                                                if (!decimal.TryParse(dodadaDate["cena_pol_OBDOBI_s_DOD"].ToString(), out tempCerpaniSdilene))
                                                {
                                                    tempCerpaniSdilene = 0;
                                                }
                                                workbook.Worksheets[w].Cells[r, 13].PutValue(tempCerpaniSdilene);
                                            }
                                            workbook.Worksheets[w].Cells[r, 13].SetStyle(stylePriceLink);
                                            if (!decimal.TryParse(dodadaDate["mnozstvi_pol_OBDOBI_s_DOD"].ToString(), out Mnoz2))
                                            {
                                                Mnoz2 = 0;
                                            }
                                            workbook.Worksheets[w].Cells[r, 15].PutValue(Mnoz2);
                                            workbook.Worksheets[w].Cells[r, 15].SetStyle(stylePocetObjektuLinkMnoz);
                                            Mnoz3 = 0;
                                            if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Scetno)
                                            {
                                                // Scetno price to the end of the period from Mnoz1;
                                                // it is also subtracted in column T.
                                                Mnoz3 = AspeShared.Dodatky.Znacky.Round5(Mnoz1 * joc, (int)dodadaDate["pocet_des_celk_oc_pr_cerp"]);
                                                workbook.Worksheets[w].Cells[r, 16].PutValue(Mnoz3);
                                            }
                                            else if (rezim_kompability_vypoctu_dod == (byte)Status.StatusKompability.Sdileno)
                                            {
                                                decimal tempCena3;
                                                if (!decimal.TryParse(dodadaDate["cena_pol_vcetne_OBDOBI_s_DOD"].ToString(), out tempCena3))
                                                {
                                                    tempCena3 = 0;
                                                }
                                                Mnoz3 = tempCena3;
                                                workbook.Worksheets[w].Cells[r, 16].PutValue(Mnoz3);
                                            }
                                            workbook.Worksheets[w].Cells[r, 16].SetStyle(stylePriceLink);
                                            // Remaining quantity and price, computed as in the
                                            // earlier listing.
                                            workbook.Worksheets[w].Cells[r, 18].PutValue(tempMnoz - Mnoz1);
                                            workbook.Worksheets[w].Cells[r, 18].SetStyle(stylePocetObjektuLinkMnoz);
                                            workbook.Worksheets[w].Cells[r, 19].PutValue(RoundSigned - Mnoz3);
                                            workbook.Worksheets[w].Cells[r, 19].SetStyle(stylePriceLink);
                                            r++;
                                            pocetdat++;
                                        }
                                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);
                                        workbook.Worksheets[w].Cells[r, 0].SetStyle(styleSumObjecty);

                                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);

                                        if ((Boolean)dataSet.Tables["Varianta"].Rows[0]["SDKP"])
                                        {
                                            workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem KP:");
                                        }
                                        else
                                        {
                                            workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem Stav. díl:");
                                        }

                                        workbook.Worksheets[w].Cells.Merge(r, 5, 1, 3);
                                        workbook.Worksheets[w].Cells.Merge(r, 8, 1, 3);
                                        workbook.Worksheets[w].Cells.Merge(r, 11, 1, 3);
                                        workbook.Worksheets[w].Cells.Merge(r, 14, 1, 3);
                                        workbook.Worksheets[w].Cells.Merge(r, 17, 1, 3);

                                        workbook.Worksheets[w].Cells[r, 5].SetStyle(stylePocetObjektu);
                                        workbook.Worksheets[w].Cells[r, 8].SetStyle(stylePriceObjektyDocs);
                                        workbook.Worksheets[w].Cells[r, 11].SetStyle(stylePriceObjektyDocs);
                                        workbook.Worksheets[w].Cells[r, 14].SetStyle(stylePriceObjektyDocs);
                                        workbook.Worksheets[w].Cells[r, 17].SetStyle(stylePriceObjektyDocs);

                                        // Subtotal over exactly the pocetdat rows above, as in the
                                        // earlier listing.
                                        workbook.Worksheets[w].Cells[r, 5].Formula = "=SUM(H" + ((r - pocetdat) + 1) + " :H" + r + ")";
                                        workbook.Worksheets[w].Cells[r, 8].Formula = "=SUM(K" + ((r - pocetdat) + 1) + " :K" + r + ")";
                                        workbook.Worksheets[w].Cells[r, 11].Formula = "=SUM(N" + ((r - pocetdat) + 1) + " :N" + r + ")";
                                        workbook.Worksheets[w].Cells[r, 14].Formula = "=SUM(Q" + ((r - pocetdat) + 1) + " :Q" + r + ")";
                                        workbook.Worksheets[w].Cells[r, 17].Formula = "=SUM(T" + ((r - pocetdat) + 1) + " :T" + r + ")";


                                        // Position recorded for the addendum total and for the
                                        // object total that follows.
                                        dodSvaz.Add(new int[] { w, r + 1 });
                                        sumyZaPodObjekt.Add(new int[] { w, r + 1 });
                                        r++;
                                    }
                                }
                                if (dodatkyDateRows != null)
                                {
                                    // Writes the addendum total only if some part produced rows.
                                    if (ved_neco)
                                    {
                                        ///SUMA
                                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);
                                        workbook.Worksheets[w].Cells[r, 0].SetStyle(styleSumObjecty);
                                        workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem za stavební díly:");

                                        workbook.Worksheets[w].Cells.Merge(r, 6, 1, 2);
                                        workbook.Worksheets[w].Cells.Merge(r, 9, 1, 2);
                                        workbook.Worksheets[w].Cells.Merge(r, 12, 1, 2);
                                        workbook.Worksheets[w].Cells.Merge(r, 15, 1, 2);
                                        workbook.Worksheets[w].Cells.Merge(r, 18, 1, 2);

                                        workbook.Worksheets[w].Cells[r, 6].SetStyle(stylePocetObjektu);
                                        workbook.Worksheets[w].Cells[r, 9].SetStyle(stylePriceObjektyDocs);
                                        workbook.Worksheets[w].Cells[r, 12].SetStyle(stylePriceObjektyDocs);
                                        workbook.Worksheets[w].Cells[r, 15].SetStyle(stylePriceObjektyDocs);
                                        workbook.Worksheets[w].Cells[r, 18].SetStyle(stylePriceObjektyDocs);

                                        // A single-sheet range or a per-sheet chain, built as in
                                        // the earlier addenda total.
                                        if (dodSvaz[0][0] == dodSvaz[dodSvaz.Count - 1][0])
                                        {
                                            workbook.Worksheets[w].Cells[r, 6].Formula = "=SUM(F" + dodSvaz[0][1] + ":F" + dodSvaz[dodSvaz.Count - 1][1] + ")";
                                            workbook.Worksheets[w].Cells[r, 9].Formula = "=SUM(I" + dodSvaz[0][1] + ":I" + dodSvaz[dodSvaz.Count - 1][1] + ")";
                                            workbook.Worksheets[w].Cells[r, 12].Formula = "=SUM(L" + dodSvaz[0][1] + ":L" + dodSvaz[dodSvaz.Count - 1][1] + ")";
                                            workbook.Worksheets[w].Cells[r, 15].Formula = "=SUM(O" + dodSvaz[0][1] + ":O" + dodSvaz[dodSvaz.Count - 1][1] + ")";
                                            workbook.Worksheets[w].Cells[r, 18].Formula = "=SUM(R" + dodSvaz[0][1] + ":R" + dodSvaz[dodSvaz.Count - 1][1] + ")";
                                        }
                                        else //jsou ve seb sheetech
                                        {
                                            string sum6 = "=";
                                            string sum9 = "=";
                                            string sum12 = "=";
                                            string sum15 = "=";
                                            string sum18 = "=";

                                            // Each earlier sheet is summed from the first entry
                                            // row, or from row 1, up to maxRow − rezerva.
                                            for (int i = dodSvaz[0][0]; i < dodSvaz[dodSvaz.Count - 1][0]; i++)
                                            {
                                                sum6 = sum6 + "SUM(" + workbook.Worksheets[i].Name + "!F" + (i == dodSvaz[0][0] ? dodSvaz[0][1] : 1) + ":F" + (maxRow - rezerva) + ")+";
                                                sum9 = sum9 + "SUM(" + workbook.Worksheets[i].Name + "!I" + (i == dodSvaz[0][0] ? dodSvaz[0][1] : 1) + ":I" + (maxRow - rezerva) + ")+";
                                                sum12 = sum12 + "SUM(" + workbook.Worksheets[i].Name + "!L" + (i == dodSvaz[0][0] ? dodSvaz[0][1] : 1) + ":L" + (maxRow - rezerva) + ")+";
                                                sum15 = sum15 + "SUM(" + workbook.Worksheets[i].Name + "!O" + (i == dodSvaz[0][0] ? dodSvaz[0][1] : 1) + ":O" + (maxRow - rezerva) + ")+";
                                                sum18 = sum18 + "SUM(" + workbook.Worksheets[i].Name + "!R" + (i == dodSvaz[0][0] ? dodSvaz[0][1] : 1) + ":R" + (maxRow - rezerva) + ")+";
                                            }
                                            sum6 = sum6 + "SUM(" + workbook.Worksheets[dodSvaz[dodSvaz.Count - 1][0]].Name + "!F1:F" + dodSvaz[dodSvaz.Count - 1][1] + ")";
                                            sum9 = sum9 + "SUM(" + workbook.Worksheets[dodSvaz[dodSvaz.Count - 1][0]].Name + "!I1:I" + dodSvaz[dodSvaz.Count - 1][1] + ")";
                                            sum12 = sum12 + "SUM(" + workbook.Worksheets[dodSvaz[dodSvaz.Count - 1][0]].Name + "!L1:L" + dodSvaz[dodSvaz.Count - 1][1] + ")";
                                            sum15 = sum15 + "SUM(" + workbook.Worksheets[dodSvaz[dodSvaz.Count - 1][0]].Name + "!O1:O" + dodSvaz[dodSvaz.Count - 1][1] + ")";
                                            sum18 = sum18 + "SUM(" + workbook.Worksheets[dodSvaz[dodSvaz.Count - 1][0]].Name + "!R1:R" + dodSvaz[dodSvaz.Count - 1][1] + ")";

                                            workbook.Worksheets[w].Cells[r, 6].Formula = sum6;
                                            workbook.Worksheets[w].Cells[r, 9].Formula = sum9;
                                            workbook.Worksheets[w].Cells[r, 12].Formula = sum12;
                                            workbook.Worksheets[w].Cells[r, 15].Formula = sum15;
                                            workbook.Worksheets[w].Cells[r, 18].Formula = sum18;
                                        }

                                        // Added to the report list; dodSvaz is cleared so the next
                                        // addendum starts a new total.
                                        sumyZaObjekt.Add(new int[] { w, r + 1 });
                                        dodSvaz.Clear();
                                        ///SUMA KONEC
                                        r++;
                                    }
                                }

                            }


                        }//kon dodatku

                    }
                    // Same last-row test, so the final object total and the report total follow
                    // the last addenda listing.
                    if ((int)row["nadrizeny_objekt_sd"] == (int)dataSet.Tables["Objekty"].Rows[dataSet.Tables["Objekty"].Rows.Count-1]["nadrizeny_objekt_sd"]
                        && (int)row["prvni_objekt"] == (int)dataSet.Tables["Objekty"].Rows[dataSet.Tables["Objekty"].Rows.Count - 1]["prvni_objekt"] 
                        && (int)row["k_dodavatel"] == (int)dataSet.Tables["Objekty"].Rows[dataSet.Tables["Objekty"].Rows.Count-1]["k_dodavatel"]
                        && (Byte)row["typ_pkv"] == (Byte)dataSet.Tables["Objekty"].Rows[dataSet.Tables["Objekty"].Rows.Count - 1]["typ_pkv"])
                    {

                        // One blank row before the final object total.
                        r++;

                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);
                        // Label chosen as in the total between objects.
                        if (row["typ_struktury_obj"].ToString()=="0")
                        {
                            workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem za objekt:");
                        }else{
                            workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem za rozpočet:");
                        }
                        
                        workbook.Worksheets[w].Cells[r, 0].SetStyle(styleSumObjecty);

                        workbook.Worksheets[w].Cells.Merge(r, 6, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 9, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 12, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 15, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 18, 1, 2);

                        workbook.Worksheets[w].Cells[r, 6].SetStyle(stylePocetObjektu);
                        workbook.Worksheets[w].Cells[r, 9].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 12].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 15].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 18].SetStyle(stylePriceObjektyDocs);

                        // The part list must not be empty here, or indexing entry 0 throws.
                        if (sumyZaPodObjekt[0][0] == sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0])
                        {
                            workbook.Worksheets[w].Cells[r, 6].Formula = "=SUM(F" + sumyZaPodObjekt[0][1] + ":F" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 9].Formula = "=SUM(I" + sumyZaPodObjekt[0][1] + ":I" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 12].Formula = "=SUM(L" + sumyZaPodObjekt[0][1] + ":L" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 15].Formula = "=SUM(O" + sumyZaPodObjekt[0][1] + ":O" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            workbook.Worksheets[w].Cells[r, 18].Formula = "=SUM(R" + sumyZaPodObjekt[0][1] + ":R" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                        }
                        else
                        {
                            string sum6 = "=";
                            string sum9 = "=";
                            string sum12 = "=";
                            string sum15 = "=";
                            string sum18 = "=";

                            for (int i = sumyZaPodObjekt[0][0]; i < sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]; i++)
                            {
                                sum6 = sum6 + "SUM(" + workbook.Worksheets[i].Name + "!F" + (i == sumyZaPodObjekt[0][0] ? sumyZaPodObjekt[0][1] : 1) + ":F" + (maxRow - rezerva) + ")+";
                                sum9 = sum9 + "SUM(" + workbook.Worksheets[i].Name + "!I" + (i == sumyZaPodObjekt[0][0] ? sumyZaPodObjekt[0][1] : 1) + ":I" + (maxRow - rezerva) + ")+";
                                sum12 = sum12 + "SUM(" + workbook.Worksheets[i].Name + "!L" + (i == sumyZaPodObjekt[0][0] ? sumyZaPodObjekt[0][1] : 1) + ":L" + (maxRow - rezerva) + ")+";
                                sum15 = sum15 + "SUM(" + workbook.Worksheets[i].Name + "!O" + (i == sumyZaPodObjekt[0][0] ? sumyZaPodObjekt[0][1] : 1) + ":O" + (maxRow - rezerva) + ")+";
                                sum18 = sum18 + "SUM(" + workbook.Worksheets[i].Name + "!R" + (i == sumyZaPodObjekt[0][0] ? sumyZaPodObjekt[0][1] : 1) + ":R" + (maxRow - rezerva) + ")+";
                            }
                            sum6 = sum6 + "SUM(" + workbook.Worksheets[sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]].Name + "!F1:F" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            sum9 = sum9 + "SUM(" + workbook.Worksheets[sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]].Name + "!I1:I" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            sum12 = sum12 + "SUM(" + workbook.Worksheets[sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]].Name + "!L1:L" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            sum15 = sum15 + "SUM(" + workbook.Worksheets[sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]].Name + "!O1:O" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";
                            sum18 = sum18 + "SUM(" + workbook.Worksheets[sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][0]].Name + "!R1:R" + sumyZaPodObjekt[sumyZaPodObjekt.Count - 1][1] + ")";

                            workbook.Worksheets[w].Cells[r, 6].Formula = sum6;
                            workbook.Worksheets[w].Cells[r, 9].Formula = sum9;
                            workbook.Worksheets[w].Cells[r, 12].Formula = sum12;
                            workbook.Worksheets[w].Cells[r, 15].Formula = sum15;
                            workbook.Worksheets[w].Cells[r, 18].Formula = sum18;
                        }

                        sumyZaObjekt.Add(new int[] { w, r + 1 });
                        sumyZaPodObjekt.Clear();
                        r++;
                        // Together with the increment above, leaves three blank rows before the
                        // report total.
                        r = r + 3;
                        workbook.Worksheets[w].Cells.Merge(r, 0, 1, 5);
                        workbook.Worksheets[w].Cells[r, 0].SetStyle(styleSumObjecty);
                        // The report total, written once on the current sheet.
                        workbook.Worksheets[w].Cells[r, 0].PutValue("Celkem za sestavu:");

                        workbook.Worksheets[w].Cells.Merge(r, 6, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 9, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 12, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 15, 1, 2);
                        workbook.Worksheets[w].Cells.Merge(r, 18, 1, 2);

                        workbook.Worksheets[w].Cells[r, 6].SetStyle(stylePocetObjektu);
                        workbook.Worksheets[w].Cells[r, 9].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 12].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 15].SetStyle(stylePriceObjektyDocs);
                        workbook.Worksheets[w].Cells[r, 18].SetStyle(stylePriceObjektyDocs);

                            
                            // Without separate addenda printing, the total is a formula over all
                            // recorded positions; with it, the values come precomputed from the
                            // SUM_za_celou_sestavu table.
                            if (dataSet.Tables["Parametry"].Rows[0]["tisk_dodatky_zvlast"].ToString().ToLower()!="true")
                            {
                                // Sums F, I, L, O and R from the first to the last recorded
                                // position; only part subtotals hold values in those columns, so
                                // each price is counted once.
                                if (sumyZaObjekt[0][0] == sumyZaObjekt[sumyZaObjekt.Count - 1][0])
                                {
                                    workbook.Worksheets[w].Cells[r, 6].Formula = "=SUM(F" + sumyZaObjekt[0][1] + ":F" + sumyZaObjekt[sumyZaObjekt.Count - 1][1] + ")";
                                    workbook.Worksheets[w].Cells[r, 9].Formula = "=SUM(I" + sumyZaObjekt[0][1] + ":I" + sumyZaObjekt[sumyZaObjekt.Count - 1][1] + ")";
                                    workbook.Worksheets[w].Cells[r, 12].Formula = "=SUM(L" + sumyZaObjekt[0][1] + ":L" + sumyZaObjekt[sumyZaObjekt.Count - 1][1] + ")";
                                    workbook.Worksheets[w].Cells[r, 15].Formula = "=SUM(O" + sumyZaObjekt[0][1] + ":O" + sumyZaObjekt[sumyZaObjekt.Count - 1][1] + ")";
                                    workbook.Worksheets[w].Cells[r, 18].Formula = "=SUM(R" + sumyZaObjekt[0][1] + ":R" + sumyZaObjekt[sumyZaObjekt.Count - 1][1] + ")";
                                }
                                else
                                {
                                    string sum6 = "=";
                                    string sum9 = "=";
                                    string sum12 = "=";
                                    string sum15 = "=";
                                    string sum18 = "=";

                                    // Chain over sheets, ending each earlier sheet at maxRow −
                                    // rezerva.
                                    for (int i = sumyZaObjekt[0][0]; i < sumyZaObjekt[sumyZaObjekt.Count - 1][0]; i++)
                                    {
                                        sum6 = sum6 + "SUM(" + workbook.Worksheets[i].Name + "!F" + (i == sumyZaObjekt[0][0] ? sumyZaObjekt[0][1] : 1) + ":F" + (maxRow - rezerva) + ")+";
                                        sum9 = sum9 + "SUM(" + workbook.Worksheets[i].Name + "!I" + (i == sumyZaObjekt[0][0] ? sumyZaObjekt[0][1] : 1) + ":I" + (maxRow - rezerva) + ")+";
                                        sum12 = sum12 + "SUM(" + workbook.Worksheets[i].Name + "!L" + (i == sumyZaObjekt[0][0] ? sumyZaObjekt[0][1] : 1) + ":L" + (maxRow - rezerva) + ")+";
                                        sum15 = sum15 + "SUM(" + workbook.Worksheets[i].Name + "!O" + (i == sumyZaObjekt[0][0] ? sumyZaObjekt[0][1] : 1) + ":O" + (maxRow - rezerva) + ")+";
                                        sum18 = sum18 + "SUM(" + workbook.Worksheets[i].Name + "!R" + (i == sumyZaObjekt[0][0] ? sumyZaObjekt[0][1] : 1) + ":R" + (maxRow - rezerva) + ")+";
                                    }
                                    sum6 = sum6 + "SUM(" + workbook.Worksheets[sumyZaObjekt[sumyZaObjekt.Count - 1][0]].Name + "!F1:F" + sumyZaObjekt[sumyZaObjekt.Count - 1][1] + ")";
                                    sum9 = sum9 + "SUM(" + workbook.Worksheets[sumyZaObjekt[sumyZaObjekt.Count - 1][0]].Name + "!I1:I" + sumyZaObjekt[sumyZaObjekt.Count - 1][1] + ")";
                                    sum12 = sum12 + "SUM(" + workbook.Worksheets[sumyZaObjekt[sumyZaObjekt.Count - 1][0]].Name + "!L1:L" + sumyZaObjekt[sumyZaObjekt.Count - 1][1] + ")";
                                    sum15 = sum15 + "SUM(" + workbook.Worksheets[sumyZaObjekt[sumyZaObjekt.Count - 1][0]].Name + "!O1:O" + sumyZaObjekt[sumyZaObjekt.Count - 1][1] + ")";
                                    sum18 = sum18 + "SUM(" + workbook.Worksheets[sumyZaObjekt[sumyZaObjekt.Count - 1][0]].Name + "!R1:R" + sumyZaObjekt[sumyZaObjekt.Count - 1][1] + ")";

                                    workbook.Worksheets[w].Cells[r, 6].Formula = sum6;
                                    workbook.Worksheets[w].Cells[r, 9].Formula = sum9;
                                    workbook.Worksheets[w].Cells[r, 12].Formula = sum12;
                                    workbook.Worksheets[w].Cells[r, 15].Formula = sum15;
                                    workbook.Worksheets[w].Cells[r, 18].Formula = sum18;
                                }
                            }
                            else
                            {
                                // Starts at 0 so that the remaining amount below stays defined
                                // even if parsing fails.
                                decimal tempCerpaniPriceCena;
                                tempCerpaniPriceCena = 0;
                                if (V_mene == "true")
                                {
                                    // Original total from the first SUM_za_celou_sestavu row; the
                                    // _mena column is used when the currency switch is on.
                                    if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_joc_mena__mnozstvi"].ToString(),out tempCerpaniPriceCena))
                                    {
                                        tempCerpaniPriceCena = 0;
                                    }
                                    workbook.Worksheets[w].Cells[r, 6].PutValue( tempCerpaniPriceCena);
                                }
                                else
                                {
                                    if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_joc__mnozstvi"].ToString(),out tempCerpaniPriceCena)){
                                        tempCerpaniPriceCena = 0;
                                    }
                                    workbook.Worksheets[w].Cells[r, 6].PutValue(tempCerpaniPriceCena);
                                }

                                decimal tempCerpaniPriceCena2;
                                // Before-period total: Scetno takes the joc-times-quantity sum
                                // column, Sdileno the stored price sum; any other mode leaves
                                // column J empty.
                                if (rezim_kompability_vypoctu == (byte) Status.StatusKompability.Scetno)
                                {
                                    if (V_mene == "true")
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_joc_mena__mnozstvi_pol_pred_OBDOBIM"].ToString(), out tempCerpaniPriceCena2))
                                        {
                                            tempCerpaniPriceCena2 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 9].PutValue(tempCerpaniPriceCena2);
                                    }
                                    else
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_joc__mnozstvi_pol_pred_OBDOBIM"].ToString(), out tempCerpaniPriceCena2))
                                        {
                                            tempCerpaniPriceCena2 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 9].PutValue(tempCerpaniPriceCena2);
                                    }
                                }
                                else if (rezim_kompability_vypoctu == (byte) Status.StatusKompability.Sdileno)
                                {
                                    if (V_mene == "true")
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_cena_pol_pred_OBDOBIM_mena"].ToString(),out tempCerpaniPriceCena2))
                                        {
                                            tempCerpaniPriceCena2 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 9].PutValue(tempCerpaniPriceCena2);
                                    }
                                    else
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_cena_pol_pred_OBDOBIM"].ToString(),out tempCerpaniPriceCena2)){
                                            tempCerpaniPriceCena2 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 9].PutValue(tempCerpaniPriceCena2);
                                    }
                                }

                                decimal tempCerpaniPriceCena3;
                                // In-period total, chosen by mode and currency as above.
                                if (rezim_kompability_vypoctu == (byte) Status.StatusKompability.Scetno)
                                {
                                    if (V_mene == "true")
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_joc_mena__mnozstvi_pol_OBDOBI"].ToString(), out tempCerpaniPriceCena3))
                                        {
                                            tempCerpaniPriceCena3 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 12].PutValue(tempCerpaniPriceCena3);
                                    }
                                    else
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_joc__mnozstvi_pol_OBDOBI"].ToString(), out tempCerpaniPriceCena3))
                                        {
                                            tempCerpaniPriceCena3 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 12].PutValue(tempCerpaniPriceCena3);
                                    }
                                }
                                else if (rezim_kompability_vypoctu == (byte) Status.StatusKompability.Sdileno)
                                {
                                    if (V_mene == "true")
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_cena_pol_OBDOBI_mena"].ToString(),out tempCerpaniPriceCena3))
                                        {
                                            tempCerpaniPriceCena3 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 12].PutValue(tempCerpaniPriceCena3);
                                    }
                                    else
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_cena_pol_OBDOBI"].ToString(),out tempCerpaniPriceCena3)){
                                            tempCerpaniPriceCena3 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 12].PutValue(tempCerpaniPriceCena3);
                                    }
                                }

                                decimal tempCerpaniPriceCena4;
                                // Starts at 0 so that, with neither mode, column S shows the whole
                                // original total.
                                tempCerpaniPriceCena4 = 0;
                                if (rezim_kompability_vypoctu == (byte) Status.StatusKompability.Scetno)
                                {
                                    if (V_mene == "true")
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_joc_mena__mnozstvi_pol_vcetne_OBDOBI"].ToString(), out tempCerpaniPriceCena4))
                                        {
                                            tempCerpaniPriceCena4 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 15].PutValue(tempCerpaniPriceCena4);
                                    }
                                    else
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_joc__mnozstvi_pol_vcetne_OBDOBI"].ToString(), out tempCerpaniPriceCena4))
                                        {
                                            tempCerpaniPriceCena4 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 15].PutValue(tempCerpaniPriceCena4);
                                    }
                                }
                                else if (rezim_kompability_vypoctu == (byte) Status.StatusKompability.Sdileno)
                                {
                                    if (V_mene == "true")
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_cena_pol_vcetne_OBDOBI_mena"].ToString(), out tempCerpaniPriceCena4))
                                        {
                                            tempCerpaniPriceCena4 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 15].PutValue(tempCerpaniPriceCena4);
                                    }
                                    else
                                    {
                                        if (!decimal.TryParse(dataSet.Tables["SUM_za_celou_sestavu"].Rows[0]["SUM_cena_pol_vcetne_OBDOBI"].ToString(),out tempCerpaniPriceCena4)){
                                            tempCerpaniPriceCena4 = 0;
                                        }
                                        workbook.Worksheets[w].Cells[r, 15].PutValue(tempCerpaniPriceCena4);
                                    }
                                }
                                // Remaining total = original total − total to the end of the
                                // period. Example: 1,000.00 − 640.00 = 360.00.
                                workbook.Worksheets[w].Cells[r, 18].PutValue(tempCerpaniPriceCena - tempCerpaniPriceCena4);
                            }
                      
                    }
                }
            }
            // Konstantni nastaveni v záhlaví skal

            //Nastavení šrířky a výšky prvního sheetu
            workbook.Worksheets[0].Cells.SetColumnWidth(0, 11.0d);
            // The first sheet's header is written after the data, into row 0 that was left free at
            // the start.
            workbook.Worksheets[0].Cells.SetRowHeight(0, 25.0d);

            // Text "Aspe" in A1; the logo picture added below is placed at the same cell.
            workbook.Worksheets[0].Cells[0, 0].SetStyle(styleFrma);
            workbook.Worksheets[0].Cells[0, 0].PutValue("Aspe");

           
            workbook.Worksheets[0].Cells[0, 1].SetStyle(styleAspe);
            workbook.Worksheets[0].Cells[0, 1].PutValue("Firma:");

            workbook.Worksheets[0].Cells[0, 2].SetStyle(styleFrmaText);
            // The company name comes from the first Firma row, so that table must have a row, and
            // it is merged across 18 columns from C.
            workbook.Worksheets[0].Cells[0, 2].PutValue(dataSet.Tables["Firma"].Rows[0]["nazev"].ToString());
            workbook.Worksheets[0].Cells.Merge(0, 2, 1, 18);

            // Any exception while adding or sizing the logo is swallowed, so a missing image
            // leaves the export without a logo instead of stopping it.
            try
            {
                workbook.Worksheets[0].Pictures.Add(0, 0, logoASPE);
                // The logo is the first picture on the sheet, so index 0 refers to it; it is sized
                // to 24 × 24.
                workbook.Worksheets[0].Pictures[0].Height = 24;
                workbook.Worksheets[0].Pictures[0].Width = 24;
            }
            catch 
            {
            }

            // The print date and time are added only when the Zahlavi parameter is "true", in any
            // letter case.
            if (dataSet.Tables["Parametry"].Rows[0]["Zahlavi"].ToString().ToLower() == "true")
            {
                //Vypsani casu a data tisku
                workbook.Worksheets[0].Cells[1, 13].SetStyle(stylePodObjektPrice);
                workbook.Worksheets[0].Cells[1, 13].PutValue("Datum:");

                workbook.Worksheets[0].Cells[1, 15].SetStyle(stylePodObjektPrice);
                // Date and time are taken from the local clock in the fixed formats d.M.yyyy and
                // HH:mm:ss.
                workbook.Worksheets[0].Cells[1, 15].PutValue(DateTime.Now.ToString("d.M.yyyy"));

                workbook.Worksheets[0].Cells[1, 16].SetStyle(stylePodObjektTextPrice);
                workbook.Worksheets[0].Cells[1, 16].PutValue("Čas:");

                workbook.Worksheets[0].Cells[1, 18].SetStyle(stylePodObjektTextPrice);
                workbook.Worksheets[0].Cells[1, 18].PutValue(DateTime.Now.ToString("HH:mm:ss"));
            }



            //Nastavení šířky a výšky pro všechny sheety
            foreach (Worksheet sheet in workbook.Worksheets)
            {
                // Same widths on every sheet, including those added at page breaks; row 0 of each
                // sheet is also set to 25 points.
                sheet.Cells.SetColumnWidth(0, 11.0d);
                sheet.Cells.SetRowHeight(0, 25.0d);
                sheet.Cells.SetColumnWidth(3, 7.0d);
                sheet.Cells.SetColumnWidth(4, 10.0d);
                // Columns F, I, L, O and R are narrow spacers: only total rows use them, through
                // the merged total cells.
                sheet.Cells.SetColumnWidth(5, 3.0d);
                sheet.Cells.SetColumnWidth(6, 11.0d);
                sheet.Cells.SetColumnWidth(7, 13.0d);
                sheet.Cells.SetColumnWidth(8, 3.0d);
                sheet.Cells.SetColumnWidth(9, 11.0d);
                sheet.Cells.SetColumnWidth(10, 13.0d);
                sheet.Cells.SetColumnWidth(11, 3.0d);
                sheet.Cells.SetColumnWidth(12, 11.0d);
                sheet.Cells.SetColumnWidth(13, 13.0d);
                sheet.Cells.SetColumnWidth(14, 3.0d);
                sheet.Cells.SetColumnWidth(15, 11.0d);
                sheet.Cells.SetColumnWidth(16, 13.0d);
                sheet.Cells.SetColumnWidth(17, 3.0d);
                sheet.Cells.SetColumnWidth(18, 11.0d);
                sheet.Cells.SetColumnWidth(19, 13.0d);
            }

           

            // Pumps pending Windows messages on the calling thread before control returns to the
            // progress runner.
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion
    }
}
