/*
 * Produces the SELDARO 2.0 Excel export of a budget variant as a private method of the partial
 * form frmExpExcel, using Aspose.Cells for the workbooks and ADO.NET DataSets for the data. Setup
 * comes first: the Aspose licence call, the template lookup among the assembly's manifest
 * resources, the export rows, the building row and the optional manager name. The export rows then
 * drive a state machine held entirely in local variables. Object rows close and save the previous
 * object, section rows create the workbook on first use and write section totals, and item rows
 * append to the open sheet. Two blocks after the loop finish whatever object is still open, so the
 * row order in the dataset decides which workbook each row lands in.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using Aspose.Cells;

namespace AspeClient.Rozpocet.in_ex
{
    public partial class frmExpExcel: AspeBaseForm
    {
        /// <summary>
        /// Walks the export rows in order and builds one workbook per building object from the
        /// embedded template. Each object's workbook is saved into the folder typed in
        /// ucAutoLookUpTextBox2, but only if the object's code is in kodyObjektu. Row types: "S"
        /// sets the current part, "O" or "O&lt;n&gt;" opens an object at depth n, "SD" opens a
        /// section, and "P" writes one item as four sheet rows. Any exception stops the whole run,
        /// is logged and sets error; workbooks already saved stay on disk.
        /// </summary>
        private void ExportToExcelSELDARO20()
        {
            // The try also covers the setup calls, the template lookup and the database queries,
            // so a failure there reaches the same catch as a failure while writing a row, and no
            // partial state is kept between calls.
            try
            {
                // styl is a scratch variable that is reassigned from a template cell before every
                // SetStyle call. The orange fill, the dropped border and the bold font are
                // therefore set again explicitly at each place they are wanted, rather than
                // carried over from the previous cell.
                Style styl = null;
                // wb and ws point at the workbook of the object being filled. They are replaced
                // only when the next workbook is created, so after a save they still refer to the
                // saved one until then.
                Workbook wb = null;
                Worksheet ws = null;
                // wsVzor is the first sheet of a second workbook opened from the same template
                // next to wb. Nothing is written to it, and it serves only as the style source for
                // header, item and total rows.
                Worksheet wsVzor = null;

                // Sheet names already handed out in this run, across all workbooks, so no two
                // saved files carry the same sheet name.
                ArrayList listListu = new ArrayList();
                // dil and dilNazev hold the trimmed code and name from the most recent "S" row.
                // They stay in force until the next "S" row and feed D2, F2 and B9 of every
                // workbook built meanwhile.
                string dil = "";
                string dilNazev = "";
                // objJKSO starts as the raw polozka code of the current object. Once that object's
                // workbook is built, it is overwritten with the sanitised, de-duplicated sheet
                // name, which is then used for the sheet and the file name.
                string objJKSO = "";
                // objNazev is the current object's trimmed name, written to F3 of its workbook.
                string objNazev = "";
                // dilPom is the name of the most recently opened section. It is read when that
                // section's total is written, so the total row shows the name of the section it
                // closes.
                string dilPom = "";
                // objPom keeps the sanitised name before any "_n" suffix, so each attempt of the
                // de-duplication loop starts from the same base.
                string objPom = "";
                // kodObj is the numeric code of the current object, used both for the selection
                // test and for loading object data. It is -1 until the first object row. An
                // unparsable kod makes int.TryParse write 0 into it.
                int kodObj = -1;
                // True after an "O" row until that object's first "SD" row. If it is still true
                // when the next object at the same or a shallower depth arrives, or at the end,
                // the object had no sections and gets a header-only workbook.
                bool prvniPruchod = false;
                // True while a workbook with sections is open and still has to be closed with its
                // last total and saved.
                bool naplnStavbu = false;
                // Set by the first "SD" of an object, so a trailing section total is written only
                // for objects that actually opened a section.
                bool octPosledniOdd = false;
                // Next free 0-based sheet row. 12 is the first row below the template header,
                // which is Excel row 13.
                int octStupSous = 12;
                // Depth of the current object, parsed from the digits after "O". It is also the
                // number of ancestor codes taken from jsko for the file name prefix.
                int octRadekRad = 0;
                // Row of the current section header. The section total sums column L from the row
                // after it up to the row before the total.
                int oct_stup_sous_O = 0;
                // objSeExportuje tells whether the current object's workbook is written to disk.
                // It is recomputed at each object row from kodyObjektu, after the previous object
                // has been saved.
                bool objSeExportuje = true;
                // Sanitised object codes by depth. Entry i holds the most recent code seen at
                // depth i, so entries 0 to depth-1 are the current object's ancestors.
                ArrayList jsko = new ArrayList();

                // Runs once, before any Aspose workbook is opened.
                Nastav_licenci_ASPOSE();

                // The template is read from the resources embedded in this assembly, not from a
                // file on disk.
                var _assembly = System.Reflection.Assembly.GetExecutingAssembly();
                string[] names = _assembly.GetManifestResourceNames();
                // Stays empty when no resource name contains the template file name.
                string nApssimbly = "";
                // The template is found by file name within the manifest resource names. If
                // several names match, the last one wins.
                foreach (string r in names)
                {
                    // Contains is a substring test, so the namespace prefix that embedded resource
                    // names carry does not have to be known here.
                    if (r.Contains("vzor_smernice_20_seldaro.xlsm"))
                    {
                        nApssimbly = r;
                    }
                }
                // This single stream is passed to every Workbook constructor in the run, for each
                // filled workbook and for each style copy.
                Stream vzorTable = _assembly.GetManifestResourceStream(nApssimbly);
                // The export rows of the variant. Only the first table is read, and its row order
                // determines the structure of every workbook.
                DataSet dsTable = varianta.ExportDoExceluSELDARO(true);
                // Building-level data, read once for the whole run. When present, its first row
                // fills K5, L9 and K6 in every workbook built.
                DataSet PCstavba = varianta.ExportDoExceluSELDARO20Stavba();
                // Stays null when neither radio button is checked, which leaves F8 as the template
                // has it.
                DataSet vedouci = null;
                // The manager name put into F8 comes from the unit that carries out the order of
                // this variant or from the root unit, depending on the radio button. With neither
                // checked, F8 is left as in the template.
                if (rBZestavby.Checked)
                {
                    // Units are joined to orders through k_provadi and orders to their variants
                    // through k_zakazka, filtered by the variant's KodVety.
                    vedouci = varianta.ProvedPrikazVracejiciData(
                        @"SELECT a.nazev AS nazev FROM c_utvary a 
                        INNER JOIN r_zakazky rz ON a.kod = rz.k_provadi
                        INNER JOIN r_zakazky_var rzv ON (rz.kod = rzv.k_zakazka) where rzv.kod = " + varianta.KodVety
                    );
                }
                else if (rbZKorene.Checked)
                {
                    // Only the first row's nazev column of this view is read later.
                    vedouci = varianta.ProvedPrikazVracejiciData(@"SELECT nazev FROM uv_utvar_z_korene");
                }
                // After this check, a non-null vedouci has at least one table with at least one
                // row, so the F8 writes can index Tables[0].Rows[0] without further tests.
                if (vedouci != null && (vedouci.Tables.Count == 0 || vedouci.Tables[0].Rows.Count == 0))
                {
                    vedouci = null;
                }
                
                // Each row is dispatched on its trimmed typ_radku. Because the handlers share
                // state, the order matters: "P" rows write into whatever sheet the last "SD" row
                // prepared, and "SD" rows use the object set by the last "O" row.
                foreach (DataRow r in dsTable.Tables[0].Rows)
                {

                    // "S" rows write nothing to a sheet. They do not start with "O" and do not
                    // equal "SD" or "P", so none of the following branches run for them.
                    if (r["typ_radku"].ToString().Trim() == "S")
                    {
                        // The trimmed code and name remain current until the next "S" row replaces
                        // them.
                        dil = r["polozka"].ToString().Trim();
                        dilNazev = r["nazev"].ToString().Trim();

                    }

                    // Also matches "O" followed by a depth number, so this branch runs for objects
                    // at any level.
                    if (r["typ_radku"].ToString().Trim().Substring(0, 1) == "O")
                    {
                        // A new object closes the previous one. Its pending last section total is
                        // written and its workbook saved before any state is reset.
                        if (naplnStavbu)
                        {
                            //Vypsat soucet
                            if (octPosledniOdd && octStupSous > 13)
                            {
                                // The enclosing guard octStupSous > 13 drops the total only when
                                // the object's sole section has no items: the first header sits at
                                // index 12 and leaves the counter at 13. An empty later section
                                // still gets a total, because earlier rows have already pushed the
                                // counter past 13.
                                ws.Cells.Rows[octStupSous].Height = 13.5;
                                ws.Cells[octStupSous, 1].PutValue("Součet");
                                ws.Cells[octStupSous, 2].PutValue("za  Díl");
                                ws.Cells[octStupSous, 3].PutValue("");
                                // dilPom still names the last section opened, so the label in
                                // column F matches the section whose total this is.
                                ws.Cells[octStupSous, 5].PutValue(dilPom);

                                // Worked example: section header in row 12 and items in rows 13 to
                                // 20 give a total at row 21 with =SUM(L14:L21). When nothing
                                // follows the header, the range falls back to the header cell
                                // alone.
                                if (oct_stup_sous_O + 1 != octStupSous)
                                {
                                    // Cells[r, c].Name turns 0-based indices into an A1 reference.
                                    // Index 11 is column L and index 13 is Excel row 14, so the
                                    // range begins one Excel row below the header's own row.
                                    ws.Cells[octStupSous, 11].Formula = "=SUM(" + ws.Cells[oct_stup_sous_O + 1, 11].Name +
                                                                        ":" + ws.Cells[octStupSous - 1, 11].Name + ")";
                                }
                                else
                                {
                                    // Here the counter sits directly under the header, so an empty
                                    // range would result. The formula points at the header's own L
                                    // cell instead, giving a one-cell SUM.
                                    ws.Cells[octStupSous, 11].Formula = "=SUM(" + ws.Cells[oct_stup_sous_O, 11].Name +
                                                                        ":" + ws.Cells[oct_stup_sous_O, 11].Name + ")";
                                }

                                    
                                // Styles are copied from the untouched template copy wsVzor, not
                                // from ws, because ws rows 13 onward get overwritten by exported
                                // rows. The orange fill (255,192,0) marks total rows.
                                styl = wsVzor.Cells["B13"].GetStyle();
                                // Three-argument FromArgb gives an opaque colour. Solid is set as
                                // well, because a foreground colour alone does not show as a fill.
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                // The style taken from column B of template row 13 goes to index
                                // 1, which is column B, so every template column lands in the same
                                // column of the total row.
                                ws.Cells[octStupSous, 1].SetStyle(styl);


                                // The same fill is repeated for C to K, with the source column and
                                // the target index always one apart: C13 goes to index 2, up to
                                // K13 at index 10. Column A, index 0, gets no style.
                                styl = wsVzor.Cells["C13"].GetStyle();
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                ws.Cells[octStupSous, 2].SetStyle(styl);

                                styl = wsVzor.Cells["D13"].GetStyle();
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                ws.Cells[octStupSous, 3].SetStyle(styl);

                                styl = wsVzor.Cells["E13"].GetStyle();
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                ws.Cells[octStupSous, 4].SetStyle(styl);

                                styl = wsVzor.Cells["F13"].GetStyle();
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                ws.Cells[octStupSous, 5].SetStyle(styl);

                                styl = wsVzor.Cells["G13"].GetStyle();
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                ws.Cells[octStupSous, 6].SetStyle(styl);

                                styl = wsVzor.Cells["H13"].GetStyle();
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                ws.Cells[octStupSous, 7].SetStyle(styl);

                                styl = wsVzor.Cells["I13"].GetStyle();
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                ws.Cells[octStupSous, 8].SetStyle(styl);

                                styl = wsVzor.Cells["J13"].GetStyle();
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                ws.Cells[octStupSous, 9].SetStyle(styl);

                                styl = wsVzor.Cells["K13"].GetStyle();
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                ws.Cells[octStupSous, 10].SetStyle(styl);

                                // The amount cell takes the item-row style from L14, with its left
                                // border dropped and the text bold, centred and 10 pt, so the
                                // total stands out from item amounts.
                                styl = wsVzor.Cells["L14"].GetStyle();
                                // L14 is the style of an item amount cell, so the total keeps the
                                // amount column's number format and differs only in fill, border,
                                // alignment and font.
                                styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                                styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                                // Only the left border is removed; the other borders of the L14
                                // style stay as they are.
                                styl.SetBorder(BorderType.LeftBorder, CellBorderType.None, System.Drawing.Color.Black);
                                styl.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                                styl.Font.IsBold = true;
                                styl.Font.Size = 10;
                                ws.Cells[octStupSous, 11].SetStyle(styl);
                            }

                            // The file name is the ancestor codes joined with " - ", followed by
                            // the object's sheet name. For example, depth 2 with ancestors "A" and
                            // "B" and object "C" gives "A - B - C.xlsm".
                            ws.Name = objJKSO;
                            // Printing fits the sheet to one page in width. FitToPagesTall is not
                            // changed here, so the height setting stays as the template defines
                            // it.
                            ws.PageSetup.FitToPagesWide = 1;

                            // objSeExportuje still describes the object being closed, because it
                            // is recomputed only after this save, further down in this branch.
                            if (objSeExportuje)
                            {
                                // pom collects the ancestor prefix of the file name, each code
                                // followed by " - ".
                                String pom = "";
                                // octRadekRad is still the closing object's depth. Only jsko
                                // entries below that depth are read, so codes stored at the same
                                // or deeper slots by other branches do not enter this name.
                                for (int i = 0; i < octRadekRad; i++)
                                {
                                    pom = pom + jsko[i].ToString().Trim() + " - ";
                                }
                                // The folder text is used as typed, followed by a backslash and
                                // the file name. SaveFormat.Xlsm keeps the macro-enabled format of
                                // the .xlsm template.
                                wb.Save(ucAutoLookUpTextBox2.likeTextBox.Text + "\\" + pom + objJKSO + ".xlsm", SaveFormat.Xlsm);
                            }
                        }

                        // Set before the header-only check, so a workbook is never saved twice.
                        naplnStavbu = false;
                        // A bare "O" or an unparsable suffix leaves the depth at 0.
                        int radek = 0;
                        // The depth is whatever follows the leading "O": "O3" gives 3, while a
                        // bare "O" skips the parse and keeps 0. An empty typ_radku reaches this
                        // branch's Substring call and throws, which ends the run through the
                        // catch.
                        if (r["typ_radku"].ToString().Trim().Substring(0, 1) == "O" &&
                            r["typ_radku"].ToString().Trim().Length > 1)
                        {
                            // int.TryParse writes 0 on failure, so a suffix such as "Ox" counts as
                            // depth 0.
                            int.TryParse(r["typ_radku"].ToString().Trim().Substring(1,
                                                                                     r["typ_radku"].ToString().Trim().
                                                                                         Length - 1), out radek);
                        }

                        // A next object at the same or a shallower depth means the previous one
                        // was a leaf without sections, so it still gets its header-only workbook.
                        // A deeper next object means the previous one was a parent, and no
                        // workbook is produced for it.
                        if (prvniPruchod && octRadekRad >= radek)
                        {
                            // The header-only workbook starts its counter at 12 like any other,
                            // but nothing is written below the header.
                            octStupSous = 12;
                            // At this point kodObj still holds the code of the previous object,
                            // the one this workbook is for, because it is updated only after this
                            // block.
                            DataSet PCobjekt = varianta.ExportDoExceluSELDARO20Objekt(kodObj);

                            // Two workbooks are opened from the template. wb is filled and saved,
                            // while vzor stays unchanged as the style source.
                            wb = new Workbook(vzorTable);
                            // vzor is local. Its first sheet stays reachable through wsVzor until
                            // the next workbook replaces it.
                            Workbook vzor = new Workbook(vzorTable);

                            // Author is the current worker's name, and LastSavedBy is blanked.
                            wb.BuiltInDocumentProperties.Author = ModulASPESpravce.JmenoAktualnihoPracovnika;
                            wb.BuiltInDocumentProperties.LastSavedBy = "";

                            // Only the first sheet of the template is filled; any further sheets
                            // are saved as the template has them.
                            ws = wb.Worksheets[0];
                            wsVzor = vzor.Worksheets[0];
                            // D3 receives the raw code; only the sheet name and the file name use
                            // the sanitised form.
                            ws.Cells["D2"].Value = dil;
                            // F2 and F3 take the names that go with the codes in D2 and D3.
                            ws.Cells["F2"].Value = dilNazev;
                            ws.Cells["D3"].Value = objJKSO;
                            ws.Cells["F3"].Value = objNazev;
                            // The characters Excel forbids in sheet names are replaced by '_'.
                            // objPom keeps the sanitised base for the de-duplication loop.
                            objPom = objJKSO = objJKSO.Replace(':', '_').Replace('\\', '_').Replace('/', '_').Replace('?', '_').Replace('*', '_').Replace('[', '_').Replace(']', '_');
                            // k2 is the suffix being tried and restarts at 1 for each object.
                            // Three objects all sanitised to "X" end up as "X", "X_1" and "X_2",
                            // because the third one finds both "X" and "X_1" already taken.
                            int k2 = 1;
                            // Appends "_k" until the name is unused, trimming characters from the
                            // front so the result fits Excel's 31-character sheet name limit.
                            // Example: a 30-character base that is already taken, with k2 = 1,
                            // needs 30+1+1 = 32 characters, so 1 leading character is dropped and
                            // the name becomes 29 characters plus "_1" = 31.
                            while (listListu.Contains(objJKSO))
                            {
                                // Each attempt restarts from the unsuffixed base, so suffixes
                                // never pile up as in "X_1_2".
                                objJKSO = objPom;
                                // The cut depends on the suffix width. For a 30-character base,
                                // moving from "_9" to "_10" raises the cut from 1 to 2 characters,
                                // so the result stays at 31.
                                if (objJKSO.Length + 1 + k2.ToString().Length > 31)
                                {
                                    // The characters are removed from the front, so the end of the
                                    // code, and with it the suffix, stays visible in the name.
                                    objJKSO = objJKSO.Substring(objJKSO.Length + 1 + k2.ToString().Length - 31);
                                }
                                objJKSO = objJKSO + "_" + k2;
                                k2++;
                            }
                            // The name is reserved even when the object is not selected for
                            // export, so the suffixes stay the same whichever objects are ticked.
                            listListu.Add(objJKSO);
                            // The sheet is named now and again right before saving, both times
                            // with the same de-duplicated objJKSO.
                            ws.Name = objJKSO;
                            // B9 joins the current part's code and name with " - ".
                            ws.Cells["B9"].Value = dil + " - " + dilNazev;
                            // K8 gets the date at the moment the workbook is built, in the short
                            // date format of the current culture.
                            ws.Cells["K8"].Value = DateTime.Now.ToShortDateString();

                            if (vedouci != null)
                            {
                                // Only the first row of the result is used. A result without rows
                                // was set to null above, so F8 then keeps the template content.
                                ws.Cells["F8"].Value = vedouci.Tables[0].Rows[0]["nazev"].ToString().Trim();
                            }

                            // Every workbook built in this method receives the same fixed stage
                            // text in E5, whatever the object data holds.
                            ws.Cells["E5"].Value = "Stádium 3";


                            // Object data is optional. With no table or no row, the date and code
                            // cells keep the template content.
                            if (PCobjekt != null && PCobjekt.Tables.Count != 0 && PCobjekt.Tables[0].Rows.Count != 0)
                            {
                                // Each field is tested for null and DBNull separately, so one
                                // missing value leaves only its own cell as the template has it.
                                if (PCobjekt.Tables[0].Rows[0]["zahajeni"] != null &&
                                   PCobjekt.Tables[0].Rows[0]["zahajeni"] != DBNull.Value)
                                {
                                    // The value is cast to DateTime directly. A value of another
                                    // type throws InvalidCastException, which ends the export
                                    // through the catch.
                                    ws.Cells["E7"].Value = ((DateTime)PCobjekt.Tables[0].Rows[0]["zahajeni"]).ToShortDateString();
                                }
                                if (PCobjekt.Tables[0].Rows[0]["dokonceni"] != null &&
                                    PCobjekt.Tables[0].Rows[0]["dokonceni"] != DBNull.Value)
                                {
                                    ws.Cells["E8"].Value = ((DateTime)PCobjekt.Tables[0].Rows[0]["dokonceni"]).ToShortDateString();
                                }
                                if (PCobjekt.Tables[0].Rows[0]["ck_znacka"] != null &&
                                    PCobjekt.Tables[0].Rows[0]["ck_znacka"] != DBNull.Value)
                                {
                                    // The code goes to E4 and the matching name, tested on its
                                    // own, to F4.
                                    ws.Cells["E4"].Value = PCobjekt.Tables[0].Rows[0]["ck_znacka"].ToString();
                                }
                                if (PCobjekt.Tables[0].Rows[0]["ck_nazev"] != null &&
                                   PCobjekt.Tables[0].Rows[0]["ck_nazev"] != DBNull.Value)
                                {
                                    ws.Cells["F4"].Value = PCobjekt.Tables[0].Rows[0]["ck_nazev"].ToString();
                                }
                                if (PCobjekt.Tables[0].Rows[0]["cj_znacka"] != null && PCobjekt.Tables[0].Rows[0]["cj_znacka"] != DBNull.Value)
                                {
                                    // The value is split around the character at index 3. For
                                    // example, "123-4567" gives K4 "123" and L4 "4567". A 3- or
                                    // 4-character value fills only K4.
                                    if (PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Length >= 3)
                                    {
                                        // Trimming comes before the length test, so padding does
                                        // not count towards the 3 characters needed.
                                        ws.Cells["K4"].Value = PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Substring(0, 3);
                                    }
                                    // A 5-character value such as "12345" gives K4 "123" and L4
                                    // "5". The character at index 3 is written to neither cell.
                                    if (PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Length >= 5)
                                    {
                                        ws.Cells["L4"].Value = PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Substring(4, PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Length - 4);
                                    }
                                }
                                // The block runs when at least one of the two fields has a value.
                                // With neither, E6 and F6 keep the template content.
                                if ((PCobjekt.Tables[0].Rows[0]["cp_znacka"] != null && PCobjekt.Tables[0].Rows[0]["cp_znacka"] != DBNull.Value) || (PCobjekt.Tables[0].Rows[0]["cp_nazev"] != null && PCobjekt.Tables[0].Rows[0]["cp_nazev"] != DBNull.Value))
                                {
                                    // Both "SŽDC" and "SELDARO" print as "SŽDC s.o.". Any other
                                    // value, or a name without a code, prints "Ostatní" plus the
                                    // name when one is present.
                                    if (PCobjekt.Tables[0].Rows[0]["cp_znacka"] != null && PCobjekt.Tables[0].Rows[0]["cp_znacka"] != DBNull.Value &&
                                        (PCobjekt.Tables[0].Rows[0]["cp_znacka"].ToString().Trim() == "SŽDC" || PCobjekt.Tables[0].Rows[0]["cp_znacka"].ToString().Trim() == "SELDARO"))
                                    {
                                        ws.Cells["E6"].Value = "SŽDC s.o.";
                                    }
                                    else
                                    {
                                        // When cp_nazev is missing, F6 is not written and keeps
                                        // the template content.
                                        ws.Cells["E6"].Value = "Ostatní";
                                        if (PCobjekt.Tables[0].Rows[0]["cp_nazev"] != null && PCobjekt.Tables[0].Rows[0]["cp_nazev"] != DBNull.Value)
                                        {
                                            ws.Cells["F6"].Value = PCobjekt.Tables[0].Rows[0]["cp_nazev"].ToString().Trim();
                                        }
                                    }
                                }
                            }

                            // Same building data and the same cells as in every other workbook of
                            // this run.
                            if (PCstavba != null && PCstavba.Tables.Count != 0 && PCstavba.Tables[0].Rows.Count != 0)
                            {
                                // The same value is written to K5 and L9.
                                if (PCstavba.Tables[0].Rows[0]["isprofin"] != null && PCstavba.Tables[0].Rows[0]["isprofin"] != DBNull.Value)
                                {
                                    // ToString is applied to the raw column value, with no
                                    // trimming, unlike most text cells in this method.
                                    ws.Cells["K5"].Value = PCstavba.Tables[0].Rows[0]["isprofin"].ToString();
                                    ws.Cells["L9"].Value = PCstavba.Tables[0].Rows[0]["isprofin"].ToString();
                                }
                                if (PCstavba.Tables[0].Rows[0]["evid_cis"] != null && PCstavba.Tables[0].Rows[0]["evid_cis"] != DBNull.Value)
                                {
                                    // K6 is filled independently of K5, so either can be present
                                    // without the other.
                                    ws.Cells["K6"].Value = PCstavba.Tables[0].Rows[0]["evid_cis"].ToString();
                                }
                            }

                            // Set again right before the save, as on every save path.
                            ws.Name = objJKSO;
                            ws.PageSetup.FitToPagesWide = 1;
                            // This saves the previous object. objSeExportuje still holds that
                            // object's selection, because it is reassigned only later in this
                            // branch.
                            if (objSeExportuje)
                            {
                                String pom = "";
                                for (int i = 0; i < octRadekRad; i++)
                                {
                                    pom = pom + jsko[i].ToString().Trim() + " - ";
                                }
                                // Same path rule as for an object with sections: ancestor codes,
                                // then the sheet name, with the .xlsm extension.
                                wb.Save(ucAutoLookUpTextBox2.likeTextBox.Text + "\\" + pom + objJKSO + ".xlsm", SaveFormat.Xlsm);
                            }
                        }

                        // The state switches to the new object only after the previous one has
                        // been closed and saved, because the save path above still needs the old
                        // depth and code.
                        octRadekRad = radek;
                        // Marks the new object as waiting for its first section. The next "SD" row
                        // creates its workbook, and the next "O" row or the end of data turns it
                        // into a header-only workbook.
                        prvniPruchod = true;
                        // Cleared so that a new object without sections never gets a section
                        // total.
                        octPosledniOdd = false;
                        // objJKSO is reset to the new object's raw code; it is sanitised and made
                        // unique only when this object's workbook is built.
                        objJKSO = r["polozka"].ToString().Trim();
                        objNazev = r["nazev"].ToString().Trim();
                        // A deeper object appends its code. A same or shallower one overwrites its
                        // slot, and stale deeper entries are left in place but are not read for
                        // the shallower file name.
                        if (jsko.Count == octRadekRad)
                        {
                            // Depth may grow by at most one beyond the deepest level stored so
                            // far. A first object at "O1", or a jump from depth 1 to 3 with two
                            // entries stored, matches neither case: the assignment below indexes
                            // past the end of the list and throws ArgumentOutOfRangeException,
                            // ending the run.
                            jsko.Add(
                                objJKSO.Replace(':', '_').Replace('\\', '_').Replace('/', '_').Replace('?', '_').Replace(
                                    '*', '_').Replace('[', '_').Replace(']', '_'));
                        }
                        else
                        {
                            // Example: root "R" at 0, "A" at 1, "B" at 2, then "C" at 1 leaves the
                            // list as R, C, B. C's file reads only index 0 and is named "R -
                            // C.xlsm"; the stale "B" is overwritten by the next depth-2 object.
                            jsko[octRadekRad] =
                                objJKSO.Replace(':', '_').Replace('\\', '_').Replace('/', '_').Replace('?', '_').Replace(
                                    '*', '_').Replace('[', '_').Replace(']', '_');
                        }
                        //Export pouze zaškrtnutých
                        int.TryParse(r["kod"].ToString().Trim(), out kodObj);
                        // The selection only decides whether the file is saved. The workbook is
                        // still built, so the row counters stay consistent.
                        if (kodyObjektu.Contains(kodObj))
                            objSeExportuje = true;
                        else
                            objSeExportuje = false;
                    }
                    else if (r["typ_radku"].ToString().Trim() == "SD")
                    {
                        // First section of the object: the workbook is created here, not at the
                        // "O" row, so objects without sections take the header-only path instead.
                        if (prvniPruchod)
                        {
                            // The first section header goes at index 12, Excel row 13, right under
                            // the template header.
                            octStupSous = 12;
                            // From here on, later "SD" rows of this object take the branch that
                            // writes a total first and then the new header.
                            prvniPruchod = false;
                            octPosledniOdd = true;
                            // Object data is loaded with kodObj, which here is the code of the
                            // object this section belongs to.
                            DataSet PCobjekt = varianta.ExportDoExceluSELDARO20Objekt(kodObj);
                            // From here on, the open workbook must be closed by the next object or
                            // by the end of the data.
                            naplnStavbu = true;

                            // A fresh workbook and style copy are opened from the same template
                            // stream as for the header-only case.
                            wb = new Workbook(vzorTable);
                            Workbook vzor = new Workbook(vzorTable);

                            // Author and LastSavedBy are set as in the header-only workbook.
                            wb.BuiltInDocumentProperties.Author = ModulASPESpravce.JmenoAktualnihoPracovnika;
                            wb.BuiltInDocumentProperties.LastSavedBy = "";

                            ws = wb.Worksheets[0];
                            wsVzor = vzor.Worksheets[0];
                            // The header cells are filled exactly as in the header-only workbook.
                            // Only after this do the section and item rows go below it.
                            ws.Cells["D2"].Value = dil;
                            ws.Cells["F2"].Value = dilNazev;
                            ws.Cells["D3"].Value = objJKSO;
                            ws.Cells["F3"].Value = objNazev;
                            // The same sanitising as before: the Excel-forbidden sheet name
                            // characters become '_' before the name is checked for uniqueness.
                            objPom = objJKSO = objJKSO.Replace(':', '_').Replace('\\', '_').Replace('/', '_').Replace(
                                '?', '_').Replace('*', '_').Replace('[', '_').Replace(']', '_');
                            int k2 = 1;
                            // The same de-duplication loop against every sheet name reserved so
                            // far in this run.
                            while (listListu.Contains(objJKSO))
                            {
                                objJKSO = objPom;
                                if (objJKSO.Length + 1 + k2.ToString().Length > 31)
                                {
                                    objJKSO = objJKSO.Substring(objJKSO.Length + 1 + k2.ToString().Length - 31);
                                }
                                objJKSO = objJKSO + "_" + k2;
                                k2++;
                            }
                            // Reserved here, so a later object with the same code gets a suffix.
                            listListu.Add(objJKSO);
                            ws.Name = objJKSO;
                            ws.Cells["B9"].Value = dil + " - " + dilNazev;
                            ws.Cells["K8"].Value = DateTime.Now.ToShortDateString();
                            // vedouci is non-null only when its first table has a row, so this
                            // index is within range.
                            if (vedouci != null)
                            {
                                ws.Cells["F8"].Value = vedouci.Tables[0].Rows[0]["nazev"].ToString().Trim();
                            }

                            ws.Cells["E5"].Value = "Stádium 3";
                            // The same optional object fields, with the same target cells, as in
                            // the header-only workbook.
                            if (PCobjekt != null && PCobjekt.Tables.Count != 0 && PCobjekt.Tables[0].Rows.Count != 0)
                            {
                                if (PCobjekt.Tables[0].Rows[0]["zahajeni"] != null &&
                                    PCobjekt.Tables[0].Rows[0]["zahajeni"] != DBNull.Value)
                                {
                                    ws.Cells["E7"].Value =
                                        ((DateTime) PCobjekt.Tables[0].Rows[0]["zahajeni"]).ToShortDateString();
                                }
                                if (PCobjekt.Tables[0].Rows[0]["dokonceni"] != null &&
                                    PCobjekt.Tables[0].Rows[0]["dokonceni"] != DBNull.Value)
                                {
                                    ws.Cells["E8"].Value =
                                        ((DateTime) PCobjekt.Tables[0].Rows[0]["dokonceni"]).ToShortDateString();
                                }
                                if (PCobjekt.Tables[0].Rows[0]["ck_znacka"] != null &&
                                    PCobjekt.Tables[0].Rows[0]["ck_znacka"] != DBNull.Value)
                                {
                                    ws.Cells["E4"].Value = PCobjekt.Tables[0].Rows[0]["ck_znacka"].ToString();
                                }
                                if (PCobjekt.Tables[0].Rows[0]["ck_nazev"] != null &&
                                    PCobjekt.Tables[0].Rows[0]["ck_nazev"] != DBNull.Value)
                                {
                                    ws.Cells["F4"].Value = PCobjekt.Tables[0].Rows[0]["ck_nazev"].ToString();
                                }
                                if (PCobjekt.Tables[0].Rows[0]["cj_znacka"] != null &&
                                    PCobjekt.Tables[0].Rows[0]["cj_znacka"] != DBNull.Value)
                                {
                                    // Same split of cj_znacka into K4 and L4 around the character
                                    // at index 3.
                                    if (PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Length >= 3)
                                    {
                                        ws.Cells["K4"].Value =
                                            PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Substring(0, 3);
                                    }
                                    if (PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Length >= 5)
                                    {
                                        ws.Cells["L4"].Value =
                                            PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Substring(4,
                                                                                                                PCobjekt.
                                                                                                                    Tables
                                                                                                                    [0].
                                                                                                                    Rows[0]
                                                                                                                    ["cj_znacka"]
                                                                                                                    .
                                                                                                                    ToString()
                                                                                                                    .
                                                                                                                    Trim()
                                                                                                                    .
                                                                                                                    Length
                                                                                                                - 4);
                                    }
                                }
                                // Same E6 and F6 rule: the two recognised codes print one fixed
                                // text, and anything else prints "Ostatní" plus the name when one
                                // is present.
                                if ((PCobjekt.Tables[0].Rows[0]["cp_znacka"] != null &&
                                     PCobjekt.Tables[0].Rows[0]["cp_znacka"] != DBNull.Value) ||
                                    (PCobjekt.Tables[0].Rows[0]["cp_nazev"] != null &&
                                     PCobjekt.Tables[0].Rows[0]["cp_nazev"] != DBNull.Value))
                                {
                                    if (PCobjekt.Tables[0].Rows[0]["cp_znacka"] != null &&
                                        PCobjekt.Tables[0].Rows[0]["cp_znacka"] != DBNull.Value &&
                                        (PCobjekt.Tables[0].Rows[0]["cp_znacka"].ToString().Trim() == "SŽDC" ||
                                         PCobjekt.Tables[0].Rows[0]["cp_znacka"].ToString().Trim() == "SELDARO"))
                                    {
                                        ws.Cells["E6"].Value = "SŽDC s.o.";
                                    }
                                    else
                                    {
                                        ws.Cells["E6"].Value = "Ostatní";
                                        if (PCobjekt.Tables[0].Rows[0]["cp_nazev"] != null &&
                                            PCobjekt.Tables[0].Rows[0]["cp_nazev"] != DBNull.Value)
                                        {
                                            ws.Cells["F6"].Value =
                                                PCobjekt.Tables[0].Rows[0]["cp_nazev"].ToString().Trim();
                                        }
                                    }
                                }
                            }

                            // The building fields K5, L9 and K6 are filled as in every other
                            // workbook.
                            if (PCstavba != null && PCstavba.Tables.Count != 0 && PCstavba.Tables[0].Rows.Count != 0)
                            {
                                if (PCstavba.Tables[0].Rows[0]["isprofin"] != null &&
                                    PCstavba.Tables[0].Rows[0]["isprofin"] != DBNull.Value)
                                {
                                    ws.Cells["K5"].Value = PCstavba.Tables[0].Rows[0]["isprofin"].ToString();
                                    ws.Cells["L9"].Value = PCstavba.Tables[0].Rows[0]["isprofin"].ToString();
                                }
                                if (PCstavba.Tables[0].Rows[0]["evid_cis"] != null &&
                                    PCstavba.Tables[0].Rows[0]["evid_cis"] != DBNull.Value)
                                {
                                    ws.Cells["K6"].Value = PCstavba.Tables[0].Rows[0]["evid_cis"].ToString();
                                }
                            }
                        }
                        else
                        {
                            //Vypsat soucet
                            ws.Cells.Rows[octStupSous].Height = 13.5;
                            // A later section closes the previous one first. The total lands at
                            // the current counter, directly under the last item row of that
                            // section.
                            ws.Cells[octStupSous, 1].PutValue("Součet");
                            ws.Cells[octStupSous, 2].PutValue("za  Díl");
                            ws.Cells[octStupSous, 3].PutValue("");
                            // dilPom is updated only after this total, so column F here still
                            // shows the previous section's name.
                            ws.Cells[octStupSous, 5].PutValue(dilPom);
                            // Same range rule as above: from the row after the section header to
                            // the row before this total.
                            if (oct_stup_sous_O + 1 != octStupSous)
                            {
                                // Example: header at index 12, one item in rows 13 to 16, counter
                                // at 17. This gives =SUM(L14:L17) at Excel row 18, and the next
                                // header then goes to index 18.
                                ws.Cells[octStupSous, 11].Formula = "=SUM(" + ws.Cells[oct_stup_sous_O + 1, 11].Name +
                                                                    ":" + ws.Cells[octStupSous - 1, 11].Name + ")";
                            }
                            else
                            {
                                // Example: a section with no items, header at index 20 and counter
                                // at 21, gives =SUM(L21:L21), the header's own L cell.
                                ws.Cells[octStupSous, 11].Formula = "=SUM(" + ws.Cells[oct_stup_sous_O, 11].Name +
                                                                    ":" + ws.Cells[oct_stup_sous_O, 11].Name + ")";
                            }



                            // The same orange total styling as for the total written when an
                            // object closes, copied column by column from template row 13.
                            styl = wsVzor.Cells["B13"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            ws.Cells[octStupSous, 1].SetStyle(styl);


                            styl = wsVzor.Cells["C13"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            ws.Cells[octStupSous, 2].SetStyle(styl);

                            styl = wsVzor.Cells["D13"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            ws.Cells[octStupSous, 3].SetStyle(styl);

                            styl = wsVzor.Cells["E13"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            ws.Cells[octStupSous, 4].SetStyle(styl);

                            styl = wsVzor.Cells["F13"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            ws.Cells[octStupSous, 5].SetStyle(styl);

                            styl = wsVzor.Cells["G13"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            ws.Cells[octStupSous, 6].SetStyle(styl);

                            styl = wsVzor.Cells["H13"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            ws.Cells[octStupSous, 7].SetStyle(styl);

                            styl = wsVzor.Cells["I13"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            ws.Cells[octStupSous, 8].SetStyle(styl);

                            styl = wsVzor.Cells["J13"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            ws.Cells[octStupSous, 9].SetStyle(styl);

                            styl = wsVzor.Cells["K13"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            ws.Cells[octStupSous, 10].SetStyle(styl);

                            // As in the other totals, the amount cell starts from the L14 item
                            // style instead of L13.
                            styl = wsVzor.Cells["L14"].GetStyle();
                            styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                            styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                            styl.SetBorder(BorderType.LeftBorder, CellBorderType.None, System.Drawing.Color.Black);
                            styl.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                            styl.Font.IsBold = true;
                            styl.Font.Size = 10;
                            ws.Cells[octStupSous, 11].SetStyle(styl);

                            // The total occupies a row of its own, so the new section header goes
                            // below it.
                            octStupSous++;
                        }
                        // Remembered as the anchor for this section's SUM range.
                        oct_stup_sous_O = octStupSous;
                        //row 12
                        ws.Cells.Rows[octStupSous].Height = 20;
                        // Column A gets "D" and column B the label. The section code goes to C and
                        // its name to F, while D and E stay empty.
                        ws.Cells[octStupSous, 0].PutValue("D");
                        ws.Cells[octStupSous, 1].PutValue("Díl:");
                        ws.Cells[octStupSous, 2].PutValue(r["polozka"].ToString().Trim());
                        ws.Cells[octStupSous, 5].PutValue(r["nazev"].ToString().Trim());
                        // dilPom is taken from the same nazev as column F, for use in this
                        // section's total later on.
                        dilPom = r["nazev"].ToString().Trim();


                        // Section header rows take their styles from template row 13.
                        styl = wsVzor.Cells["B13"].GetStyle();
                        // Unlike the total rows, the header rows keep the template styles
                        // unchanged, with no extra fill.
                        ws.Cells[octStupSous, 1].SetStyle(styl);

                        styl = wsVzor.Cells["C13"].GetStyle();
                        ws.Cells[octStupSous, 2].SetStyle(styl);
                        styl = wsVzor.Cells["D13"].GetStyle();
                        ws.Cells[octStupSous, 3].SetStyle(styl);

                        styl = wsVzor.Cells["E13"].GetStyle();
                        ws.Cells[octStupSous, 4].SetStyle(styl);

                        styl = wsVzor.Cells["F13"].GetStyle();
                        ws.Cells[octStupSous, 5].SetStyle(styl);

                        styl = wsVzor.Cells["G13"].GetStyle();
                        ws.Cells[octStupSous, 6].SetStyle(styl);

                        styl = wsVzor.Cells["H13"].GetStyle();
                        ws.Cells[octStupSous, 7].SetStyle(styl);

                        styl = wsVzor.Cells["I13"].GetStyle();
                        ws.Cells[octStupSous, 8].SetStyle(styl);

                        styl = wsVzor.Cells["J13"].GetStyle();
                        ws.Cells[octStupSous, 9].SetStyle(styl);

                        styl = wsVzor.Cells["K13"].GetStyle();
                        ws.Cells[octStupSous, 10].SetStyle(styl);

                        // The header's column L uses L13, whereas the totals start from L14.
                        styl = wsVzor.Cells["L13"].GetStyle();
                        ws.Cells[octStupSous, 11].SetStyle(styl);
                        // The "D", "P", "PP", "VV" and "TS" markers in column A label each row
                        // type in the output.
                        octStupSous++;
                        //v případě, že je to první oddíl musí vytvořit strukturu + list pro budoucí oddíly
                        //vytvoření a případné přejmenování listů
                    }
                    else if (r["typ_radku"].ToString().Trim() == "P")
                    {
                        //radek 13
                        ws.Cells.Rows[octStupSous].Height = 13.5;
                        // Each item writes four consecutive rows, styled from template rows 14 to
                        // 17, and advances the counter by 4.
                        ws.Cells[octStupSous, 0].PutValue("P");
                        // por_cislo, polozka, var_polozky, cenova_soustava, nazev and mj go into
                        // columns B to G as trimmed text.
                        ws.Cells[octStupSous, 1].PutValue(r["por_cislo"].ToString().Trim());
                        ws.Cells[octStupSous, 2].PutValue(r["polozka"].ToString().Trim());
                        ws.Cells[octStupSous, 3].PutValue(r["var_polozky"].ToString().Trim());
                        ws.Cells[octStupSous, 4].PutValue(r["cenova_soustava"].ToString().Trim());
                        ws.Cells[octStupSous, 5].PutValue(r["nazev"].ToString().Trim());
                        ws.Cells[octStupSous, 6].PutValue(r["mj"].ToString().Trim());
                        // Quantity and prices are written as raw values rather than text, so the
                        // formulas below can use them.
                        ws.Cells[octStupSous, 7].Value = r["mnozstvi"];
                        ws.Cells[octStupSous, 8].Value = r["jhm1"];

                        // joc goes to column K. Column J is left to the formula below, so it
                        // depends on H and I, not on a stored value.
                        ws.Cells[octStupSous, 10].Value = r["joc"];
                        // Column J multiplies the quantity, rounded to 3 decimals, by the jhm1
                        // value.
                        ws.Cells[octStupSous, 9].Formula = "=ROUND(" + ws.Cells[octStupSous, 7].Name + ",3)*" +
                                                          ws.Cells[octStupSous, 8].Name;
                        // Column L is the item amount, and section totals sum this column. Worked
                        // example: quantity 2.5004 becomes 2.5, joc 12.344 becomes 12.34, and 2.5
                        // × 12.34 = 30.85 after the final rounding to 2 decimals.
                        ws.Cells[octStupSous, 11].Formula = "=ROUND((ROUND(" + ws.Cells[octStupSous, 7].Name +
                                                            ",3)*ROUND(" + ws.Cells[octStupSous, 10].Name + ",2)),2)";

                        // The first item row copies its styles from template row 14, column by
                        // column, B to L.
                        styl = wsVzor.Cells["B14"].GetStyle();
                        ws.Cells[octStupSous, 1].SetStyle(styl);

                        styl = wsVzor.Cells["C14"].GetStyle();
                        ws.Cells[octStupSous, 2].SetStyle(styl);
                        styl = wsVzor.Cells["D14"].GetStyle();
                        ws.Cells[octStupSous, 3].SetStyle(styl);

                        styl = wsVzor.Cells["E14"].GetStyle();
                        ws.Cells[octStupSous, 4].SetStyle(styl);

                        styl = wsVzor.Cells["F14"].GetStyle();
                        ws.Cells[octStupSous, 5].SetStyle(styl);

                        styl = wsVzor.Cells["G14"].GetStyle();
                        ws.Cells[octStupSous, 6].SetStyle(styl);

                        styl = wsVzor.Cells["H14"].GetStyle();
                        ws.Cells[octStupSous, 7].SetStyle(styl);

                        styl = wsVzor.Cells["I14"].GetStyle();
                        ws.Cells[octStupSous, 8].SetStyle(styl);

                        styl = wsVzor.Cells["J14"].GetStyle();
                        ws.Cells[octStupSous, 9].SetStyle(styl);

                        styl = wsVzor.Cells["K14"].GetStyle();
                        ws.Cells[octStupSous, 10].SetStyle(styl);

                        styl = wsVzor.Cells["L14"].GetStyle();
                        ws.Cells[octStupSous, 11].SetStyle(styl);

                        // AutoFitRow replaces the fixed height just set whenever the text needs
                        // more room.
                        ws.AutoFitRow(octStupSous);
                        // Advances to the description row of the same item.
                        octStupSous++;
                        //radek 14

                        ws.Cells.Rows[octStupSous].Height = 12.75;
                        // The description in popis is written to F without trimming, unlike the
                        // fields of the first item row.
                        ws.Cells[octStupSous, 0].PutValue("PP");
                        ws.Cells[octStupSous, 5].PutValue(r["popis"].ToString());
                        // Here the fit runs before the row's styles are applied, the reverse of
                        // the order used for the first item row.
                        ws.AutoFitRow(octStupSous);


                        // The description row copies its styles from template row 15.
                        styl = wsVzor.Cells["B15"].GetStyle();
                        ws.Cells[octStupSous, 1].SetStyle(styl);

                        styl = wsVzor.Cells["C15"].GetStyle();
                        ws.Cells[octStupSous, 2].SetStyle(styl);
                        styl = wsVzor.Cells["D15"].GetStyle();
                        ws.Cells[octStupSous, 3].SetStyle(styl);

                        styl = wsVzor.Cells["E15"].GetStyle();
                        ws.Cells[octStupSous, 4].SetStyle(styl);

                        styl = wsVzor.Cells["F15"].GetStyle();
                        ws.Cells[octStupSous, 5].SetStyle(styl);

                        styl = wsVzor.Cells["G15"].GetStyle();
                        ws.Cells[octStupSous, 6].SetStyle(styl);

                        styl = wsVzor.Cells["H15"].GetStyle();
                        ws.Cells[octStupSous, 7].SetStyle(styl);

                        styl = wsVzor.Cells["I15"].GetStyle();
                        ws.Cells[octStupSous, 8].SetStyle(styl);

                        styl = wsVzor.Cells["J15"].GetStyle();
                        ws.Cells[octStupSous, 9].SetStyle(styl);

                        styl = wsVzor.Cells["K15"].GetStyle();
                        ws.Cells[octStupSous, 10].SetStyle(styl);

                        styl = wsVzor.Cells["L15"].GetStyle();
                        ws.Cells[octStupSous, 11].SetStyle(styl);
                        // Advances to the measurement row of the same item.
                        octStupSous++;

                        //radek 15
                        ws.Cells.Rows[octStupSous].Height = 12.75;
                        // The vv field goes to F, again without trimming.
                        ws.Cells[octStupSous, 0].PutValue("VV");
                        ws.Cells[octStupSous, 5].PutValue(r["vv"].ToString());
                        ws.AutoFitRow(octStupSous);


                        // The measurement row copies its styles from template row 16.
                        styl = wsVzor.Cells["B16"].GetStyle();
                        ws.Cells[octStupSous, 1].SetStyle(styl);

                        styl = wsVzor.Cells["C16"].GetStyle();
                        ws.Cells[octStupSous, 2].SetStyle(styl);
                        styl = wsVzor.Cells["D16"].GetStyle();
                        ws.Cells[octStupSous, 3].SetStyle(styl);

                        styl = wsVzor.Cells["E16"].GetStyle();
                        ws.Cells[octStupSous, 4].SetStyle(styl);

                        styl = wsVzor.Cells["F16"].GetStyle();
                        ws.Cells[octStupSous, 5].SetStyle(styl);

                        styl = wsVzor.Cells["G16"].GetStyle();
                        ws.Cells[octStupSous, 6].SetStyle(styl);

                        styl = wsVzor.Cells["H16"].GetStyle();
                        ws.Cells[octStupSous, 7].SetStyle(styl);

                        styl = wsVzor.Cells["I16"].GetStyle();
                        ws.Cells[octStupSous, 8].SetStyle(styl);

                        styl = wsVzor.Cells["J16"].GetStyle();
                        ws.Cells[octStupSous, 9].SetStyle(styl);

                        styl = wsVzor.Cells["K16"].GetStyle();
                        ws.Cells[octStupSous, 10].SetStyle(styl);

                        styl = wsVzor.Cells["L16"].GetStyle();
                        ws.Cells[octStupSous, 11].SetStyle(styl);
                        octStupSous++;

                        //radek 16
                        ws.Cells.Rows[octStupSous].Height = 12.75;
                        // The specifikace field goes to F without trimming.
                        ws.Cells[octStupSous, 0].PutValue("TS");
                        ws.Cells[octStupSous, 5].PutValue(r["specifikace"].ToString());
                        ws.AutoFitRow(octStupSous);


                        // The last of the four item rows copies its styles from template row 17.
                        styl = wsVzor.Cells["B17"].GetStyle();
                        ws.Cells[octStupSous, 1].SetStyle(styl);

                        styl = wsVzor.Cells["C17"].GetStyle();
                        ws.Cells[octStupSous, 2].SetStyle(styl);
                        styl = wsVzor.Cells["D17"].GetStyle();
                        ws.Cells[octStupSous, 3].SetStyle(styl);

                        styl = wsVzor.Cells["E17"].GetStyle();
                        ws.Cells[octStupSous, 4].SetStyle(styl);

                        styl = wsVzor.Cells["F17"].GetStyle();
                        ws.Cells[octStupSous, 5].SetStyle(styl);

                        styl = wsVzor.Cells["G17"].GetStyle();
                        ws.Cells[octStupSous, 6].SetStyle(styl);

                        styl = wsVzor.Cells["H17"].GetStyle();
                        ws.Cells[octStupSous, 7].SetStyle(styl);

                        styl = wsVzor.Cells["I17"].GetStyle();
                        ws.Cells[octStupSous, 8].SetStyle(styl);

                        styl = wsVzor.Cells["J17"].GetStyle();
                        ws.Cells[octStupSous, 9].SetStyle(styl);

                        styl = wsVzor.Cells["K17"].GetStyle();
                        ws.Cells[octStupSous, 10].SetStyle(styl);

                        styl = wsVzor.Cells["L17"].GetStyle();
                        ws.Cells[octStupSous, 11].SetStyle(styl);
                        // After an item the counter has moved by 4. An item starting at index 13
                        // leaves it at 17, where the next item, header or total begins.
                        octStupSous++;
                    }

                }
                // End of data: the last object with sections is closed with its pending section
                // total and saved.
                if (naplnStavbu)
                { 
                    //odd na konci
                    if (octPosledniOdd && octStupSous > 13)
                    {
                        // Same total as when a new object closes the previous one. The guard above
                        // applies the same rule, so an object whose only section is empty gets no
                        // total here either.
                        ws.Cells.Rows[octStupSous].Height = 13.5;
                        ws.Cells[octStupSous, 1].PutValue("Součet");
                        ws.Cells[octStupSous, 2].PutValue("za  Díl");
                        ws.Cells[octStupSous, 3].PutValue("");
                        ws.Cells[octStupSous, 5].PutValue(dilPom);
                        // Same range rule: from the row after the last section header to the row
                        // just above this total.
                        if (oct_stup_sous_O + 1 != octStupSous)
                        {
                            ws.Cells[octStupSous, 11].Formula = "=SUM(" + ws.Cells[oct_stup_sous_O + 1, 11].Name +
                                                                ":" + ws.Cells[octStupSous - 1, 11].Name + ")";
                        }
                        else
                        {
                            ws.Cells[octStupSous, 11].Formula = "=SUM(" + ws.Cells[oct_stup_sous_O, 11].Name +
                                                                ":" + ws.Cells[oct_stup_sous_O, 11].Name + ")";
                        }


                        // Same orange styling, copied from template row 13 for columns B to K.
                        styl = wsVzor.Cells["B13"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        ws.Cells[octStupSous, 1].SetStyle(styl);


                        styl = wsVzor.Cells["C13"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        ws.Cells[octStupSous, 2].SetStyle(styl);

                        styl = wsVzor.Cells["D13"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        ws.Cells[octStupSous, 3].SetStyle(styl);

                        styl = wsVzor.Cells["E13"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        ws.Cells[octStupSous, 4].SetStyle(styl);

                        styl = wsVzor.Cells["F13"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        ws.Cells[octStupSous, 5].SetStyle(styl);

                        styl = wsVzor.Cells["G13"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        ws.Cells[octStupSous, 6].SetStyle(styl);

                        styl = wsVzor.Cells["H13"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        ws.Cells[octStupSous, 7].SetStyle(styl);

                        styl = wsVzor.Cells["I13"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        ws.Cells[octStupSous, 8].SetStyle(styl);

                        styl = wsVzor.Cells["J13"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        ws.Cells[octStupSous, 9].SetStyle(styl);

                        styl = wsVzor.Cells["K13"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        ws.Cells[octStupSous, 10].SetStyle(styl);

                        // As with the other totals, the amount cell starts from the L14 item
                        // style.
                        styl = wsVzor.Cells["L14"].GetStyle();
                        styl.ForegroundColor = System.Drawing.Color.FromArgb(255, 192, 00);
                        styl.Pattern = Aspose.Cells.BackgroundType.Solid;
                        styl.SetBorder(BorderType.LeftBorder, CellBorderType.None, System.Drawing.Color.Black);
                        styl.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
                        styl.Font.IsBold = true;
                        styl.Font.Size = 10;
                        ws.Cells[octStupSous, 11].SetStyle(styl);
                    }

                    // objJKSO still holds the sheet name reserved for this last object, since no
                    // later object row has replaced it.
                    ws.Name = objJKSO;
                    ws.PageSetup.FitToPagesWide = 1;

                    // objSeExportuje was set by the last object row, so it describes this object.
                    if (objSeExportuje)
                    {
                        String pom = "";
                        for (int i = 0; i < octRadekRad; i++)
                        {
                            pom = pom + jsko[i].ToString().Trim() + " - ";
                        }
                        // Same file name rule as on the other save paths.
                        wb.Save(ucAutoLookUpTextBox2.likeTextBox.Text + "\\" + pom + objJKSO + ".xlsm", SaveFormat.Xlsm);
                    }
                }
                // End of data with the last object still lacking sections: it gets its header-only
                // workbook, as at line 192.
                if (prvniPruchod)
                {
                    // Both closing blocks can run. After the last object with sections has been
                    // saved above, a trailing object without sections still has prvniPruchod set
                    // and is built here.
                    octStupSous = 12;
                    // kodObj now belongs to the last object, because no later object row has
                    // replaced it.
                    DataSet PCobjekt = varianta.ExportDoExceluSELDARO20Objekt(kodObj);

                    // A fresh workbook and style copy are opened from the same template stream.
                    wb = new Workbook(vzorTable);
                    Workbook vzor = new Workbook(vzorTable);

                    // Author and LastSavedBy are set as in every other workbook.
                    wb.BuiltInDocumentProperties.Author = ModulASPESpravce.JmenoAktualnihoPracovnika;
                    wb.BuiltInDocumentProperties.LastSavedBy = "";

                    ws = wb.Worksheets[0];
                    wsVzor = vzor.Worksheets[0];
                    // D3 receives the raw code before sanitising, as in the other header fills.
                    ws.Cells["D2"].Value = dil;
                    ws.Cells["F2"].Value = dilNazev;
                    ws.Cells["D3"].Value = objJKSO;
                    ws.Cells["F3"].Value = objNazev;
                    // Same sanitising and de-duplication as for the other objects, so this name
                    // also stays unique within the run.
                    objPom = objJKSO = objJKSO.Replace(':', '_').Replace('\\', '_').Replace('/', '_').Replace('?', '_').Replace('*', '_').Replace('[', '_').Replace(']', '_');
                    int k2 = 1;
                    // The same loop checks against every name reserved during the run.
                    while (listListu.Contains(objJKSO))
                    {
                        objJKSO = objPom;
                        if (objJKSO.Length + 1 + k2.ToString().Length > 31)
                        {
                            objJKSO = objJKSO.Substring(objJKSO.Length + 1 + k2.ToString().Length - 31);
                        }
                        objJKSO = objJKSO + "_" + k2;
                        k2++;
                    }
                    listListu.Add(objJKSO);
                    ws.Name = objJKSO;
                    ws.Cells["B9"].Value = dil + " - " + dilNazev;
                    ws.Cells["K8"].Value = DateTime.Now.ToShortDateString();
                    // The F8 write relies on the check made after the manager query.
                    if (vedouci != null)
                    {
                        ws.Cells["F8"].Value = vedouci.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    }

                    // Same fixed stage text as in every workbook.
                    ws.Cells["E5"].Value = "Stádium 3";
                    // The same optional object fields and target cells as on the other header
                    // fills.
                    if (PCobjekt != null && PCobjekt.Tables.Count != 0 && PCobjekt.Tables[0].Rows.Count != 0)
                    {
                        if (PCobjekt.Tables[0].Rows[0]["zahajeni"] != null &&
                            PCobjekt.Tables[0].Rows[0]["zahajeni"] != DBNull.Value)
                        {
                            ws.Cells["E7"].Value =
                                ((DateTime)PCobjekt.Tables[0].Rows[0]["zahajeni"]).ToShortDateString();
                        }
                        if (PCobjekt.Tables[0].Rows[0]["dokonceni"] != null &&
                            PCobjekt.Tables[0].Rows[0]["dokonceni"] != DBNull.Value)
                        {
                            ws.Cells["E8"].Value =
                                ((DateTime)PCobjekt.Tables[0].Rows[0]["dokonceni"]).ToShortDateString();
                        }
                        if (PCobjekt.Tables[0].Rows[0]["ck_znacka"] != null &&
                            PCobjekt.Tables[0].Rows[0]["ck_znacka"] != DBNull.Value)
                        {
                            ws.Cells["E4"].Value = PCobjekt.Tables[0].Rows[0]["ck_znacka"].ToString();
                        }
                        if (PCobjekt.Tables[0].Rows[0]["ck_nazev"] != null &&
                            PCobjekt.Tables[0].Rows[0]["ck_nazev"] != DBNull.Value)
                        {
                            ws.Cells["F4"].Value = PCobjekt.Tables[0].Rows[0]["ck_nazev"].ToString();
                        }
                        if (PCobjekt.Tables[0].Rows[0]["cj_znacka"] != null &&
                            PCobjekt.Tables[0].Rows[0]["cj_znacka"] != DBNull.Value)
                        {
                            // Same split of cj_znacka into K4 and L4.
                            if (PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Length >= 3)
                            {
                                ws.Cells["K4"].Value =
                                    PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Substring(0, 3);
                            }
                            if (PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Length >= 5)
                            {
                                ws.Cells["L4"].Value =
                                    PCobjekt.Tables[0].Rows[0]["cj_znacka"].ToString().Trim().Substring(4,
                                                                                                        PCobjekt.Tables[0]
                                                                                                            .Rows[0][
                                                                                                                "cj_znacka"
                                                                                                            ].ToString().
                                                                                                            Trim().Length -
                                                                                                        4);
                            }
                        }
                        if ((PCobjekt.Tables[0].Rows[0]["cp_znacka"] != null &&
                             PCobjekt.Tables[0].Rows[0]["cp_znacka"] != DBNull.Value) ||
                            (PCobjekt.Tables[0].Rows[0]["cp_nazev"] != null &&
                             PCobjekt.Tables[0].Rows[0]["cp_nazev"] != DBNull.Value))
                        {
                            // Same mapping of the two codes to the fixed text in E6.
                            if (PCobjekt.Tables[0].Rows[0]["cp_znacka"] != null &&
                                PCobjekt.Tables[0].Rows[0]["cp_znacka"] != DBNull.Value &&
                                (PCobjekt.Tables[0].Rows[0]["cp_znacka"].ToString().Trim() == "SŽDC" ||
                                 PCobjekt.Tables[0].Rows[0]["cp_znacka"].ToString().Trim() == "SELDARO"))
                            {
                                ws.Cells["E6"].Value = "SŽDC s.o.";
                            }
                            else
                            {
                                ws.Cells["E6"].Value = "Ostatní";
                                if (PCobjekt.Tables[0].Rows[0]["cp_nazev"] != null &&
                                    PCobjekt.Tables[0].Rows[0]["cp_nazev"] != DBNull.Value)
                                {
                                    ws.Cells["F6"].Value = PCobjekt.Tables[0].Rows[0]["cp_nazev"].ToString().Trim();
                                }
                            }
                        }
                    }

                    // The building fields are filled as for every other workbook.
                    if (PCstavba != null && PCstavba.Tables.Count != 0 && PCstavba.Tables[0].Rows.Count != 0)
                    {
                        if (PCstavba.Tables[0].Rows[0]["isprofin"] != null &&
                            PCstavba.Tables[0].Rows[0]["isprofin"] != DBNull.Value)
                        {
                            ws.Cells["K5"].Value = PCstavba.Tables[0].Rows[0]["isprofin"].ToString();
                            ws.Cells["L9"].Value = PCstavba.Tables[0].Rows[0]["isprofin"].ToString();
                        }
                        if (PCstavba.Tables[0].Rows[0]["evid_cis"] != null &&
                            PCstavba.Tables[0].Rows[0]["evid_cis"] != DBNull.Value)
                        {
                            ws.Cells["K6"].Value = PCstavba.Tables[0].Rows[0]["evid_cis"].ToString();
                        }
                    }

                    // Sheet name and page fit are set right before the save, as on the other
                    // paths.
                    ws.Name = objJKSO;
                    ws.PageSetup.FitToPagesWide = 1;
                    // The last object's selection decides whether this workbook is saved at all.
                    if (objSeExportuje)
                    {
                        String pom = "";
                        for (int i = 0; i < octRadekRad; i++)
                        {
                            pom = pom + jsko[i].ToString().Trim() + " - ";
                        }
                        // Same file name rule as on every other save path in this method.
                        wb.Save(ucAutoLookUpTextBox2.likeTextBox.Text + "\\" + pom + objJKSO + ".xlsm", SaveFormat.Xlsm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged to the shared client log. The caller reads error to report the failure.
                AspeSdilene.Tools.Publish(ex, "AspeClient.log");
                // This method only ever sets error to true and never resets it to false.
                error = true;
            }
        }
    }
}
