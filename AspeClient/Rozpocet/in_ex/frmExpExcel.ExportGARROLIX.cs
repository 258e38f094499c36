/*
 * Writes one construction object's itemised budget sheet into the Aspose.Cells workbook
 * AsposeBook. When chBVcSoupisuObj is checked, it also writes a linked summary row on the Soupis
 * sheet. It reads the object row, every group node (k_typ_uzlu 14) and the items from the
 * CelaStruktura, Polozky and ZDodatku tables of the passed DataSet. Form check boxes choose the
 * sort order, the price column, an optional addenda section and sheet protection. Rows are placed
 * top to bottom through one running offset, radekOffset, while subtotal addresses are gathered
 * into formula strings that later total rows use, so row placement and formula building must stay
 * in step.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeServer.Interface;
using Aspose.Cells;
using AspeClient.DatoveZakladny;
using AspeClient.modulRealizace;

namespace AspeClient.Rozpocet.in_ex
{
    public partial class frmExpExcel : AspeBaseForm
    {
        /// <summary>
        /// Fills the sheet for the object whose CelaStruktura kod equals
        /// kod_zpracocavaneho_OBJEKTU. cisloListu picks both the worksheet index that cells are
        /// written to and the Soupis row (10 + cisloListu). wsName names the new sheet and is
        /// embedded in every cross-sheet formula and hyperlink that points to it.
        /// </summary>
        public void ExportToAsposeBookGARROLIX(DataSet dataSet, string wsName, int cisloListu, int kod_zpracocavaneho_OBJEKTU)
        {
            // A negative sheet number is clamped to 0 for worksheet indexing only; the Soupis row
            // arithmetic further down still uses the raw cisloListu.
            int iCislo = cisloListu;
            if (iCislo < 0)
                iCislo = 0;

            // Excel limits sheet names to 31 characters, so longer names keep their last 31
            // characters. For example, a 40-character name loses its first 9 characters.
            if (wsName.Length > 31)
                wsName = wsName.Substring(wsName.Length - 31, 31);

            Aspose.Cells.Style noZeroStyle = new Aspose.Cells.Style();


            int iPocetDesetinKrit = Convert.ToInt32(((IZakazka)this.varianta.Parent).VratVlastnost("pocet_des_mnoz_pr"));
            int iPocetDesetinCenKrit = Convert.ToInt32(((IZakazka)this.varianta.Parent).VratVlastnost("pocet_des_celk_oc_pr"));

            int radekOffset = 0;
            string sort = string.Empty;
            // Items and addenda are ordered by code (znacka) by default; checkBox2 switches both
            // to their order number (por_cislo).
            sort = "znacka ASC";
            if (checkBox2.Checked)
            {
                sort = "por_cislo ASC";
            }


            // The sheet is created and configured by name, but every cell write below goes through
            // index iCislo. The caller must therefore pass a cisloListu equal to the new sheet's
            // position in AsposeBook.Worksheets.
            AsposeBook.Worksheets.Add(wsName);
            AsposeBook.Worksheets[wsName].PageSetup.PaperSize = Aspose.Cells.PaperSizeType.PaperA4;

            // Only the orientation depends on rBSvisle. Both branches scale the printout to one
            // page wide while leaving the page count in height free.
            if (rBSvisle.Checked == true)
            {
                AsposeBook.Worksheets[wsName].PageSetup.Orientation = PageOrientationType.Portrait;
                AsposeBook.Worksheets[wsName].PageSetup.FitToPagesWide = 1;

            }
            else
            {
                AsposeBook.Worksheets[wsName].PageSetup.Orientation = PageOrientationType.Landscape;
                AsposeBook.Worksheets[wsName].PageSetup.FitToPagesWide = 1;

            }

            // The description of the parent order (IZakazka) becomes the building caption in C4.
            string strPopis = ((IZakazka)varianta.Parent).VratPopisDoStromu();
            object typ_struktury_obj_obj = ((IZakazka)varianta.Parent).VratVlastnost("typ_struktury_obj");
            int typ_struktury_obj = int.MinValue;
            if (typ_struktury_obj_obj is int)
                typ_struktury_obj = Convert.ToInt32(typ_struktury_obj_obj);

            // Rows 2 to 6 form the title block: the heading in C2 and labels in A4 to A6, with
            // their values written into C4 to C6.
            AsposeBook.Worksheets[iCislo].Cells["C2"].Value = StringResource.GetString("strPrilohaKF");
            AsposeBook.Worksheets[iCislo].Cells["C2"].SetStyle(styleHlavickaTucneCentr);

            AsposeBook.Worksheets[iCislo].Cells["A4"].Value = StringResource.GetString("strStavbaDV");
            AsposeBook.Worksheets[iCislo].Cells["A5"].Value = StringResource.GetString("strCisloANaz");
            AsposeBook.Worksheets[iCislo].Cells["A6"].Value = StringResource.GetString("strCisloNZRozp");

            AsposeBook.Worksheets[iCislo].Cells.CreateRange("A4", "A6").ApplyStyle(styleHlavicka, new Aspose.Cells.StyleFlag());

            AsposeBook.Worksheets[iCislo].Cells["C4"].Value = strPopis;


            //hledani objektu
            DataRow[] rowsObj = dataSet.Tables["CelaStruktura"].Select("k_typ_uzlu=12 and kod=" + kod_zpracocavaneho_OBJEKTU.ToString());
            // Indexing [0] throws IndexOutOfRangeException when no type-12 node has this kod, so
            // the object must exist in CelaStruktura.
            DataRow rowObj = rowsObj[0];

            int k_predkObjektu = 0;
            // An empty, DBNull or non-numeric k_predch leaves k_predkObjektu at 0, which the query
            // below then looks up as node kod 0.
            int.TryParse(rowObj["k_predch"].ToString(), out k_predkObjektu);
            // Looks up the code and name of the stage record (r_etapy_var) that belongs to the
            // object's predecessor node in r_strom. The result fills the C5 caption.
            System.Data.DataSet dataSetObjekt = this.varianta.ProvedPrikazVracejiciData("select top 1 znacka, nazev from r_etapy_var where kod = (select k_vety from r_strom where k_typ_uzlu=12 AND kod=" + k_predkObjektu + ")");

            // The parent caption is used only when the query returned at least one row with a
            // non-null znacka; otherwise the else branch shows the object itself in both C5 and
            // C6.
            if (dataSetObjekt != null && dataSetObjekt.Tables.Count > 0 && dataSetObjekt.Tables[0].Rows.Count > 0 && dataSetObjekt.Tables[0].Rows[0]["znacka"] != DBNull.Value)
            {
                AsposeBook.Worksheets[iCislo].Cells["C5"].Value = dataSetObjekt.Tables[0].Rows[0]["znacka"].ToString().Trim() + " - " + dataSetObjekt.Tables[0].Rows[0]["nazev"].ToString().Trim();

                AsposeBook.Worksheets[iCislo].Cells["C6"].Value = rowObj["znacka"].ToString().Trim() + " - " + rowObj["nazev"].ToString().Trim();
                if (chBVcSoupisuObj.Checked == true)
                {
                    // Each object gets its own Soupis row at 10 + cisloListu, so sheet number 2
                    // writes to row 12. Callers must give distinct numbers to avoid overwriting
                    // rows.
                    Soupis.Cells["A" + (10 + cisloListu)].Value = rowObj["znacka"].ToString().Trim();
                    Soupis.Cells["B" + (10 + cisloListu)].Value = rowObj["nazev"].ToString().Trim() ;


                    // The "#'sheet'!A1" address is an in-workbook jump to the top of this object's
                    // sheet. The single quotes keep names with spaces valid.
                    Soupis.Hyperlinks.Add("A" + (10 + cisloListu), "A" + (10 + cisloListu), "#'" + wsName.Trim() + "'!A1", null, "Odkaz na stranku objektu [" + wsName + "]");


                    Soupis.Cells["B" + (10 + cisloListu)].SetStyle(styleText1);
                    Soupis.Cells["A" + (10 + cisloListu)].SetStyle(styleText1);
                }
            }
            else
            {
                // Without a parent stage, the object's own "code - name" fills both caption lines.
                AsposeBook.Worksheets[iCislo].Cells["C5"].Value = rowObj["znacka"].ToString().Trim() + " - " + rowObj["nazev"].ToString().Trim();

                AsposeBook.Worksheets[iCislo].Cells["C6"].Value = rowObj["znacka"].ToString().Trim() + " - " + rowObj["nazev"].ToString().Trim();
                if (chBVcSoupisuObj.Checked == true)
                {
                    Soupis.Cells["A" + (10 + cisloListu)].Value = rowObj["znacka"].ToString().Trim();
                    Soupis.Cells["B" + (10 + cisloListu)].Value =rowObj["nazev"].ToString().Trim() ;

                    Soupis.Hyperlinks.Add("A" + (10 + cisloListu), "A" + (10 + cisloListu), "#'" + wsName.Trim() + "'!A1", null, "Odkaz na stranku objektu [" + wsName + "]");

                    Soupis.Cells["A" + (10 + cisloListu)].SetStyle(styleText1);
                    Soupis.Cells["B" + (10 + cisloListu)].SetStyle(styleText1);
                }
            }

            // The caption cells C4 to C6 are styled together after both branches have filled them.
            AsposeBook.Worksheets[iCislo].Cells.CreateRange("C4", "C6").ApplyStyle(styleHlavickaTucne, FgVsechno);



            // Rows 7 to 9 are the column header. Rows 7 and 8 hold two-line captions, and row 9
            // numbers the columns 1 to 8.
            AsposeBook.Worksheets[iCislo].Cells["A7"].Value = StringResource.GetString("strPOrad");
            AsposeBook.Worksheets[iCislo].Cells["A8"].Value = StringResource.GetString("strCPol");
            AsposeBook.Worksheets[iCislo].Cells["A9"].Value = "1";


            AsposeBook.Worksheets[iCislo].Cells["B7"].Value = StringResource.GetString("strKod");
            AsposeBook.Worksheets[iCislo].Cells["B8"].Value = StringResource.GetString("strPolozky");
            AsposeBook.Worksheets[iCislo].Cells["B9"].Value = "2";

            AsposeBook.Worksheets[iCislo].Cells["C7"].Value = "Varianta";
            AsposeBook.Worksheets[iCislo].Cells["C8"].Value = StringResource.GetString("strPolozky");
            AsposeBook.Worksheets[iCislo].Cells["C9"].Value = "3";


            AsposeBook.Worksheets[iCislo].Cells["D7"].Value = StringResource.GetString("strItemName");
            AsposeBook.Worksheets[iCislo].Cells["D9"].Value = "4";


            AsposeBook.Worksheets[iCislo].Cells["E7"].Value = StringResource.GetString("strJednotka");
            AsposeBook.Worksheets[iCislo].Cells["E9"].Value = "5";


            AsposeBook.Worksheets[iCislo].Cells["F7"].Value = StringResource.GetString("strPocet");
            AsposeBook.Worksheets[iCislo].Cells["F8"].Value = StringResource.GetString("strjednotekjednotek");
            AsposeBook.Worksheets[iCislo].Cells["F9"].Value = "6";
            // Merge takes zero-based row 6 and column 6, spanning 1 row and 2 columns, which
            // yields G7:H7. The price caption in G7 therefore spans both the unit price and total
            // columns.
            AsposeBook.Worksheets[iCislo].Cells.Merge(6, 6, 1, 2);

            AsposeBook.Worksheets[iCislo].Cells["G7"].Value = StringResource.GetString("strCenaVelka");
            AsposeBook.Worksheets[iCislo].Cells["G8"].Value = StringResource.GetString("strJednotkova");
            AsposeBook.Worksheets[iCislo].Cells["H8"].Value = StringResource.GetString("strCelkemMale");

            AsposeBook.Worksheets[iCislo].Cells["G9"].Value = "7";
            AsposeBook.Worksheets[iCislo].Cells["H9"].Value = "8";
            // Columns O (VAT rate) and P (VAT amount) are only needed when summary formulas link
            // to the Soupis sheet. They are hidden at the end regardless.
            if (chBVcSoupisuObj.Checked == true)
            {
                AsposeBook.Worksheets[iCislo].Cells["O8"].Value = "Sazba";
                AsposeBook.Worksheets[iCislo].Cells["O9"].Value = "DPH";
                AsposeBook.Worksheets[iCislo].Cells["P8"].Value = "DPH";
            }

            // Styles the whole header block A7:H9 at once, after every caption has been written.
            AsposeBook.Worksheets[iCislo].Cells.CreateRange("A7", "H9").ApplyStyle(styleTextCentr, FgVsechno);




            int kod_virt_obj = Convert.ToInt32(rowObj["k_kod"]);


            // This view takes every type-14 node in CelaStruktura, sorted by code, without any
            // filter on the processed object's code. DataViewRowState.OriginalRows shows the
            // original versions of rows, so rows added since the last AcceptChanges are not
            // listed.
            DataView dvVProgrammBKSkupin = new DataView(dataSet.Tables["CelaStruktura"],
            "k_typ_uzlu = 14",
           "znacka ASC",
           DataViewRowState.OriginalRows);

            // The body starts at row 10, directly under the column-number row 9. Every body
            // address is radek_pocatecni + radekOffset, and radekOffset only grows.
            int radek_pocatecni = 10;

            string strCelkemVicePraceRadekSouctu = string.Empty;
            string strCelkemVicePraceRadek = string.Empty;

            string strCelkemMenePraceRadekSouctu = string.Empty;
            string strCelkemMenePraceRadekSouctuDPH = string.Empty;
            string strSouhrnCenZaVariantu = string.Empty;


            string formulaMenePraceRadek2 = string.Empty;
            string strCelkemVicePraceRadekSouctuDPH = string.Empty;

            string formulaMenePraceRadek2DPH = string.Empty;
            string formulaMenePraceRadekDPH = string.Empty;

            string formulaOperacePraceObjektu = string.Empty;

            // The total formulas start with "=" only when at least one group exists. Otherwise
            // they stay empty strings and are written as such into the total row.
            if (dvVProgrammBKSkupin.Count > 0)
            {
                formulaOperacePraceObjektu = "=";

                formulaMenePraceRadekDPH = "=";

            }



            // Each group produces a header row, one row per item followed by its sub-items, a
            // subtotal row, and one empty separator row.
            foreach (DataRowView drvPV in dvVProgrammBKSkupin)
            {
                //zpracovani skupin

                AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = drvPV["nazev"];
                AsposeBook.Worksheets[iCislo].Cells["B" + (radek_pocatecni + radekOffset)].Value = drvPV["znacka"].ToString().Trim();

                // Reads the cell's current style, turns on text wrapping and writes it back, so a
                // long group code wraps inside column B.
                Aspose.Cells.Style tmpsOr = AsposeBook.Worksheets[iCislo].Cells["B" + (radek_pocatecni + radekOffset)].GetStyle();
                tmpsOr.IsTextWrapped = true;
                AsposeBook.Worksheets[iCislo].Cells["B" + (radek_pocatecni + radekOffset)].SetStyle(tmpsOr, FgVsechno);


                // A group's items are the Polozky rows whose k_predch equals the group's k_kod.
                // They use the same sort and original-row rule as the group view.
                DataView dvPolozky = new DataView(dataSet.Tables["Polozky"],
                   "k_predch = " + drvPV["k_kod"],
                  sort,
                  DataViewRowState.OriginalRows);
                dvPolozky.Sort = sort;

                AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                    ApplyStyle(styleTextTucne, FgVsechno);

                // Moves past the group header, so the next row is the first item row.
                radekOffset++;

                // Remembers the first item row so that the subtotal SUM can start there.
                int prvniPolozkaObjektuRadek = radek_pocatecni + radekOffset;

                foreach (DataRowView drvPVR in dvPolozky)
                {
                    // The item name passes through RozdelNazev. Its optional description is then
                    // added on a new line within the same cell.
                    string xPopis = RozdelNazev(drvPVR["nazev"]).ToString();
                    string popis = drvPVR["popis"].ToString();

                    AsposeBook.Worksheets[iCislo].Cells["A" + (radek_pocatecni + radekOffset)].Value = drvPVR["por_cislo"];

                    AsposeBook.Worksheets[iCislo].Cells["B" + (radek_pocatecni + radekOffset)].Value = drvPVR["znacka"].ToString().Trim();

                    AsposeBook.Worksheets[iCislo].Cells["C" + (radek_pocatecni + radekOffset)].Value = drvPVR["varianta"].ToString().Trim();

                    if (popis.Trim() != "")
                        AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = (String)xPopis + "\n" + popis;
                    else AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = (String)xPopis;



                    AsposeBook.Worksheets[iCislo].Cells["E" + (radek_pocatecni + radekOffset)].Value = drvPVR["MJ"];

                    AsposeBook.Worksheets[iCislo].Cells["F" + (radek_pocatecni + radekOffset)].Value = drvPVR["mnozstvi_puv"];


                    // With checkBox1 checked, G stays empty. Excel treats an empty cell as 0 in
                    // arithmetic, so the H formula then yields 0 for the row.
                    if (!checkBox1.Checked)
                    {
                        if (this.checkBoxVMene.Checked == true)
                        {
                            AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].Value = drvPVR["cena_mena"];

                        }
                        else
                        {
                            AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].Value = drvPVR["cena"];
                        }
                    }

                    // H is quantity times unit price, rounded to the order's price-decimal
                    // setting. For example, row 11 with 2 decimals gives =ROUND((F11*G11),2), and
                    // F 3.5 with G 120.456 gives 421.60.
                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Formula = "=ROUND((F" + Convert.ToString(radek_pocatecni + radekOffset) + "*G" + Convert.ToString(radek_pocatecni + radekOffset) + "),"+iPocetDesetinCenKrit+")";

                    if (chBVcSoupisuObj.Checked == true)
                    {

                        // A typ_sazby of 0 points the rate cell to H6 on the Soupis sheet, 1
                        // points to H7, and any other value to H8. The rate is thus read from the
                        // summary sheet when the workbook calculates.
                        if (modulAspe.GlobalObj.VratJakoIntIDBnull(drvPVR["typ_sazby"]) == 0)
                        {
                            AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H6";

                        }
                        else if (modulAspe.GlobalObj.VratJakoIntIDBnull(drvPVR["typ_sazby"]) == 1)
                        {
                            AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H7";
                        }
                        else
                        {
                            AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H8";
                        }

                        // P is the VAT amount: rate percent of H, rounded like H. For example, O
                        // 21 and H 1000 give 210.
                        AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Formula = "=Round(O" + Convert.ToString(radek_pocatecni + radekOffset) + "/100*H" + Convert.ToString(radek_pocatecni + radekOffset) + ","+iPocetDesetinCenKrit+")";
                    }

                    // The row-wide style is applied first, and F, G and H then receive their own
                    // number styles. The later SetStyle calls therefore win on those three cells.
                    AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                        ApplyStyle(styleText, FgVsechno);


                    AsposeBook.Worksheets[iCislo].Cells["F" + (radek_pocatecni + radekOffset)].SetStyle(styleMN, FgVsechno);
                    AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].SetStyle(styleJOCOdemknute1, FgVsechno);
                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].SetStyle(styleCelkem, FgVsechno);
                    // Advances past the item row so that its sub-items follow directly beneath it.
                    radekOffset++;

                    // Sub-items are the Polozky rows whose k_predch is this item's k_kod, printed
                    // in italics. Nesting goes only this one level deeper; the children of
                    // sub-items are not read.
                    DataView dvObjektPruchozi1 = new DataView(dataSet.Tables["Polozky"],
                       "k_predch = " + drvPVR["k_kod"],
                      sort,
                      DataViewRowState.OriginalRows);
                    dvObjektPruchozi1.Sort = sort;

                    foreach (DataRowView drvIMG in dvObjektPruchozi1)
                    {
                        AsposeBook.Worksheets[iCislo].Cells["A" + (radek_pocatecni + radekOffset)].Value = drvIMG["por_cislo"];

                        AsposeBook.Worksheets[iCislo].Cells["B" + (radek_pocatecni + radekOffset)].Value = drvIMG["znacka"].ToString().Trim();

                        AsposeBook.Worksheets[iCislo].Cells["C" + (radek_pocatecni + radekOffset)].Value = drvIMG["varianta"].ToString().Trim();

                        if (drvIMG["popis"].ToString().Trim() != String.Empty)
                            AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = RozdelNazev(drvIMG["nazev"]).ToString() + "\n" + drvIMG["popis"].ToString();
                        else AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = RozdelNazev(drvIMG["nazev"]).ToString();


                        AsposeBook.Worksheets[iCislo].Cells["E" + (radek_pocatecni + radekOffset)].Value = drvIMG["MJ"];

                        AsposeBook.Worksheets[iCislo].Cells["F" + (radek_pocatecni + radekOffset)].Value = drvIMG["mnozstvi_puv"];
                        if (!checkBox1.Checked)
                        {
                            if (this.checkBoxVMene.Checked == true)
                            {
                                AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].Value = drvIMG["cena_mena"];
                            }
                            else
                            {
                                AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].Value = drvIMG["cena"];
                            }
                        }


                        // Sub-item rows compute H exactly like item rows, so the group subtotal
                        // range includes them as well.
                        AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Formula = "=ROUND(F" + Convert.ToString(radek_pocatecni + radekOffset) + "*G" + Convert.ToString(radek_pocatecni + radekOffset) + "," + iPocetDesetinCenKrit + ")";

                        AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                            ApplyStyle(styleTextItalic, FgVsechno);

                        AsposeBook.Worksheets[iCislo].Cells["F" + (radek_pocatecni + radekOffset)].SetStyle(styleMN, FgVsechno);
                        AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].SetStyle(styleJOCOdemknute1, FgVsechno);
                        AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].SetStyle(styleCelkem, FgVsechno);


                        if (chBVcSoupisuObj.Checked == true)
                        {

                            // The rate test reads drvPVR, the enclosing item. A sub-item's O cell
                            // therefore follows its parent item's typ_sazby.
                            if (modulAspe.GlobalObj.VratJakoIntIDBnull(drvPVR["typ_sazby"]) == 0)
                            {
                                AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H6";

                            }
                            else if (modulAspe.GlobalObj.VratJakoIntIDBnull(drvPVR["typ_sazby"]) == 1)
                            {
                                AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H7";
                            }
                            else
                            {
                                AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H8";
                            }


                            AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Formula = "=Round(O" + Convert.ToString(radek_pocatecni + radekOffset) + "/100*H" + Convert.ToString(radek_pocatecni + radekOffset) + "," + iPocetDesetinCenKrit + ")";
                        }

                        // Each sub-item takes exactly one row.
                        radekOffset++;
                    }
                }

                // The subtotal row repeats the group's name and code beneath its items.
                AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = drvPV["nazev"];

                AsposeBook.Worksheets[iCislo].Cells["B" + (radek_pocatecni + radekOffset)].Value = drvPV["znacka"].ToString().Trim();


                // The subtotal sums every item and sub-item row of the group. For example, a
                // header at row 10, content in rows 11 to 14 and the subtotal at row 15 give
                // =SUM(H11:H14). A group without items leaves H and P empty here.
                if (dvPolozky.Count > 0)
                {

                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Formula = "=SUM(H" + Convert.ToString(prvniPolozkaObjektuRadek) + ":H" + Convert.ToString(radek_pocatecni + radekOffset - 1) + ")";

                    AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Formula = "=SUM(P" + Convert.ToString(prvniPolozkaObjektuRadek) + ":P" + Convert.ToString(radek_pocatecni + radekOffset - 1) + ")";
                }






                AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                    ApplyStyle(styleTextTucneGrayBack, FgVsechno);
                // Each group's subtotal address is appended to the total formula. Subtotals at
                // rows 15 and 22 give =+H15+H22, and the leading + after = is a harmless unary
                // plus in Excel.
                formulaOperacePraceObjektu = formulaOperacePraceObjektu + "+H" + Convert.ToString(radek_pocatecni + radekOffset);

                // The VAT total collects the P cells of the same subtotal rows in the same order.
                formulaMenePraceRadekDPH = formulaMenePraceRadekDPH + "+P" + Convert.ToString(radek_pocatecni + radekOffset);

                // Two increments leave one empty row before the next group header or before the
                // total row.
                radekOffset++;
                radekOffset++;
            }

            // The total row closes the group part. Its H and P formulas are the sums of the
            // subtotal cells collected above.
            AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = StringResource.GetString("strCelkemDlouhe");
            AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Formula = formulaOperacePraceObjektu;

            AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Formula = formulaMenePraceRadekDPH;

            // The grand-total formula starts as a reference to this total row. The addenda total
            // is appended only when checkBox4 is checked.
            strSouhrnCenZaVariantu = "=H" + Convert.ToString(radek_pocatecni + radekOffset);
            formulaMenePraceRadek2DPH = "=P" + Convert.ToString(radek_pocatecni + radekOffset);




            AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                ApplyStyle(styleTextTucneGrayBack, FgVsechno);

            //vytvareni formulo pro skupiny ostatni
            if (checkBox4.Checked)
            {
                // Two increments leave one empty row between the group total and the heading of
                // the addenda section in column A.
                radekOffset++;
                radekOffset++;

                AsposeBook.Worksheets[iCislo].Cells["A" + (radek_pocatecni + radekOffset)].Value = StringResource.GetString("strOstatniVeVyk");


                radekOffset++;
                AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = StringResource.GetString("strVicePrace");


                AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                    ApplyStyle(styleTextTucne, FgVsechno);

                radekOffset++;

                // Addenda rows with a positive mnozstvi form the extra-work block. Rows whose
                // mnozstvi is exactly 0 fall into neither this block nor the negative block below.
                DataView dvDodatky = new DataView(dataSet.Tables["ZDodatku"],
                    "mnozstvi>0",
                   sort,
                   DataViewRowState.OriginalRows);
                dvDodatky.Sort = sort;
                // The first extra-work row is kept as the start of the SUM range built after the
                // loop.
                int firtsRowInGrid = radek_pocatecni + radekOffset;

                foreach (DataRowView drvDOD in dvDodatky)
                {
                    AsposeBook.Worksheets[iCislo].Cells["A" + (radek_pocatecni + radekOffset)].Value = drvDOD["por_cislo"];

                    AsposeBook.Worksheets[iCislo].Cells["B" + (radek_pocatecni + radekOffset)].Value = drvDOD["znacka"].ToString().Trim();

                    AsposeBook.Worksheets[iCislo].Cells["C" + (radek_pocatecni + radekOffset)].Value = drvDOD["varianta"].ToString().Trim();

                    // Unlike the item rows, addenda rows show only the RozdelNazev result, with no
                    // description line.
                    AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = RozdelNazev(drvDOD["nazev"]);

                    AsposeBook.Worksheets[iCislo].Cells["E" + (radek_pocatecni + radekOffset)].Value = drvDOD["MJ"];
                    AsposeBook.Worksheets[iCislo].Cells["F" + (radek_pocatecni + radekOffset)].Value = drvDOD["mnozstvi"];

                    if (!checkBox1.Checked)
                    {


                        if (this.checkBoxVMene.Checked == true)
                        {
                            AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].Value = drvDOD["cena_mena"];
                        }
                        else
                        {
                            AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].Value = drvDOD["cena"];
                        }
                    }
                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Formula = "=ROUND(F" + Convert.ToString(radek_pocatecni + radekOffset) + "*G" + Convert.ToString(radek_pocatecni + radekOffset) + ","+iPocetDesetinCenKrit+")";
                    // A uroven of 1 gets the plain style and any other level gets italics. A
                    // DBNull uroven makes Convert.ToInt32 throw.
                    if (Convert.ToInt32(drvDOD["uroven"]) == 1)
                    {
                        AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                            ApplyStyle(styleText, FgVsechno);
                    }
                    else
                    {
                        AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                            ApplyStyle(styleTextItalic, FgVsechno);
                    }


                    AsposeBook.Worksheets[iCislo].Cells["F" + (radek_pocatecni + radekOffset)].SetStyle(styleMN, FgVsechno);
                    AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].SetStyle(styleJOCOdemknute1, FgVsechno);
                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].SetStyle(styleCelkem, FgVsechno);

                    if (chBVcSoupisuObj.Checked == true)
                    {
                        if (modulAspe.GlobalObj.VratJakoIntIDBnull(drvDOD["typ_sazby"]) == 0)
                        {
                            AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H6";

                        }
                        else if (modulAspe.GlobalObj.VratJakoIntIDBnull(drvDOD["typ_sazby"]) == 1)
                        {
                            AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H7";
                        }
                        else
                        {
                            AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H8";
                        }

                        AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Formula = "=Round(O" + Convert.ToString(radek_pocatecni + radekOffset) + "/100*H" + Convert.ToString(radek_pocatecni + radekOffset) + "," + iPocetDesetinCenKrit + ")";
                    }

                    radekOffset++;
                }


                // The SUM spans from the first to the last extra-work row. For example, rows 40 to
                // 44 give =SUM(H40:H44).
                if (dvDodatky.Count > 0)
                {
                    strCelkemVicePraceRadekSouctu = "=SUM(H" + Convert.ToString(firtsRowInGrid) + ":H" + Convert.ToString(radek_pocatecni + radekOffset - 1) + ")";
                    strCelkemVicePraceRadekSouctuDPH = "=SUM(P" + Convert.ToString(firtsRowInGrid) + ":P" + Convert.ToString(radek_pocatecni + radekOffset - 1) + ")";

                }

                AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = StringResource.GetString("strVicePraceCelk");

                if (dvDodatky.Count > 0)
                {

                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Formula = strCelkemVicePraceRadekSouctu;
                    AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Formula = strCelkemVicePraceRadekSouctuDPH;
                }
                else
                {
                    // With no extra-work rows, literal zeros are written so that the later "+H"
                    // and "+P" references still point at numeric cells.
                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Value = 0;
                    AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Value = 0;
                }

                // This block's total reference seeds the addenda total. The less-work total is
                // appended to it after the next block.
                strCelkemVicePraceRadek = "=H" + Convert.ToString(radek_pocatecni + radekOffset);
                formulaMenePraceRadek2 = "=P" + Convert.ToString(radek_pocatecni + radekOffset);



                AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                    ApplyStyle(styleTextTucneGrayBack, FgVsechno);

                // The following row carries the less-work heading, and the negative-quantity rows
                // start on the row after it.
                radekOffset++;
                AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = StringResource.GetString("strmenePrace");


                AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                    ApplyStyle(styleTextTucne, FgVsechno);

                radekOffset++;



                // Less-work rows have negative quantities, so their H values are negative. Adding
                // the two block totals nets them: 500 and -200 give 300.
                dvDodatky = new DataView(dataSet.Tables["ZDodatku"],
                    "mnozstvi<0",
                   sort,
                   DataViewRowState.OriginalRows);
                dvDodatky.Sort = sort;
                // The SUM range for less work restarts at the first row after its heading.
                firtsRowInGrid = radek_pocatecni + radekOffset;


                foreach (DataRowView drvDOD in dvDodatky)
                {
                    AsposeBook.Worksheets[iCislo].Cells["A" + (radek_pocatecni + radekOffset)].Value = drvDOD["por_cislo"];

                    AsposeBook.Worksheets[iCislo].Cells["B" + (radek_pocatecni + radekOffset)].Value = drvDOD["znacka"].ToString().Trim();

                    AsposeBook.Worksheets[iCislo].Cells["C" + (radek_pocatecni + radekOffset)].Value = drvDOD["varianta"].ToString().Trim();

                    AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = RozdelNazev(drvDOD["nazev"]);

                    AsposeBook.Worksheets[iCislo].Cells["E" + (radek_pocatecni + radekOffset)].Value = drvDOD["MJ"];
                    AsposeBook.Worksheets[iCislo].Cells["F" + (radek_pocatecni + radekOffset)].Value = drvDOD["mnozstvi"];
                    AsposeBook.Worksheets[iCislo].Cells["F" + (radek_pocatecni + radekOffset)].SetStyle(styleMN, FgVsechno);
                    if (!checkBox1.Checked)
                    {
                        if (this.checkBoxVMene.Checked == true)
                        {
                            AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].Value = drvDOD["cena_mena"];
                        }
                        else
                        {
                            AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].Value = drvDOD["cena"];
                        }
                    }

                    AsposeBook.Worksheets[iCislo].Cells["G" + (radek_pocatecni + radekOffset)].SetStyle(styleJOCOdemknute1, FgVsechno);
                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Formula = "=ROUND(F" + Convert.ToString(radek_pocatecni + radekOffset) + "*G" + Convert.ToString(radek_pocatecni + radekOffset) + ","+iPocetDesetinCenKrit+")";
                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].SetStyle(styleCelkem);


                    if (Convert.ToInt32(drvDOD["uroven"]) == 1)
                    {
                        AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                            ApplyStyle(styleText, FgVsechno);
                    }
                    else
                    {
                        AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                            ApplyStyle(styleTextItalic, FgVsechno);
                    }
                    if (chBVcSoupisuObj.Checked == true)
                    {
                        if (modulAspe.GlobalObj.VratJakoIntIDBnull(drvDOD["typ_sazby"]) == 0)
                        {
                            AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H6";

                        }
                        else if (modulAspe.GlobalObj.VratJakoIntIDBnull(drvDOD["typ_sazby"]) == 1)
                        {
                            AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H7";
                        }
                        else
                        {
                            AsposeBook.Worksheets[iCislo].Cells["O" + (radek_pocatecni + radekOffset)].Formula = "='" + Soupis.Name.ToString().Trim() + "'!H8";
                        }

                        AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Formula = "=Round(O" + Convert.ToString(radek_pocatecni + radekOffset) + "/100*H" + Convert.ToString(radek_pocatecni + radekOffset) + "," + iPocetDesetinCenKrit + ")";
                    }
                    radekOffset++;

                }

                // The less-work SUM is built only when rows exist. With none, literal zeros are
                // written below, as in the extra-work block.
                if (dvDodatky.Count > 0)
                {

                    strCelkemMenePraceRadekSouctu = "=SUM(H" + Convert.ToString(firtsRowInGrid) + ":H" + Convert.ToString(radek_pocatecni + radekOffset - 1) + ")";
                    strCelkemMenePraceRadekSouctuDPH = "=SUM(P" + Convert.ToString(firtsRowInGrid) + ":P" + Convert.ToString(radek_pocatecni + radekOffset - 1) + ")";
                }

                AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = StringResource.GetString("strMenePraceCelke");

                if (dvDodatky.Count > 0)
                {

                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Formula = strCelkemMenePraceRadekSouctu;
                    AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Formula = strCelkemMenePraceRadekSouctuDPH;

                }
                else
                {
                    AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Value = 0;
                    AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Value = 0;
                }

                // Turns the extra-work reference into the addenda total, for example =H45+H52, and
                // likewise for VAT in P.
                strCelkemVicePraceRadek = strCelkemVicePraceRadek + "+H" + Convert.ToString(radek_pocatecni + radekOffset);
                formulaMenePraceRadek2 = formulaMenePraceRadek2 + "+P" + Convert.ToString(radek_pocatecni + radekOffset);

                AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                    ApplyStyle(styleTextTucne, FgVsechno);

                radekOffset++;
                // This row is the addenda total. Its H and P cells use the combined references
                // built above.
                AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = StringResource.GetString("strTotal");

                AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Formula = strCelkemVicePraceRadek;


                AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Formula = formulaMenePraceRadek2;


                // The addenda total joins the grand-total formula. For example, =H38+H53 adds the
                // group total and the addenda total.
                strSouhrnCenZaVariantu = strSouhrnCenZaVariantu + "+H" + Convert.ToString(radek_pocatecni + radekOffset);
                formulaMenePraceRadek2DPH = formulaMenePraceRadek2DPH + "+P" + Convert.ToString(radek_pocatecni + radekOffset);

                AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                    ApplyStyle(styleTextTucneGrayBack, FgVsechno);
            }
            // Two increments leave one empty row before the grand total, in both the checked and
            // unchecked checkBox4 cases.
            radekOffset++;

            radekOffset++;
            AsposeBook.Worksheets[iCislo].Cells["D" + (radek_pocatecni + radekOffset)].Value = StringResource.GetString("strTotal");

            // Without the addenda section, this grand total is only a reference to the group total
            // row.
            AsposeBook.Worksheets[iCislo].Cells["H" + (radek_pocatecni + radekOffset)].Formula = strSouhrnCenZaVariantu;


            AsposeBook.Worksheets[iCislo].Cells["P" + (radek_pocatecni + radekOffset)].Formula = formulaMenePraceRadek2DPH;

            AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + (radek_pocatecni + radekOffset), "H" + (radek_pocatecni + radekOffset)).
                 ApplyStyle(styleTextTucneGreenBack, FgVsechno);

            // The summary row reads this sheet's grand total into C and the VAT into D. For
            // example, cisloListu 2 and a total at row 40 give C12 as ='name'!H40.
            if (chBVcSoupisuObj.Checked == true)
            {
                Soupis.Cells["C" + (10 + cisloListu)].Formula = "='" + wsName.ToString() + "'!H" + Convert.ToString(radek_pocatecni + radekOffset);
                Soupis.Cells["D" + (10 + cisloListu)].Formula = "='" + wsName.ToString() + "'!P" + Convert.ToString(radek_pocatecni + radekOffset);

                Soupis.Cells["D" + (10 + cisloListu)].SetStyle(styleCelkem);
                Soupis.Cells["C" + (10 + cisloListu)].SetStyle(styleCelkem);


                // E adds price and VAT on the summary row. For example, =C12+D12 gives the price
                // including VAT.
                Soupis.Cells["E" + (10 + cisloListu)].Formula = "=C" + (10 + cisloListu)  + "+D" + (10 + cisloListu) ;
                Soupis.Cells["E" + (10 + cisloListu)].SetStyle(styleCelkem);

            }

            // Draws a thin frame around each cell from row 7 to the last written row, over columns
            // A to H.
            for (int y = 7; y <= radek_pocatecni + radekOffset; y++)
            {
                for (int x = 1; x <= 8; x++)
                {
                    // Converts the column number to its letter: 64 + 1 = 65, which is 'A', up to
                    // 64 + 8 = 72, which is 'H'.
                    char vypis = (char)(64 + x);

                    AsposeBook.Worksheets[iCislo].Cells.CreateRange("" + vypis + y, "" + vypis + y).SetOutlineBorders(CellBorderType.Thin, Color.Black);
                }
            }


            // Medium outlines separate the header block A7:H9 (radek_pocatecni - 1 = 9) from the
            // body, which runs from row 10 to the grand-total row.
            AsposeBook.Worksheets[iCislo].Cells.CreateRange("A7", "H" + (radek_pocatecni - 1)).SetOutlineBorders(CellBorderType.Medium, Color.Black);
            AsposeBook.Worksheets[iCislo].Cells.CreateRange("A" + radek_pocatecni, "H" + (radek_pocatecni + radekOffset)).SetOutlineBorders(CellBorderType.Medium, Color.Black);

            string formatMozstvi;
            formatMozstvi = "### ### ##0";
            if (iPocetDesetinCenKrit > 0)
            {
                formatMozstvi = formatMozstvi + ".";

                for (int i = 0; i < iPocetDesetinCenKrit; i++)
                {
                    formatMozstvi = formatMozstvi + "0";
                }
            }

            Aspose.Cells.Style ms = new  Aspose.Cells.Style();
            ms.Custom = formatMozstvi;

            int iSloupec = 0;
            // The widths are set by zero-based column index in order: A 6, B 15, then C to H
            // below.
            AsposeBook.Worksheets[iCislo].Cells.Columns[iSloupec++].Width = 6;
            AsposeBook.Worksheets[iCislo].Cells.Columns[iSloupec++].Width = 15;

            // Adjusts row heights for the body rows, passing column index 4 as both the first and
            // the last column to measure.
            AsposeBook.Worksheets[iCislo].AutoFitRow(radek_pocatecni, radek_pocatecni + radekOffset ,4,4);

            AsposeBook.Worksheets[iCislo].Cells.Columns[iSloupec++].Width = 18;
            AsposeBook.Worksheets[iCislo].Cells.Columns[iSloupec++].Width = 75;
            AsposeBook.Worksheets[iCislo].Cells.Columns[iSloupec++].Width = 9;
            AsposeBook.Worksheets[iCislo].Cells.Columns[iSloupec++].Width = 12;
            AsposeBook.Worksheets[iCislo].Cells.Columns[iSloupec++].Width = 14;
            AsposeBook.Worksheets[iCislo].Cells.Columns[iSloupec++].Width = 14;

            // Hiding O and P keeps their rate and VAT formulas calculating, so the Soupis sheet
            // still reads the VAT through them.
            AsposeBook.Worksheets[iCislo].Cells.Columns[AsposeBook.Worksheets[iCislo].Cells["O1"].Column].IsHidden = true;
            AsposeBook.Worksheets[iCislo].Cells.Columns[AsposeBook.Worksheets[iCislo].Cells["P1"].Column].IsHidden = true;

            // When checkBox5 is checked, the sheet is protected against all changes with the
            // password from textBox2, with surrounding spaces trimmed.
            if (checkBox5.Checked == true)
            {
                AsposeBook.Worksheets[iCislo].Protect(ProtectionType.All, textBox2.Text.Trim(), "");
            }
        }


    }
}
