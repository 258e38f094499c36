/*
 * Handles the export button. It checks that a target path was entered, collects the selected
 * object codes, then branches on comboBox1.SelectedIndex. Index 0 writes CSV, XLS or Excel-interop
 * output from one ExportDoExcelu DataSet. Indexes 1 and 2 build Aspose.Cells workbooks, either one
 * workbook with a sheet per object plus an optional "rekapitulace" summary, or one file per
 * object. Indexes 3 to 6 start a background operation behind a modal progress window. Form fields
 * such as kodyObjektu, AsposeBook, Soupis, error and chyba carry state between this handler and
 * its helpers; exceptions reaching the outer catch are reported with the path, otherwise a success
 * message follows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Aspose.Cells;
using AspeServer.Interface;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.Rozpocet.in_ex
{
    public partial class frmExpExcel : AspeClient.Tools.AspeBaseForm
    {
        #region ! SpolUdalosti !

        #region - button1... Tlacitko pro akci exportu v závislosti na dalším nastavení na obrazovce-

        /// <summary>
        /// Indexes 0 to 2 run the whole export on the UI thread. For 3 to 6 this method does not
        /// return until the modal progress dialog closes, so the form stays busy until the chosen
        /// export ends.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // The wait cursor is reset on every exit: each early return sets Cursors.Default
            // itself, the outer catch does too, and the last line covers the normal path.
            this.Cursor = Cursors.WaitCursor;
            // chyba is cleared for this run. Only the background cases 3 to 6 set it, and it
            // decides at the end whether the success message appears.
            chyba = false;
            // An empty path stops the export before anything is built. Index 6 expects a directory
            // and every other index a file, so the message key differs.
            if (ucAutoLookUpTextBox2.likeTextBox.Text == "")
            {
                if (comboBox1.SelectedIndex != 6)
                {
                    MessageBox.Show(StringResource.GetString("strMustFillPathOfFile"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strMustFillPathOfDirectory"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                this.Cursor = Cursors.Default;
                return;
            }
            // Runs before kodyObjektu is checked. The code below reads kodyObjektu and
            // jmenoObjektu as parallel lists, taking each name at the index of its code.
            VytvorArrayListObjektuStromu();
            // With no objects selected there is nothing to export, so the handler stops with
            // strBezObjektu and restores the cursor.
            if (kodyObjektu.Count == 0)
            {
                MessageBox.Show(StringResource.GetString("strBezObjektu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Cursor = Cursors.Default;
                return;
            }
            // Declared outside the try so the DataSet left by cases 0 to 2 can be cleared and
            // disposed after the switch; cases 3 to 6 never assign it and leave it null.
            DataSet ds = null;
            try
            {
                // Index 0 exports one DataSet for all selected objects. 1 and 2 build Aspose.Cells
                // workbooks object by object. 3 to 6 run background operations. An index outside 0
                // to 6 matches no case and still reaches the success message.
                switch (comboBox1.SelectedIndex)
                {
                    case 0:
                        // cbTyp picks the output. 1 (CSV) and 2 (XLS) pass true as the sixth
                        // ExportDoExcelu argument, while 3 and 0 pass false and both write through
                        // Excel interop as xlExcel7. Any other value exports nothing and leaves ds
                        // null.
                        switch (cbTyp.SelectedIndex)
                        {
                            case 1:
                                ds = varianta.ExportDoExcelu(kodyObjektu, checkBox1.Checked, checkBox2.Checked, checkBox3.Checked, chbParametryObjektu.Checked, true, checkBox4.Checked);
                                exportCsv(ucAutoLookUpTextBox2.likeTextBox.Text, ds);
                                break;
                            case 2:
                                ds = varianta.ExportDoExcelu(kodyObjektu, checkBox1.Checked, checkBox2.Checked, checkBox3.Checked, chbParametryObjektu.Checked, true, checkBox4.Checked);
                                exportXls(ucAutoLookUpTextBox2.likeTextBox.Text, ds);
                                break;
                            case 3:
                                ds = varianta.ExportDoExcelu(kodyObjektu, checkBox1.Checked, checkBox2.Checked, checkBox3.Checked, chbParametryObjektu.Checked, false, checkBox4.Checked);
                                // Only the first table's row count is checked. 16384 rows pass,
                                // while 16385 show strMocDat formatted with the count and return
                                // before anything is written.
                                if (ds.Tables[0].Rows.Count > 16384)
                                {
                                    MessageBox.Show(string.Format(StringResource.GetString("strMocDat"), ds.Tables[0].Rows.Count), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.Cursor = Cursors.Default;
                                    return;
                                }
                                try
                                {
                                    // Writes the DataSet to the entered path through Excel interop
                                    // in xlExcel7 format.
                                    ExportToExcel(ds, ucAutoLookUpTextBox2.likeTextBox.Text, Excel.XlFileFormat.xlExcel7);
                                }
                                catch (Exception exception)
                                {
                                    // The interop error is shown with its stack trace and then
                                    // rethrown. The outer catch reports it a second time with the
                                    // target path and ends the handler.
                                    MessageBox.Show(exception.Message + "\r\n" + exception.StackTrace);
                                    throw;
                                }
                                break;
                            // Identical to case 3: same ExportDoExcelu flags, same row cap, same
                            // interop format.
                            case 0:
                                ds = varianta.ExportDoExcelu(kodyObjektu, checkBox1.Checked, checkBox2.Checked, checkBox3.Checked, chbParametryObjektu.Checked, false, checkBox4.Checked);
                                if (ds.Tables[0].Rows.Count > 16384)
                                {
                                    MessageBox.Show(string.Format(StringResource.GetString("strMocDat"), ds.Tables[0].Rows.Count), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.Cursor = Cursors.Default;
                                    return;
                                }
                                try
                                {
                                    ExportToExcel(ds, ucAutoLookUpTextBox2.likeTextBox.Text, Excel.XlFileFormat.xlExcel7);
                                }
                                catch (Exception exception)
                                {
                                    MessageBox.Show(exception.Message + "\r\n" + exception.StackTrace);
                                    throw;
                                }
                                break;
                        }
                        break;
                    case 1:
                        {
                            // Case 1: the Aspose license is applied before the first Workbook is
                            // created.
                            Nastav_licenci_ASPOSE();
                            string strPath = ucAutoLookUpTextBox2.likeTextBox.Text;
                            // Construction mark and name come from the parent cast to IZakazka; if
                            // the parent does not implement it, the cast throws into the outer
                            // catch. Both are stored in form fields before styles and sheets are
                            // built.
                            znacka_stavby = ((IZakazka)varianta.Parent).Znacka;
                            nazev_stavby = ((IZakazka)varianta.Parent).VratVlastnost("nazev").ToString();
                            // Both style sets are created here, before any SetStyle or ApplyStyle
                            // call below uses them; case 2 calls only DefiniceStylu.
                            DefiniceStylu();
                            DefiniceStyluGARROLIX();
                            // A new Aspose Workbook starts with one worksheet at index 0. It
                            // becomes the summary sheet when chBVcSoupisuObj is checked and is
                            // otherwise removed after the objects are exported.
                            AsposeBook = new Workbook();
                            // k is the running object number, starting at 1 in this branch. It is
                            // shown in the progress label and passed to
                            // ExportToAsposeBookGARROLIX.
                            int k = 1;
                            // Decimal places for quantities and total prices are read from the
                            // contract properties. Convert.ToInt32 throws on a non-numeric value,
                            // which lands in the outer catch.
                            ZaokrouhliMnozstvi = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_mnoz_pr"));
                            ZaokrouhliOCCelkovu = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_celk_oc_pr"));
                            // The summary sheet is laid out only on request. Soupis is assigned
                            // only here, so the later Protect call is guarded by the same
                            // checkbox.
                            if (chBVcSoupisuObj.Checked)
                            {
                                Soupis = AsposeBook.Worksheets[0];
                                Soupis.Name = "rekapitulace";
                                Soupis.PageSetup.PaperSize = PaperSizeType.PaperA4;
                                // Both orientations print on A4; portrait uses zoom 55 and
                                // landscape zoom 85.
                                if (rBSvisle.Checked)
                                {
                                    Soupis.PageSetup.Orientation = PageOrientationType.Portrait;
                                    Soupis.PageSetup.Zoom = 55;
                                }
                                else
                                {
                                    Soupis.PageSetup.Orientation = PageOrientationType.Landscape;
                                    Soupis.PageSetup.Zoom = 85;
                                }
                                // Protection permissions are set now so they apply when
                                // Soupis.Protect runs after all object sheets exist.
                                Soupis.Protection.AllowSelectingLockedCell = true;
                                Soupis.Protection.AllowSelectingUnlockedCell = true;
                                Soupis.Protection.AllowSelectingUnlockedCell = true;
                                Soupis.Protection.AllowFormattingColumn = true;
                                Soupis.Cells["B3"].Value = "Soupis objektů s DPH";
                                Soupis.Cells["B3"].SetStyle(styleHlavickaTucneCentr1);
                                // B5 and B6 label the construction and the variant with the node
                                // descriptions returned by VratPopisUzlu.
                                Soupis.Cells["B5"].Value = "Stavba:" + ((IZakazka)varianta.Parent).VratPopisUzlu();
                                Soupis.Cells["B5"].SetStyle(styleHlavickaTucne1Seda);
                                var sazby = varianta.VratSazbyZeZakazky();
                                Soupis.Cells["B6"].Value = "Varianta:" + ((IRstrom)varianta).VratPopisUzlu();
                                Soupis.Cells["B7"].Value = "Odbytová cena:";
                                Soupis.Cells["B7"].SetStyle(styleHlavickaTucne1Doprava);
                                // The sums assume one row per object starting at row 11. With 3
                                // objects, C7 gets "= SUM( C11:C13)" and C8 sums E11:E13.
                                Soupis.Cells["C7"].Formula = "= SUM( C11:C" + (10 + kodyObjektu.Count) + ")";
                                Soupis.Cells["C7"].SetStyle(styleHlavickaTucne1Seda);
                                Soupis.Cells["B8"].Value = "OC+DPH:";
                                Soupis.Cells["B8"].SetStyle(styleHlavickaTucne1Doprava);
                                Soupis.Cells["C8"].Formula = "= SUM( E11:E" + (10 + kodyObjektu.Count) + ")";
                                Soupis.Cells["C8"].SetStyle(styleHlavickaTucne1Seda);
                                // G6 to H8 list three rates from VratSazbyZeZakazky, which must
                                // return at least three entries, indexed 0 to 2.
                                Soupis.Cells["G6"].Value = "Sazba 1";
                                Soupis.Cells["G7"].Value = "Sazba 2";
                                Soupis.Cells["G8"].Value = "Sazba 3";
                                Soupis.Cells["H6"].Value = sazby[0];
                                Soupis.Cells["H7"].Value = sazby[1];
                                Soupis.Cells["H8"].Value = sazby[2];
                                Soupis.Cells["A10"].Value = "Objekt";
                                Soupis.Cells["B10"].Value = "Popis";
                                Soupis.Cells["C10"].Value = "OC";
                                Soupis.Cells["D10"].Value = "DPH";
                                Soupis.Cells["E10"].Value = "OC+DPH";
                                // The headers A10:E10 get one style, with FgVsechno selecting
                                // which style properties ApplyStyle copies.
                                Soupis.Cells.CreateRange("A10", "E10").ApplyStyle(styleTextCentr1, FgVsechno);
                                // Freezes the ten header rows so they stay visible while scrolling
                                // through the object rows from row 11.
                                Soupis.FreezePanes("F11", 10, 0);
                                // Widths for columns A to E: object, description and the three
                                // price columns.
                                Soupis.Cells.Columns[0].Width = 20;
                                Soupis.Cells.Columns[1].Width = 60;
                                Soupis.Cells.Columns[2].Width = 24;
                                Soupis.Cells.Columns[3].Width = 24;
                                Soupis.Cells.Columns[4].Width = 24;
                                // Printing of the summary is scaled to one page wide.
                                Soupis.PageSetup.FitToPagesWide = 1;
                            }
                            //Export vsech objektu
                            if (checkBox6.Checked)
                            {
                                // listNazvuListu collects every sheet name already used in this
                                // workbook, so repeated object names still get distinct sheets.
                                System.Collections.ArrayList listNazvuListu = new System.Collections.ArrayList();
                                foreach (int kod in kodyObjektu)
                                {
                                    // The label shows the strExpObj text, the total and the
                                    // running number; the second of five objects ends in "5/2".
                                    // DoEvents below lets it repaint inside this loop.
                                    label5.Text = StringResource.GetString("strExpObj") + ((int)kodyObjektu.Count) + "/" + ((int)k);
                                    Invalidate();
                                    System.Windows.Forms.Application.DoEvents();
                                    // Each export call receives a list holding only the current
                                    // code, so every object gets its own DataSet and sheet.
                                    System.Collections.ArrayList vybObjekt = new System.Collections.ArrayList();
                                    vybObjekt.Add(kod);
                                    // IndexOf returns the first position of the code, and the name
                                    // is taken from the same slot of jmenoObjektu.
                                    string nazev = jmenoObjektu[kodyObjektu.IndexOf(kod)].ToString();
                                    // A blank name becomes "List 1" and then passes through
                                    // KontrolaNazvuListu before it is used as a sheet name.
                                    if (nazev.Trim() == "") nazev = "List 1";
                                    nazev = KontrolaNazvuListu(nazev);
                                    bool Preskocit = true;
                                    int poc = 1;
                                    string nazevSPocItem = nazev;
                                    //Je nutne zkontrolovat, zda uz se stejnym jmenem nenahrali objekt, pokud ano, zmenit jej na jmeno.(poc)
                                    while (Preskocit)
                                    {
                                        // With "SO 01" three times, the second becomes "SO 01.1".
                                        // The third tries "SO 01.1", then "SO 01.2". The suffix is
                                        // added after KontrolaNazvuListu, so the final name is not
                                        // checked by it again.
                                        if (listNazvuListu.Contains(nazev))
                                        {
                                            nazev = nazevSPocItem + "." + poc;
                                            poc++;
                                        }
                                        else
                                        {
                                            listNazvuListu.Add(nazev);
                                            Preskocit = false;
                                        }
                                    }
                                    // Fetches the data for the single object; checkBox1 and
                                    // checkBox2 are passed through as its two options.
                                    ds = varianta.ExportDoExceluGARROLIX(vybObjekt, checkBox1.Checked, checkBox2.Checked);
                                    // Writes the object into AsposeBook under its unique sheet
                                    // name, with k as its running number.
                                    ExportToAsposeBookGARROLIX(ds, nazev, k, kod);
                                    k++;
                                }
                                //Smaze prvni list, pokud se nema pridat soupis
                                if (!chBVcSoupisuObj.Checked)
                                    AsposeBook.Worksheets.RemoveAt(0);
                                // Soupis is protected with the trimmed textBox2 text as password
                                // only when both checkBox5 and the summary are on. This runs after
                                // every object sheet has been added.
                                if (checkBox5.Checked && chBVcSoupisuObj.Checked)
                                {
                                    Soupis.Protect(ProtectionType.All, textBox2.Text.Trim(), "");
                                }
                                //Ulozeni do souboru
                                if (strPath != string.Empty)
                                {
                                    // cbTyp 0 saves as Xlsx and 1 as CSV. Any other value saves
                                    // nothing, but the path is still opened below.
                                    try
                                    {
                                        switch (cbTyp.SelectedIndex)
                                        {
                                            case 0:
                                                AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.Xlsx));
                                                break;
                                            case 1:
                                                AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.CSV));
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                        // A failed save is reported and swallowed. The handler
                                        // still tries to open the path and later shows the success
                                        // message.
                                        MessageBox.Show(StringResource.GetString("strUlozeniChyba"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    try
                                    {
                                        // Opens the file with the application the shell associates
                                        // with it; a failure is only reported.
                                        System.Diagnostics.Process.Start(strPath);
                                    }
                                    catch
                                    {
                                        MessageBox.Show(StringResource.GetString("strOtevreniExcelChyba"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                //Exporty jednotlivych sesitu pro objekty
                            }
                            else
                            {
                                // This branch writes one workbook and one file per object. k
                                // restarts at 0 so the first file skips the existence check below.
                                k = 0;
                                foreach (int kod in kodyObjektu)
                                {
                                    // AsposeBook is replaced for every object, so each file holds
                                    // only that object's sheet plus the default first sheet
                                    // handled below.
                                    AsposeBook = new Workbook();
                                    // Here k starts at 0, so the label ends in "5/0" for the first
                                    // of five objects.
                                    label5.Text = StringResource.GetString("strExpObj") + ((int)kodyObjektu.Count) + "/" + ((int)k);
                                    Invalidate();
                                    System.Collections.ArrayList vybObjekt = new System.Collections.ArrayList();
                                    vybObjekt.Add(kod);
                                    string nazev = jmenoObjektu[kodyObjektu.IndexOf(kod)].ToString();
                                    if (nazev.Trim() == "") nazev = "List 1";
                                    // nazev goes through KontrolaNazvu for the file name. nazev2,
                                    // taken from the same slot, goes through KontrolaNazvuListu
                                    // for the sheet name.
                                    nazev = KontrolaNazvu(nazev);
                                    string nazev2 = jmenoObjektu[kodyObjektu.IndexOf(kod)].ToString();
                                    if (nazev2.Trim() == "") nazev2 = "List 1";
                                    nazev2 = KontrolaNazvuListu(nazev2);
                                    // The entered path is split at dots and rebuilt with the
                                    // object name before the last part. "C:\exp\rozp.v2.xlsx" with
                                    // object "SO01" gives "C:\exp\rozp.v2_SO01.xlsx".
                                    string[] soub = ucAutoLookUpTextBox2.likeTextBox.Text.Split('.');
                                    if (k > -1)
                                    {
                                        strPath = soub[0];
                                        for (int i = 1; i < soub.Length - 1; i++)
                                        {
                                            strPath += "." + soub[i];
                                        }
                                        strPath += "_" + nazev + "." + soub[soub.Length - 1];
                                    }
                                    ds = varianta.ExportDoExceluGARROLIX(vybObjekt, checkBox1.Checked, checkBox2.Checked);
                                    bool soubSPrip = true;
                                    //Kontrola, zda soubor exituje
                                    if (k > 0)
                                    {
                                        // From the second object on, an existing file gets "_"
                                        // added before its extension until a free name is found,
                                        // and the sheet name gets the same number of "_". If
                                        // "rozp_SO01.xlsx" exists, the file becomes
                                        // "rozp_SO01_.xlsx".
                                        while (soubSPrip)
                                        {
                                            System.IO.FileInfo f = new System.IO.FileInfo(strPath);
                                            if (f.Exists)
                                            {
                                                string exten = f.Extension;
                                                string soubr = f.FullName;
                                                string soubrAltered = soubr.Remove(soubr.Length - exten.Length, exten.Length);
                                                soubrAltered = soubrAltered + "_";
                                                nazev2 += "_";
                                                strPath = soubrAltered + f.Extension;
                                            }
                                            else
                                            {
                                                soubSPrip = false;
                                            }
                                        }
                                    }
                                    try
                                    {
                                        // The object is written as sheet number 1 of the fresh
                                        // workbook.
                                        ExportToAsposeBookGARROLIX(ds, nazev2, 1, kod);
                                    }
                                    catch
                                    {
                                        // A failure writing one object stops the whole export with
                                        // strFrmExpExcelDataLengthError. Files saved for earlier
                                        // objects stay on disk and no success message follows.
                                        MessageBox.Show(StringResource.GetString("strFrmExpExcelDataLengthError"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        if (ds != null)
                                        {
                                            ds.Clear();
                                            ds.Dispose();
                                        }
                                        ds = null;
                                        this.Cursor = Cursors.Default;
                                        return;
                                    }
                                    //Smaze prvni list, pokud se nema pridat soupis
                                    if (!chBVcSoupisuObj.Checked)
                                        AsposeBook.Worksheets.RemoveAt(0);
                                    // Once the default sheet is removed, index 0 is the object's
                                    // sheet, and it takes the possibly suffixed nazev2.
                                    AsposeBook.Worksheets[0].Name = nazev2;
                                    //Ulozeni souboru
                                    if (strPath != string.Empty)
                                    {
                                        try
                                        {
                                            switch (cbTyp.SelectedIndex)
                                            {
                                                case 0:
                                                    AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.Xlsx));
                                                    break;
                                                case 1:
                                                    AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.CSV));
                                                    break;
                                            }
                                        }
                                        catch
                                        {
                                            MessageBox.Show(StringResource.GetString("strUlozeniChyba"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        //Otevreni Excelu
                                        try
                                        {
                                            System.Diagnostics.Process.Start(strPath);
                                        }
                                        catch
                                        {
                                            MessageBox.Show(StringResource.GetString("strOtevreniExcelChyba"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    // k advances, so every later object goes through the existence
                                    // check.
                                    k++;
                                }
                            }
                            break;
                        }
                    case 2:
                        {
                            string pathsouboru = System.IO.Path.GetTempFileName();
                            Nastav_licenci_ASPOSE();
                            // Case 2: the header letters are prepared from chBCenSoustava before
                            // styles and the workbook. The flow mirrors case 1 but writes sheets
                            // through ExportToExcelRozsireny.
                            VytvorPismenkaHlavicky(chBCenSoustava.Checked);
                            string strPath = ucAutoLookUpTextBox2.likeTextBox.Text;
                            znacka_stavby = ((IZakazka)varianta.Parent).Znacka;
                            nazev_stavby = ((IZakazka)varianta.Parent).VratVlastnost("nazev").ToString();
                            // Only DefiniceStylu is called here.
                            DefiniceStylu();
                            AsposeBook = new Workbook();
                            int k = 1;
                            ZaokrouhliMnozstvi = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_mnoz_pr"));
                            ZaokrouhliOCCelkovu = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_celk_oc_pr"));
                            // Same summary layout as case 1, except paper size, orientation and
                            // zoom are not set here. Page fitting is applied after the loop.
                            if (chBVcSoupisuObj.Checked)
                            {
                                Soupis = AsposeBook.Worksheets[0];
                                Soupis.Name = "rekapitulace";
                                Soupis.Protection.AllowSelectingLockedCell = true;
                                Soupis.Protection.AllowSelectingUnlockedCell = true;
                                Soupis.Protection.AllowSelectingUnlockedCell = true;
                                Soupis.Protection.AllowFormattingColumn = true;
                                Soupis.Cells["B3"].Value = "Soupis objektů s DPH";
                                Soupis.Cells["B3"].SetStyle(styleHlavickaTucneCentr1);
                                Soupis.Cells["B5"].Value = "Stavba:" + ((IZakazka)varianta.Parent).VratPopisUzlu();
                                Soupis.Cells["B5"].SetStyle(styleHlavickaTucne1Seda);
                                var sazby = varianta.VratSazbyZeZakazky();
                                Soupis.Cells["B6"].Value = "Varianta:" + ((IRstrom)varianta).VratPopisUzlu();
                                Soupis.Cells["B7"].Value = "Odbytová cena:";
                                Soupis.Cells["B7"].SetStyle(styleHlavickaTucne1Doprava);
                                Soupis.Cells["C7"].Formula = "= SUM( C11:C" + (10 + kodyObjektu.Count) + ")";
                                Soupis.Cells["C7"].SetStyle(styleHlavickaTucne1Seda);
                                Soupis.Cells["B8"].Value = "OC+DPH:";
                                Soupis.Cells["B8"].SetStyle(styleHlavickaTucne1Doprava);
                                Soupis.Cells["C8"].Formula = "= SUM( E11:E" + (10 + kodyObjektu.Count) + ")";
                                Soupis.Cells["C8"].SetStyle(styleHlavickaTucne1Seda);
                                Soupis.Cells["G6"].Value = "Sazba 1";
                                Soupis.Cells["G7"].Value = "Sazba 2";
                                Soupis.Cells["G8"].Value = "Sazba 3";
                                Soupis.Cells["H6"].Value = sazby[0];
                                Soupis.Cells["H7"].Value = sazby[1];
                                Soupis.Cells["H8"].Value = sazby[2];
                                Soupis.Cells["A10"].Value = "Objekt";
                                Soupis.Cells["B10"].Value = "Popis";
                                Soupis.Cells["C10"].Value = "OC";
                                Soupis.Cells["D10"].Value = "DPH";
                                Soupis.Cells["E10"].Value = "OC+DPH";
                                Soupis.Cells.CreateRange("A10", "E10").ApplyStyle(styleTextCentr1, FgVsechno);
                                Soupis.FreezePanes("F11", 10, 0);
                                Soupis.Cells.Columns[0].Width = 20;
                                Soupis.Cells.Columns[1].Width = 60;
                                Soupis.Cells.Columns[2].Width = 24;
                                Soupis.Cells.Columns[3].Width = 24;
                                Soupis.Cells.Columns[4].Width = 24;
                            }
                            // checkBox6 selects one workbook for all objects; otherwise the else
                            // branch writes one file per object.
                            if (checkBox6.Checked)
                            {
                                System.Collections.ArrayList listNazvuListu = new System.Collections.ArrayList();
                                // ppp makes the header in A1 and B1 be written only once, from the
                                // first object's DataSet.
                                int ppp = 0;
                                foreach (int kod in kodyObjektu)
                                {
                                    label5.Text = StringResource.GetString("strExpObj") + ((int)kodyObjektu.Count) + "/" + ((int)k);
                                    Invalidate();
                                    System.Windows.Forms.Application.DoEvents();
                                    System.Collections.ArrayList vybObjekt = new System.Collections.ArrayList();
                                    vybObjekt.Add(kod);
                                    string nazev = jmenoObjektu[kodyObjektu.IndexOf(kod)].ToString();
                                    if (nazev.Trim() == "") nazev = "List 1";
                                    nazev = KontrolaNazvuListu(nazev);
                                    bool Preskocit = true;
                                    //Je nutne zkontrolovat, zda uz se stejnym jmenem nenahrali objekt, pokud ano, pridat k jmenu _
                                    while (Preskocit)
                                    {
                                        // Duplicates here get trailing underscores instead of
                                        // numbers. "SO 01" seen twice gives "SO 01_", and a third
                                        // gives "SO 01__".
                                        if (listNazvuListu.Contains(nazev))
                                        {
                                            nazev = nazev + "_";
                                        }
                                        else
                                        {
                                            listNazvuListu.Add(nazev);
                                            Preskocit = false;
                                        }
                                    }
                                    //Ziskani dat o objektu
                                    ds = varianta.ExportDoExceluGARROLIX(vybObjekt, checkBox1.Checked, checkBox2.Checked);
                                    //Vytvoreni rekapitulace
                                    if (chBVcSoupisuObj.Checked && ppp == 0)
                                    {
                                        Soupis.Cells["A1"].Value = "Aspe";
                                        Soupis.Cells["A1"].SetStyle(styleHlavickaTucne1);
                                        // With rbNetiknout, B1 stays empty. Otherwise the firm
                                        // name comes from the first row of the Provadi or Utvar
                                        // table; if that table has no row, the exception reaches
                                        // the outer catch.
                                        if (!rbNetiknout.Checked)
                                        {
                                            if (rBZestavby.Checked)
                                            {
                                                Soupis.Cells["B1"].Value = "Firma: " + ds.Tables["Provadi"].Rows[0]["nazev"].ToString().Trim();
                                            }
                                            else if (rbZKorene.Checked)
                                            {
                                                Soupis.Cells["B1"].Value = "Firma: " + ds.Tables["Utvar"].Rows[0]["nazev"].ToString().Trim();
                                            }
                                        }
                                        ppp++;
                                    }
                                    // Builds the object's sheet in AsposeBook with its unique name
                                    // and running number k.
                                    ExportToExcelRozsireny(ds, nazev, k, kod);
                                    k++;
                                }
                                // Page fitting goes to whatever sheet is at index 0: after the
                                // default sheet is removed, or the summary when it is kept.
                                // FitToPagesTall 0 leaves the page count in height open.
                                if (!chBVcSoupisuObj.Checked)
                                {
                                    AsposeBook.Worksheets.RemoveAt(0);
                                    AsposeBook.Worksheets[0].PageSetup.FitToPagesWide = 1;
                                    AsposeBook.Worksheets[0].PageSetup.FitToPagesTall = 0;
                                }
                                else
                                {
                                    Soupis.PageSetup.FitToPagesWide = 1;
                                    Soupis.PageSetup.FitToPagesTall = 0;
                                }
                                if (checkBox5.Checked && chBVcSoupisuObj.Checked)
                                {
                                    Soupis.Protect(ProtectionType.All, textBox2.Text.Trim(), "");
                                }
                                // Saving and opening follow the same rules as in case 1. Only
                                // cbTyp 0 and 1 write a file, and failures are reported without
                                // stopping.
                                if (strPath != string.Empty)
                                {
                                    try
                                    {
                                        switch (cbTyp.SelectedIndex)
                                        {
                                            case 0:
                                                AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.Xlsx));
                                                break;
                                            case 1:
                                                AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.CSV));
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                        MessageBox.Show(StringResource.GetString("strUlozeniChyba"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    //Otevreni Excelu
                                    try
                                    {
                                        System.Diagnostics.Process.Start(strPath);
                                    }
                                    catch
                                    {
                                        MessageBox.Show(StringResource.GetString("strOtevreniExcelChyba"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            else
                            {
                                // One file per object, as in case 1, but each sheet is written by
                                // ExportToExcelRozsireny and fitted to one page wide.
                                k = 0;
                                foreach (int kod in kodyObjektu)
                                {
                                    AsposeBook = new Workbook();
                                    label5.Text = StringResource.GetString("strExpObj") + ((int)kodyObjektu.Count) + "/" + ((int)k);
                                    Invalidate();
                                    System.Collections.ArrayList vybObjekt = new System.Collections.ArrayList();
                                    vybObjekt.Add(kod);
                                    string nazev = jmenoObjektu[kodyObjektu.IndexOf(kod)].ToString();
                                    if (nazev.Trim() == "") nazev = "List 1";
                                    nazev = KontrolaNazvu(nazev);
                                    string nazev2 = jmenoObjektu[kodyObjektu.IndexOf(kod)].ToString();
                                    if (nazev2.Trim() == "") nazev2 = "List 1";
                                    nazev2 = KontrolaNazvuListu(nazev2);
                                    string[] soub = ucAutoLookUpTextBox2.likeTextBox.Text.Split('.');
                                    if (k > -1)
                                    {
                                        strPath = soub[0];
                                        for (int i = 1; i < soub.Length - 1; i++)
                                        {
                                            strPath += "." + soub[i];
                                        }
                                        strPath += "_" + nazev + "." + soub[soub.Length - 1];
                                    }
                                    ds = varianta.ExportDoExceluGARROLIX(vybObjekt, checkBox1.Checked, checkBox2.Checked);
                                    bool soubSPrip = true;
                                    //Kontrola, zda soubor exituje
                                    if (k > 0)
                                    {
                                        while (soubSPrip)
                                        {
                                            System.IO.FileInfo f = new System.IO.FileInfo(strPath);
                                            if (f.Exists)
                                            {
                                                string exten = f.Extension;
                                                string soubr = f.FullName;
                                                string soubrAltered = soubr.Remove(soubr.Length - exten.Length, exten.Length);
                                                soubrAltered = soubrAltered + "_";
                                                nazev2 = nazev2 + "_";
                                                strPath = soubrAltered + f.Extension;
                                            }
                                            else
                                            {
                                                soubSPrip = false;
                                            }
                                        }
                                    }
                                    try
                                    {
                                        ExportToExcelRozsireny(ds, nazev2, 1, kod);
                                    }
                                    catch
                                    {
                                        MessageBox.Show(StringResource.GetString("strFrmExpExcelDataLengthError"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        if (ds != null)
                                        {
                                            ds.Clear();
                                            ds.Dispose();
                                        }
                                        ds = null;
                                        this.Cursor = Cursors.Default;
                                        return;
                                    }
                                    if (!chBVcSoupisuObj.Checked)
                                        AsposeBook.Worksheets.RemoveAt(0);
                                    AsposeBook.Worksheets[0].Name = nazev2;
                                    // Fitting is applied per file, to the sheet just renamed to
                                    // nazev2.
                                    AsposeBook.Worksheets[0].PageSetup.FitToPagesWide = 1;
                                    AsposeBook.Worksheets[0].PageSetup.FitToPagesTall = 0;
                                    if (strPath != string.Empty)
                                    {
                                        try
                                        {
                                            switch (cbTyp.SelectedIndex)
                                            {
                                                case 0:
                                                    AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.Xlsx));
                                                    break;
                                                case 1:
                                                    AsposeBook.Save(strPath, new XlsSaveOptions(SaveFormat.CSV));
                                                    break;
                                            }
                                        }
                                        catch
                                        {
                                            MessageBox.Show(StringResource.GetString("strUlozeniChyba"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        //Otevreni Excelu
                                        try
                                        {
                                            System.Diagnostics.Process.Start(strPath);
                                        }
                                        catch
                                        {
                                            MessageBox.Show(StringResource.GetString("strOtevreniExcelChyba"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    k++;
                                }
                            }
                            break;
                        }
                    case 3:
                    case 4:
                        {
                            // Cases 3 and 4 read five rounding precisions, including the _cerp
                            // variants, into form fields. nastavStyleZaokrouhleni must run after
                            // them so its styles are built from these values.
                            mnozstviZaokrouhleni = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_mnoz_pr"));
                            mnozstviZaokrouhleniCerp = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_mnoz_pr_cerp"));
                            jcZaokrouhleni = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_jedn_oc_pr"));
                            celkCenaZaoukrouhleni = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_celk_oc_pr"));
                            celkCenaZaoukrouhleniCerp = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_celk_oc_pr_cerp"));
                            nastavStyleZaokrouhleni();
                            // error is cleared before the worker starts and read only after the
                            // progress dialog returns.
                            error = false;
                            if (comboBox1.SelectedIndex == 3)
                            {
                                // Indexes 3 and 4 differ only in the progress text; both run
                                // ProvedExportAspe10 and ExportHotovo.
                                hlaska_progressu = StringResource.GetString("strExportExceluHlaskaAspe"); ;
                                // Call process operace
                                SdileneCtrls.PS.ObecnyThread ot = new SdileneCtrls.PS.ObecnyThread(System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE"));
                                // ObecnyThread receives the "ASPE" value from the current
                                // CallContext. Both handlers are attached before the thread
                                // starts, so they are in place when Starter runs.
                                ot.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedExportAspe10);
                                ot.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(ExportHotovo);
                                new System.Threading.Thread(ot.Starter).Start();
                                // The progress window runs in infinite mode. DoSomeWork is queued
                                // on the thread pool with the window as its state, and ShowDialog
                                // blocks this handler until the window closes.
                                SdileneCtrls.Progress.ProgressWindow LP = new SdileneCtrls.Progress.ProgressWindow();
                                LP.InfiniteMode = true;
                                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoSomeWork), LP);
                                LP.ShowDialog();
                                // A reported error sets chyba, so the success message is skipped,
                                // although DialogResult is still set to OK.
                                if (error)
                                {
                                    chyba = true;
                                    MessageBox.Show(StringResource.GetString("strSELDAROTvorbaPodkladuExportErr"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                hlaska_progressu = StringResource.GetString("strExportExceluHlaska230"); ;
                                // Call process operace
                                SdileneCtrls.PS.ObecnyThread ot = new SdileneCtrls.PS.ObecnyThread(System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE"));
                                ot.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedExportAspe10);
                                ot.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(ExportHotovo);
                                new System.Threading.Thread(ot.Starter).Start();
                                SdileneCtrls.Progress.ProgressWindow LP = new SdileneCtrls.Progress.ProgressWindow();
                                LP.InfiniteMode = true;
                                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoSomeWork), LP);
                                LP.ShowDialog();
                                if (error)
                                {
                                    chyba = true;
                                    MessageBox.Show(StringResource.GetString("strSELDAROTvorbaPodkladuExportErr"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            break;
                        }
                    case 5:
                        {
                            mnozstviZaokrouhleni = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_mnoz_pr"));
                            mnozstviZaokrouhleniCerp = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_mnoz_pr_cerp"));
                            jcZaokrouhleni = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_jedn_oc_pr"));
                            celkCenaZaoukrouhleni = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_celk_oc_pr"));
                            celkCenaZaoukrouhleniCerp = System.Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("pocet_des_celk_oc_pr_cerp"));
                            nastavStyleZaokrouhleni();
                            error = false;
                            hlaska_progressu = StringResource.GetString("strExportExceluHlaskaSELDARO"); ;
                            // Call process operace
                            SdileneCtrls.PS.ObecnyThread ot = new SdileneCtrls.PS.ObecnyThread(System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE"));
                            // SELDARO export. It reads the same rounding settings as indexes 3
                            // and 4 but uses its own operation.
                            ot.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedExportSELDARO);
                            // ExportHotovo is attached as the completion callback in all four
                            // background cases.
                            ot.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(ExportHotovo);
                            new System.Threading.Thread(ot.Starter).Start();
                            SdileneCtrls.Progress.ProgressWindow LP = new SdileneCtrls.Progress.ProgressWindow();
                            LP.InfiniteMode = true;
                            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoSomeWork), LP);
                            LP.ShowDialog();
                            if (error)
                            {
                                chyba = true;
                                MessageBox.Show(StringResource.GetString("strSELDAROTvorbaPodkladuExportErr"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        break;
                    case 6:
                        {
                            // Case 6 writes into a directory and reads no rounding fields or
                            // rounding styles. It shares the progress text key of case 5 but runs
                            // ProvedExportSELDARO20.
                            error = false;
                            hlaska_progressu = StringResource.GetString("strExportExceluHlaskaSELDARO"); ;
                            // Call process operace
                            SdileneCtrls.PS.ObecnyThread ot = new SdileneCtrls.PS.ObecnyThread(System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE"));
                            ot.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(ProvedExportSELDARO20);
                            ot.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(ExportHotovo);
                            new System.Threading.Thread(ot.Starter).Start();
                            SdileneCtrls.Progress.ProgressWindow LP = new SdileneCtrls.Progress.ProgressWindow();
                            LP.InfiniteMode = true;
                            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoSomeWork), LP);
                            LP.ShowDialog();
                            if (error)
                            {
                                chyba = true;
                                MessageBox.Show(StringResource.GetString("strSELDAROTvorbaPodkladuExportErr"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        break;
                }
                // Only the DataSet still referenced is cleared here. For cases 1 and 2 that is the
                // last object's, since ds is reassigned on each loop pass.
                if (ds != null)
                {
                    ds.Clear();
                    ds.Dispose();
                }
                ds = null;
            }
            catch (Exception e2)
            {
                // Catches anything thrown in the switch, including rethrown interop errors and
                // failed property conversions. It shows the error with the target path and returns
                // without setting DialogResult.
                SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(e2, StringResource.GetString("strErrorWritingToFile") + ucAutoLookUpTextBox2.likeTextBox.Text);
                this.Cursor = Cursors.Default;
                return;
            }
            // Without an error, the message names the path as a directory for index 6 and as a
            // file otherwise.
            if (!chyba)
            {
                if (comboBox1.SelectedIndex != 6)
                {
                    MessageBox.Show(string.Concat(StringResource.GetString("strExportSucceedDone"), "\n", StringResource.GetString("strDataSavedInFile"), ucAutoLookUpTextBox2.likeTextBox.Text.ToString()), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(string.Concat(StringResource.GetString("strExportSucceedDone"), "\n", StringResource.GetString("strDataSavedInDirectory"), ucAutoLookUpTextBox2.likeTextBox.Text.ToString()), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Setting DialogResult closes the form when it is shown modally; both outcomes use
                // OK.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Cursor = Cursors.Default;
        }

        #endregion

        #endregion
    }
}
