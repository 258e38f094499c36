/*
 * Exports a budget DataSet to one Excel worksheet through Aspose.Cells. After the user confirms a
 * dialog that supplies the path and format, the method writes a fixed header block in rows 1 to 9.
 * It then writes one block per StavebniDily row with kod above zero: a header row, its Polozky
 * item rows with optional description rows, and a subtotal row built from SUM formulas. A
 * poradaRadku row counter runs through the whole sheet and ties the cell writes, formulas and
 * ranges together. Cell K1 is filled last, once the final row is known. The workbook is then saved
 * in the chosen format and opened.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Xml.Serialization;

using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Aspose.Cells;
using AspeClient.modulAspe;
namespace AspeClient.TiskyExcel
{
    public partial class ExportExcel
    {
        ///<summary>
        /// tisk formulare 5 pro SELDARO
        ///</summary>
        public void SELDARO_Formular5(DataSet ds)
        {
            // Only a dataset built for SeldaroBudgetReport with at least one item is exported. Any
            // other input shows a "no data" message. Parametry is indexed without a null check, so
            // it must exist whenever Polozky has rows.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["Polozky"] != null && ds.Tables["Polozky"].Rows.Count > 0 &&
                ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.SeldaroBudgetReport")
            {
                // cesta is the output path from the dialog. If it stays empty, the sheet is still
                // built, but saving and opening are skipped.
                string cesta = "";
                frmTiskyExcel_ASPOSE frm = new frmTiskyExcel_ASPOSE();
                // Cancelling the dialog ends the method without building anything and without
                // showing a message.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    cesta = frm.Path;
                    // FilterIndex chooses the save format at the end: 1 gives xls, 2 gives xlsx, 3
                    // gives ods, and any other value falls back to xls.
                    int FilterIndex = frm.FilterIndex;
                    Workbook BookExcel = new Workbook();
                    Worksheet SheetExcel = BookExcel.Worksheets[0];
                    // Called before any cell is written, so it runs ahead of every Aspose.Cells
                    // call on this workbook.
                    Nastav_licenci_ASPOSE();
                    // nastavim styly pro buňky pro zakladni listy
                    int pocet_des_mnoz_pr = GlobalObj.VratJakoIntIDBnull(ds.Tables["Zakazka"].Rows[0]["pocet_des_mnoz_pr"]);
                    int pocet_des_celk_oc_pr = GlobalObj.VratJakoIntIDBnull(ds.Tables["Zakazka"].Rows[0]["pocet_des_celk_oc_pr"]);
                    int pocet_des_jedn_oc_pr = GlobalObj.VratJakoIntIDBnull(ds.Tables["Zakazka"].Rows[0]["pocet_des_jedn_oc_pr"]);
                    // Each style is built once here and then applied to many cells. The styles are
                    // not stored in the workbook itself.
                    Style dsNadpisTitulu = new Style() { Font = { Name = "Arial CE", Size = 14, IsBold = true, IsItalic = true }, Pattern = BackgroundType.Solid, VerticalAlignment = TextAlignmentType.Center, HorizontalAlignment = TextAlignmentType.Left };

                    Style dsNadpisTitulu1 = new Style() { Font = { Name = "Arial CE", Size = 12, IsBold = true, Underline = FontUnderlineType.DoubleAccounting }, HorizontalAlignment = TextAlignmentType.Center, VerticalAlignment = TextAlignmentType.Center };
                    dsNadpisTitulu1.Font.Underline = FontUnderlineType.DoubleAccounting;

                    Style dsNadpisTitulu12 = new Style() { Font = { Name = "Arial CE", Size = 10, IsBold = true, IsItalic = true }, HorizontalAlignment = TextAlignmentType.Right, VerticalAlignment = TextAlignmentType.Center };

                    Style dsHlavickaUkaz = new Style() { Font = { Name = "Arial CE", Size = 10, IsBold = true, Color = Color.Blue }, HorizontalAlignment = TextAlignmentType.Center, VerticalAlignment = TextAlignmentType.Center };
                    // SetStyle sets every border at once. The next line switches the diagonal off
                    // so that only the outline stays double.
                    dsHlavickaUkaz.Borders.SetStyle(CellBorderType.Double);
                    dsHlavickaUkaz.Borders.DiagonalStyle = CellBorderType.None;

                    Style dsTucBunkaOkoliRadkuIzq = new Style() { Font = { Name = "Arial CE", Size = 10, IsBold = true }, IsTextWrapped = true, HorizontalAlignment = TextAlignmentType.Center };
                    dsTucBunkaOkoliRadkuIzq.Borders.SetStyle(CellBorderType.Medium);
                    dsTucBunkaOkoliRadkuIzq.Borders.DiagonalStyle = CellBorderType.None;

                    Style dsTucBunkaOkoliRadku = new Style() { Font = { Name = "Arial CE", Size = 10, IsBold = true }, IsTextWrapped = true };
                    dsTucBunkaOkoliRadku.Borders.SetStyle(CellBorderType.Medium);
                    dsTucBunkaOkoliRadku.Borders.DiagonalStyle = CellBorderType.None;

                    Style dsTextBIIupIzq = new Style() { Font = { Name = "Arial CE", Size = 10 }, IsTextWrapped = true, HorizontalAlignment = TextAlignmentType.Left };
                    Style dsTucTextBIIupIzq = new Style() { Font = { Name = "Arial CE", Size = 10, IsBold = true }, IsTextWrapped = true, HorizontalAlignment = TextAlignmentType.Left };

                    // Thin-bordered 8 pt style for item rows whose k_predch is empty, and for the
                    // extra description rows.
                    Style bunkaOkoliRadkuNev = new Style() { Font = { Name = "Arial CE", Size = 8 }, IsTextWrapped = true };
                    bunkaOkoliRadkuNev.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                    bunkaOkoliRadkuNev.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                    bunkaOkoliRadkuNev.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                    bunkaOkoliRadkuNev.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);


                    // Same thin borders as bunkaOkoliRadkuNev but italic. It is used for item rows
                    // that have a k_predch value.
                    Style bunkaOkoliRadkuStavebItalic = new Style();
                    bunkaOkoliRadkuStavebItalic.Font.Name = "Arial CE";
                    bunkaOkoliRadkuStavebItalic.Font.Size = 8;
                    bunkaOkoliRadkuStavebItalic.Font.IsItalic = true;
                    bunkaOkoliRadkuStavebItalic.IsTextWrapped = true;
                    bunkaOkoliRadkuStavebItalic.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                    bunkaOkoliRadkuStavebItalic.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                    bunkaOkoliRadkuStavebItalic.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                    bunkaOkoliRadkuStavebItalic.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

                    // Bold style for section header rows and subtotal rows. Its number format uses
                    // the total-price decimal count.
                    Style bunkaOkoliRadkuSoucet = new Style() { Font = { Name = "Arial CE", Size = 8, IsBold = true }, Custom = nastavDesMista((byte)pocet_des_celk_oc_pr) };
                    bunkaOkoliRadkuSoucet.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                    bunkaOkoliRadkuSoucet.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                    bunkaOkoliRadkuSoucet.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                    bunkaOkoliRadkuSoucet.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

                    // Bordered, centred, wrapping style for the column-header grid A6:P9.
                    Style dsZahlavi = new Style();
                    dsZahlavi.Font.Name = "Arial CE";
                    dsZahlavi.Font.Size = 9;
                    dsZahlavi.IsTextWrapped = true;
                    dsZahlavi.HorizontalAlignment = TextAlignmentType.Center;
                    dsZahlavi.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, Color.Black);
                    dsZahlavi.SetBorder(BorderType.TopBorder, CellBorderType.Thin, Color.Black);
                    dsZahlavi.SetBorder(BorderType.RightBorder, CellBorderType.Thin, Color.Black);
                    dsZahlavi.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, Color.Black);

                    int numeroLista = 0;
                    // poradaRadku holds a 1-based Excel row number. It is used in addresses such
                    // as "A" + poradaRadku and in formula text.
                    int poradaRadku = 0;


                    poradaRadku++;

                    // The first rows of KryciListy, Zakazka and Parametry feed the header block
                    // and the per-row options. Each of these tables must contain at least one row.
                    DataRow roKryci = ds.Tables["KryciListy"].Rows[0];
                    DataRow roZakazka = ds.Tables["Zakazka"].Rows[0];
                    DataRow roParametry = ds.Tables["Parametry"].Rows[0];

                    SheetExcel.Cells["A1"].SetStyle(dsNadpisTitulu);
                    SheetExcel.Cells["A1"].PutValue("FORMULÁŘ 5");
                    SheetExcel.AutoFitRow(1);
                    SheetExcel.Cells["H1"].SetStyle(dsNadpisTitulu12);
                    SheetExcel.Cells["H1"].PutValue("majitel HIM:");
                    SheetExcel.Cells["I1"].PutValue("SŽDC");
                    SheetExcel.Cells["I1"].SetStyle(dsHlavickaUkaz);
                    SheetExcel.Cells["J1"].SetStyle(dsHlavickaUkaz);
                    // Merge takes zero-based row, column, row count and column count. So (0, 8, 1,
                    // 2) joins I1:J1.
                    SheetExcel.Cells.Merge(0, 8, 1, 2);

                    // K1 is only styled here. Its formula is written after the table, because the
                    // range it sums depends on the last row.
                    SheetExcel.Cells["K2"].SetStyle(dsTucBunkaOkoliRadkuIzq);
                    SheetExcel.Cells["K1"].SetStyle(dsTucBunkaOkoliRadku);
                    SheetExcel.Cells["K2"].PutValue("Cena za objekt [Kč]");

                    SheetExcel.Cells["C2"].SetStyle(dsNadpisTitulu1);
                    SheetExcel.Cells["C2"].PutValue("ROZPOČET");
                    SheetExcel.Cells["N2"].SetStyle(dsTucBunkaOkoliRadkuIzq);
                    SheetExcel.Cells["N2"].PutValue("mj dle\nJKSO");
                    SheetExcel.AutoFitRow(2);

                    SheetExcel.Cells["N1"].PutValue(roKryci["mj"].ToString());
                    SheetExcel.Cells["N1"].SetStyle(dsTucBunkaOkoliRadku);
                    SheetExcel.Cells["O2"].SetStyle(dsTucBunkaOkoliRadkuIzq);
                    SheetExcel.Cells["O2"].PutValue("počet mj");

                    SheetExcel.Cells["O1"].PutValue(roKryci["mnozstvi"]);
                    SheetExcel.Cells["O1"].SetStyle(dsTucBunkaOkoliRadku);
                    SheetExcel.Cells["P2"].SetStyle(dsTucBunkaOkoliRadkuIzq);
                    SheetExcel.Cells["P2"].PutValue("objektový ukazatel");

                    SheetExcel.Cells["P1"].SetStyle(dsTucBunkaOkoliRadku);
                    // P1 divides the total in K1 by the quantity in O1. If O1 is zero or empty,
                    // Excel shows a division error in this cell.
                    SheetExcel.Cells["P1"].Formula = "=K1/O1";

                    SheetExcel.Cells["A3"].SetStyle(dsTextBIIupIzq);
                    SheetExcel.Cells["A3"].PutValue("Název stavby :");
                    // (2, 0, 1, 2) joins A3:B3, so each label spans two columns and its value
                    // starts in column C. The same pattern repeats for rows 4 and 5.
                    SheetExcel.Cells.Merge(2, 0, 1, 2);
                    SheetExcel.Cells["C3"].PutValue(roZakazka["nazev"].ToString().Trim());
                    SheetExcel.Cells["C3"].SetStyle(dsTucTextBIIupIzq);

                    SheetExcel.Cells["A4"].SetStyle(dsTextBIIupIzq);
                    SheetExcel.Cells["A4"].PutValue("Název PS,SO :");
                    SheetExcel.Cells.Merge(3, 0, 1, 2);
                    SheetExcel.Cells["C4"].PutValue(roKryci["nazev"].ToString().Trim());
                    SheetExcel.Cells["C4"].SetStyle(dsTucTextBIIupIzq);

                    SheetExcel.Cells["A5"].PutValue("Datum zpracování :");
                    SheetExcel.Cells.Merge(4, 0, 1, 2);
                    SheetExcel.Cells["A5"].SetStyle(dsTextBIIupIzq);
                    SheetExcel.Cells["C5"].PutValue(roParametry["vypracoval_dat"]);
                    SheetExcel.Cells["C5"].SetStyle(dsTucTextBIIupIzq);

                    // The embedded \n breaks display as separate lines because the applied style
                    // wraps text.
                    SheetExcel.Cells["D4"].PutValue("Zatřídění\nobjektu:\n(JKSO,\nJKPOV)");
                    SheetExcel.Cells["D4"].SetStyle(dsTextBIIupIzq);
                    SheetExcel.Cells["E4"].PutValue(roKryci["jkso"].ToString().Trim());
                    SheetExcel.Cells["E4"].SetStyle(dsTucTextBIIupIzq);

                    SheetExcel.Cells["I3"].SetStyle(dsTextBIIupIzq);
                    SheetExcel.Cells["I3"].PutValue("Číslo stavby");
                    SheetExcel.Cells["J3"].PutValue(roZakazka["znacka"].ToString().Trim());
                    SheetExcel.Cells["J3"].SetStyle(dsTucTextBIIupIzq);

                    SheetExcel.Cells["I4"].PutValue("Číslo PS,SO");
                    SheetExcel.Cells["I4"].SetStyle(dsTextBIIupIzq);
                    SheetExcel.Cells["J4"].PutValue(roKryci["znacka"].ToString().Trim());
                    SheetExcel.Cells["J4"].SetStyle(dsTucTextBIIupIzq);

                    SheetExcel.Cells["I5"].PutValue("Datum aktualizace :");
                    SheetExcel.Cells["I5"].SetStyle(dsTextBIIupIzq);
                    SheetExcel.Cells["J5"].PutValue(roParametry["zhotovitel_dat"]);
                    SheetExcel.Cells["J5"].SetStyle(dsTucTextBIIupIzq);

                    // With flag.All set, ApplyStyle copies every attribute of the style. The same
                    // flag is reused for every later ApplyStyle and SetStyle call.
                    Aspose.Cells.Range range = SheetExcel.Cells.CreateRange("A6", "P9");
                    StyleFlag flag = new StyleFlag();
                    flag.All = true;
                    range.ApplyStyle(dsZahlavi, flag);

                    SheetExcel.Cells["A6"].PutValue("Poř.\nčíslo\npol.");
                    // Each Merge(5, c, 3, 1) joins rows 6 to 8 of a single column, so these
                    // headings span the full three-row header.
                    SheetExcel.Cells.Merge(5, 0, 3, 1);
                    SheetExcel.Cells["B6"].PutValue("Číslo\npoložky");
                    SheetExcel.Cells.Merge(5, 1, 3, 1);
                    SheetExcel.Cells["C6"].PutValue("Název položky");
                    SheetExcel.Cells.Merge(5, 2, 3, 1);
                    SheetExcel.Cells["D6"].PutValue("Měrná\njednotka");
                    SheetExcel.Cells.Merge(5, 3, 3, 1);
                    SheetExcel.Cells["E6"].PutValue("Množství");
                    SheetExcel.Cells.Merge(5, 4, 3, 1);
                    SheetExcel.Cells["F6"].PutValue("Jednotková\nhmotnost");
                    SheetExcel.Cells.Merge(5, 5, 3, 1);
                    SheetExcel.Cells["G6"].PutValue("Celková\nhmotnost");
                    SheetExcel.Cells.Merge(5, 6, 3, 1);
                    SheetExcel.Cells["H6"].PutValue("CENA");
                    // H6:K6 spans both price pairs. Row 7 then splits it into H7:I7 and J7:K7, and
                    // row 8 labels the four single columns.
                    SheetExcel.Cells.Merge(5, 7, 1, 4);

                    SheetExcel.Cells["H7"].PutValue("Dodávky");
                    SheetExcel.Cells.Merge(6, 7, 1, 2);
                    SheetExcel.Cells["J7"].PutValue("Montáže");
                    SheetExcel.Cells.Merge(6, 9, 1, 2);
                    SheetExcel.Cells["H8"].PutValue("Jednotková");
                    SheetExcel.Cells["I8"].PutValue("Celkem");
                    SheetExcel.Cells["J8"].PutValue("Jednotková");
                    SheetExcel.Cells["K8"].PutValue("Celkem");

                    SheetExcel.Cells["M6"].PutValue("Typ řádku");
                    SheetExcel.Cells.Merge(5, 11, 3, 1);
                    // The style fetched from the cell is edited and then set back. The rotation
                    // only reaches the cell through that SetStyle call.
                    Style dsT = SheetExcel.Cells["M6"].GetStyle();
                    dsT.RotationAngle = 90;
                    dsT.IsTextWrapped = true;
                    SheetExcel.Cells["M6"].SetStyle(dsT);
                    SheetExcel.Cells.Merge(5, 12, 3, 1);
                    SheetExcel.Cells["N6"].PutValue("Kód datové základny");
                    dsT = SheetExcel.Cells["N6"].GetStyle();
                    dsT.RotationAngle = 90;
                    dsT.IsTextWrapped = true;
                    SheetExcel.Cells["N6"].SetStyle(dsT);
                    SheetExcel.Cells.Merge(5, 13, 3, 1);
                    SheetExcel.Cells["O6"].PutValue("Technická specifikace");
                    SheetExcel.Cells.Merge(5, 14, 3, 1);
                    SheetExcel.Cells["P6"].PutValue("Výkaz výměr");
                    SheetExcel.Cells.Merge(5, 15, 3, 1);

                    // Row 9 numbers the columns. Columns A and L get no number.
                    SheetExcel.Cells["B9"].PutValue("1");
                    SheetExcel.Cells["C9"].PutValue("2");
                    SheetExcel.Cells["D9"].PutValue("3");
                    SheetExcel.Cells["E9"].PutValue("4");
                    SheetExcel.Cells["F9"].PutValue("5");
                    SheetExcel.Cells["G9"].PutValue("6");
                    SheetExcel.Cells["H9"].PutValue("7");
                    SheetExcel.Cells["I9"].PutValue("8");
                    SheetExcel.Cells["J9"].PutValue("9");
                    SheetExcel.Cells["K9"].PutValue("10");
                    SheetExcel.Cells["M9"].PutValue("12");
                    SheetExcel.Cells["N9"].PutValue("13");
                    SheetExcel.Cells["O9"].PutValue("14");
                    SheetExcel.Cells["P9"].PutValue("15");

                    // end styly                   

                    poradaRadku++;
                    // The table body starts at row 10, because every section increments the
                    // counter before writing its header row.
                    poradaRadku = 9;
                    // Sections with kod of zero or below are filtered out, and the rest are
                    // ordered by znacka.
                    DataView oddil = new DataView(ds.Tables["StavebniDily"], "kod>0", "znacka ASC", DataViewRowState.CurrentRows);
                    for (int i = 0; i < oddil.Count; i++)
                    {
                        DataRowView drvOdd = oddil[i];
                        poradaRadku++;

                        int poradaRadku2 = poradaRadku;
                        // The whole A:P span of the header row gets the bold subtotal style.
                        Aspose.Cells.Range rango = SheetExcel.Cells.CreateRange("A" + poradaRadku, "P" + poradaRadku);
                        rango.ApplyStyle(bunkaOkoliRadkuSoucet, flag);

                        SheetExcel.Cells["B" + poradaRadku].PutValue(drvOdd["znacka"].ToString().Trim());
                        SheetExcel.Cells["C" + poradaRadku].PutValue(drvOdd["nazev"].ToString().Trim());
                        SheetExcel.Cells["M" + poradaRadku].PutValue("S");
                        // The filter text is built by appending this section's kod value, and
                        // items are ordered by trideni. A section with no items still gets a
                        // header row and a subtotal row whose SUMs cover only the header row, so
                        // they show 0.
                        DataView vista = new DataView(ds.Tables["Polozky"], "k_stav_dil = " + drvOdd["kod"], "trideni ASC", DataViewRowState.CurrentRows);
                        for (int u = 0; u < vista.Count; u++)
                        {
                            poradaRadku++;
                            rango = SheetExcel.Cells.CreateRange("A" + poradaRadku, "P" + poradaRadku);
                            DataRowView drv = vista[u];
                            // An empty k_predch gives the plain style; any value gives the italic
                            // style.
                            if (drv["k_predch"] == DBNull.Value)
                            {
                                rango.ApplyStyle(bunkaOkoliRadkuNev, flag);
                            }
                            else
                            {
                                rango.ApplyStyle(bunkaOkoliRadkuStavebItalic, flag);
                            }
                            // The custom format groups digits in threes with spaces. For example,
                            // 1234567 displays as "1 234 567".
                            SheetExcel.Cells["A" + poradaRadku].PutValue(drv["por_cislo"]);
                            Style dn = SheetExcel.Cells["A" + poradaRadku].GetStyle();
                            dn.Custom = "### ### ### ###";
                            SheetExcel.Cells["A" + poradaRadku].SetStyle(dn);
                            // The varianta value is appended after a dot only when it is not
                            // blank. For example, znacka "12345" with varianta "2" gives
                            // "12345.2", and a blank varianta gives "12345".
                            SheetExcel.Cells["B" + poradaRadku].PutValue(drv["znacka"].ToString().Trim() + (drv["varianta"].ToString().Trim() != string.Empty ? "." + drv["varianta"].ToString().Trim() : ""));
                            SheetExcel.Cells["C" + poradaRadku].PutValue(drv["nazev"].ToString().Trim());
                            SheetExcel.Cells["D" + poradaRadku].PutValue(drv["mj"].ToString().Trim());

                            // The quantity is rounded by Round5 to pocet_des_mnoz_pr places and
                            // then shown with the same number of decimals.
                            SheetExcel.Cells["E" + poradaRadku].PutValue(AspeShared.Dodatky.Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(drv["mnozstvi"])), pocet_des_mnoz_pr));
                            dn = SheetExcel.Cells["E" + poradaRadku].GetStyle();
                            dn.Custom = nastavDesMista((byte)pocet_des_mnoz_pr);
                            SheetExcel.Cells["E" + poradaRadku].SetStyle(dn, flag);

                            // Unit weight always uses six decimals, independent of the Zakazka
                            // settings.
                            SheetExcel.Cells["F" + poradaRadku].PutValue(AspeShared.Dodatky.Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(drv["jhm1"])), 6));

                            dn = SheetExcel.Cells["F" + poradaRadku].GetStyle();
                            dn.Custom = nastavDesMista(6);
                            SheetExcel.Cells["F" + poradaRadku].SetStyle(dn, flag);

                            // Total weight stays a live Excel formula, E times F rounded to six
                            // places. For example, E = 2.5 and F = 0.4 gives 1.
                            SheetExcel.Cells["G" + poradaRadku].Formula = "= Round(E" + poradaRadku.ToString() + "*F" + poradaRadku.ToString() + ",6)";
                            dn = SheetExcel.Cells["G" + poradaRadku].GetStyle();
                            dn.Custom = nastavDesMista(6);
                            SheetExcel.Cells["G" + poradaRadku].SetStyle(dn, flag);

                            // Prices in H to K are written only when bez_cen is not the exact
                            // lowercase text "true". A DBNull value converts to an empty string
                            // and so counts as not "true".
                            if (roParametry["bez_cen"].ToString() != "true")
                            {
                                // With navazujici set to "true", joc_dod is taken as a unit supply
                                // price and goes into H directly.
                                if (roParametry["navazujici"].ToString() == "true")
                                {
                                    // doda
                                    SheetExcel.Cells["H" + poradaRadku].PutValue(AspeShared.Dodatky.Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(drv["joc_dod"])), pocet_des_jedn_oc_pr));
                                    dn = SheetExcel.Cells["H" + poradaRadku].GetStyle();
                                    dn.Custom = nastavDesMista((byte)pocet_des_jedn_oc_pr);
                                    SheetExcel.Cells["H" + poradaRadku].SetStyle(dn, flag);
                                }
                                else
                                {
                                    // Otherwise joc_dod is taken as the row total, and H becomes
                                    // total divided by quantity. A quantity that rounds to zero
                                    // writes 0 instead, so no division by zero occurs. For
                                    // example, joc_dod 100 and quantity 8 with two unit decimals
                                    // give 12.50.
                                    if (AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(drv["mnozstvi"]), pocet_des_mnoz_pr) == 0)
                                        SheetExcel.Cells["H" + poradaRadku].PutValue(0.0m);
                                    else
                                        SheetExcel.Cells["H" + poradaRadku].PutValue(AspeShared.Dodatky.Znacky.Round5(AspeShared.Dodatky.Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(drv["joc_dod"])), pocet_des_jedn_oc_pr)
                                         / AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(drv["mnozstvi"]), pocet_des_mnoz_pr), pocet_des_jedn_oc_pr));
                                    dn = SheetExcel.Cells["H" + poradaRadku].GetStyle();
                                    dn.Custom = nastavDesMista((byte)pocet_des_jedn_oc_pr);
                                    SheetExcel.Cells["H" + poradaRadku].SetStyle(dn, flag);
                                }
                                if (roParametry["navazujici"].ToString() == "true")
                                {
                                    SheetExcel.Cells["I" + poradaRadku].PutValue(AspeShared.Dodatky.Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(SheetExcel.Cells["H" + poradaRadku].Value) *
                                        GlobalObj.VratJakoDecimalIDBnull(SheetExcel.Cells["E" + poradaRadku].Value)), pocet_des_celk_oc_pr));
                                }
                                else
                                {
                                    // In the other case, joc_dod is already the total and is only
                                    // rounded to the total-price decimals.
                                    SheetExcel.Cells["I" + poradaRadku].PutValue(AspeShared.Dodatky.Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(drv["joc_dod"])), pocet_des_celk_oc_pr));
                                }
                                dn = SheetExcel.Cells["I" + poradaRadku].GetStyle();
                                dn.Custom = nastavDesMista((byte)pocet_des_celk_oc_pr);
                                SheetExcel.Cells["I" + poradaRadku].SetStyle(dn, flag);
                                // mon
                                SheetExcel.Cells["J" + poradaRadku].PutValue(AspeShared.Dodatky.Znacky.Round5((GlobalObj.VratJakoDecimalIDBnull(drv["joc"])), pocet_des_jedn_oc_pr));
                                dn = SheetExcel.Cells["J" + poradaRadku].GetStyle();
                                dn.Custom = nastavDesMista((byte)pocet_des_jedn_oc_pr);
                                SheetExcel.Cells["J" + poradaRadku].SetStyle(dn, flag);

                                // K stays an Excel formula, E times J rounded to the total-price
                                // decimals. This means it recalculates if the quantity or price is
                                // edited in the sheet.
                                SheetExcel.Cells["K" + poradaRadku].Formula = " =round(E" + poradaRadku + "*J" + poradaRadku + "," + pocet_des_celk_oc_pr.ToString() + ")";
                                dn = SheetExcel.Cells["K" + poradaRadku].GetStyle();
                                dn.Custom = nastavDesMista((byte)pocet_des_celk_oc_pr);
                                SheetExcel.Cells["K" + poradaRadku].SetStyle(dn, flag);
                            }

                            // Column M marks item rows with "P", while section header rows carry
                            // "S".
                            SheetExcel.Cells["M" + poradaRadku].PutValue("P");
                            SheetExcel.Cells["N" + poradaRadku].PutValue(drv["dz"].ToString().Trim());
                            // Column O is filled only when the specifikace option is "true" and
                            // the item has non-blank text.
                            if (roParametry["specifikace"].ToString() == "true" && drv["specifikace"].ToString().Trim() != string.Empty)
                            {
                                SheetExcel.Cells["O" + poradaRadku].PutValue(drv["specifikace"].ToString().Trim());
                            }
                            if (roParametry["vykaz"].ToString().Trim() == "true" && drv["vykaz"].ToString().Trim() != string.Empty)
                            {
                                // The true argument makes Aspose.Cells convert the text into a
                                // number or date when it looks like one, instead of storing it as
                                // text.
                                SheetExcel.Cells["P" + poradaRadku].PutValue(drv["vykaz"].ToString().Trim(), true);
                            }

                            // An optional description gets its own row directly under the item.
                            // This shifts every later row down by one.
                            if (roParametry["dopln_popis"].ToString() == "true" && drv["popis"].ToString().Trim() != string.Empty)
                            {
                                rango = SheetExcel.Cells.CreateRange("A" + poradaRadku, "P" + poradaRadku);
                                // The item row's bottom border and the new row's top border are
                                // both removed, so the item and its description read as one
                                // bordered block.
                                rango.SetOutlineBorder(BorderType.BottomBorder, CellBorderType.None, Color.White);
                                poradaRadku++;
                                rango = SheetExcel.Cells.CreateRange("A" + poradaRadku, "P" + poradaRadku);
                                rango.ApplyStyle(bunkaOkoliRadkuNev, flag);
                                rango.SetOutlineBorder(BorderType.TopBorder, CellBorderType.None, Color.White);

                                SheetExcel.Cells["C" + poradaRadku].PutValue(drv["popis"].ToString().Trim());
                                SheetExcel.Cells["B" + poradaRadku].PutValue("Dopln. popis");
                                dn = SheetExcel.Cells["B" + poradaRadku].GetStyle();
                                dn.Font.IsItalic = true;
                                SheetExcel.Cells["B" + poradaRadku].SetStyle(dn);
                                SheetExcel.AutoFitRow(poradaRadku);
                            }
                        }
                        // The subtotal row follows the last item row or description row of the
                        // section.
                        poradaRadku++;
                        SheetExcel.Cells["B" + poradaRadku].PutValue("Celkem za " + drvOdd["znacka"].ToString().Trim());
                        SheetExcel.Cells["C" + poradaRadku].PutValue(drvOdd["nazev"].ToString().Trim());

                        // The SUM range runs from the section header row to the row above the
                        // subtotal. For example, with the header on row 10 and items on rows 11
                        // and 12, the subtotal on row 13 sums G10:G12.
                        SheetExcel.Cells["G" + poradaRadku].Formula = "=SUM (G" + poradaRadku2 + ":G" + (poradaRadku - 1).ToString() + ")";
                        SheetExcel.Cells["I" + poradaRadku].Formula = "=SUM (I" + poradaRadku2 + ":I" + (poradaRadku - 1).ToString() + ")";
                        SheetExcel.Cells["K" + poradaRadku].Formula = "=SUM (K" + poradaRadku2 + ":K" + (poradaRadku - 1).ToString() + ")";

                        rango = SheetExcel.Cells.CreateRange("A" + poradaRadku, "P" + poradaRadku);
                        rango.ApplyStyle(bunkaOkoliRadkuSoucet, flag);
                        // The subtotal style formats numbers with the total-price decimals, so
                        // weight column G is switched back to six decimals.
                        dsT = SheetExcel.Cells["G" + poradaRadku].GetStyle();
                        dsT.Custom = nastavDesMista(6);
                        SheetExcel.Cells["G" + poradaRadku].SetStyle(dsT, flag);
                        // This second increment leaves one empty row after each subtotal. For
                        // example, a subtotal on row 13 leaves row 14 blank, and the next section
                        // header goes on row 15.
                        poradaRadku++;
                    }

                    SheetExcel.Cells["K1"].Formula = "=ROUND((SUM(I11:I" + poradaRadku.ToString() + ")+SUM(K11:K" + poradaRadku.ToString() + "))/2,0)";

                    SheetExcel.AutoFitRows();
                    // Column indexes 0 to 15 map to A to P. Column L, at index 11, stays narrow
                    // because it holds no data.
                    SheetExcel.Cells.SetColumnWidth(0, 4);
                    SheetExcel.Cells.SetColumnWidth(1, 15.57);
                    SheetExcel.Cells.SetColumnWidth(2, 57);
                    SheetExcel.Cells.SetColumnWidth(3, 7.57);
                    SheetExcel.Cells.SetColumnWidth(4, 7);
                    SheetExcel.Cells.SetColumnWidth(5, 8.86);
                    SheetExcel.Cells.SetColumnWidth(6, 8.86);
                    SheetExcel.Cells.SetColumnWidth(7, 9);
                    SheetExcel.Cells.SetColumnWidth(8, 18);
                    SheetExcel.Cells.SetColumnWidth(9, 11);
                    SheetExcel.Cells.SetColumnWidth(10, 18);
                    SheetExcel.Cells.SetColumnWidth(11, 3);
                    SheetExcel.Cells.SetColumnWidth(12, 5);
                    SheetExcel.Cells.SetColumnWidth(13, 8);
                    SheetExcel.Cells.SetColumnWidth(14, 20);
                    SheetExcel.Cells.SetColumnWidth(15, 40);

                    // Row index 7 is zero-based, so this sets the height of row 8, which holds the
                    // price subheadings.
                    SheetExcel.Cells.SetRowHeight(7, 27);

                    // An empty path skips both saving and opening. The built workbook is then
                    // simply dropped.
                    if (cesta != string.Empty)
                    {
                        try
                        {
                            switch (FilterIndex)
                            {
                                case 1:
                                    BookExcel.Save(cesta, new Aspose.Cells.XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                                case 2:
                                    BookExcel.Save(cesta, new Aspose.Cells.XlsSaveOptions(SaveFormat.Excel2007Xlsx));
                                    break;
                                case 3:
                                    BookExcel.Save(cesta, SaveFormat.Ods);
                                    break;
                                default:
                                    BookExcel.Save(cesta, new Aspose.Cells.XlsSaveOptions(SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            // Any exception from Save ends up here. The method returns after the
                            // message, and the workbook is discarded.
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return;
                        }
                        // Opening is tried only after a successful save.
                        try
                        {
                            // The saved file path is passed to Process.Start. If that throws, only
                            // a message is shown and nothing is rethrown.
                            Process.Start(cesta);
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                // This message appears when the DataSet is null, has no Polozky rows, or does not
                // come from SeldaroBudgetReport.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
        }



    }
}
