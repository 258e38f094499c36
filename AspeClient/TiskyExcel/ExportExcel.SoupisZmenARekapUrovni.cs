/*
 * Builds spreadsheet exports with Aspose.Cells from a report DataSet, after the user picks a
 * target path and format in frmTiskyExcel_ASPOSE. ExportStageSheets walks ObjectCodes and, for
 * each code with K_ETAPY rows in table 0, has ExportToExcel6217 write one sheet. Those sheets are
 * either packed up to 250 per workbook, rolling over to suffixed file names, or written one file
 * per code. ExportSummaryWorkbook fills a single level-recapitulation sheet through
 * ExportToExcel313, saves it and opens it with the shell. Both entry points share the AsposeBook
 * field: each calls Nastav_licenci_ASPOSE, creates a fresh Workbook, lets a sheet writer fill it,
 * then saves it in the format mapped from the dialog's FilterIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Drawing;

using System.Windows.Forms;
using System.Data.OleDb;

using Aspose.Cells;
using AspeShared;
using AspeShared.Dodatky;
namespace AspeClient.TiskyExcel
{
	public partial class ExportExcel
	{

        #region SES6217

        /// <summary>
        /// Runs the per-stage export for the CostRecapReport class. A failed save inside the sheet
        /// loop only shows a message and the loop goes on with a new workbook. A failed final save
        /// returns before the completion message.
        /// </summary>
        public void ExportStageSheets(DataSet _ds)
        {

           
            DataSet ds = _ds;

            // Accepted input needs rows in table 1 and a Parametry row whose Trida_sestavy is
            // exactly "AspeClient.CostRecapReport". Any other DataSet, including null, ends at the
            // "no data" message in the else branch.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0
                && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.CostRecapReport")
            {
        
                string path = "";
                frmTiskyExcel_ASPOSE frm = new frmTiskyExcel_ASPOSE();
                // Preselects filter index 2, which the save switches below map to the xlsx format.
                frm.FilterIndex = 2;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    path = frm.Path;
                    // The format index is read only after the dialog closes with OK, so the user's
                    // final filter choice drives every save switch in this method.
                    int a = frm.FilterIndex; 

                    // Runs before the export loops, because both loops iterate ObjectCodes and
                    // look up names in jmenoObjektu. The (int)vektor casts below require
                    // ObjectCodes to hold boxed int values.
                    VytvorArrayListObjektuStromu(ds);

                    // The licence call precedes every Workbook created in this method, including
                    // the ones created on rollover and per file.
                    Nastav_licenci_ASPOSE();

                    AsposeBook = new Workbook();
                    // Counts exported objects: it starts at 1 and grows by one after each code
                    // that has rows.
                    int j = 1;

                    // The (bool) cast requires tisk_do_listu to hold a real boolean; a DBNull
                    // value would throw an InvalidCastException here. True selects many sheets per
                    // file, false selects one file per code.
                    if ((bool)ds.Tables["Parametry"].Rows[0]["tisk_do_listu"])//Pokud se tiskne do listu
                    {
                        string path_DT = path;
                        // Every sheet name used in this run is kept here. The list is not cleared
                        // when a workbook rolls over, so names stay unique across all the numbered
                        // files as well as within one.
                        ArrayList jmena = new ArrayList();

                        // varianta is the sheet index for the next object in the current workbook.
                        // It is 0 before the first object and becomes 1 for it, so sheets occupy
                        // indexes 1 to 250.
                        int varianta = 0;
                        // Counts rollovers. The value at rollover time becomes the suffix of the
                        // next file, so the first extra file gets suffix 0.
                        int pocet_souboru = 0;
                        foreach (object vektor in ObjectCodes)
                        {
                            // Builds a DataTable filter such as K_ETAPY=12 from the code. Codes
                            // with no matching rows get no sheet and advance neither varianta nor
                            // j.
                            if (_ds.Tables[0].Select("K_ETAPY=" + vektor).Length > 0)
                            {
                                // The test runs before the current object is written. Example: the
                                // first 250 codes fill sheets 1 to 250; the 251st finds varianta
                                // == 250, saves that book, and becomes sheet 1 of a new one.
                                if (varianta == 250)//Jsou to listy(varianty), varitna = 250 jako max počet listů v rámci excel souboru 
                                {
                                    // A new Aspose Workbook starts with one worksheet at index 0.
                                    // The export sheets are addressed from index 1 through
                                    // varianta, so index 0 is dropped before saving.
                                    AsposeBook.Worksheets.RemoveAt(0);
                                    // A save failure here only shows a message. The code then
                                    // still replaces AsposeBook and carries on with the next file.
                                    if (path_DT != string.Empty)
                                    {
                                        try
                                        {
                                            switch (a)
                                            {
                                                case 1: //."xls" in Excel 97-2003
                                                    AsposeBook.Save(path_DT, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));

                                                    break;
                                                case 2: //."xlsx" Excel 2007 or greater
                                                    AsposeBook.Save(path_DT, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));

                                                    break;
                                                case 3: //."ods" in openoffice
                                                    AsposeBook.Save(path_DT,Aspose.Cells.SaveFormat.ODS);

                                                    break;
                                                // Any filter index other than 1 to 3 falls back to
                                                // the Excel 97-2003 format, whatever extension the
                                                // chosen path has.
                                                default:
                                                    AsposeBook.Save(path_DT, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                                    break;
                                            }
                                        }
                                        catch
                                        {
                                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }

                                    // The saved book is replaced, so the following sheets go into
                                    // an empty workbook that again starts with its one default
                                    // sheet.
                                    AsposeBook = new Workbook();
                                    
                                    string id_soubor = pocet_souboru.ToString();
                                    // The new name is derived from path_DT, not from the user's
                                    // path, so suffixes accumulate. Example for C:\out\rep.xlsx:
                                    // the first book is saved as rep.xlsx, the second as
                                    // rep_0.xlsx and the third as rep_0_1.xlsx. Only the text
                                    // after the last dot is treated as the extension; dots in
                                    // folder names are rejoined as they were.
                                    string[] a1 = path_DT.Split('.');
                                    if (j > 0)
                                    {
                                        path_DT = a1[0];
                                        for (int i = 1; i < a1.Length - 1; i++)
                                        {
                                            path_DT = path_DT + "." + a1[i];
                                        }
                                        path_DT = path_DT + "_" + id_soubor + "." + a1[a1.Length - 1];
                                    }

                                    // Inserts "_" before the extension until no file of that name
                                    // exists. Example: rep_0.xlsx becomes rep_0_.xlsx, then
                                    // rep_0__.xlsx.
                                    bool fileOk = true;
                                    while (fileOk)
                                    {
                                        FileInfo fileTest = new FileInfo(path_DT);
                                        if (fileTest.Exists)
                                        {
                                            string ext = fileTest.Extension;
                                            string k = fileTest.FullName;

                                            path_DT = k.Remove(k.Length - ext.Length, ext.Length) + "_" + fileTest.Extension;

                                        }
                                        else
                                        {
                                            fileOk = false;
                                        }
                                    }

                                    // Set to 1 rather than 0 because the object being handled now
                                    // becomes the first sheet of the new workbook.
                                    varianta = 1;
                                    pocet_souboru = pocet_souboru + 1;
                                }
                                else
                                {
                                    varianta = varianta + 1;
                                }
                                // The name is found by the code's position in ObjectCodes, so
                                // jmenoObjektu must be in step with ObjectCodes, item for item.
                                string name = jmenoObjektu[ObjectCodes.IndexOf((int)vektor)].ToString();
                                // A blank or whitespace-only name falls back to a fixed sheet
                                // name.
                                if (name.Trim() == "")
                                {
                                    name = "List 1";
                                    
                                }
                                // KontrolaNazvuListu runs before the uniqueness loop. The
                                // underscores added below are therefore not passed through it
                                // again.
                                name = KontrolaNazvuListu(name);

                                // Appends "_" until the name is new. Example: three codes all
                                // named SO 01 get the sheets SO 01, SO 01_ and SO 01__.
                                bool ok = true;
                                while (ok)
                                {
                                    if (jmena.Contains(name))
                                    {
                                        name = name + "_";
                                    }
                                    else
                                    {
                                        jmena.Add(name);
                                        ok = false;
                                    }
                                }
                                 // Writes the object's sheet at index varianta of the current
                                 // AsposeBook under the unique name just made.
                                 ExportToExcel6217(ds, name, varianta, (int)vektor);

                                    
                                j = j + 1;
                                
                                
                            }
                        }

                        // Removes the default sheet of the last workbook. If no code had rows,
                        // that was the book's only sheet, so the count becomes 0 and the save and
                        // the message below are skipped.
                        AsposeBook.Worksheets.RemoveAt(0);
                        if (path_DT != string.Empty && AsposeBook.Worksheets.Count>0)
                        {
                            try
                            {
                                switch (a)
                                {
                                    case 1: //."xls" in Excel 97-2003
                                        AsposeBook.Save(path_DT, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                        break;
                                    case 2: //."xlsx" Excel 2007 or greater
                                        AsposeBook.Save(path_DT, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                        break;
                                    case 3: //."ods" in openoffice
                                        AsposeBook.Save(path_DT,  Aspose.Cells.SaveFormat.ODS);
                                        break;
                                    default:
                                        AsposeBook.Save(path_DT, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                        break;
                                }
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Returning here keeps the completion message from following a
                                // failed save.
                                return;
                            }
                            try
                            {
                                // The completion message is shown only after the last book was
                                // saved.
                                MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                            }
                            catch
                            {
                                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), StringResource.GetString("Info"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else //Pokud se tiskne do souboru
                    {
                        
                        // One-file-per-code mode. Each code with rows gets its own workbook
                        // holding a single sheet, so the jmena uniqueness list is not used here.
                        foreach(object vektor in ObjectCodes)
                        {
                            if (_ds.Tables[0].Select("K_ETAPY=" + vektor).Length > 0)
                            {
                                AsposeBook = new Workbook();
                                
                                string name = jmenoObjektu[ObjectCodes.IndexOf((int)vektor)].ToString();
                                if (name.Trim() == "")
                                {
                                    name = "List 1";
                                }
                                name = KontrolaNazvuListu(name);
                                // The sheet keeps name, while the file name uses oo, the result of
                                // KontrolaNazvu applied to it.
                                string oo = KontrolaNazvu(name);
                                // The path is rebuilt from the user's path on every pass, so
                                // suffixes do not accumulate. Example: C:\out\rep.xlsx with oo
                                // equal to SO101 gives C:\out\rep_SO101.xlsx.
                                string path_DT = path;

                                string[] a1 = path_DT.Split('.');
                                if (j > 0)
                                {
                                    path_DT = a1[0];
                                    for (int i = 1; i < a1.Length - 1; i++)
                                    {
                                        path_DT = path_DT + "." + a1[i];
                                    }
                                    path_DT = path_DT + "_" + oo + "." + a1[a1.Length - 1];
                                }

                                // If two codes give the same oo and the first file was saved, the
                                // second one finds it existing and becomes rep_SO101_.xlsx.
                                bool fileOk = true;
                                while (fileOk)
                                {
                                    FileInfo fileTest = new FileInfo(path_DT);
                                    if (fileTest.Exists)
                                    {
                                        string ext = fileTest.Extension;
                                        string k = fileTest.FullName;

                                        path_DT = k.Remove(k.Length - ext.Length, ext.Length) + "_" + fileTest.Extension;

                                    }
                                    else
                                    {
                                        fileOk = false;
                                    }
                                }

                                // Each file's content is written at sheet index 1 of a fresh
                                // workbook.
                                ExportToExcel6217(ds, name, 1, (int)vektor);

                                // After the default sheet at index 0 is removed, the exported
                                // sheet moves to index 0 and gets the object name again.
                                AsposeBook.Worksheets.RemoveAt(0);
                                AsposeBook.Worksheets[0].Name = name;

                                // A failed save here shows a message and the loop goes on with the
                                // next code.
                                if (path_DT != string.Empty)
                                {

                                    try
                                    {
                                        switch (a)
                                        {
                                            case 1: //."xls" in Excel 97-2003
                                                AsposeBook.Save(path_DT, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                                break;
                                            case 2: //."xlsx" Excel 2007 or greater
                                                AsposeBook.Save(path_DT, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));
                                                break;
                                            case 3: //."ods" in openoffice
                                                AsposeBook.Save(path_DT, Aspose.Cells.SaveFormat.ODS);
                                                break;
                                            default:
                                                AsposeBook.Save(path_DT, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                        MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }


                                }
                                j = j + 1;
                            }
                        }
                         // Shown after the loop in every case, even when saves failed or no code
                         // had rows.
                         MessageBox.Show(StringResource.GetString("strAkce"), "Aspe");
                        

                    }

                }
            }
            else
            {
                // Reached for a null DataSet, missing rows or a different report class.
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        #endregion

        #region SES313
        /// <summary>
        /// Fills the existing sheet cisloListu of AsposeBook with the level recapitulation, so that
        /// sheet must already exist. Rows 1 to 8 hold the title, the order and variant headers, the
        /// totals and the column headers; one row per object follows from row 9. Every column
        /// position is an offset from the deepest level maxUroven.
        /// </summary>
        private void ExportToExcel313(DataSet dataSet, string wsName, int cisloListu)
        {

            int c = cisloListu; //cislo sheetu

            // A negative sheet number is clamped to the first sheet.
            if (c < 0)
            {
                c = 0;
            }

            AsposeBook.Worksheets[c].Name = wsName;

            //Styly:
            Aspose.Cells.Style styleMicek = new Aspose.Cells.Style();   //Styl pro nazev
            // Styles are built anew on each call. The right-aligned ones carry the two-decimal
            // format from nastavDesMista(2); their Left twins have no number format because they
            // cover code and name cells.
            styleMicek.Font.Size = 12;
            styleMicek.Font.IsBold = true;
            styleMicek.Font.Name = "Arial";
            styleMicek.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleMicek.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;



            Aspose.Cells.Style styleH2 = new Aspose.Cells.Style();   //Styl pro nadpisy levá-4
            styleH2.Font.Size = 11;
            styleH2.Font.IsBold = true;
            styleH2.Font.Name = "Arial";
            styleH2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleH2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;

            Aspose.Cells.Style styleNum2 = new Aspose.Cells.Style();   //Styl pro OC,DPH,OC+DPH v nadpisu
            styleNum2.Font.Size = 11;
            styleNum2.Font.Name = "Arial";
            styleNum2.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleNum2.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            styleNum2.Custom = nastavDesMista(2);
            styleNum2.Font.Name = "Arial";

            Aspose.Cells.Style styleHead = new Aspose.Cells.Style();   //Styl pro temp. OC+DPH
            styleHead.Font.Size = 10;
            styleHead.Font.IsBold = false;
            styleHead.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            styleHead.Font.Name = "Arial";
            styleHead.Pattern = Aspose.Cells.BackgroundType.Solid;
            styleHead.ForegroundColor = Color.Silver;
            styleHead.IsTextWrapped = false;
            styleHead.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleHead.BackgroundColor = Color.Silver;
            styleHead.Custom = nastavDesMista(2);

            // With a Solid pattern the visible fill comes from ForegroundColor. These rows are
            // therefore light grey, while the styleBelow pair is GhostWhite.
            Aspose.Cells.Style styleKOTEV = new Aspose.Cells.Style();   //Styl pro OC KOTEV
            styleKOTEV.Font.Size = 10;
            styleKOTEV.Font.IsBold = false;
            styleKOTEV.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            styleKOTEV.Font.Name = "Arial";
            styleKOTEV.Pattern = Aspose.Cells.BackgroundType.Solid;
            styleKOTEV.ForegroundColor = Color.LightGray;
            styleKOTEV.IsTextWrapped = false;
            styleKOTEV.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleKOTEV.BackgroundColor = Color.GhostWhite;
            styleKOTEV.Custom = nastavDesMista(2);

            Aspose.Cells.Style styleBelow = new Aspose.Cells.Style();   //Styl pro hodnotu OC+DPH
            styleBelow.Font.Size = 10;
            styleBelow.Font.IsBold = false;
            styleBelow.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            styleBelow.Font.Name = "Arial";
            styleBelow.Pattern = Aspose.Cells.BackgroundType.Solid;
            styleBelow.ForegroundColor = Color.GhostWhite;
            styleBelow.IsTextWrapped = false;
            styleBelow.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleBelow.BackgroundColor = Color.GhostWhite;
            styleBelow.Custom = nastavDesMista(2);

            Aspose.Cells.Style styleHeadLeft = new Aspose.Cells.Style();   //Styl pro temp. OC+DPH [Kč]
            styleHeadLeft.Font.Size = 10;
            styleHeadLeft.Font.IsBold = false;
            styleHeadLeft.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            styleHeadLeft.Font.Name = "Arial";
            styleHeadLeft.Pattern = Aspose.Cells.BackgroundType.Solid;
            styleHeadLeft.ForegroundColor = Color.Silver;
            styleHeadLeft.IsTextWrapped = false;
            styleHeadLeft.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleHeadLeft.BackgroundColor = Color.Silver;


            Aspose.Cells.Style styleKOTEVLeft = new Aspose.Cells.Style();   //Styl pro OC KOTEV
            styleKOTEVLeft.Font.Size = 10;
            styleKOTEVLeft.Font.IsBold = false;
            styleKOTEVLeft.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            styleKOTEVLeft.Font.Name = "Arial";
            styleKOTEVLeft.Pattern = Aspose.Cells.BackgroundType.Solid;
            styleKOTEVLeft.ForegroundColor = Color.LightGray;
            styleKOTEVLeft.IsTextWrapped = false;
            styleKOTEVLeft.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleKOTEVLeft.BackgroundColor = Color.GhostWhite;

            Aspose.Cells.Style styleBelowLeft = new Aspose.Cells.Style();   //Styl pro hodnotu OC+DPH
            styleBelowLeft.Font.Size = 10;
            styleBelowLeft.Font.IsBold = false;
            styleBelowLeft.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Left;
            styleBelowLeft.Font.Name = "Arial";
            styleBelowLeft.Pattern = Aspose.Cells.BackgroundType.Solid;
            styleBelowLeft.ForegroundColor = Color.GhostWhite;
            styleBelowLeft.IsTextWrapped = false;
            styleBelowLeft.VerticalAlignment = Aspose.Cells.TextAlignmentType.Center;
            styleBelowLeft.BackgroundColor = Color.GhostWhite;


            //Zapis názvu tisku
            AsposeBook.Worksheets[c].Cells["A1"].PutValue("Aspe");
            AsposeBook.Worksheets[c].Cells["A1"].SetStyle(styleH2);



            //Zjistím si úroveň členění
            System.Data.DataView pom1 = new System.Data.DataView(dataSet.Tables["Objekty"], "kod>0", "uroven DESC", System.Data.DataViewRowState.CurrentRows);
            // Sorting by uroven descending puts the deepest level first, so maxUroven is the
            // greatest uroven among rows with kod > 0. At least one such row must exist or pom1[0]
            // throws, and uroven must hold a boxed int for the cast.
            int maxUroven = (int)pom1[0]["uroven"];

            AsposeBook.Worksheets[c].Cells["A2"].PutValue("3.1.3");

            //Nadpisy "Odbytová cena:" až "Odbytová cena+DPH:"
            if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskMena"]))
            {
                // The total labels go in column maxUroven+1, row 6 for the price and row 7 for the
                // price with VAT. With TiskMena the label shows the variant's currency from
                // Varianta.mena; otherwise it is fixed to Kč.
                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 1) + "6"].PutValue("Odbytová cena [" + dataSet.Tables["Varianta"].Rows[0]["mena"] + "] :");

                if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskDPH"]))
                {
                    AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 1) + "7"].PutValue("Odbytová cena+DPH [" + dataSet.Tables["Varianta"].Rows[0]["mena"] + "] :");
                }
            }
            else
            {
                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 1) + "6"].PutValue("Odbytová cena [Kč] :");

                if (Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskDPH"]))
                {
                    AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 1) + "7"].PutValue("Odbytová cena+DPH [Kč] :");
                }
            }

            //Hodnoty "Odbytová cena:" až "Odbytová cena+DPH:"
            bool mena = Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskMena"]);
            bool tiskdph = Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["TiskDPH"]);
            bool bZaokrouhlit = Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["ZaokrouhlitNaCelouMenou"]);
            bool StDily = Convert.ToBoolean(dataSet.Tables["Parametry"].Rows[0]["StDily"]);

            // The totals sit one column right of their labels. In currency mode the _mena columns
            // are used. Row 7 adds OC and DPH first and then rounds the sum when rounding is on.
            if (mena == true)
            {
                if (bZaokrouhlit)
                {
                    AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "6"].PutValue(((decimal)dataSet.Tables["Varianta"].Rows[0]["oc_mena"]).Round5(0));
                }
                else
                {
                    AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "6"].PutValue((decimal)dataSet.Tables["Varianta"].Rows[0]["oc_mena"]);
                }

                if (tiskdph == true)
                {
                    if (bZaokrouhlit)
                    {
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "7"].PutValue(((decimal)dataSet.Tables["Varianta"].Rows[0]["oc_mena"] + (decimal)dataSet.Tables["Varianta"].Rows[0]["dph_mena"]).Round5(0));
                    }
                    else
                    {
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "7"].PutValue((decimal)dataSet.Tables["Varianta"].Rows[0]["oc_mena"] + (decimal)dataSet.Tables["Varianta"].Rows[0]["dph_mena"]);
                    }
                }
            }
            else
            {
                if (bZaokrouhlit)
                {
                    AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "6"].PutValue(((decimal)dataSet.Tables["Varianta"].Rows[0]["oc"]).Round5(0));
                }
                else
                {
                    AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "6"].PutValue((decimal)dataSet.Tables["Varianta"].Rows[0]["oc"]);
                }

                if (tiskdph == true)
                {
                    if (bZaokrouhlit)
                    {
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "7"].PutValue(((decimal)dataSet.Tables["Varianta"].Rows[0]["oc"] + (decimal)dataSet.Tables["Varianta"].Rows[0]["dph"]).Round5(0));
                    }
                    else
                    {
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "7"].PutValue((decimal)dataSet.Tables["Varianta"].Rows[0]["oc"] + (decimal)dataSet.Tables["Varianta"].Rows[0]["dph"]);
                    }
                }
            }

            // Row 7 gets the style even when TiskDPH is off and it stays empty.
            AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "6"].SetStyle(styleNum2);
            AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "7"].SetStyle(styleNum2);
            AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 1) + "6"].SetStyle(styleNum2);
            AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 1) + "7"].SetStyle(styleNum2);


            //Hlavičky- 0.patro
            if (StDily == true)
            {
                AsposeBook.Worksheets[c].Cells["A8"].PutValue("Objekty/SD");
            }
            else
            {
                AsposeBook.Worksheets[c].Cells["A8"].PutValue("Objekty");
            }


            // Popis sits in column maxUroven, one column left of the label column used in rows 6
            // and 7.
            AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven) + "8"].PutValue("Popis");


            // Without VAT the single OC column goes to maxUroven+4, the same column that holds
            // OC+DPH in the VAT layout, so the price always ends in the last column.
            if (tiskdph == true)
            {
                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "8"].PutValue("OC");
                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 3) + "8"].PutValue("DPH");
                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + "8"].PutValue("OC+DPH");

            }
            else
            {
                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + "8"].PutValue("OC");
            }


            // The right-aligned style is copied from the maxUroven+2 header and applied to all
            // three price headers, including the empty ones when VAT is off.
            Aspose.Cells.Style st_head_1 = AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "8"].GetStyle();
            st_head_1.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Right;
            AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + "8"].SetStyle(st_head_1);
            AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 3) + "8"].SetStyle(st_head_1);
            AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + "8"].SetStyle(st_head_1);



            // A medium bottom border under row 8 runs from column A to the last price column and
            // separates the headers from the data.
            AsposeBook.Worksheets[c].Cells.CreateRange("A8", vratPismeno(maxUroven + 4) + (8).ToString()).SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);

            //Nazev Strany
            AsposeBook.Worksheets[c].Cells["A3"].PutValue("Rekapitulace úrovní členění stavby");
            // The merged title spans from A3 to column maxUroven+3, one column short of the last
            // price column.
            Aspose.Cells.Range range_nazev = AsposeBook.Worksheets[c].Cells.CreateRange("A3", vratPismeno(maxUroven + 3) + (3).ToString());
            range_nazev.Merge();
            // StyleFlag.All makes ApplyStyle set every style attribute. The same flag is reused in
            // the data loop, so it has to be created before it.
            Aspose.Cells.StyleFlag ss = new StyleFlag();
            ss.All = true;
            range_nazev.ApplyStyle(styleMicek, ss);


            AsposeBook.Worksheets[c].Cells["A4"].PutValue("Stavba :");
            AsposeBook.Worksheets[c].Cells["A4"].SetStyle(styleH2);
            // Row 0 of the Zakazka and Varianta tables must exist. Each line joins the trimmed
            // znacka and nazev with " - ".
            AsposeBook.Worksheets[c].Cells["B4"].PutValue(dataSet.Tables["Zakazka"].Rows[0]["znacka"].ToString().Trim() + " - " + dataSet.Tables["Zakazka"].Rows[0]["nazev"].ToString().Trim());
            AsposeBook.Worksheets[c].Cells["B4"].SetStyle(styleH2);
            AsposeBook.Worksheets[c].Cells["A5"].PutValue("Varianta :");
            AsposeBook.Worksheets[c].Cells["A5"].SetStyle(styleH2);
            AsposeBook.Worksheets[c].Cells["B5"].PutValue(dataSet.Tables["Varianta"].Rows[0]["znacka"].ToString().Trim() + " - " + dataSet.Tables["Varianta"].Rows[0]["nazev"].ToString().Trim());
            AsposeBook.Worksheets[c].Cells["B5"].SetStyle(styleH2);





            ////Data - HLAVNI TISK
            int i2 = 9;  // i2 - radky


            // Iterates every Objekty row in table order, including rows with kod <= 0 that were
            // left out of the maxUroven search. Table order becomes sheet order, and i2 advances
            // only for rows that are written.
            foreach (DataRow Dtrow in dataSet.Tables["Objekty"].Rows)
            {
                int K_typ_uzlu = System.Convert.ToInt32(Dtrow["k_typ_uzlu"]);

                // Rows whose k_typ_uzlu is 14 appear only when StDily is set; all other rows
                // always appear.
                if (StDily == true || K_typ_uzlu != 14)
                {
                    // The level indents each row: znacka goes in column Ld and nazev in Ld+1.
                    // Example with maxUroven 3: a level-1 row uses columns 1 and 2, a level-3 row
                    // uses 3 and 4, and the prices always sit at 5, 6 and 7.
                    int Ld = System.Convert.ToInt32(Dtrow["uroven"]);
                    AsposeBook.Worksheets[c].Cells[vratPismeno(Ld) + i2.ToString()].PutValue(Dtrow["znacka"]);
                    AsposeBook.Worksheets[c].Cells[vratPismeno(Ld + 1) + i2.ToString()].PutValue(Dtrow["nazev"]);
                    // In the data rows OC, DPH and OC+DPH are each rounded on their own. The
                    // rounded OC+DPH therefore comes from the exact sum, not from adding the two
                    // rounded cells.
                    if (mena == true)
                    {
                        if (bZaokrouhlit)
                        {
                            if (tiskdph == true)
                            {
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + i2.ToString()].PutValue(((decimal)Dtrow["cena_mena"]).Round5(0));
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 3) + i2.ToString()].PutValue(((decimal)Dtrow["dph_mena"]).Round5(0));
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].PutValue(((decimal)Dtrow["dph_mena"] + (decimal)Dtrow["cena_mena"]).Round5(0));
                            }
                            else
                            {
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].PutValue(((decimal)Dtrow["cena_mena"]).Round5(0));
                            }
                        }
                        else
                        {
                            if (tiskdph == true)
                            {
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + i2.ToString()].PutValue((decimal)Dtrow["cena_mena"]);
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 3) + i2.ToString()].PutValue((decimal)Dtrow["dph_mena"]);
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].PutValue((decimal)Dtrow["dph_mena"] + (decimal)Dtrow["cena_mena"]);
                            }
                            else
                            {
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].PutValue((decimal)Dtrow["cena_mena"]);
                            }
                        }
                    }
                    else
                    {
                        if (bZaokrouhlit)
                        {
                            if (tiskdph == true)
                            {
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + i2.ToString()].PutValue(((decimal)Dtrow["cena"]).Round5(0));
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 3) + i2.ToString()].PutValue(((decimal)Dtrow["dph"]).Round5(0));
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].PutValue(((decimal)Dtrow["dph"] + (decimal)Dtrow["cena"]).Round5(0));
                            }
                            else
                            {
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].PutValue(((decimal)Dtrow["cena"]).Round5(0));
                            }
                        }
                        else
                        {
                            if (tiskdph == true)
                            {
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + i2.ToString()].PutValue((decimal)Dtrow["cena"]);
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 3) + i2.ToString()].PutValue((decimal)Dtrow["dph"]);
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].PutValue((decimal)Dtrow["dph"] + (decimal)Dtrow["cena"]);
                            }
                            else
                            {
                                AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].PutValue((decimal)Dtrow["cena"]);
                            }
                        }
                    }

                    // Type 14 is tested first, so those rows get the GhostWhite styles even at
                    // level 1. Other level-1 rows get the silver header styles, and deeper rows
                    // get the KOTEV styles.
                    if (K_typ_uzlu == 14)
                    {
                        // The left style covers columns Ld to maxUroven+1 only. Cells left of Ld
                        // stay unstyled, which makes the indentation visible.
                        AsposeBook.Worksheets[c].Cells.CreateRange(vratPismeno(Ld) + i2.ToString(), vratPismeno(maxUroven + 1) + i2.ToString()).ApplyStyle(styleBelowLeft, ss);
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + i2.ToString()].SetStyle(styleBelow);
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 3) + i2.ToString()].SetStyle(styleBelow);
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].SetStyle(styleBelow);
                    }
                    else if (Ld == 1)
                    {
                        AsposeBook.Worksheets[c].Cells.CreateRange(vratPismeno(Ld) + i2.ToString(), vratPismeno(maxUroven + 1) + i2.ToString()).ApplyStyle(styleHeadLeft, ss);
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + i2.ToString()].SetStyle(styleHead);
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 3) + i2.ToString()].SetStyle(styleHead);
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].SetStyle(styleHead);
                    }
                    else
                    {
                        AsposeBook.Worksheets[c].Cells.CreateRange(vratPismeno(Ld) + i2.ToString(), vratPismeno(maxUroven + 1) + i2.ToString()).ApplyStyle(styleKOTEVLeft, ss);
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 2) + i2.ToString()].SetStyle(styleKOTEV);
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 3) + i2.ToString()].SetStyle(styleKOTEV);
                        AsposeBook.Worksheets[c].Cells[vratPismeno(maxUroven + 4) + i2.ToString()].SetStyle(styleKOTEV);
                    }

                    i2 = i2 + 1;
                }
            }

            // Draws the closing border under the last written row. If no row was written, i2 - 1
            // is 8 and the header border is drawn again.
            AsposeBook.Worksheets[c].Cells.CreateRange("A" + (i2 - 1).ToString(), vratPismeno(maxUroven + 4) + (i2 - 1).ToString()).SetOutlineBorder(Aspose.Cells.BorderType.BottomBorder, Aspose.Cells.CellBorderType.Medium, System.Drawing.Color.Black);



            // AutoFit runs first so that the fixed widths set next override it.
            AsposeBook.Worksheets[c].AutoFitColumns();


            // Columns are indexed from 0 here: columns 1 to maxUroven-1 get width 12 and column
            // maxUroven gets 75, while column 0 keeps its auto-fitted width.
            for (int i = 1; i < maxUroven; i++)
            {
                AsposeBook.Worksheets[c].Cells.Columns[i].Width = 12;
            }
            AsposeBook.Worksheets[c].Cells.Columns[maxUroven].Width = 75;



            // Zero is passed as the column count, so no columns are frozen and horizontal
            // scrolling moves the level columns too.
            AsposeBook.Worksheets[c].FreezePanes("P9", 10, 0);
        }


        /// <summary>
        /// Runs the single-sheet recapitulation export for the ses002 report class. It uses the
        /// same data guard as ExportStageSheets, and the saved file is opened afterwards.
        /// </summary>
        public void ExportSummaryWorkbook(DataSet _ds)
        {


            DataSet ds = _ds;

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0
    && ds.Tables["Parametry"].Rows[0]["Trida_sestavy"].ToString() == "AspeClient.ses002")
            {


                string path = "";
                frmTiskyExcel_ASPOSE frm = new frmTiskyExcel_ASPOSE();
                // Unlike ExportStageSheets, no filter index is preset before the dialog is shown.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    path = frm.Path;
                    int a = frm.FilterIndex;



                    Nastav_licenci_ASPOSE();
                    AsposeBook = new Workbook();
                    // Sheet 0 is the new workbook's default sheet, so unlike the stage export
                    // nothing has to be removed before saving.
                    ExportToExcel313(ds, "3.1.3", 0);



                    // ExportToExcel313 writes into an existing sheet and removes none, so the
                    // sheet-count test passes whenever the path is set.
                    if (path != string.Empty && AsposeBook.Worksheets.Count > 0)
                    {
                        try
                        {
                            switch (a)
                            {
                                case 1: //."xls" in Excel 97-2003
                                    AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));

                                    break;
                                case 2: //."xlsx" Excel 2007 or greater
                                    AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Xlsx));

                                    break;
                                case 3: //."ods" in openoffice
                                    AsposeBook.Save(path,  Aspose.Cells.SaveFormat.ODS);

                                    break;
                                default:
                                    AsposeBook.Save(path, new Aspose.Cells.XlsSaveOptions(Aspose.Cells.SaveFormat.Excel97To2003));
                                    break;
                            }
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Returning here also skips the open step below.
                            return;
                        }
                        try
                        {
                            // The caption comes from the StrASPE9 resource instead of a fixed
                            // text.
                            MessageBox.Show(StringResource.GetString("strAkce"), StringResource.GetString("StrASPE9"));
                        }
                        catch
                        {
                            MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // The open step runs only when the save above succeeded or was not attempted; a
                // failed save returns. If the dialog was cancelled, path stays empty and nothing is
                // opened.
                if (path != string.Empty)
                {
                    try
                    {
                        // Process.Start hands the path to the shell, which opens it in the
                        // application registered for the file's extension.
                        System.Diagnostics.Process.Start(path);
                    }
                    catch
                    {
                        MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), StringResource.GetString("StrASPE9"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        #endregion
    }

	
}
