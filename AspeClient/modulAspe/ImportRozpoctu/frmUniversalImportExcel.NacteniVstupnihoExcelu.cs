/*
 * Loads one or more Excel workbooks into the form's Aspose grid controls and prepares the sheet
 * list, per-sheet column memory and row-type map that the rest of the import works on.
 * nactiVstupniExcel is the entry point. It builds the DataTable schemas and imports a single file,
 * a byte array or several merged files into gridDesktop1, and also into gridDesktop3 when
 * rezimOceneni is set. It then restores earlier choices either from dataExcelOcenDoc or from a
 * saved XML file in the temp ASPEDATA folder, which PromazatSouboryPamet first prunes by age. Both
 * restore paths parse the same delimited text into DtMapaTypuRadku and the pamet lists, whose
 * indices follow gridDesktop1's sheet order. VratMatriciRadku later turns one sheet row into a
 * style string, and the two NaplnSeznamRadku methods lay out small assignment grids.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using Aspose.Cells.GridDesktop;
using Aspose.Cells;
using Microsoft.Office.Interop;
using Crownwood.Magic.Menus;


using AspeClient.SdileneCtrls.TextBoxs;
using C1.Win.C1FlexGrid;
using Microsoft.Win32;
using C1.Win.C1List;
using C1.Win.C1TrueDBGrid;
using System.Linq;
using System.Xml;
using System.Drawing;
using UtilityLibrary;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeSdilene;



namespace AspeClient.modulAspe.ImportRozpoctu
{
    public partial class frmUniversalImportExcel : AspeBaseForm
    {
        /// <summary>
        /// Runs the whole load in a fixed order: schemas, grid import, sheet list, state restore,
        /// then the autosave timer. A failure in either try block shows a message, detaches
        /// frmUniversalImportExcel_FormClosing, sets obecnyImportZrusen and returns before the
        /// timer is touched.
        /// </summary>
        private void nactiVstupniExcel()
        {
            // Stays true while the load runs and is cleared only when the method reaches its last
            // line; both early returns leave it set.
            probihaNacitaniExcelu = true;

            // The grids are hidden while the sheets load.
            c1TrueDBGrid1.Visible = false;

            // Fixed background colours are set on all eight style objects here, before any row is
            // painted or any saved map is applied further down.
            objektBackgroudStyle.Color = Color.DarkSeaGreen;
            stavebniDilBackgroudStyle.Color = Color.PaleGoldenrod;
            polozkaBackgroudStyle.Color = Color.CornflowerBlue;
            navazujiciPolozkaBackgroudStyle.Color = Color.Plum;
            popisBackgroudStyle.Color = Color.SkyBlue;
            vykazVymerBackgroudStyle.Color = Color.PaleVioletRed;
            TechSpecBackgroudStyle.Color = Color.Goldenrod;
            volnyBackgroudStyle.Color = Color.LightSlateGray;
            // The three assignment grids start hidden.
            dataGridViewObjekt.Visible = false;
            dataGridViewSD.Visible = false;
            dataGridViewPolozka.Visible = false;
            // !!!! barevne rozliseni bloku musi byt zachovano !!!!

            lVyberUmisteniSloupce.Text = StringResource.GetString("strUIVyberUmisteni");

            // Columns are added without a check, so the tables must have no columns yet;
            // Columns.Add throws when a column with the same name already exists.
            DtMapaTypuRadku.Columns.Add("list", typeof(int));
            DtMapaTypuRadku.Columns.Add("radek", typeof(int));
            DtMapaTypuRadku.Columns.Add("typ", typeof(string));
            DtMapaTypuRadku.Columns.Add("kodPol", typeof(int));
            DtMapaTypuRadku.Columns.Add("kodPolMon", typeof(int));
            DtMapaTypuRadku.Columns.Add("kodPolDod", typeof(int));
            // The composite key (list, radek) allows one row-type record per sheet row. A second
            // record for the same pair makes Rows.Add throw, which the catch further down turns
            // into a cancelled import.
            DtMapaTypuRadku.PrimaryKey = new DataColumn[] { DtMapaTypuRadku.Columns["list"], DtMapaTypuRadku.Columns["radek"] };

            // Holds one '|'-separated string per (list, radek). VratMatriciRadku indexes this
            // string by sheet column number and uses the entry instead of the cell's current
            // background colour.
            DtPuvodniObarveniRadku.Columns.Add("list", typeof(int));
            DtPuvodniObarveniRadku.Columns.Add("radek", typeof(int));
            DtPuvodniObarveniRadku.Columns.Add("retezec", typeof(string));
            DtPuvodniObarveniRadku.PrimaryKey = new DataColumn[] { DtPuvodniObarveniRadku.Columns["list"], DtPuvodniObarveniRadku.Columns["radek"] };

            // The kod/nazev pair is what ColumnSablona binds to below as ValueMember and
            // DisplayMember.
            DtSablonyGridSesity.Columns.Add("kod", typeof(int));
            DtSablonyGridSesity.Columns.Add("nazev", typeof(string));

            // Called only after DtSablonyGridSesity has its kod and nazev columns.
            ReloadSablon();

            // Clear removes rows but keeps the schema and primary keys defined above.
            DtMapaTypuRadku.Clear();
            DtPuvodniObarveniRadku.Clear();

            // Both grids are emptied before any import, so sheets from an earlier load do not mix
            // with the new ones.
            gridDesktop1.Clear();
            gridDesktop2.Clear();
         
            tabPageControl1.Enabled = true;

            // Declared outside the try so that the finally block can close whichever file is still
            // open.
            FileStream fs = null;

            try
            {
                // The single-grid path runs when there is exactly one input file, or when bigData
                // is set. In the bigData case vstupniExcely may be empty.
                if (vstupniExcely.Length == 1 || bigData != null) // jeden soubor nebo bez souboru (edit importu)
                {
                    if (bigData == null)
                    {
                        // In the one-file case the stream is read by gridDesktop1 and then, for
                        // rezimOceneni, read again by gridDesktop3.
                        fs = File.OpenRead(vstupniExcely[0]);
                        gridDesktop1.ImportExcelFile(fs);
                        if (rezimOceneni)
                        {
                            // Rewinds the stream that gridDesktop1 has already read, so
                            // gridDesktop3 imports the same workbook from its first byte.
                            fs.Position = 0;
                            gridDesktop3.ImportExcelFile(fs);
                        }
                    }
                    else
                    {
                        // Each grid gets its own MemoryStream over bigData, so no rewind is needed
                        // and neither import disturbs the other's position.
                        gridDesktop1.ImportExcelFile(new MemoryStream(bigData));
                        if (rezimOceneni)
                        {
                            gridDesktop3.ImportExcelFile(new MemoryStream(bigData));
                        }
                    }
                }
                else
                {
                    // A scratch grid used only to learn each file's sheet count and names; the
                    // sheets themselves are imported into gridDesktop1 by path and sheet index.
                    Aspose.Cells.GridDesktop.GridDesktop sesitGridDesktop = new Aspose.Cells.GridDesktop.GridDesktop();

                    // Holds every sheet name already present in gridDesktop1, so that a sheet name
                    // repeated across files can be given a unique suffix.
                    ArrayList pametNazvuSesitu = new ArrayList();

                    string vychoziRetezec = "";
                    string retezec = "";

                    // testovaciCislo is the suffix tried for the current sheet. pracCislo is the
                    // index in gridDesktop1 where the next imported sheet is expected.
                    int testovaciCislo = 1;
                    int pracCislo = 1;

                    // Seeds the list with the sheet gridDesktop1 already holds at index 0. That is
                    // why pracCislo starts at 1 and why index 0 is removed after the loop.
                    pametNazvuSesitu.Add(gridDesktop1.Worksheets[0].Name);

                    foreach (string s in vstupniExcely)
                    {
                        // Closes the previous file's stream before the next file is opened; the
                        // last stream is closed in the finally block.
                        if (fs != null)
                        {
                            fs.Close();
                        }
                        fs = File.OpenRead(s);
                        
                        // Clearing before each import keeps sesitGridDesktop.Worksheets limited to
                        // the current file, so its Count and names match the indices passed to
                        // ImportExcelFile(s, i).
                        sesitGridDesktop.Clear(); // vymaze vsechny sesity v katalogu

                        sesitGridDesktop.ImportExcelFile(fs);

                        for (int i = 0; i < sesitGridDesktop.Worksheets.Count; i++)
                        {
                            // retezec becomes the candidate name and vychoziRetezec keeps the
                            // plain sheet name that each new suffix is built from.
                            retezec = vychoziRetezec = sesitGridDesktop.Worksheets[i].Name;
                            testovaciCislo = 1;

                            // Each pass restarts from the plain name, so suffixes replace each
                            // other instead of piling up. Example: if "Data" and "Data_1" are
                            // taken, the candidates are "Data_1" and then "Data_2", which is
                            // accepted.
                            while (pametNazvuSesitu.Contains(retezec))
                            {
                                retezec = vychoziRetezec;
                                // Excel limits sheet names to 31 characters, so the base is
                                // shortened when the name plus "_" plus the suffix digits would
                                // pass that length.
                                if (retezec.Length + 1 + testovaciCislo.ToString().Length > 31)
                                {
                                    // retezec nad 31 znaku - zkraceni na 31 znaku
                                    retezec = retezec.Substring(retezec.Length + 1 + testovaciCislo.ToString().Length - 31);
                                }
                                retezec = retezec + "_" + testovaciCislo;
                                testovaciCislo++;
                            }
                            
                            // The code relies on each call adding the imported sheet at index
                            // pracCislo, which it renames right away to the unique name found
                            // above.
                            gridDesktop1.ImportExcelFile(s, i);
                            gridDesktop1.Worksheets[pracCislo].Name = retezec;
                            pametNazvuSesitu.Add(retezec);
                            pracCislo++;

                            if (rezimOceneni)
                            {
                                gridDesktop3.ImportExcelFile(s, i);
                            }
                        }
                    }
                    // Drops the sheet that was at index 0 before the loop, so only imported sheets
                    // remain. Every later index into gridDesktop1.Worksheets is counted after this
                    // removal.
                    gridDesktop1.Worksheets.Remove(0);
                    // gridDesktop3 received the same sheets in the same order, so the same first
                    // sheet is removed from it as well.
                    if (rezimOceneni)
                    {
                        gridDesktop3.Worksheets.Remove(0);
                    }
                }

                gridDesktop1.IsHorizontalScrollBarVisible = true;
                gridDesktop1.IsVerticalScrollBarVisible = true;  

            }
            catch (Exception)
            {
                // Unreadable or missing files end here. Detaching the FormClosing handler means
                // closing the cancelled form does not run frmUniversalImportExcel_FormClosing.
                MessageBox.Show(StringResource.GetString("strUIChybaOtevreniSouboruExcel"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                FormClosing -= frmUniversalImportExcel_FormClosing;
                obecnyImportZrusen = true;
            }
            finally
            {
                // Runs on both success and failure, so the last opened file is always released.
                if (fs != null)
                {
                    fs.Close();
                }
            }

            // Stops before any sheet list is built when the import was cancelled by the catch
            // above.
            if (obecnyImportZrusen)
            {
                return;
            }

            // Backs dataGridViewSesity with one row per sheet: a check flag, which starts false,
            // and the sheet name.
            DataTable dtListy = new DataTable();
            dtListy.Columns.Add("check", typeof(bool));         
            dtListy.Columns.Add("sesit", typeof(string));

            try
            {
                // Runs after the sheets are loaded and before the per-sheet lists are filled.
                ZjistiMaxVyplnenyRadekSloupec();

                // The pamet lists get one entry per sheet in the same order as
                // gridDesktop1.Worksheets. Later code reads them by sheet index, for example
                // pametSloupceObjekt[list].
                for (int i = 0; i < gridDesktop1.Worksheets.Count; i++)
                {
                    DataRow dr = dtListy.NewRow();
                    dr["check"] = false;
                    dr["sesit"] = gridDesktop1.Worksheets[i].Name;
                    dtListy.Rows.Add(dr);
                    // These are the empty defaults for each sheet. Splitting ";" or the run of
                    // semicolons on ';' yields only empty strings, which VratMatriciRadku skips.
                    pametSloupceObjekt.Add(";");
                    pametSloupceSD.Add(";");
                    pametSloupcePolozka.Add(";;;;;;;;;;;;;;;;;;;");
                    // "-1;-1" means that no VV column range is set. VratMatriciRadku then falls
                    // back to the pametSloupcePolozka columns.
                    pametStartEndRowColVV.Add("-1;-1");
                }

                // The checkbox column is fixed and narrow: it has a minimum width of 30 and a fill
                // weight of 1 against 150 for the name column, which takes almost all of the free
                // width.
                dataGridViewSesity.DataSource = dtListy;
                dataGridViewSesity.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dataGridViewSesity.Columns[0].Resizable = DataGridViewTriState.False;
                dataGridViewSesity.Columns[0].MinimumWidth = 30;

                dataGridViewSesity.Columns[1].ReadOnly = true;

                dataGridViewSesity.Columns[0].FillWeight = 1;
                dataGridViewSesity.Columns[1].FillWeight = 150;

                // The template combo column stores kod and shows nazev, both taken from
                // DtSablonyGridSesity.
                ColumnSablona.DataPropertyName = "kod";
                ColumnSablona.HeaderText = "Sablona";
                
                ColumnSablona.DataSource = DtSablonyGridSesity;
                ColumnSablona.ValueMember = "kod";
                ColumnSablona.DisplayMember = "nazev";
                ColumnSablona.DisplayIndex = 2;
                ColumnSablona.FlatStyle = FlatStyle.Popup;
                ColumnSablona.Width = 120;
                dataGridViewSesity.Columns.Add(ColumnSablona);
                
                // Shows the total sheet count after the placeholder sheet was removed; the
                // marked-sheet count starts at 0 and is overwritten if state is restored.
                atbCelkovyPocetListu.Text = gridDesktop1.Worksheets.Count.ToString();
                atbPocetOznacenychListu.Text = "0";

                NactiItemsDropDownButtonObjekt();

                // These controls are hidden first. The non-rezimOceneni branch shows the save and
                // refresh buttons again when there are input files.
                panel4.Visible = false;
                mySplitter2.Visible = false;
                bUlozit.Visible = false;
                bAktualizovat.Visible = false;
                panel3.Dock = DockStyle.Fill;

                if (rezimOceneni)
                {
                    panel16.Visible = false;
                    panel17.Visible = true;
                    aspeTextBoxZnackaZak.ReadOnly = true;
                    aspeTextBoxNazevZak.ReadOnly = true;
                    dropDownPanel4.Visible = false;
                    // In rezimOceneni the panel height counts only the first three drop-down
                    // panels plus 22, because dropDownPanel4 is hidden. The other branch adds its
                    // height too.
                    tableLayoutPanel2.Size = new Size(tableLayoutPanel2.Size.Width, dropDownPanel1.Size.Height + dropDownPanel2.Size.Height + dropDownPanel3.Size.Height + 22);

                    // Both code lists are emptied before dataExcelOcenDoc is parsed into them, so
                    // only this document's codes remain.
                    oceneniKodyPolozek.Clear();
                    oceneniKodyPolozekNavazujicich.Clear();
                                            
                    // dataExcelOcenDoc must hold at least three '?'-separated sections: checked
                    // sheet indices, row-type records and per-sheet column memory. Fewer sections
                    // throw on the index access and end in the catch.
                    if (dataExcelOcenDoc != null && dataExcelOcenDoc != "" && dataExcelOcenDoc != "?")
                    {
                        int cisloSesitu = -1;
                        int i = 0;
                        int cisloRadku = -1;

                        string[] dtDataExcelOcenDoc = dataExcelOcenDoc.Split(new char[] { '?' });
                        string[] dtSesity = dtDataExcelOcenDoc[0].Split(new char[] { '|' });
                        // Each row-type record is "list;radek;typ" with an optional fourth field
                        // for item codes.
                        string[] dtMT = dtDataExcelOcenDoc[1].Split(new char[] { '|' });
                        string[] dtPametSloupcu = dtDataExcelOcenDoc[2].Split(new char[] { '|' });

                        // Marks each listed sheet as checked. dtPametSloupcu is read by position
                        // in dtSesity, so section three holds one "objekt-SD-polozka" entry for
                        // each checked sheet, in the same order. When TryParse fails it leaves 0,
                        // and sheet 0 is marked.
                        foreach (string s in dtSesity)
                        {
                            int.TryParse(s, out cisloSesitu);
                            ((DataTable)dataGridViewSesity.DataSource).Rows[cisloSesitu]["check"] = true;
                            string[] pametSloupcuArray = dtPametSloupcu[i].Split(new char[] { '-' });
                            pametSloupceObjekt[cisloSesitu] = pametSloupcuArray[0];
                            pametSloupceSD[cisloSesitu] = pametSloupcuArray[1];
                            pametSloupcePolozka[cisloSesitu] = pametSloupcuArray[2];
                            i++;
                        }

                        atbPocetOznacenychListu.Text = dtSesity.Length.ToString();

                        foreach (string s in dtMT)
                        {
                            // The list, radek and typ strings are converted to the column types of
                            // DtMapaTypuRadku on assignment.
                            string[] items = s.Split(new char[] { ';' });
                            DataRow dr = DtMapaTypuRadku.NewRow();
                            dr["list"] = items[0];
                            dr["radek"] = items[1];
                            dr["typ"] = items[2];
                            if (items.Length == 4 && items[3].Trim() != "")
                            {
                                // A code starting with '^' carries one or two codes. Example:
                                // "^12" splits into ["", "12"] and sets only kodPolMon = 12.
                                // "^12^15" splits into three parts and sets kodPolMon = 12 and
                                // kodPolDod = 15, and each code is also added to its list.
                                if (items[3].Substring(0, 1) == "^")
                                {
                                    string[] items2 = items[3].Split(new char[] { '^' });
                                    if (items2.Length == 2)
                                    {
                                        int.TryParse(items2[1].ToString().Trim(), out cisloRadku);
                                        dr["kodPolMon"] = cisloRadku;
                                        oceneniKodyPolozek.Add(cisloRadku);
                                    }
                                    else
                                    {
                                        int.TryParse(items2[1].ToString().Trim(), out cisloRadku);
                                        dr["kodPolMon"] = cisloRadku;
                                        oceneniKodyPolozek.Add(cisloRadku);
                                        int.TryParse(items2[2].ToString().Trim(), out cisloRadku);
                                        dr["kodPolDod"] = cisloRadku;
                                        oceneniKodyPolozekNavazujicich.Add(cisloRadku);                                            
                                    }
                                }
                                else
                                {
                                    // A plain number, for example "7", goes to kodPol and is not
                                    // added to either code list.
                                    int.TryParse(items[3].ToString().Trim(), out cisloRadku);
                                    dr["kodPol"] = cisloRadku;
                                }
                            }
                            
                            DtMapaTypuRadku.Rows.Add(dr);
                        }
                        // Obarvi(-1) and NastavSloupceSesitu run only after DtMapaTypuRadku and
                        // the pamet lists are fully restored.
                        Obarvi(-1);
                        NastavSloupceSesitu();
                    }
                }
                else
                {
                    panel16.Visible = true;
                    panel17.Visible = false;
                    // Outside rezimOceneni the fourth panel is shown collapsed, and its height is
                    // part of the layout sum.
                    dropDownPanel4.Expanded = false;
                    tableLayoutPanel2.Size = new Size(tableLayoutPanel2.Size.Width, dropDownPanel1.Size.Height + dropDownPanel2.Size.Height + dropDownPanel3.Size.Height + dropDownPanel4.Size.Height + 22);
                    // Saved XML state is looked for only when real input files exist; the bigData
                    // case takes the else branch at the end.
                    if (vstupniExcely.Length != 0)
                    {
                        bUlozit.Visible = true;
                        bAktualizovat.Visible = true;
                        // Refresh becomes usable only when a saved file for the same inputs is
                        // found below.
                        bAktualizovat.Enabled = false;

                        // Expired files are deleted first, so the search below cannot match state
                        // older than nudDobaUchovaniDat days.
                        PromazatSouboryPamet();

                        // zjistim jestli existuje ulozena pamet importu z excelu
                        string vstupniAdresare = "";
                        int nalezenSoubor = 0;
                        string nalezenbyDat = "";

                        // GetTempPath returns a path that ends in a separator, so the folder name
                        // is appended directly.
                        string databaseIDpathFolder = System.IO.Path.GetTempPath() + "ASPEDATA";

                        // The lookup key is all input paths joined in order with no separator. For
                        // example, a.xlsx and b.xlsx give "a.xlsxb.xlsx", so the same files in
                        // another order do not match.
                        foreach (string s in vstupniExcely)
                        {
                            vstupniAdresare += s;
                        }

                        if (Directory.Exists(databaseIDpathFolder))
                        {
                            FileInfo[] file = null;
                            DirectoryInfo dir = new DirectoryInfo(databaseIDpathFolder);
                            file = dir.GetFiles();
                            // nalezenSoubor is 0 while reading, 1 after a matching ID and 2 after
                            // a non-matching ID. A 2 stops reading the current file, and a 1 stops
                            // the file loop on its next pass, so the first matching file wins.
                            for (int i = 0; i < file.Length; i++)
                            {
                                if (nalezenSoubor == 1) break;
                                nalezenSoubor = 0;
                                // Only the first ID element of each file is compared. A file with
                                // no ID is read to the end and skipped.
                                using (XmlReader reader = XmlReader.Create(file[i].FullName))
                                {
                                    while (reader.Read())
                                    {
                                        if (nalezenSoubor == 2)
                                        {
                                            break;
                                        }
                                        // Only detect start elements.
                                        if (reader.IsStartElement())
                                        {
                                            // Get element name and switch on it.
                                            switch (reader.Name)
                                            {
                                                case "ID":
                                                    // Read moves from the start tag to its text node,
                                                    // whose Value is the stored key.
                                                    if (reader.Read())
                                                    {
                                                        if (vstupniAdresare.Trim() == reader.Value.Trim())
                                                        {
                                                            nalezenSoubor = 1;
                                                            nalezenbyDat = file[i].FullName;
                                                        }
                                                        else
                                                        {
                                                            nalezenSoubor = 2;   // uz nekontrolovat xml
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (nalezenSoubor == 1)
                        {
                            bAktualizovat.Enabled = true;
                            // The Yes/No captions are set and the manager is registered just
                            // before the question is shown; it is unregistered after the branch
                            // ends.
                            MessageBoxManager.Yes = StringResource.GetString("strMessageBoxYes");
                            MessageBoxManager.No = StringResource.GetString("strMessageBoxNo");
                            MessageBoxManager.Register();
                            // When rozpracovanaData is true the short-circuit skips the question
                            // and the saved state is loaded without asking.
                            if (rozpracovanaData || MessageBox.Show(StringResource.GetString("strUINalezenRozpracovanySoubor"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                using (XmlReader reader = XmlReader.Create(nalezenbyDat))
                                {
                                    while (reader.Read())
                                    {
                                        // Only detect start elements.
                                        if (reader.IsStartElement())
                                        {
                                            // Get element name and switch on it.
                                            switch (reader.Name)
                                            {
                                                case "ZNACKA":
                                                    // The IsEmptyElement check leaves the field
                                                    // unchanged for a self-closing element. Otherwise
                                                    // Read moves to the text node, whose trimmed value
                                                    // is used.
                                                    if (!reader.IsEmptyElement && reader.Read())
                                                    {
                                                        aspeTextBoxZnackaZak.Text = reader.Value.Trim();
                                                    }
                                                    break;
                                                case "NAZEV":
                                                    if (!reader.IsEmptyElement && reader.Read())
                                                    {
                                                        aspeTextBoxNazevZak.Text = reader.Value.Trim();
                                                    }
                                                    break;
                                                case "DATA":
                                                    if (!reader.IsEmptyElement && reader.Read())
                                                    {
                                                        dataExcelPamet = reader.Value.Trim();
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }

                                // The saved DATA text uses the same '?'/'|' layout as
                                // dataExcelOcenDoc. Records here carry no item codes, so the code
                                // lists are only emptied.
                                if (dataExcelPamet != null && dataExcelPamet != "")
                                {
                                    DtMapaTypuRadku.Clear();
                                    oceneniKodyPolozek.Clear();
                                    oceneniKodyPolozekNavazujicich.Clear();

                                    int cisloSesitu = -1;
                                    int i = 0;

                                    string[] dtDataExcelPamet = dataExcelPamet.Split(new char[] { '?' });
                                    string[] dtSesity = dtDataExcelPamet[0].Split(new char[] { '|' });
                                    string[] dtMT = dtDataExcelPamet[1].Split(new char[] { '|' });
                                    string[] dtPametSloupcu = dtDataExcelPamet[2].Split(new char[] { '|' });

                                    // Unlike the rezimOceneni path, section three is read by sheet
                                    // position: row i of the sheet list takes dtPametSloupcu[i].
                                    // It needs at least one entry per sheet, or the loop throws
                                    // into the catch.
                                    foreach (DataGridViewRow row in dataGridViewSesity.Rows)
                                    {
                                        string[] pametSloupcuArray = dtPametSloupcu[i].Split(new char[] { '-' });
                                        pametSloupceObjekt[i] = pametSloupcuArray[0];
                                        pametSloupceSD[i] = pametSloupcuArray[1];
                                        pametSloupcePolozka[i] = pametSloupcuArray[2];
                                        i++;
                                    }

                                    foreach (string s in dtSesity)
                                    {
                                        // Empty entries, from an empty section or a trailing
                                        // separator, are skipped and no sheet is checked for them.
                                        if (s != "")
                                        {
                                            int.TryParse(s, out cisloSesitu);
                                            ((DataTable)dataGridViewSesity.DataSource).Rows[cisloSesitu]["check"] = true;
                                        }
                                    }
                                    // Splitting an empty section gives a single empty string,
                                    // which means no sheet is marked. The counter shows 0 instead
                                    // of 1.
                                    if (dtSesity.Length == 1 && dtSesity[0] == "")
                                    {
                                        atbPocetOznacenychListu.Text = "0";
                                    }
                                    else
                                    {
                                        atbPocetOznacenychListu.Text = dtSesity.Length.ToString();
                                    }

                                    foreach (string s in dtMT)
                                    {
                                        if (s != "")
                                        {
                                            string[] items = s.Split(new char[] { ';' });
                                            DataRow dr = DtMapaTypuRadku.NewRow();
                                            dr["list"] = items[0];
                                            dr["radek"] = items[1];
                                            dr["typ"] = items[2];
                                            DtMapaTypuRadku.Rows.Add(dr);
                                        }
                                    }
                                    // Runs the same pair of calls as the rezimOceneni path, after
                                    // the saved map is in place.
                                    Obarvi(-1);
                                    NastavSloupceSesitu();
                                }
                            }
                            // Paired with the Register call above; it runs whether the user
                            // answered Yes or No.
                            MessageBoxManager.Unregister();
                        }
                    }
                    else // IMPORT Z BigData - opet pokud mam spoustet stranku z XML
                    {
                        // With no input files there is nothing to autosave, so the checkbox is
                        // cleared and the related controls are hidden. The cleared checkbox also
                        // keeps the timer below from starting.
                        achbPrubezneUkladani.Checked = false;
                        achbPrubezneUkladani.Visible = false;
                        lDobaUchovaniDat.Visible = false;
                        lIntervalUkladani.Visible = false;
                        lDni.Visible = false;
                        lMin.Visible = false;
                        nudDobaUchovaniDat.Visible = false;
                        nudIntervalUkladani.Visible = false;                           
                        dropDownPanel4.Size = new Size(275, 83);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged before a message is chosen. rozpracovanaData selects the
                // message shown.
                AspeSdilene.Tools.Publish(ex, "AspeClient.log");
                if (rozpracovanaData)
                {
                    MessageBox.Show(StringResource.GetString("strImportZExceluSouboryZmeneny"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strImportZExceluSouborySeNepodariloNacist"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Cancels the import in the same way as the file-open catch, including skipping
                // the FormClosing handler.
                FormClosing -= frmUniversalImportExcel_FormClosing;
                obecnyImportZrusen = true;
                return; // zruseni importu
            }

            // The Elapsed handler is attached on every successful load, even when the timer is not
            // started.
            myTimer.Elapsed += TimerEventProcessor;

            // Nastaveni casovace
            if (!rezimOceneni && achbPrubezneUkladani.Checked && vstupniExcely.Length != 0)
            {
                // The interval is in milliseconds, so minutes × 60 × 1000; 10 minutes gives 600
                // 000.
                myTimer.Interval = (int)nudIntervalUkladani.Value * 60 * 1000; // 5 minut = 300 000
                myTimer.Start();
            }
            probihaNacitaniExcelu = false;
        }

        /// <summary>
        /// Assigns localized text to four buttons and two tab pages from StringResource.
        /// </summary>
        private void NastaveniStringu()
        {
            buttonOdznacRadek.Text = StringResource.GetString("strOdznacRadek");
            buttonZrusitVsechnaOznaceni.Text = StringResource.GetString("strUIZrusitVsechnaOznaceni");
            buttonZrusitVybranaOznaceni.Text = StringResource.GetString("strUIZrusitVybranaOznaceni");
            buttonDooznacitAutomaticky.Text = StringResource.GetString("strUIDooznacitAutomaticky");
            tabPageListy.Text = StringResource.GetString("strUIPracovniListy");
            tabPageSablony.Text = StringResource.GetString("strUISablony");
        }

        /// <summary>
        /// Deletes every file in the temp ASPEDATA folder whose creation time plus
        /// nudDobaUchovaniDat days is earlier than now. Example: with 2 days, a file created three
        /// days ago is deleted; with 0, every file created before this moment is deleted.
        /// </summary>
        private void PromazatSouboryPamet()
        {
            // Promazani starych souboru v pameti

            string databaseIDpathFolder = System.IO.Path.GetTempPath() + "ASPEDATA";
            if (Directory.Exists(databaseIDpathFolder))
            {
                FileInfo[] file = null;
                DirectoryInfo dir = new DirectoryInfo(databaseIDpathFolder);
                file = dir.GetFiles();
                for (int i = 0; i < file.Length; i++)
                {
                    if (file[i].CreationTime.AddDays((int)nudDobaUchovaniDat.Value) < DateTime.Now)
                    {
                        file[i].Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a style string for row cisloRadku of sheet list: for each chosen visible column,
        /// nine '|'-terminated fields followed by ';'. The fields are bold, italic, underline, font
        /// name, size, font colour, background, horizontal alignment and number format. When
        /// sablona is false, the column memory comes from the active sheet, but the cells are still
        /// read from sheet list.
        /// </summary>
        private string VratMatriciRadku(int list, int cisloRadku, string typRadku, bool sablona)
        {

            ArrayList pametSloupcuArray = new ArrayList();

            // Any type starting with "O" uses the objekt columns. typRadku must not be empty, or
            // Substring throws.
            if (typRadku.Substring(0, 1) == "O")
            {
                foreach (string s in pametSloupceObjekt[sablona ? list : gridDesktop1.ActiveSheetIndex].ToString().Split(new char[] { ';' }))
                {
                    if (s != "") pametSloupcuArray.Add(s);
                }
            }
            else if (typRadku == "SD")
            {
                foreach (string s in pametSloupceSD[sablona ? list : gridDesktop1.ActiveSheetIndex].ToString().Split(new char[] { ';' }))
                {
                    if (s != "") pametSloupcuArray.Add(s);
                }
            }
            else if (typRadku == "P" || (!importZBV && typRadku == "PN") || typRadku == "PP" || typRadku == "TS")
            {
                foreach (string s in pametSloupcePolozka[sablona ? list : gridDesktop1.ActiveSheetIndex].ToString().Split(new char[] { ';' }))
                {
                    if (s != "") pametSloupcuArray.Add(s);
                }
            }
            else if (typRadku == "VV")
            {
                // A VV row uses its stored start and end column indices. If either value is -1 or
                // fails to parse (TryParse then yields 0, not -1), only the -1 case falls back to
                // the item columns.
                string[] vvRangeArray = pametStartEndRowColVV[sablona ? list : gridDesktop1.ActiveSheetIndex].ToString().Split(new char[] { ';' });
                int vvStartCol = -1;
                int vvEndCol = -1;
                int.TryParse(vvRangeArray[0].Trim(), out vvStartCol);
                int.TryParse(vvRangeArray[1].Trim(), out vvEndCol);

                if (vvStartCol == -1 || vvEndCol == -1)
                {
                    foreach (string s in pametSloupcePolozka[sablona ? list : gridDesktop1.ActiveSheetIndex].ToString().Split(new char[] { ';' }))
                    {
                        if (s != "") pametSloupcuArray.Add(s);
                    }
                }
                else
                {
                    // Each column in the range is turned into its letter by dropping the last
                    // character of its row-0 cell name. For example, "C1" becomes "C", which
                    // matches the letter form of the stored memory.
                    for (int i = vvStartCol; i <= vvEndCol; i++)
                    {
                        pametSloupcuArray.Add(gridDesktop1.Worksheets[sablona ? list : gridDesktop1.ActiveSheetIndex].Cells[0, i].Name.Trim().Substring(0, gridDesktop1.Worksheets[sablona ? list : gridDesktop1.ActiveSheetIndex].Cells[0, i].Name.Trim().Length - 1));
                    }
                }
            }
            // nahraj do dt matici sloupcu
            string text = "";

            // With no stored columns, every visible column up to pametMaxSloupec[list] is
            // described, so that list must hold an entry for every sheet.
            if (pametSloupcuArray.Count == 0) // pokud neni definovan specifickym sloupec tak kopiruj styl odpovidajici hlavicke
            {
                for (int col = 0; col < (int)pametMaxSloupec[list]; col++)
                {
                    if (!gridDesktop1.Worksheets[list].Columns[col].Hidden) // pokud je uzavřen - skipni
                    {
                        Aspose.Cells.GridDesktop.Style cellStyle = gridDesktop1.Worksheets[list].Cells[cisloRadku, col].GetStyle();
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, col].GetFont().Bold.ToString().Trim() + "|";
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, col].GetFont().Italic.ToString().Trim() + "|";
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, col].GetFont().Underline.ToString().Trim() + "|";
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, col].GetFont().Name.ToString().Trim() + "|";
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, col].GetFont().Size.ToString().Trim() + "|";
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, col].GetFontColor().Name.ToString().Trim() + "|";

                        // A stored string for this (list, radek) replaces the cell's current
                        // background colour. Its '|' parts are indexed by sheet column number, so
                        // it must have an entry for every column read here.
                        if (DtPuvodniObarveniRadku.Select("radek = " + cisloRadku + " AND list = " + list).Length != 0)
                        {
                            string[] stylyBunek = DtPuvodniObarveniRadku.Select("radek = " + cisloRadku + " AND list = " + list)[0]["retezec"].ToString().Split(new char[] { '|' });
                            text = text + stylyBunek[col].ToString().Trim() + "|";
                        }
                        else
                        {
                            text = text + cellStyle.Color.Name.ToString().Trim() + "|";
                        }

                        text = text + cellStyle.HAlignment.ToString().Trim() + "|";
                        text = text + cellStyle.NumberFormat.ToString().Trim() + "|";

                        text += ";";
                    }
                }
            }
            else // pokud je definovan sloupec tak...
            {
                // Stored entries are column letters. Adding cisloRadku + 1 turns them into an A1
                // reference because rows here are zero-based; for example, "D" with cisloRadku 4
                // gives "D5", which is column 3.
                foreach (object o1 in pametSloupcuArray)
                {
                    int colNum = gridDesktop1.Worksheets[list].Cells[o1.ToString().Trim() + (cisloRadku + 1)].Column;
                    if (!gridDesktop1.Worksheets[list].Columns[colNum].Hidden) // pokud je uzavřen - skipni
                    {
                        Aspose.Cells.GridDesktop.Style cellStyle = gridDesktop1.Worksheets[list].Cells[cisloRadku, colNum].GetStyle();
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, colNum].GetFont().Bold.ToString().Trim() + "|";
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, colNum].GetFont().Italic.ToString().Trim() + "|";
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, colNum].GetFont().Underline.ToString().Trim() + "|";
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, colNum].GetFont().Name.ToString().Trim() + "|";
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, colNum].GetFont().Size.ToString().Trim() + "|";
                        text = text + gridDesktop1.Worksheets[list].Cells[cisloRadku, colNum].GetFontColor().Name.ToString().Trim() + "|";

                        if (DtPuvodniObarveniRadku.Select("radek = " + cisloRadku + " AND list = " + list).Length != 0)
                        {
                            string[] stylyBunek = DtPuvodniObarveniRadku.Select("radek = " + cisloRadku + " AND list = " + list)[0]["retezec"].ToString().Split(new char[] { '|' });
                            // The stored colour string is indexed by the resolved sheet column,
                            // not by the entry's position in the memory list.
                            text = text + stylyBunek[colNum].ToString().Trim() + "|";
                        }
                        else
                        {
                            text = text + cellStyle.Color.Name.ToString().Trim() + "|";
                        }

                        text = text + cellStyle.HAlignment.ToString().Trim() + "|";
                        text = text + cellStyle.NumberFormat.ToString().Trim() + "|";
                        
                        text += ";";
                    }
                }
            }

            return text;
            
        }

        /// <summary>
        /// Sets up three columns: a read-only label that fills the width, a fixed 60-pixel
        /// read-only assignment column and a 25-pixel image column. It then adds two rows with
        /// resource labels and blank 25×25 bitmaps. Columns are added, so it must run on a grid
        /// that is still empty.
        /// </summary>
        private void NaplnSeznamRadkuObjekt()
        {
            dataGridViewObjekt.Columns.Add("datSlozka", "datSlozka");
            dataGridViewObjekt.Columns.Add("sloupec", "sloupec");
            dataGridViewObjekt.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewObjekt.Columns[0].HeaderText = StringResource.GetString("strUISloupecVAspe");
            dataGridViewObjekt.Columns[0].ReadOnly = true;
            dataGridViewObjekt.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewObjekt.Columns[1].Width = 60;
            dataGridViewObjekt.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewObjekt.Columns[1].HeaderText = StringResource.GetString("strUIPrirazeniVXls");
            dataGridViewObjekt.Columns[1].ReadOnly = true;
            dataGridViewObjekt.Columns[1].Resizable = DataGridViewTriState.False;
            dataGridViewObjekt.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            DataGridViewImageColumn DataGridViewImageColumn2 = new DataGridViewImageColumn();
            DataGridViewImageColumn2.Width = 25;
            dataGridViewObjekt.Columns.Add(DataGridViewImageColumn2);
            dataGridViewObjekt.Columns[2].Resizable = DataGridViewTriState.False;
            dataGridViewObjekt.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewObjekt.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewObjekt.Rows.Add();
            dataGridViewObjekt.Rows.Add();
            dataGridViewObjekt.Rows[0].Cells[0].Value = StringResource.GetString("strUIPolozkaR");
            dataGridViewObjekt.Rows[1].Cells[0].Value = StringResource.GetString("strUIPopisR");
            dataGridViewObjekt.Rows[0].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewObjekt.Rows[1].Cells[2].Value = new Bitmap(25, 25);
        }

        /// <summary>
        /// Builds the same layout as NaplnSeznamRadkuObjekt, except for the first two headers. The
        /// row labels use the same two resource keys, and the image cells again start as blank
        /// 25×25 bitmaps.
        /// </summary>
        private void NaplnSeznamRadkuSD()
        {
            dataGridViewSD.Columns.Add("datSlozka", "datSlozka");
            dataGridViewSD.Columns.Add("sloupec", "sloupec");
            dataGridViewSD.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewSD.Columns[0].HeaderText = StringResource.GetString("strUIDatovaSlozkaR");
            dataGridViewSD.Columns[0].ReadOnly = true;
            dataGridViewSD.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewSD.Columns[1].Width = 60;
            dataGridViewSD.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewSD.Columns[1].HeaderText = StringResource.GetString("strUISloupecR");
            dataGridViewSD.Columns[1].ReadOnly = true;
            dataGridViewSD.Columns[1].Resizable = DataGridViewTriState.False;
            dataGridViewSD.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            DataGridViewImageColumn DataGridViewImageColumn2 = new DataGridViewImageColumn();
            DataGridViewImageColumn2.Width = 25;
            dataGridViewSD.Columns.Add(DataGridViewImageColumn2);
            dataGridViewSD.Columns[2].Resizable = DataGridViewTriState.False;
            dataGridViewSD.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewSD.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewSD.Rows.Add();
            dataGridViewSD.Rows.Add();
            dataGridViewSD.Rows[0].Cells[0].Value = StringResource.GetString("strUIPolozkaR");
            dataGridViewSD.Rows[1].Cells[0].Value = StringResource.GetString("strUIPopisR");
            dataGridViewSD.Rows[0].Cells[2].Value = new Bitmap(25, 25);
            dataGridViewSD.Rows[1].Cells[2].Value = new Bitmap(25, 25);
        }
    }
}
