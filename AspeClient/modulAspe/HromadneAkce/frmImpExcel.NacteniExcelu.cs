/*
 * Reads the spreadsheet files chosen on the form into ds_imp, as one DataTable named "import"
 * whose columns depend on the import type picked in comboBox1. Types 1, 3, 5 and 6 are read
 * through Excel automation, and only from the first file. Types 2 and 4, and types 7 to 10, are
 * read with Aspose.Cells, and the rows of every chosen file go into the same table. While cells
 * are read, the thread culture is en-US with a space as group separator; it is switched back
 * around localized texts and message boxes. The fields radek_imp and sloupec_imp track the current
 * cell for error reports, log_client collects error lines, and label2 and progressBar1 show
 * progress.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeSdilene;
using System.IO;
using AspeClient.modulAspe;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.modulAspe.HromadneAkce
{
	/// <summary>
    /// Summary description for frmImpExcel.
	/// </summary>
	/// 
    public partial class frmImpExcel : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Returns true when the chosen files were read into ds_imp, and false after a reported
        /// error. On the Excel automation path soubory must hold at least one path, because its
        /// first entry is read without a length check. ds_imp is rebuilt on every call, so its
        /// contents after a false return reflect only this call, up to the point of failure.
        /// </summary>
        private bool NactiExcel(string[] soubory)
        {            
            // Refresh repaints the label at once, because the method runs on the UI thread and
            // does not return to the message loop until it finishes, apart from the occasional
            // DoEvents call below.
            label2.Text = StringResource.GetString("strOpeningFile");
            label2.Refresh();

            // ok stays true unless a failure path clears it. Most failure paths clear it and
            // return at once, so reaching the final return normally means every selected file was
            // read.
            Boolean ok = true;
            // A fresh DataSet is created before anything is read, so rows from an earlier import
            // never mix with this one. Each branch below replaces it again once it knows which
            // column set to build.
            ds_imp = new DataSet();
            // puvodni keeps the caller's culture. Every finally block below puts it back, and the
            // code restores it around each resource lookup and message box, so en-US is in force
            // only while cell values are converted.
            System.Globalization.CultureInfo puvodni = System.Threading.Thread.CurrentThread.CurrentCulture;
            // With en-US, "." is the decimal separator for culture-dependent parsing such as the
            // Decimal.TryParse calls further down. That is why cell texts have "," replaced with
            // "." before conversion; for example, "21,5" becomes "21.5".
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // The group separator can be changed because a CultureInfo built with new is writable.
            // A space matches the thousands grouping written in cells, so a text like "1 234.5"
            // fits this number format.
            System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator = " ";
            // SelectedIndex is -1 when nothing is selected, which gives typ_excelu 0. Index 0
            // gives type 1, index 9 gives type 10, and the branches below choose their column
            // layout from this number.
            typ_excelu = comboBox1.SelectedIndex + 1;

            // Types 2, 4 and 7 to 10 skip the Excel automation block, because each has its own
            // Aspose.Cells block further down. Every other type value, including 0, goes through
            // Excel itself.
            if (typ_excelu != 2 && typ_excelu != 4 && typ_excelu != 7 && typ_excelu != 8 && typ_excelu != 9 && typ_excelu != 10)
            {
                #region "TRADICNI IMPORT - BEZ MULTISELECTORU"

                // On this path several selected files only cause a warning, and reading continues
                // with the first file alone. The Aspose paths loop over every entry of soubory.
                if (soubory.Length > 1)
                {
                    MessageBox.Show(StringResource.GetString("strNelzeProvestMultiselectProExcelNeniPodporovan"));
                }

                // The first path is taken as is. An empty soubory array fails here, outside any
                // try block, so the exception reaches the caller instead of a message box.
                string soubor = soubory[0].ToString();
                Excel.ApplicationClass xlXApp = null;
                Excel.Worksheet xlXSheet = null;
                try
                {
                    // Creating the Excel COM application fails when Excel cannot be started on
                    // this machine, and the catch below reports that as Excel not found.
                    // DisplayAlerts false suppresses Excel's prompts, so the Quit calls below
                    // close it without asking to save.
                    xlXApp = new Excel.ApplicationClass();

                    xlXApp.Visible = true;
                    xlXApp.DisplayAlerts = false;
                }
                catch (Exception excErr)
                {
                    ok = false;
                    xlXSheet = null;

                    // The saved culture is restored only while the message box and the log text
                    // are produced. en-US is set again before returning, because this return
                    // happens outside the try block whose finally would otherwise restore the
                    // culture.
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                    MessageBox.Show(StringResource.GetString("strExcelNotFound") + "\n\n" + excErr.ToString(), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    log_client += StringResource.GetString("strError") + "\n" + StringResource.GetString("strExcelNotFound");
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    return ok;
                }

                try
                {
                    // Opens the workbook with link updating off (0) and not read-only, then takes
                    // Worksheets[1], which is the first sheet because the Excel object model
                    // counts from 1. Any failure here, such as a file that is not a workbook, ends
                    // in the general catch below with the "not an Excel file" message.
                    xlXSheet = (Excel.Worksheet)xlXApp.Workbooks.Open(soubor, 0, false, Type.Missing, "", "", false, Excel.XlPlatform.xlWindows, "", true, false, Type.Missing, Type.Missing).Worksheets[1];

                    // Each import type builds its own "import" table. Column order must follow the
                    // sheet's column order, because the loops below copy cell k into table column
                    // k by position, not by name.
                    if (typ_excelu == 1)
                    {
                        //import pro rekapitulace
                        string[] columns = { "typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "nakl_cena", "procento", "jedn_cena", "popis_anglicky", "doplnujici_popis", "doplnujici_popis_anglcky", "jedn_hmot", "jedn_hmot2", "vyraz", "vyraz2", "cenova_soustava", "V-cka", "Komponent", "Typ objektu" };
                        // dataTypes runs parallel to columns, so entry i is the type of column i,
                        // and both arrays must keep the same length and order. For type 1 the 21
                        // entries match sheet columns A to U, which are read below.
                        Type[] dataTypes = { typeof(String), typeof(Int32), typeof(String), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String) };

                        ds_imp = new DataSet();
                        DataTable dtExcel = new DataTable();
                        for (int i = 0; i < columns.Length; i++)
                        {
                            dtExcel.Columns.Add(columns[i], dataTypes[i]);
                        }
                        ds_imp.Tables.Add(dtExcel);
                        ds_imp.Tables[0].TableName = "import";
                        // AcceptChanges right after the schema is built leaves no pending changes
                        // before any rows are loaded. The same pattern is repeated for each type.
                        ds_imp.AcceptChanges();
                    }
                    else if (typ_excelu == 2)
                    {
                        //import pro rekapitulace
                        string[] columns = { "typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "nakl_cena", "procento", "jedn_cena", "popis_anglicky", "doplnujici_popis", "doplnujici_popis_anglcky", "jedn_hmot", "jedn_hmot2", "vyraz", "vyraz2", "specifikace", "cenova_soustava", "V-cka", "Komponent", "Typ objektu" };
                        Type[] dataTypes = { typeof(String), typeof(Int32), typeof(String), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String) };

                        ds_imp = new DataSet();
                        DataTable dtExcel = new DataTable();
                        for (int i = 0; i < columns.Length; i++)
                        {
                            dtExcel.Columns.Add(columns[i], dataTypes[i]);
                        }
                        ds_imp.Tables.Add(dtExcel);
                        ds_imp.Tables[0].TableName = "import";
                        ds_imp.AcceptChanges();
                    }
                    else if (typ_excelu == 3)
                    {
                        //import pro CD soupis prací
                        string[] columns = { "typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "nakl_cena", "procento", "jedn_cena", "popis_anglicky", "doplnujici_popis", "doplnujici_popis_anglcky", "jedn_hmot", "jedn_hmot2", "vyraz", "vyraz2", "cenova_soustava", "dodavka", "montaz" };
                        // Type 3 has 20 columns, A to T. After cenova_soustava it ends with the
                        // decimal columns dodavka and montaz, instead of the three text columns of
                        // type 1.
                        Type[] dataTypes = { typeof(String), typeof(Int32), typeof(String), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal) };

                        ds_imp = new DataSet();
                        DataTable dtExcel = new DataTable();
                        for (int i = 0; i < columns.Length; i++)
                        {
                            dtExcel.Columns.Add(columns[i], dataTypes[i]);
                        }
                        ds_imp.Tables.Add(dtExcel);
                        ds_imp.Tables[0].TableName = "import";
                        ds_imp.AcceptChanges();
                    }
                    else if (typ_excelu == 4)
                    {
                        //import pro CD soupis prací
                        string[] columns = { "typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "nakl_cena", "procento", "jedn_cena", "popis_anglicky", "doplnujici_popis", "doplnujici_popis_anglcky", "jedn_hmot", "jedn_hmot2", "vyraz", "vyraz2", "specifikace", "cenova_soustava", "dodavka", "montaz" };
                        Type[] dataTypes = { typeof(String), typeof(Int32), typeof(String), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal) };

                        ds_imp = new DataSet();
                        DataTable dtExcel = new DataTable();
                        for (int i = 0; i < columns.Length; i++)
                        {
                            dtExcel.Columns.Add(columns[i], dataTypes[i]);
                        }
                        ds_imp.Tables.Add(dtExcel);
                        ds_imp.Tables[0].TableName = "import";
                        ds_imp.AcceptChanges();
                    }
                    else if (typ_excelu == 5)
                    {
                        //import pro CD soupis dodavek
                        string[] columns = { "typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "jedn_cena", "dodavka", "montaz", "cenova_soustava" };
                        // Type 5 has only 11 columns, A to K. jedn_cena follows mnozstvi directly,
                        // then dodavka and montaz, and cenova_soustava comes last, so the
                        // positional copy below must read exactly these 11 cells.
                        Type[] dataTypes = { typeof(String), typeof(Int32), typeof(String), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(decimal), typeof(decimal), typeof(String) };

                        ds_imp = new DataSet();
                        DataTable dtExcel = new DataTable();
                        for (int i = 0; i < columns.Length; i++)
                        {
                            dtExcel.Columns.Add(columns[i], dataTypes[i]);
                        }
                        ds_imp.Tables.Add(dtExcel);
                        ds_imp.Tables[0].TableName = "import";
                        ds_imp.AcceptChanges();
                    }
                    else if (typ_excelu == 6)
                    {
                        //import pro rekapitulace
                        string[] columns = { "typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "nakl_cena", "procento", "jedn_cena", "popis_anglicky", "doplnujici_popis", "doplnujici_popis_anglcky", "celkem", "vyraz", "vyraz2", "jedn_hmot", "jedn_hmot2", "cenova_soustava" };
                        // Type 6 has 19 columns, A to S. celkem sits at index 13, the two
                        // expression columns move ahead of the weight columns, and jedn_hmot and
                        // jedn_hmot2 end up at indexes 16 and 17.
                        Type[] dataTypes = { typeof(String), typeof(Int32), typeof(String), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(String) };

                        ds_imp = new DataSet();
                        DataTable dtExcel = new DataTable();
                        for (int i = 0; i < columns.Length; i++)
                        {
                            dtExcel.Columns.Add(columns[i], dataTypes[i]);
                        }
                        ds_imp.Tables.Add(dtExcel);
                        ds_imp.Tables[0].TableName = "import";
                        ds_imp.AcceptChanges();
                    }



                    // With these defaults, a row that never receives polozka, var_polozky or popis
                    // holds an empty string instead of DBNull. S, O, D and R rows, for example,
                    // never copy var_polozky.
                    ds_imp.Tables[0].Columns["polozka"].DefaultValue = "";
                    ds_imp.Tables[0].Columns["var_polozky"].DefaultValue = "";
                    ds_imp.Tables[0].Columns["popis"].DefaultValue = "";

                    int pocet = 0;
                    if (typ_excelu != 0)
                    {
                        // pocet is the last sheet row the loops read: block ranges end at row
                        // pocet, and the row-by-row loops stop after it. It is one more than the
                        // count returned by ZjistiPocetRadkuExcelu.
                        pocet = ZjistiPocetRadkuExcelu(xlXSheet) + 1;
                    }
                    // procenta is the current progress percentage and procenta_zmena the value
                    // last shown. Comparing them lets cases 1, 5 and 6 redraw the bar and pump
                    // messages only in steps of at least five points, not on every row.
                    int procenta = 0; int procenta_zmena = 0;
                    Boolean prazdnyRadek = false; string typRadkuOdpovedi = "";
                    // arr holds a whole block of cells read in one COM call. Range.Value on a
                    // multi-cell range returns a two-dimensional array whose indexes start at 1 in
                    // both dimensions.
                    object[,] arr = null;

                    switch (typ_excelu)
                    {
                        #region reseni prazdneho excelu
                        case 0:    //vyber typ
                            xlXApp.Quit();
                            ZobrazChybuSpatnyTypExcelu();
                            ok = false;
                            break;
                        #endregion
                        // Type 1 reads the whole block A2:U at once and walks it in memory.
                        case 1:
                            prazdnyRadek = false; typRadkuOdpovedi = "";

                            // For the label text the saved culture is restored, so the resource
                            // string is looked up under the user's own culture. en-US is set again
                            // before any cell is converted.
                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            label2.Text = StringResource.GetString("strReadingOfExcel");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                            label2.Refresh();

                            // radek_excel is added after the format columns, so it does not shift
                            // the positional mapping of sheet columns onto table columns. It
                            // records the sheet row each table row came from.
                            ds_imp.Tables["import"].Columns.Add("radek_excel", typeof(System.Int32));
                            ds_imp.AcceptChanges();
                            // BeginLoadData turns off notifications, index maintenance and
                            // constraint checks while the rows go in. EndLoadData after the loop
                            // turns them back on.
                            ds_imp.Tables[0].BeginLoadData();
                            // The block starts at A2, so sheet row 1, the header, is never read.
                            // It ends at column U, the 21st column, which matches the 21 table
                            // columns. arr[i, z] is sheet row i + 1, column z.
                            arr = (object[,])xlXSheet.get_Range("A2", "U" + pocet.ToString()).Value;
                            for (int i = 1; i != arr.GetUpperBound(0); i++)
                            {
                                // radek_imp converts the array index back to the sheet row number,
                                // because arr row 1 is sheet row 2. It feeds both radek_excel and
                                // the row shown in the data-error message.
                                radek_imp = (i + 1);

                                DataRow dr = ds_imp.Tables["import"].NewRow();

                                // Progress is i out of pocet as a percentage. With pocet 200, i =
                                // 10 gives 5, which reaches the five-point step. Increment by the
                                // difference from progressBar1.Value moves the bar to exactly
                                // procenta, and DoEvents lets the form repaint during a long read.
                                procenta = System.Convert.ToInt32(Math.Round((Decimal)i / (Decimal)pocet * 100));
                                if ((procenta - procenta_zmena) >= 5)
                                {
                                    procenta_zmena = procenta;
                                    progressBar1.Increment(procenta - progressBar1.Value);
                                    System.Windows.Forms.Application.DoEvents();
                                }

                                // A row is imported only when column A holds non-blank text. A
                                // null or blank type cell marks the row as empty and skips it, and
                                // reading goes on with the next row rather than stopping.
                                if (arr[i, 1] != null)
                                {
                                    if (arr[i, 1].ToString().Trim() != "")
                                    {
                                        #region weffefew
                                        prazdnyRadek = false;
                                        // Only the first character of the type cell, upper-cased,
                                        // decides how the row is read, so "s", "SD" and "S " all
                                        // count as S here. Column 1 is still copied into typ_radku
                                        // with its full converted value.
                                        typRadkuOdpovedi = arr[i, 1].ToString().Trim().Substring(0, 1).ToUpper();
                                        // z runs over every block column from 1 to 21. Table
                                        // column z - 1 receives sheet column z, so column U lands
                                        // in "Typ objektu".
                                        for (int z = 1; z != arr.GetUpperBound(1) + 1; z++)
                                        {
                                            // S, O, D and R rows keep only typ_radku, polozka,
                                            // popis, V-cka, Komponent and Typ objektu. continue
                                            // skips every other column, so leftover values in
                                            // those cells are never converted and cannot raise
                                            // format errors.
                                            if (typRadkuOdpovedi == "S" || typRadkuOdpovedi == "O" || typRadkuOdpovedi == "D" || typRadkuOdpovedi == "R")
                                            {
                                                switch (z)
                                                {
                                                    case 1:// 1 = typ_radku
                                                        break;
                                                    case 3: //3= polozka
                                                        break;
                                                    case 5: //5 = popis  
                                                        break;
                                                    case 19://19 = V-cka
                                                        break;
                                                    case 20://20 = Komponent
                                                        break;
                                                    case 21: //21 = Typ objektu
                                                        break;
                                                    default:
                                                        continue;   // te zbyle hodnoty v predchozim if selectu mohou byt null
                                                }
                                            }
                                            // sloupec_imp records the column now being converted.
                                            // If conversion throws a FormatException, the handler
                                            // below reports radek_imp and this value so the user
                                            // can find the bad cell.
                                            sloupec_imp = z;

                                            if (arr[i, z] != null)
                                            {
                                                // ConvertujAUprav converts the raw cell to the type
                                                // of the matching table column. A FormatException
                                                // thrown during conversion ends the whole import
                                                // through the handler below. A null result leaves
                                                // the column at its default or DBNull.
                                                object konvertovanejZdroj = AspeClient.Tools.Matika.ConvertujAUprav(arr[i, z], ds_imp.Tables["import"].Columns[z - 1].DataType);
                                                if (konvertovanejZdroj != null)
                                                {
                                                    // Column 5 is popis. Line breaks inside the cell
                                                    // become spaces, so "a\r\nb" becomes "a b" and the
                                                    // description stays on one line.
                                                    if (z == 5)
                                                    {
                                                        konvertovanejZdroj = konvertovanejZdroj.ToString().Replace("\r\n", " ").Replace("\n", " ");
                                                    }

                                                    dr[z - 1] = konvertovanejZdroj;
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        prazdnyRadek = true;
                                    }
                                }
                                else
                                {
                                    prazdnyRadek = true;
                                }
                                // Only rows with a type are added. radek_excel is set last, so it
                                // holds the sheet row even when every other copied cell was null.
                                if (!prazdnyRadek)
                                {
                                    dr["radek_excel"] = radek_imp;
                                    ds_imp.Tables["import"].Rows.Add(dr);
                                }
                            }
                            // Drops the reference to the block array once every row has been
                            // copied into the table.
                            arr = null;

                            // EndLoadData restores constraint checks and indexes. AcceptChanges
                            // then marks every loaded row as unchanged, so the table has no
                            // pending changes when later steps read it.
                            ds_imp.Tables[0].EndLoadData();
                            ds_imp.AcceptChanges();


                            // The status switches to preparing the data set, again looked up under
                            // the saved culture before en-US is reinstated.
                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            label2.Text = StringResource.GetString("strPrepairingDataset");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                            label2.Refresh();
                            break;
                        case 2:
                            prazdnyRadek = false;

                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            label2.Text = StringResource.GetString("strReadingOfExcel");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

                            label2.Refresh();
                            typRadkuOdpovedi = "";
                            ds_imp.Tables["import"].Columns.Add("radek_excel", typeof(System.Int32));
                            ds_imp.Tables[0].BeginLoadData();
                            arr = (object[,])xlXSheet.get_Range("A2", "V" + pocet.ToString()).Value;
                            for (int i = 1; i != arr.GetUpperBound(0) + 1; i++)
                            {
                                radek_imp = (i + 1);

                                DataRow dr = ds_imp.Tables["import"].NewRow();

                                procenta = System.Convert.ToInt32(Math.Round((Decimal)i / (Decimal)pocet * 100));
                                if ((procenta - procenta_zmena) >= 5)
                                {
                                    procenta_zmena = procenta;
                                    progressBar1.Increment(procenta - progressBar1.Value);
                                    System.Windows.Forms.Application.DoEvents();
                                }

                                if (ds_imp.Tables["import"].Columns.Contains("specifikace"))
                                {
                                    ds_imp.AcceptChanges();
                                }

                                if (arr[i, 1] != null)
                                {
                                    if (arr[i, 1].ToString().Trim() != "")
                                    {
                                        #region wedsefef
                                        prazdnyRadek = false;
                                        typRadkuOdpovedi = arr[i, 1].ToString().Trim().Substring(0, 1).ToUpper();
                                        for (int j = 1; j != arr.GetUpperBound(1) + 1; j++)
                                        {
                                            if (typRadkuOdpovedi.ToUpper().Trim() == "S" || typRadkuOdpovedi.ToUpper().Trim() == "O" || typRadkuOdpovedi.ToUpper().Trim() == "R")
                                            {
                                                switch (j)
                                                {
                                                    case 1://1 = typ_radku
                                                        break;
                                                    case 3://3= polozka
                                                        break;
                                                    case 5://5 = popis
                                                        break;
                                                    case 20://20 = V-cka
                                                        break;
                                                    case 21://21 = Komponent
                                                        break;
                                                    case 22://22 = Typ objektu
                                                        break;
                                                    default:
                                                        continue;
                                                }
                                            }
                                            sloupec_imp = j;

                                            if (arr[i, j] != null)
                                            {
                                                object konvertovanejZdroj = AspeClient.Tools.Matika.ConvertujAUprav(arr[i, j], ds_imp.Tables["import"].Columns[j - 1].DataType);
                                                if (konvertovanejZdroj != null)
                                                {
                                                    if (j == 5)
                                                    {
                                                        konvertovanejZdroj = konvertovanejZdroj.ToString().Replace("\r\n", " ").Replace("\n", " ");
                                                    }

                                                    dr[j - 1] = konvertovanejZdroj;
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        prazdnyRadek = true;
                                    }
                                }
                                else
                                {
                                    prazdnyRadek = true;
                                }
                                if (!prazdnyRadek)
                                {
                                    dr["radek_excel"] = radek_imp;
                                    ds_imp.Tables["import"].Rows.Add(dr);
                                }
                            }
                            arr = null;
                            ds_imp.Tables[0].EndLoadData();
                            ds_imp.AcceptChanges();

                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            label2.Text = StringResource.GetString("strPrepairingDataset");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                            label2.Refresh();
                            break;
                        // Type 3 reads the sheet one row at a time through separate COM calls,
                        // from sheet row 2 up to pocet inclusive, instead of loading one block.
                        case 3:
                            prazdnyRadek = false;
                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            label2.Text = StringResource.GetString("strReadingOfExcel");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                            label2.Refresh();
                            typRadkuOdpovedi = "";
                            ds_imp.Tables["import"].Columns.Add("radek_excel", typeof(System.Int32));
                            ds_imp.AcceptChanges();
                            for (int i = 2; i < pocet + 1; i++)
                            {
                                System.Array oSheetValues;
                                // Here radek_imp is the sheet row itself, because the loop index
                                // already counts sheet rows starting at 2.
                                radek_imp = i;

                                DataRow dr = ds_imp.Tables["import"].NewRow();
                                // Each call fetches A to T of row i, the 20 columns of type 3.
                                // Value2 returns raw cell values without date or currency
                                // conversion. As used below, the array from VratObjektArray is
                                // indexed from 0 by column, so pole_values[j] fills table column
                                // j.
                                oSheetValues = (System.Array)xlXSheet.get_Range("A" + i.ToString(), "T" + i.ToString()).Cells.Value2;
                                object[] pole_values = VratObjektArray(oSheetValues);
                                // Unlike cases 1, 5 and 6, this loop moves the bar on every row
                                // and never calls DoEvents, so the form does not process messages
                                // until reading ends.
                                procenta = System.Convert.ToInt32(Math.Round((Decimal)i / (Decimal)pocet * 100));
                                progressBar1.Increment(procenta - progressBar1.Value);

                                if (pole_values[0] != null)
                                {
                                    if (pole_values[0].ToString().Trim() != "")
                                    {
                                        #region dssdss
                                        prazdnyRadek = false;
                                        // The first character is taken without upper-casing, but
                                        // the comparisons below upper-case it, so "s" still
                                        // matches S. Here only S, O and R are limited; a D row
                                        // copies all 20 columns.
                                        typRadkuOdpovedi = pole_values[0].ToString().Trim().Substring(0, 1);
                                        for (int j = 0; j < pole_values.Length; j++)
                                        {
                                            // For S, O and R rows only indexes 0, 2 and 4 are
                                            // copied: typ_radku, polozka and popis.
                                            if (typRadkuOdpovedi.ToUpper().Trim() == "S" || typRadkuOdpovedi.ToUpper().Trim() == "O" || typRadkuOdpovedi.ToUpper().Trim() == "R")
                                            {
                                                switch (j)
                                                {
                                                    case 0: //typ_radku
                                                        break;
                                                    case 2: //polozka
                                                        break;
                                                    case 4: //popis
                                                        break;
                                                    default:
                                                        continue;
                                                }
                                            }
                                            sloupec_imp = j;
                                            // This case also skips cells that hold only
                                            // whitespace. Such a cell leaves the column at its
                                            // default and is never converted, so a blank-looking
                                            // numeric cell cannot raise a format error.
                                            if (pole_values[j] != null && pole_values[j].ToString().Trim() != "")
                                            {
                                                object konvertovanejZdroj = AspeClient.Tools.Matika.ConvertujAUprav(pole_values[j], ds_imp.Tables["import"].Columns[j].DataType);
                                                if (konvertovanejZdroj != null)
                                                {
                                                    // Index 4 is popis here, because pole_values is
                                                    // zero-based, so its line breaks are flattened to
                                                    // spaces.
                                                    if (j == 4)
                                                    {
                                                        konvertovanejZdroj = konvertovanejZdroj.ToString().Replace("\r\n", " ").Replace("\n", " ");
                                                    }

                                                    dr[j] = konvertovanejZdroj;
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        prazdnyRadek = true;
                                    }
                                }
                                else
                                {
                                    prazdnyRadek = true;
                                }
                                if (!prazdnyRadek)
                                {
                                    dr["radek_excel"] = radek_imp;
                                    ds_imp.Tables["import"].Rows.Add(dr);
                                }
                            }
                            // This case adds rows without BeginLoadData, so AcceptChanges alone
                            // finalizes the table.
                            ds_imp.AcceptChanges();
                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            label2.Text = StringResource.GetString("strPrepairingDataset");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                            label2.Refresh();
                            break;
                        case 4:
                            prazdnyRadek = false;
                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            label2.Text = StringResource.GetString("strReadingOfExcel");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                            label2.Refresh();
                            typRadkuOdpovedi = "";
                            ds_imp.Tables["import"].Columns.Add("radek_excel", typeof(System.Int32));
                            ds_imp.AcceptChanges();
                            for (int i = 2; i < pocet + 1; i++)
                            {
                                System.Array oSheetValues;
                                radek_imp = i;

                                DataRow dr = ds_imp.Tables["import"].NewRow();
                                oSheetValues = (System.Array)xlXSheet.get_Range("A" + i.ToString(), "U" + i.ToString()).Cells.Value2;
                                object[] pole_values = VratObjektArray(oSheetValues);
                                procenta = System.Convert.ToInt32(Math.Round((Decimal)i / (Decimal)pocet * 100));
                                progressBar1.Increment(procenta - progressBar1.Value);

                                if (pole_values[0] != null)
                                {
                                    if (pole_values[0].ToString().Trim() != "")
                                    {
                                        prazdnyRadek = false;
                                        typRadkuOdpovedi = pole_values[0].ToString().Trim().Substring(0, 1);
                                        for (int j = 0; j < pole_values.Length; j++)
                                        {
                                            if (typRadkuOdpovedi.ToUpper().Trim() == "S" || typRadkuOdpovedi.ToUpper().Trim() == "O" || typRadkuOdpovedi.ToUpper().Trim() == "R")
                                            {
                                                switch (j)
                                                {
                                                    case 0: //typ_radku
                                                        break;
                                                    case 2: //polozka
                                                        break;
                                                    case 4: //popis
                                                        break;
                                                    default:
                                                        continue;
                                                }
                                            }
                                            sloupec_imp = j;
                                            if (pole_values[j] != null)
                                            {
                                                object konvertovanejZdroj = AspeClient.Tools.Matika.ConvertujAUprav(pole_values[j], ds_imp.Tables["import"].Columns[j].DataType);
                                                if (konvertovanejZdroj != null)
                                                {
                                                    if (j == 4)
                                                    {
                                                        konvertovanejZdroj = konvertovanejZdroj.ToString().Replace("\r\n", " ").Replace("\n", " ");
                                                    }

                                                    dr[j] = konvertovanejZdroj;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        prazdnyRadek = true;
                                    }
                                }
                                else
                                {
                                    prazdnyRadek = true;
                                }
                                if (!prazdnyRadek)
                                {
                                    dr["radek_excel"] = radek_imp;
                                    ds_imp.Tables["import"].Rows.Add(dr);
                                }
                            }
                            ds_imp.AcceptChanges();
                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            label2.Text = StringResource.GetString("strPrepairingDataset");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                            label2.Refresh();
                            break;
                        // Type 5 has no fixed header row. Data may begin on any of the first three
                        // rows, and rows with a blank type cell are still read when they carry a
                        // polozka or popis.
                        case 5:
                            prazdnyRadek = false;
                            // prvniRadek defaults to 1, so if none of A1 to A3 holds S, reading
                            // starts at the very first sheet row, header included.
                            Int32 prvniRadek = 1;
                            string bunkaTyp = "";
                            string bunkaPolozka = "";
                            string bunkaPopis = "";
                            typRadkuOdpovedi = "";

                            label2.Text = StringResource.GetString("strReadingOfExcel");
                            label2.Refresh();
                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            ds_imp.Tables["import"].Columns.Add("radek_excel", typeof(System.Int32));
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                            ds_imp.AcceptChanges();

                            //hledani radku se stavebnim dilem v prvnich trech radcich
                            for (int i = 1; i < 4; i++)
                            {
                                // The search does not stop at the first match, so the last S among
                                // rows 1 to 3 wins. With S in both A1 and A3, reading starts at
                                // row 3.
                                object bunkaA = xlXSheet.get_Range("A" + i.ToString(), "A" + i.ToString()).Value;
                                if (bunkaA != null && bunkaA.ToString().ToUpper().Trim() == "S")
                                {
                                    prvniRadek = i;
                                }
                            }

                            // i is the sheet row here, so radek_imp and radek_excel need no
                            // offset.
                            for (int i = prvniRadek; i < pocet + 1; i++)
                            {
                                System.Array oSheetValues;
                                radek_imp = i;

                                DataRow dr = ds_imp.Tables["import"].NewRow();
                                // A to K covers the 11 columns of type 5, so pole_values[j] maps
                                // straight to table column j.
                                oSheetValues = (System.Array)xlXSheet.get_Range("A" + i.ToString(), "K" + i.ToString()).Cells.Value2;
                                object[] pole_values = VratObjektArray(oSheetValues);
                                procenta = System.Convert.ToInt32(Math.Round((Decimal)i / (Decimal)pocet * 100));
                                if ((procenta - procenta_zmena) >= 5)
                                {
                                    procenta_zmena = procenta;
                                    progressBar1.Increment(procenta - progressBar1.Value);
                                    System.Windows.Forms.Application.DoEvents();
                                }

                                // A row counts as data when column A, C or E (type, polozka,
                                // popis) holds non-blank text. The bunka variables serve only this
                                // test, and the non-null checks keep a value left over from an
                                // earlier row from deciding it.
                                if (pole_values[0] != null || pole_values[2] != null || pole_values[4] != null)
                                {
                                    if (pole_values[0] != null)
                                    {
                                        bunkaTyp = pole_values[0].ToString().Trim();
                                    }
                                    if (pole_values[2] != null)
                                    {
                                        bunkaPolozka = pole_values[2].ToString().Trim();
                                    }
                                    if (pole_values[4] != null)
                                    {
                                        bunkaPopis = pole_values[4].ToString().Trim();
                                    }

                                    if ((pole_values[0] != null && bunkaTyp != "") || (pole_values[2] != null && bunkaPolozka != "") || (pole_values[4] != null && bunkaPopis != ""))
                                    {
                                        prazdnyRadek = false;
                                        //radek bez typu se bere jako polozka
                                        if (pole_values[0] == null || pole_values[0].ToString().Trim() == "")
                                        {
                                            typRadkuOdpovedi = "P";
                                        }
                                        else
                                        {
                                            // With a type present, only its first character is
                                            // used. S, O and R rows then copy indexes 0, 2 and 4,
                                            // and every other type copies all 11 columns. The
                                            // deduced "P" only decides which columns are copied;
                                            // typ_radku itself still comes from column A.
                                            typRadkuOdpovedi = pole_values[0].ToString().Trim().Substring(0, 1);
                                        }
                                        for (int j = 0; j < pole_values.Length; j++)
                                        {
                                            if (typRadkuOdpovedi.ToUpper().Trim() == "S" || typRadkuOdpovedi.ToUpper().Trim() == "O" || typRadkuOdpovedi.ToUpper().Trim() == "R")
                                            {
                                                switch (j)
                                                {
                                                    case 0: //typ_radku
                                                        break;
                                                    case 2: //polozka
                                                        break;
                                                    case 4: //popis
                                                        break;
                                                    default:
                                                        continue;
                                                }
                                            }

                                            if (pole_values[j] != null)
                                            {
                                                object konvertovanejZdroj = AspeClient.Tools.Matika.ConvertujAUprav(pole_values[j], ds_imp.Tables["import"].Columns[j].DataType);
                                                if (konvertovanejZdroj != null)
                                                {
                                                    if (j == 4)
                                                    {
                                                        // Index 4 is popis, so line breaks are flattened the
                                                        // same way as in the other cases.
                                                        konvertovanejZdroj = konvertovanejZdroj.ToString().Replace("\r\n", " ").Replace("\n", " ");
                                                    }

                                                    dr[j] = konvertovanejZdroj;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        prazdnyRadek = true;
                                    }
                                }
                                else
                                {
                                    prazdnyRadek = true;
                                }
                                if (!prazdnyRadek)
                                {
                                    dr["radek_excel"] = radek_imp;
                                    ds_imp.Tables["import"].Rows.Add(dr);
                                }
                            }
                            ds_imp.AcceptChanges();
                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            label2.Text = StringResource.GetString("strPrepairingDataset");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                            label2.Refresh();
                            break;

                        // Type 6 reads A to S row by row from sheet row 2, with the same row-type
                        // rules as type 3.
                        case 6:
                            prazdnyRadek = false;

                            System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                            label2.Text = StringResource.GetString("strReadingOfExcel");
                            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                            label2.Refresh();

                            typRadkuOdpovedi = "";
                            ds_imp.Tables["import"].Columns.Add("radek_excel", typeof(System.Int32));
                            ds_imp.AcceptChanges();

                            for (int i = 2; i < pocet + 1; i++)
                            {
                                System.Array oSheetValues;
                                radek_imp = i;

                                DataRow dr = ds_imp.Tables["import"].NewRow();
                                // A to S covers the 19 columns of type 6, so positions line up
                                // with the table built for it.
                                oSheetValues = (System.Array)xlXSheet.get_Range("A" + i.ToString(), "S" + i.ToString()).Cells.Value2;
                                object[] pole_values = VratObjektArray(oSheetValues);
                                procenta = System.Convert.ToInt32(Math.Round((Decimal)i / (Decimal)pocet * 100));
                                if ((procenta - procenta_zmena) >= 5)
                                {
                                    procenta_zmena = procenta;
                                    progressBar1.Increment(procenta - progressBar1.Value);
                                    System.Windows.Forms.Application.DoEvents();
                                }

                                if (pole_values[0] != null)
                                {
                                    if (pole_values[0].ToString().Trim() != "")
                                    {
                                        prazdnyRadek = false;
                                        #region sdfefsaefef
                                        typRadkuOdpovedi = pole_values[0].ToString().Trim().Substring(0, 1);
                                        for (int j = 0; j < pole_values.Length; j++)
                                        {
                                            if (typRadkuOdpovedi.ToUpper().Trim() == "S" || typRadkuOdpovedi.ToUpper().Trim() == "O" || typRadkuOdpovedi.ToUpper().Trim() == "R")
                                            {
                                                switch (j)
                                                {
                                                    case 0://1 = typ_radku
                                                        break;
                                                    case 2://3= polozka
                                                        break;
                                                    case 4://5 = popis
                                                        break;
                                                    default:
                                                        continue;
                                                }
                                            }
                                            sloupec_imp = j;

                                            if (pole_values[j] != null)
                                            {
                                                object konvertovanejZdroj = AspeClient.Tools.Matika.ConvertujAUprav(pole_values[j], ds_imp.Tables["import"].Columns[j].DataType);
                                                if (konvertovanejZdroj != null)
                                                {
                                                    if (j == 4)
                                                    {
                                                        konvertovanejZdroj = konvertovanejZdroj.ToString().Replace("\r\n", " ").Replace("\n", " ");
                                                    }

                                                    dr[j] = konvertovanejZdroj;
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        prazdnyRadek = true;
                                    }
                                }
                                else
                                {
                                    prazdnyRadek = true;
                                }
                                if (!prazdnyRadek)
                                {
                                    // typ_radku is overwritten with the full column A text,
                                    // upper-cased and trimmed, so "sd " is stored as "SD". The
                                    // other cases keep the converted cell as it was.
                                    dr["typ_radku"] = pole_values[0].ToString().ToUpper().Trim();
                                    dr["radek_excel"] = radek_imp;
                                    ds_imp.Tables["import"].Rows.Add(dr);
                                }
                            }
                            ds_imp.AcceptChanges();
                            break;
                        default:
                            break;
                    }
                }
                catch (FormatException fEx)
                {
                    // A FormatException counts as bad cell data. Excel is closed with alerts off,
                    // and the message gives radek_imp as the row and sloupec_imp + 1 as the
                    // column.
                    ok = false;
                    if (xlXApp != null)
                    {
                        xlXApp.DisplayAlerts = false;
                        xlXApp.Quit();
                    }
                    xlXSheet = null;

                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                    MessageBox.Show(StringResource.GetString("strBadTypeOfDataInExcel") + "\n" + StringResource.GetString("strRow") + radek_imp.ToString() + "   " + StringResource.GetString("strColumn") + (sloupec_imp + 1).ToString(), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // log_client gets a matching line so the caller's summary shows where reading
                    // stopped.
                    log_client = log_client + StringResource.GetString("strErrorData") + StringResource.GetString("strRow") + radek_imp.ToString() + StringResource.GetString("strColumn") + (sloupec_imp + 1).ToString() + "\n";
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    return ok;
                }
                catch (Exception ex)
                {
                    // Any other failure, from opening the workbook to a missing column, is
                    // reported as the file not being an Excel file, with the exception text
                    // appended for detail.
                    ok = false;
                    if (xlXApp != null)
                    {
                        xlXApp.DisplayAlerts = false;
                        xlXApp.Quit();
                    }
                    xlXSheet = null;
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                    MessageBox.Show(String.Format(StringResource.GetString("strSouborNeniExcel"), soubor) + "\n\n" + ex.ToString(), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    log_client += StringResource.GetString("strError") + "\n" + StringResource.GetString("strErrorData");
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    return ok;
                }
                finally
                {
                    // This finally block also runs after the returns in both catch blocks. Excel
                    // is asked to quit and the saved culture is put back on every exit from this
                    // path, replacing the en-US culture the catch blocks set just before
                    // returning.
                    if (xlXApp != null)
                    {
                        xlXApp.DisplayAlerts = false;
                        xlXApp.Quit();
                    }
                    xlXSheet = null;
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                }
                #endregion //TRADICNI IMPORT - BEZ MULTISELECTORU
            }

            // Type 2 is read with Aspose.Cells instead of Excel automation and takes every
            // selected file, appending all rows to one table.
            if (typ_excelu == 2)//CD 2
            {
                #region EXCEL 97
                //dat prazdny datatable jako na excel 2007
                string[] columns = { "typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "nakl_cena", "procento", "jedn_cena", "popis_anglicky", "doplnujici_popis", "doplnujici_popis_anglcky", "jedn_hmot", "jedn_hmot2", "vyraz", "vyraz2", "specifikace", "cenova_soustava", "V-cka", "Komponent", "Typ objektu" };
                // The table has type 2's 22 columns, A to V, plus radek_excel. Here each field is
                // assigned by name, so this column order matters less than in the automation path.
                Type[] dataTypes = { typeof(String), typeof(Int32), typeof(String), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String), typeof(String) };

                ds_imp = new DataSet();
                DataTable dtExcel = new DataTable();
                for (int i = 0; i < columns.Length; i++)
                {
                    dtExcel.Columns.Add(columns[i], dataTypes[i]);
                }
                ds_imp.Tables.Add(dtExcel);
                ds_imp.Tables[0].TableName = "import";
                ds_imp.Tables["import"].Columns.Add("radek_excel", typeof(System.Int32));
                ds_imp.AcceptChanges();
                //a naplnit ho z 97
                FileStream stream = null;
                String soubor = String.Empty;
                try
                {
                    // The Aspose license is set before any workbook is opened, and only once for
                    // all files.
                    Nastav_licenci_ASPOSE();

                    foreach (String excel in soubory)
                    {
                        // The previous file's stream is closed before the next is opened. The
                        // stream of the last file is closed in the finally block.
                        if (stream != null)
                        {
                            stream.Close();
                        }

                        soubor = excel;
                        // FileShare.ReadWrite lets the file be read even while another program
                        // still holds it open for writing.
                        stream = new FileStream(excel, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        Aspose.Cells.Workbook excelAs = new Aspose.Cells.Workbook(stream);

                        Aspose.Cells.Worksheet excelList = null;
                        System.Data.DataTable radekTabulky = null;
                        DataRow dr = null;
                        // Only the first worksheet is read; Aspose counts worksheets from 0.
                        excelList = excelAs.Worksheets[0];
                        // Aspose rows are zero-based, so starting at i = 1 skips the header in row
                        // 0. MaxDataRow is the index of the last row holding data. radek_excel
                        // stores this zero-based index i.
                        for (int i = 1; i <= excelList.Cells.MaxDataRow + 1; i++)
                        {
                            // All 22 columns, A to V, are exported. The checks on the
                            // Columns.Count of this table pass for 19, 20 and 21, so
                            // "Typ objektu" is read as well.
                            radekTabulky = excelList.Cells.ExportDataTableAsString(i, 0, 1, 22, false);

                            // Rows with a null, DBNull or blank first cell are skipped without
                            // error.
                            if (radekTabulky.Rows[0][0] != null && radekTabulky.Rows[0][0] != DBNull.Value && radekTabulky.Rows[0][0].ToString().Trim() != "")
                            {
                                // Any type text that starts with "O" keeps only typ_radku, polozka
                                // and popis. The comparison is case-sensitive, so a lowercase "o"
                                // falls through to the switch below and is dropped there.
                                if (radekTabulky.Rows[0][0].ToString().Trim().Substring(0, 1) == "O")
                                {
                                    dr = ds_imp.Tables[0].NewRow();
                                    dr["radek_excel"] = i;
                                    dr["typ_radku"] = radekTabulky.Rows[0][0].ToString().Trim();
                                    dr["polozka"] = radekTabulky.Rows[0][2].ToString().Trim();
                                    // Line breaks become spaces and then runs of spaces are
                                    // shortened: "a\r\nb" becomes "a  b" and then "a b".
                                    dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");
                                    ds_imp.Tables[0].Rows.Add(dr);
                                }
                                else
                                {
                                    // The other types must match exactly, case-sensitively.
                                    // Anything not listed, such as "p" or "PP", produces no row.
                                    switch (radekTabulky.Rows[0][0].ToString().Trim())
                                    {
                                        case "S":   //pouze polozka + popis
                                        case "SD":
                                        case "D":
                                        case "SDD":
                                            dr = ds_imp.Tables[0].NewRow();
                                            dr["radek_excel"] = i;
                                            dr["typ_radku"] = radekTabulky.Rows[0][0].ToString().Trim();
                                            dr["polozka"] = radekTabulky.Rows[0][2].ToString().Trim();
                                            dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");
                                            ds_imp.Tables[0].Rows.Add(dr);
                                            break;
                                        case "P":
                                        case "PN":
                                        case "PD":
                                            dr = ds_imp.Tables[0].NewRow();
                                            dr["radek_excel"] = i;
                                            dr["typ_radku"] = radekTabulky.Rows[0][0].ToString().Trim();
                                            // por_cislo is assigned as text into an Int32 column,
                                            // so the DataRow converts it when the value is stored.
                                            dr["por_cislo"] = radekTabulky.Rows[0][1].ToString().Trim();
                                            dr["polozka"] = radekTabulky.Rows[0][2].ToString().Trim();
                                            dr["var_polozky"] = radekTabulky.Rows[0][3].ToString().Trim();
                                            dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");
                                            dr["mj"] = radekTabulky.Rows[0][5].ToString().Trim();
                                            // Numeric texts lose their spaces and get "." in place
                                            // of ",", so "1 234,50" becomes "1234.50".
                                            // ConvertujAUprav then converts it to the column's
                                            // decimal type under en-US.
                                            dr["mnozstvi"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][6].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["mnozstvi"].DataType);
                                            dr["nakl_cena"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][7].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["nakl_cena"].DataType);
                                            dr["procento"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][8].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["procento"].DataType);
                                            dr["jedn_cena"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][9].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["jedn_cena"].DataType);
                                            dr["popis_anglicky"] = radekTabulky.Rows[0][10].ToString().Trim();
                                            dr["doplnujici_popis"] = radekTabulky.Rows[0][11].ToString().Trim();
                                            dr["doplnujici_popis_anglcky"] = radekTabulky.Rows[0][12].ToString().Trim();
                                            dr["jedn_hmot"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][13].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["jedn_hmot"].DataType);
                                            dr["jedn_hmot2"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][14].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["jedn_hmot2"].DataType);
                                            dr["vyraz"] = radekTabulky.Rows[0][15].ToString().Trim();
                                            dr["vyraz2"] = radekTabulky.Rows[0][16].ToString().Trim();
                                            dr["specifikace"] = radekTabulky.Rows[0][17].ToString().Trim();
                                            dr["cenova_soustava"] = radekTabulky.Rows[0][18].ToString().Trim();
                                            if (radekTabulky.Columns.Count > 19)
                                            {
                                                dr["V-cka"] = radekTabulky.Rows[0][19].ToString().Trim();
                                            }
                                            if (radekTabulky.Columns.Count > 20)
                                            {
                                                dr["Komponent"] = radekTabulky.Rows[0][20].ToString().Trim();
                                            }
                                            if (radekTabulky.Columns.Count > 21)
                                            {
                                                dr["Typ objektu"] = radekTabulky.Rows[0][21].ToString().Trim();
                                            }

                                            ds_imp.Tables[0].Rows.Add(dr);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (FormatException fEx)
                {
                    // The error is shown together with the log path, and a detailed entry is
                    // appended to ImportExcel.log under CestaProUkladaniLogu.
                    ok = false;
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;

                    String soubor2 = AspeSdilene.Tools.CestaProUkladaniLogu + "\\ImportExcel.log";

                    MessageBox.Show(StringResource.GetString("strBadTypeOfDataInExcel") + "\n" + StringResource.GetString("strPodrobnosti") + " " + soubor2, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    StringBuilder sbJeden = new StringBuilder();
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("---------------------------- Exception Log Entry ----------------- ");

                    //Date the Message was written to file
                    sbJeden.AppendLine("Datum:" + DateTime.Now);

                    //Write the error to the file
                    sbJeden.AppendLine(StringResource.GetString("strBadTypeOfDataInExcel") + "\n" + StringResource.GetString("strRow") + radek_imp.ToString() + "   " + StringResource.GetString("strColumn") + (sloupec_imp + 1).ToString());
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine(fEx.ToString());
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("----------------------------->>::**::<<----------------------------");
                    sbJeden.AppendLine("");

                    // StreamWriter with append set to true adds the entry at the end of the log in
                    // UTF-8, creating the file when it does not exist.
                    StreamWriter vystup = new StreamWriter(soubor2, true, Encoding.UTF8);
                    vystup.Write(sbJeden);
                    vystup.Close();

                    // log_client also gets a short row and column line for the caller's summary.
                    log_client = log_client + StringResource.GetString("strErrorData") + StringResource.GetString("strRow") + radek_imp.ToString() + StringResource.GetString("strColumn") + (sloupec_imp + 1).ToString() + "\n";

                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    return ok;

                }
                catch (Exception ex)
                {
                    // Other failures name the file being read when it failed, taken from soubor,
                    // both in the message and in the log entry.
                    ok = false;
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;

                    String soubor2 = AspeSdilene.Tools.CestaProUkladaniLogu + "\\ImportExcel.log";

                    MessageBox.Show(String.Format(StringResource.GetString("strSouborNeniExcel"), soubor) + "\n" + StringResource.GetString("strPodrobnosti") + " " + soubor2, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    StringBuilder sbJeden = new StringBuilder();
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("---------------------------- Exception Log Entry ----------------- ");

                    //Date the Message was written to file
                    sbJeden.AppendLine("Datum:" + DateTime.Now);

                    //Write the error to the file
                    sbJeden.AppendFormat(StringResource.GetString("strSouborNeniExcel"), soubor);
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine(ex.ToString());
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("----------------------------->>::**::<<----------------------------");
                    sbJeden.AppendLine("");

                    StreamWriter vystup = new StreamWriter(soubor2, true, Encoding.UTF8);
                    vystup.Write(sbJeden);
                    vystup.Close();

                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    return ok;
                }
                finally
                {
                    // This finally block also runs after the catch returns. It restores the saved
                    // culture and closes the last stream, so the file is released whatever the
                    // outcome.
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
                #endregion
            }

            // Type 4 follows the type 2 path, with 21 columns. Decimal dodavka and montaz take the
            // place of V-cka, Komponent and Typ objektu.
            if (typ_excelu == 4)//CD 4 xlsx
            {
                #region EXCEL 2007
                //dat prazdny datatable jako na excel 97
                string[] columns = { "typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "nakl_cena", "procento", "jedn_cena", "popis_anglicky", "doplnujici_popis", "doplnujici_popis_anglcky", "jedn_hmot", "jedn_hmot2", "vyraz", "vyraz2", "specifikace", "cenova_soustava", "dodavka", "montaz" };
                // dataTypes keeps dodavka and montaz as decimal, so the two values copied from
                // columns T and U go through the numeric conversion.
                Type[] dataTypes = { typeof(String), typeof(Int32), typeof(String), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal), typeof(String), typeof(String), typeof(String), typeof(String), typeof(decimal), typeof(decimal) };

                ds_imp = new DataSet();
                DataTable dtExcel = new DataTable();
                for (int i = 0; i < columns.Length; i++)
                {
                    dtExcel.Columns.Add(columns[i], dataTypes[i]);
                }
                ds_imp.Tables.Add(dtExcel);
                ds_imp.Tables[0].TableName = "import";
                ds_imp.Tables["import"].Columns.Add("radek_excel", typeof(System.Int32));
                ds_imp.AcceptChanges();
                //--------------------------------------

                //a naplnit ho z 2007a
                FileStream stream = null;
                String soubor = String.Empty;
                try
                {
                    // The license is set once before the first workbook, as in the type 2 path.
                    Nastav_licenci_ASPOSE();

                    foreach (String excel in soubory)
                    {
                        if (stream != null)
                        {
                            stream.Close();
                        }

                        soubor = excel;
                        // FileShare.ReadWrite lets a workbook still open elsewhere be read.
                        stream = new FileStream(excel, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        Aspose.Cells.Workbook excelAs = new Aspose.Cells.Workbook(stream);

                        Aspose.Cells.Worksheet excelList = null;
                        System.Data.DataTable radekTabulky = null;
                        DataRow dr = null;

                        excelList = excelAs.Worksheets[0];
                        for (int i = 1; i <= excelList.Cells.MaxDataRow + 1; i++)
                        {
                            // Each row is exported as 21 text cells, A to U, starting from
                            // zero-based row i, so indexes 0 to 20 below map to columns A to U.
                            radekTabulky = excelList.Cells.ExportDataTableAsString(i, 0, 1, 21, false);

                            if (radekTabulky.Rows[0][0] != null && radekTabulky.Rows[0][0] != DBNull.Value && radekTabulky.Rows[0][0].ToString().Trim() != "")
                            {
                                // Type texts starting with "O" keep only typ_radku, polozka and
                                // popis, compared case-sensitively as in type 2.
                                if (radekTabulky.Rows[0][0].ToString().Trim().Substring(0, 1) == "O")
                                {
                                    dr = ds_imp.Tables[0].NewRow();
                                    dr["radek_excel"] = i;
                                    dr["typ_radku"] = radekTabulky.Rows[0][0].ToString().Trim();
                                    dr["polozka"] = radekTabulky.Rows[0][2].ToString().Trim();
                                    dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");
                                    ds_imp.Tables[0].Rows.Add(dr);
                                }
                                else
                                {
                                    // Type 4 accepts fewer exact types than type 2: S and SD for
                                    // headings, and P and PN for items. Every other type is
                                    // dropped.
                                    switch (radekTabulky.Rows[0][0].ToString().Trim())
                                    {
                                        case "S":   //pouze polozka + popis
                                        case "SD":
                                            dr = ds_imp.Tables[0].NewRow();
                                            dr["radek_excel"] = i;
                                            dr["typ_radku"] = radekTabulky.Rows[0][0].ToString().Trim();
                                            dr["polozka"] = radekTabulky.Rows[0][2].ToString().Trim();
                                            dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");
                                            ds_imp.Tables[0].Rows.Add(dr);
                                            break;
                                        case "P":
                                        case "PN":  
                                            dr = ds_imp.Tables[0].NewRow();
                                            dr["radek_excel"] = i;

                                            dr["typ_radku"] = radekTabulky.Rows[0][0].ToString().Trim();
                                            dr["por_cislo"] = radekTabulky.Rows[0][1].ToString().Trim();
                                            dr["polozka"] = radekTabulky.Rows[0][2].ToString().Trim();
                                            dr["var_polozky"] = radekTabulky.Rows[0][3].ToString().Trim();
                                            dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");
                                            dr["mj"] = radekTabulky.Rows[0][5].ToString().Trim();
                                            // Spaces are removed and "," becomes "." before
                                            // conversion, so "2,5" becomes "2.5" for the decimal
                                            // column under en-US.
                                            dr["mnozstvi"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][6].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["mnozstvi"].DataType);
                                            dr["nakl_cena"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][7].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["nakl_cena"].DataType);
                                            dr["procento"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][8].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["procento"].DataType);
                                            dr["jedn_cena"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][9].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["jedn_cena"].DataType);
                                            dr["popis_anglicky"] = radekTabulky.Rows[0][10].ToString().Trim();
                                            dr["doplnujici_popis"] = radekTabulky.Rows[0][11].ToString().Trim();
                                            dr["doplnujici_popis_anglcky"] = radekTabulky.Rows[0][12].ToString().Trim();
                                            dr["jedn_hmot"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][13].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["jedn_hmot"].DataType);
                                            dr["jedn_hmot2"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][14].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["jedn_hmot2"].DataType);
                                            dr["vyraz"] = radekTabulky.Rows[0][15].ToString().Trim();
                                            dr["vyraz2"] = radekTabulky.Rows[0][16].ToString().Trim();
                                            dr["specifikace"] = radekTabulky.Rows[0][17].ToString().Trim();
                                            dr["cenova_soustava"] = radekTabulky.Rows[0][18].ToString().Trim();
                                            // dodavka and montaz from columns T and U get the same
                                            // space and comma clean-up as the other decimal cells.
                                            dr["dodavka"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][19].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["dodavka"].DataType);
                                            dr["montaz"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][20].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["montaz"].DataType);
                                            ds_imp.Tables[0].Rows.Add(dr);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (FormatException fEx)
                {
                    // Errors are shown with the log path and appended to ImportExcel.log, as in
                    // the type 2 path.
                    ok = false;
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;

                    String soubor2 = AspeSdilene.Tools.CestaProUkladaniLogu + "\\ImportExcel.log";

                    MessageBox.Show(StringResource.GetString("strBadTypeOfDataInExcel") + "\n" + StringResource.GetString("strPodrobnosti") + " " + soubor2, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    StringBuilder sbJeden = new StringBuilder();
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("---------------------------- Exception Log Entry ----------------- ");

                    //Date the Message was written to file
                    sbJeden.AppendLine("Datum:" + DateTime.Now);

                    //Write the error to the file
                    sbJeden.AppendLine(StringResource.GetString("strBadTypeOfDataInExcel") + "\n" + StringResource.GetString("strRow") + radek_imp.ToString() + "   " + StringResource.GetString("strColumn") + (sloupec_imp + 1).ToString());
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine(fEx.ToString());
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("----------------------------->>::**::<<----------------------------");
                    sbJeden.AppendLine("");

                    StreamWriter vystup = new StreamWriter(soubor2, true, Encoding.UTF8);
                    vystup.Write(sbJeden);
                    vystup.Close();

                    log_client = log_client + StringResource.GetString("strErrorData") + StringResource.GetString("strRow") + radek_imp.ToString() + StringResource.GetString("strColumn") + (sloupec_imp + 1).ToString() + "\n";

                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    return ok;

                }
                catch (Exception ex)
                {
                    ok = false;
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;

                    String soubor2 = AspeSdilene.Tools.CestaProUkladaniLogu + "\\ImportExcel.log";

                    MessageBox.Show(String.Format(StringResource.GetString("strSouborNeniExcel"), soubor) + "\n" + StringResource.GetString("strPodrobnosti") + " " + soubor2, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    StringBuilder sbJeden = new StringBuilder();
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("---------------------------- Exception Log Entry ----------------- ");

                    //Date the Message was written to file
                    sbJeden.AppendLine("Datum:" + DateTime.Now);

                    //Write the error to the file
                    sbJeden.AppendFormat(StringResource.GetString("strSouborNeniExcel"), soubor);
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine(ex.ToString());
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("----------------------------->>::**::<<----------------------------");
                    sbJeden.AppendLine("");

                    StreamWriter vystup = new StreamWriter(soubor2, true, Encoding.UTF8);
                    vystup.Write(sbJeden);
                    vystup.Close();

                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    return ok;
                }
                finally
                {
                    // This finally block restores the culture and closes the last stream, after a
                    // normal end and after the catch returns alike.
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
                #endregion
            }


            // Types 7 to 10 read workbooks that carry a format marker in cell A1 and may spread
            // their items over several sheets.
            if(typ_excelu == 7 || typ_excelu==8 || typ_excelu == 9 || typ_excelu==10)
            {
                #region importy verze 10 a 230 + SELDARO (7 - 10)
                string[] columns=null;
                Type[] dataTypes=null;
                if (typ_excelu == 7)
                {
                    // Types 7 and 8 share 19 columns, including zatrideni_tab and
                    // zatrideni_znacka. Type 9 adds m_Uroven1 to m_Uroven3. Type 10 has 17 columns
                    // without the two zatrideni columns.
                    columns = new string[] {"typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "jedn_cena", 
                    "zatrideni_tab", "zatrideni_znacka", "sazba1", "sazba2", "sazba3", "pocet_des_mnoz_pr", "pocet_des_mnoz_pr_cerp", "pocet_des_jedn_oc_pr", "pocet_des_celk_oc_pr", "pocet_des_celk_oc_pr_cerp", "cenova_soustava"};
                    dataTypes = new Type[] {typeof(string), typeof(Int32), typeof(string), typeof(string), typeof(string), typeof(String), typeof(decimal), typeof(decimal), 
                    typeof(string), typeof(string), typeof(decimal), typeof(decimal), typeof(decimal), typeof(Int32), typeof(Int32), typeof(Int32), typeof(Int32), typeof(Int32),typeof(string)};

                }
                else if (typ_excelu == 8)
                {
                    columns = new string[] {"typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "jedn_cena", 
                    "zatrideni_tab", "zatrideni_znacka", "sazba1", "sazba2", "sazba3", "pocet_des_mnoz_pr", "pocet_des_mnoz_pr_cerp", "pocet_des_jedn_oc_pr", "pocet_des_celk_oc_pr", "pocet_des_celk_oc_pr_cerp", "cenova_soustava"};
                    dataTypes = new Type[] {typeof(string), typeof(Int32), typeof(string), typeof(string), typeof(string), typeof(String), typeof(decimal), typeof(decimal), 
                    typeof(string), typeof(string), typeof(decimal), typeof(decimal), typeof(decimal), typeof(Int32), typeof(Int32),typeof(Int32), typeof(Int32), typeof(Int32), typeof(string)};
                }
                else if (typ_excelu == 9)
                {
                    columns = new string[] {"typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "jedn_cena", 
                    "zatrideni_tab", "zatrideni_znacka", "sazba1", "sazba2", "sazba3", "pocet_des_mnoz_pr", "pocet_des_mnoz_pr_cerp", "pocet_des_jedn_oc_pr", "pocet_des_celk_oc_pr", "pocet_des_celk_oc_pr_cerp", "cenova_soustava", "m_Uroven1", "m_Uroven2", "m_Uroven3" };
                    dataTypes = new Type[] {typeof(string), typeof(Int32), typeof(string), typeof(string), typeof(string), typeof(String), typeof(decimal), typeof(decimal), 
                    typeof(string), typeof(string), typeof(decimal), typeof(decimal), typeof(decimal), typeof(Int32), typeof(Int32), typeof(Int32), typeof(Int32), typeof(Int32),typeof(string),typeof(string),typeof(string),typeof(string)};
                }
                else
                {
                    columns = new string[] {"typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "jedn_cena",
                    "sazba1", "sazba2", "sazba3", "pocet_des_mnoz_pr", "pocet_des_mnoz_pr_cerp", "pocet_des_jedn_oc_pr", "pocet_des_celk_oc_pr", "pocet_des_celk_oc_pr_cerp", "cenova_soustava"};
                    dataTypes = new Type[] {typeof(string), typeof(Int32), typeof(string), typeof(string), typeof(string), typeof(String), typeof(decimal), typeof(decimal),
                    typeof(decimal), typeof(decimal), typeof(decimal), typeof(Int32), typeof(Int32),typeof(Int32), typeof(Int32), typeof(Int32), typeof(string)};
                }

                // This table gets no radek_excel column, because rows here are built field by
                // field, and some rows come from sheet headers rather than data rows.
                ds_imp = new DataSet();
                DataTable dtExcel = new DataTable();
                for(int i=0;i<columns.Length;i++)
                {
                    dtExcel.Columns.Add(columns[i], dataTypes[i]);
                }
                ds_imp.Tables.Add(dtExcel);
                ds_imp.Tables[0].TableName = "import";
                ds_imp.AcceptChanges();                

                FileStream stream = null;
                // hlavicka makes sure the heading S row, with rates and decimal counts, is added
                // only once, from the first file read.
                Boolean hlavicka = false;
                // radkyOdkoter holds the keys of O rows already added, across all files and
                // sheets, so a repeated chain of O rows is added only once.
                ArrayList radkyOdkoter = new ArrayList();
                String typRadku = "";
                String smernik = "";
                // textRTUodkoter and znackaRTUodkoter hold the text of O1 and O2 of the sheet
                // being read. SD rows pass them on to the O row before them.
                string textRTUodkoter = "";
                string znackaRTUodkoter = "";
                String soubor = String.Empty;
                // nacteno_TSKC is true while the last P or PN row of a type 10 file produced a
                // second PN row. PP, VV and TS rows then also get a copy placed for that second
                // item.
                bool nacteno_TSKC = false;
                try
                {
                    Nastav_licenci_ASPOSE();

                    foreach (String excel in soubory)
                    {
                        if (stream != null)
                        {
                            stream.Close();
                        }

                        soubor = excel;
                        stream = new FileStream(excel, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        Aspose.Cells.Workbook excelAs = new Aspose.Cells.Workbook(stream);
                        Aspose.Cells.Worksheet excelList = null;
                        System.Data.DataTable radekTabulky = null;
                        DataRow dr = null;
                        int pocatecniList = 0;

                        // With two or more sheets, the marker is checked in A1 of the second
                        // sheet; otherwise it is checked in A1 of the only sheet. A wrong marker
                        // stops the import with a false return before anything from that file is
                        // added, and the finally block closes the stream.
                        if (excelAs.Worksheets.Count > 1)
                        {
                            excelList = excelAs.Worksheets[1];
                            // ExportDataTableAsString takes the first row, first column, row count
                            // and column count, and false means no header row. Here it exports the
                            // single cell A1 as text.
                            radekTabulky = excelList.Cells.ExportDataTableAsString(0, 0, 1, 1, false);
                            
                            // The marker is compared trimmed and upper-cased, so "aspe10 " passes
                            // for type 7.
                            if(typ_excelu==7 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "ASPE10")
                            {
                                MessageBox.Show(StringResource.GetString("strDataNejsouVeFormatuAspe10"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (typ_excelu == 8 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "ASPE230")
                            {
                                MessageBox.Show(StringResource.GetString("strDataNejsouVeFormatuAspe230"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (typ_excelu == 9 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "ASPESZDC")
                            {
                                MessageBox.Show(StringResource.GetString("strDataNejsouVeFormatuSELDARO"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (typ_excelu == 10 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "SŽDC05")
                            {
                                MessageBox.Show(StringResource.GetString("strDataNejsouVeFormatuSELDARO05"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        else
                        {
                            excelList = excelAs.Worksheets[0];
                            radekTabulky = excelList.Cells.ExportDataTableAsString(0, 0, 1, 1, false);

                            if (typ_excelu == 7 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "ASPE10")
                            {
                                MessageBox.Show(StringResource.GetString("strDataNejsouVeFormatuAspe10"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (typ_excelu == 8 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "ASPE230")
                            {
                                MessageBox.Show(StringResource.GetString("strDataNejsouVeFormatuAspe230"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (typ_excelu == 9 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "ASPESZDC")
                            {
                                MessageBox.Show(StringResource.GetString("strDataNejsouVeFormatuSELDARO"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                        // Data begins on the first sheet when it carries the marker itself, and on
                        // the second sheet otherwise. pocatecniList is that start index; a
                        // workbook whose first sheet has no marker in A1 is read from its second
                        // sheet on.
                        excelList = excelAs.Worksheets[0];
                        radekTabulky = excelList.Cells.ExportDataTableAsString(0, 0, 1, 1, false);
                        if (typ_excelu == 7 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "ASPE10")
                        {
                            excelList = excelAs.Worksheets[1];
                            pocatecniList = 1;
                        }
                        if (typ_excelu == 8 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "ASPE230")
                        {
                            excelList = excelAs.Worksheets[1];
                            pocatecniList = 1;
                        }
                        if (typ_excelu == 9 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "ASPESZDC")
                        {
                            excelList = excelAs.Worksheets[1];
                            pocatecniList = 1;
                        }
                        if (typ_excelu == 10 && radekTabulky.Rows[0][0].ToString().Trim().ToUpper() != "SŽDC05")
                        {
                            excelList = excelAs.Worksheets[1];
                            pocatecniList = 1;
                        }

                        if (!hlavicka)
                        {
                            // dsGP supplies default rates and decimal counts from its first row
                            // whenever the sheet leaves a cell blank.
                            var dsGP = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
                            // The three cells from C3 are exported. Index 0, column C, gives
                            // polozka and index 2, column E, gives popis of the heading S row.
                            radekTabulky = excelList.Cells.ExportDataTableAsString(2, 2, 1, 3, false);
                            dr = ds_imp.Tables[0].NewRow();
                            dr["typ_radku"] = "S";
                            dr["polozka"] = radekTabulky.Rows[0][0].ToString().Trim();
                            dr["popis"] = radekTabulky.Rows[0][2].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");

                            // O3 to O5 hold sazba1 to sazba3, one value per exported row.
                            radekTabulky = excelList.Cells.ExportDataTableAsString(2, 14, 3, 1, false);//sazby
                            decimal sazba1 = 0M;
                            decimal sazba2 = 0M;
                            decimal sazba3 = 0M;
                            int pocet_des_mnoz_pr = 0;
                            int pocet_des_mnoz_pr_cerp = 0;
                            int pocet_des_jedn_oc_pr = 0;
                            int pocet_des_celk_oc_pr = 0;
                            int pocet_des_celk_oc_pr_cerp = 0;

                            if (radekTabulky.Rows[0][0] != null && radekTabulky.Rows[0][0] != DBNull.Value && radekTabulky.Rows[0][0].ToString().Trim() !="")
                            {
                                // Decimal.TryParse runs under en-US, so "21,5" becomes "21.5" and
                                // parses. Text that does not parse leaves the rate at 0 instead of
                                // failing the import.
                                Decimal.TryParse(radekTabulky.Rows[0][0].ToString().Trim().Replace(',', '.'), out sazba1);
                            }
                            else
                            {
                                Decimal.TryParse(dsGP.Tables[0].Rows[0]["sazba1"].ToString().Trim().Replace(',', '.'), out sazba1);

                            }
                            if (radekTabulky.Rows[1][0] != null && radekTabulky.Rows[1][0] != DBNull.Value && radekTabulky.Rows[1][0].ToString().Trim() !="")
                            {
                                Decimal.TryParse(radekTabulky.Rows[1][0].ToString().Trim().Replace(',', '.'), out sazba2);
                            }
                            else
                            {
                                Decimal.TryParse(dsGP.Tables[0].Rows[0]["sazba2"].ToString().Trim().Replace(',', '.'), out sazba2);
                            }
                            if (radekTabulky.Rows[2][0] != null && radekTabulky.Rows[2][0] != DBNull.Value && radekTabulky.Rows[2][0].ToString().Trim() !="")
                            {
                                Decimal.TryParse(radekTabulky.Rows[2][0].ToString().Trim().Replace(',', '.'), out sazba3);
                            }
                            else
                            {
                                Decimal.TryParse(dsGP.Tables[0].Rows[0]["sazba3"].ToString().Trim().Replace(',', '.'), out sazba3);
                            }

                            // P1 to P5 hold the five decimal counts, in the order of the variables
                            // declared above.
                            radekTabulky = excelList.Cells.ExportDataTableAsString(0, 15, 5, 1, false);//cenova_soustava, zaokrouhleni...
                            if (radekTabulky.Rows[0][0] != null && radekTabulky.Rows[0][0] != DBNull.Value && radekTabulky.Rows[0][0].ToString().Trim() !="")
                            {
                                // int.TryParse also sees "," replaced, so "2" parses, but "2,0"
                                // becomes "2.0", fails and leaves 0.
                                int.TryParse(radekTabulky.Rows[0][0].ToString().Trim().Replace(',', '.'), out pocet_des_mnoz_pr);
                            }
                            else
                            {
                                int.TryParse(dsGP.Tables[0].Rows[0]["pocet_des_mnoz_pr"].ToString().Trim().Replace(',', '.'), out pocet_des_mnoz_pr);
                            }
                            if (radekTabulky.Rows[1][0] != null && radekTabulky.Rows[1][0] != DBNull.Value && radekTabulky.Rows[1][0].ToString().Trim() !="")
                            {
                                int.TryParse(radekTabulky.Rows[1][0].ToString().Trim().Replace(',', '.'), out pocet_des_mnoz_pr_cerp);
                            }
                            else
                            {
                                int.TryParse(dsGP.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"].ToString().Trim().Replace(',', '.'), out pocet_des_mnoz_pr_cerp);
                            }
                            if (radekTabulky.Rows[2][0] != null && radekTabulky.Rows[2][0] != DBNull.Value && radekTabulky.Rows[2][0].ToString().Trim() !="")
                            {
                                int.TryParse(radekTabulky.Rows[2][0].ToString().Trim().Replace(',', '.'), out pocet_des_jedn_oc_pr);
                            }
                            else
                            {
                                int.TryParse(dsGP.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"].ToString().Trim().Replace(',', '.'), out pocet_des_jedn_oc_pr);
                            }
                            if (radekTabulky.Rows[3][0] != null && radekTabulky.Rows[3][0] != DBNull.Value && radekTabulky.Rows[3][0].ToString().Trim() !="")
                            {
                                int.TryParse(radekTabulky.Rows[3][0].ToString().Trim().Replace(',', '.'), out pocet_des_celk_oc_pr);
                            }
                            else
                            {
                                int.TryParse(dsGP.Tables[0].Rows[0]["pocet_des_celk_oc_pr"].ToString().Trim().Replace(',', '.'), out pocet_des_celk_oc_pr);
                            }
                            if (radekTabulky.Rows[4][0] != null && radekTabulky.Rows[4][0] != DBNull.Value && radekTabulky.Rows[4][0].ToString().Trim() !="")
                            {
                                int.TryParse(radekTabulky.Rows[4][0].ToString().Trim().Replace(',', '.'), out pocet_des_celk_oc_pr_cerp);
                            }
                            else
                            {
                                int.TryParse(dsGP.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"].ToString().Trim().Replace(',', '.'), out pocet_des_celk_oc_pr_cerp);
                            }

                            dr["sazba1"] = sazba1;
                            dr["sazba2"] = sazba2;
                            dr["sazba3"] = sazba3;
                            dr["pocet_des_mnoz_pr"] = pocet_des_mnoz_pr;
                            dr["pocet_des_mnoz_pr_cerp"] = pocet_des_mnoz_pr_cerp;
                            dr["pocet_des_jedn_oc_pr"] = pocet_des_jedn_oc_pr;
                            dr["pocet_des_celk_oc_pr"] = pocet_des_celk_oc_pr;
                            dr["pocet_des_celk_oc_pr_cerp"] = pocet_des_celk_oc_pr_cerp;

                            // The heading row is always the first row of the table, so when an SD
                            // lookup below finds only it, it sees an S row and changes nothing.
                            ds_imp.Tables[0].Rows.Add(dr);
                            hlavicka = true;
                        }

                        // The sheets from pocatecniList to the last are read in order, and all
                        // their rows go into the same table.
                        for (int c = pocatecniList; c < excelAs.Worksheets.Count; c++)
                        {                           
                            excelList = excelAs.Worksheets[c];
                            // smernik starts empty on each sheet and grows by type plus polozka
                            // with every O row met on that sheet.
                            smernik = "";
                            // O1 and O2 of each sheet, two rows from column index 14, give the
                            // classification text and mark used for that sheet.
                            radekTabulky = excelList.Cells.ExportDataTableAsString(0, 14, 2, 1, false);

                            textRTUodkoter = radekTabulky.Rows[0][0].ToString().Trim();
                            znackaRTUodkoter = radekTabulky.Rows[1][0].ToString().Trim();
                            
                            // Data rows start at index 3, sheet row 4, below the three heading
                            // rows.
                            for (Int32 i = 3; i<= excelList.Cells.MaxDataRow+1; i++)
                            {
                                // The width depends on the type. Types 7 and 8 export 10 cells (A
                                // to J), type 9 exports 13 (A to M) and type 10 exports 14 (A to
                                // N), which covers every index read below.
                                if (typ_excelu == 7)
                                {
                                    radekTabulky = excelList.Cells.ExportDataTableAsString(i, 0, 1, 10, false);
                                }
                                else if (typ_excelu == 8)
                                {
                                    radekTabulky = excelList.Cells.ExportDataTableAsString(i, 0, 1, 10, false);
                                }
                                else if (typ_excelu == 10)
                                {
                                    radekTabulky = excelList.Cells.ExportDataTableAsString(i, 0, 1, 14, false);
                                }
                                else 
                                {
                                    radekTabulky = excelList.Cells.ExportDataTableAsString(i, 0, 1, 13, false);
                                }

                                // A blank type cell skips the row.
                                if (radekTabulky.Rows[0][0].ToString().Trim() != "")
                                {
                                    if (radekTabulky.Rows[0][0].ToString().Trim().Substring(0, 1) == "O")
                                    {
                                        // Because smernik keeps growing on the sheet, the key is
                                        // the whole chain of O rows so far. O rows "O1"/"01" and
                                        // then "O2"/"02" give "O101" and then "O101O202". An O row
                                        // is added only when its chain was not seen earlier.
                                        smernik += radekTabulky.Rows[0][0].ToString().Trim() + radekTabulky.Rows[0][2].ToString().Trim();
                                        if (!radkyOdkoter.Contains(smernik))
                                        {
                                            dr = ds_imp.Tables[0].NewRow();
                                            dr["typ_radku"] = radekTabulky.Rows[0][0].ToString().Trim();
                                            dr["polozka"] = radekTabulky.Rows[0][2].ToString().Trim();
                                            dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");
                                            ds_imp.Tables[0].Rows.Add(dr);
                                            radkyOdkoter.Add(smernik);
                                        }
                                    }
                                    else
                                    {
                                        typRadku = radekTabulky.Rows[0][0].ToString().Trim();

                                        // Only SD, P, PN, PP, VV and TS produce rows here. Any
                                        // other type, including plain S or D, is dropped.
                                        switch (typRadku)
                                        {
                                            case "SD":   //pouze polozka + popis
                                                #region SD
                                                // An SD row directly after an O row writes the
                                                // sheet's O1 and O2 values into that O row as
                                                // zatrideni_tab and zatrideni_znacka. This happens
                                                // only when O1 is non-blank.
                                                if (textRTUodkoter != "")
                                                {
                                                    if (ds_imp.Tables[0].Rows[ds_imp.Tables[0].Rows.Count - 1]["typ_radku"].ToString().Trim().Substring(0, 1) == "O")
                                                    {
                                                        ds_imp.Tables[0].Rows[ds_imp.Tables[0].Rows.Count - 1]["zatrideni_tab"] = textRTUodkoter;
                                                        ds_imp.Tables[0].Rows[ds_imp.Tables[0].Rows.Count - 1]["zatrideni_znacka"] = znackaRTUodkoter;
                                                    }                                                        
                                                }

                                                dr = ds_imp.Tables[0].NewRow();
                                                dr["typ_radku"] = "SD";
                                                dr["polozka"] = radekTabulky.Rows[0][2].ToString().Trim();
                                                dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");

                                                ds_imp.Tables[0].Rows.Add(dr);
                                                break;
                                                #endregion
                                            case "P":
                                            case "PN":
                                                // A new P or PN row clears nacteno_TSKC, so copies
                                                // of PP, VV and TS rows are made only for the item
                                                // that produced a second PN.
                                                nacteno_TSKC = false;
                                                dr = ds_imp.Tables[0].NewRow();
                                                dr["typ_radku"] = radekTabulky.Rows[0][0].ToString().Trim();
                                                dr["por_cislo"] = radekTabulky.Rows[0][1].ToString().Trim();
                                                dr["polozka"] = radekTabulky.Rows[0][2].ToString().Trim();
                                                dr["var_polozky"] = radekTabulky.Rows[0][3].ToString().Trim();
                                                dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");
                                                dr["mj"] = radekTabulky.Rows[0][5].ToString().Trim();
                                                dr["mnozstvi"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][6].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["mnozstvi"].DataType);

                                                // Type 10 takes jedn_cena from column L and
                                                // cenova_soustava from column N. The other types
                                                // take jedn_cena from column H.
                                                if (typ_excelu == 10)
                                                {
                                                    dr["jedn_cena"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][11].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["jedn_cena"].DataType);
                                                    dr["cenova_soustava"] = radekTabulky.Rows[0][13].ToString().Trim();
                                                }
                                                else
                                                {
                                                    dr["jedn_cena"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][7].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["jedn_cena"].DataType);
                                                }
                                                // cenova_soustava comes from column J: always for
                                                // types 8 and 9, and for type 7 only when J is
                                                // non-blank.
                                                if (typ_excelu == 8)
                                                {
                                                    dr["cenova_soustava"] = radekTabulky.Rows[0][9].ToString().Trim();
                                                }
                                                if (typ_excelu == 7 && radekTabulky.Rows[0][9] != null && radekTabulky.Rows[0][9] != DBNull.Value && radekTabulky.Rows[0][9].ToString().Trim() != "")
                                                {
                                                    dr["cenova_soustava"] = radekTabulky.Rows[0][9].ToString().Trim();
                                                }
                                                if (typ_excelu == 9)
                                                {
                                                    dr["cenova_soustava"] = radekTabulky.Rows[0][9].ToString().Trim();
                                                    // Type 9 also carries three level codes from columns
                                                    // K, L and M.
                                                    dr["m_Uroven1"] = radekTabulky.Rows[0][10].ToString().Trim();
                                                    dr["m_Uroven2"] = radekTabulky.Rows[0][11].ToString().Trim();
                                                    dr["m_Uroven3"] = radekTabulky.Rows[0][12].ToString().Trim();
                                                }

                                                ds_imp.Tables[0].Rows.Add(dr);

                                                if (typ_excelu == 10)
                                                {
                                                    // For type 10, a non-blank J adds a second PN row
                                                    // priced from J and copies the other fields.
                                                    // var_polozky becomes "D1" when the source variant
                                                    // is "D", and "D" otherwise.
                                                    if (radekTabulky.Rows[0][9] != null && radekTabulky.Rows[0][9] != DBNull.Value && radekTabulky.Rows[0][9].ToString().Trim() != "" )
                                                    {
                                                        nacteno_TSKC = true;

                                                        dr = ds_imp.Tables[0].NewRow();
                                                        dr["typ_radku"] = "PN";
                                                        dr["por_cislo"] = radekTabulky.Rows[0][1].ToString().Trim();
                                                        dr["polozka"] = radekTabulky.Rows[0][2].ToString().Trim();
                                                        dr["var_polozky"] = radekTabulky.Rows[0][3].ToString().Trim() == "D"? "D1" : "D";
                                                        dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim().Replace('\n', ' ').Replace('\r', ' ').Replace("   ", " ").Replace("  ", " ");
                                                        dr["mj"] = radekTabulky.Rows[0][5].ToString().Trim();
                                                        dr["mnozstvi"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][6].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["mnozstvi"].DataType);
                                                        dr["jedn_cena"] = AspeClient.Tools.Matika.ConvertujAUprav(radekTabulky.Rows[0][9].ToString().Replace(" ", "").Replace(",", "."), ds_imp.Tables["import"].Columns["jedn_cena"].DataType);
                                                        dr["cenova_soustava"] = radekTabulky.Rows[0][13].ToString().Trim();
                                                        ds_imp.Tables[0].Rows.Add(dr);
                                                    }
                                                }

                                                break;
                                            case "PP":
                                                dr = ds_imp.Tables[0].NewRow();
                                                dr["typ_radku"] = "PP";
                                                // PP rows carry only typ_radku and popis.
                                                dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim();
                                                ds_imp.Tables[0].Rows.Add(dr);
                                                if (nacteno_TSKC)
                                                {
                                                    dr = ds_imp.Tables[0].NewRow();
                                                    dr["typ_radku"] = "PP";
                                                    dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim();
                                                    // The copy goes just before the second PN, so each
                                                    // item keeps its own PP. After P and PN, adding PP
                                                    // gives P, PN, PP, and the insert at Count - 2 gives
                                                    // P, PP, PN, PP.
                                                    ds_imp.Tables[0].Rows.InsertAt(dr, ds_imp.Tables[0].Rows.Count - 2);
                                                }
                                                break;
                                            case "VV":
                                                dr = ds_imp.Tables[0].NewRow();
                                                dr["typ_radku"] = "VV";
                                                dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim();
                                                // VV rows carry only typ_radku and popis, like PP
                                                // rows.
                                                ds_imp.Tables[0].Rows.Add(dr);                                                

                                                if (nacteno_TSKC)
                                                {
                                                    dr = ds_imp.Tables[0].NewRow();
                                                    dr["typ_radku"] = "VV";
                                                    dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim();
                                                    // When a PP row came first, the list P, PP, PN, PP
                                                    // plus the new VV puts the second PN at Count - 3.
                                                    // The result is P, PP, VV, PN, PP, VV.
                                                    ds_imp.Tables[0].Rows.InsertAt(dr, ds_imp.Tables[0].Rows.Count - 3);
                                                }

                                                if (typ_excelu == 10)
                                                {
                                                    // For type 10, the sheet row after a VV row is read
                                                    // as a TS row whatever its type cell says. Then i++
                                                    // makes the loop skip it. Continuing the example,
                                                    // Count - 4 places the copy before the second PN: P,
                                                    // PP, VV, TS, PN, PP, VV, TS.
                                                    i++;
                                                    radekTabulky = excelList.Cells.ExportDataTableAsString(i, 0, 1, 14, false);
                                                    dr = ds_imp.Tables[0].NewRow();
                                                    dr["typ_radku"] = "TS";
                                                    dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim();
                                                    ds_imp.Tables[0].Rows.Add(dr);
                                                    if (nacteno_TSKC)
                                                    {
                                                        dr = ds_imp.Tables[0].NewRow();
                                                        dr["typ_radku"] = "TS";
                                                        dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim();
                                                        ds_imp.Tables[0].Rows.InsertAt(dr, ds_imp.Tables[0].Rows.Count - 4);
                                                    }
                                                }
                                                break;
                                             
                                            // A TS row reached through the main loop adds a single
                                            // TS row, with no copy for a second PN.
                                            case "TS":
                                                dr = ds_imp.Tables[0].NewRow();
                                                dr["typ_radku"] = "TS";
                                                dr["popis"] = radekTabulky.Rows[0][4].ToString().Trim();
                                                ds_imp.Tables[0].Rows.Add(dr);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (FormatException fEx)
                {
                    // Errors are shown with the log path and logged to ImportExcel.log, as in the
                    // type 2 and type 4 paths.
                    ok = false;
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;

                    String soubor2 = AspeSdilene.Tools.CestaProUkladaniLogu + "\\ImportExcel.log";

                    MessageBox.Show(StringResource.GetString("strBadTypeOfDataInExcel") + "\n" + StringResource.GetString("strPodrobnosti") + " " + soubor2, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    StringBuilder sbJeden = new StringBuilder();
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("---------------------------- Exception Log Entry ----------------- ");

                    //Date the Message was written to file
                    sbJeden.AppendLine("Datum:" + DateTime.Now);

                    //Write the error to the file
                    sbJeden.AppendLine(StringResource.GetString("strBadTypeOfDataInExcel") + "\n" + StringResource.GetString("strRow") + radek_imp.ToString() + "   " + StringResource.GetString("strColumn") + (sloupec_imp + 1).ToString());
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine(fEx.ToString());
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("----------------------------->>::**::<<----------------------------");
                    sbJeden.AppendLine("");

                    StreamWriter vystup = new StreamWriter(soubor2, true, Encoding.UTF8);
                    vystup.Write(sbJeden);
                    vystup.Close();

                    log_client = log_client + StringResource.GetString("strErrorData") + StringResource.GetString("strRow") + radek_imp.ToString() + StringResource.GetString("strColumn") + (sloupec_imp + 1).ToString() + "\n";

                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    return ok;
                
                }
                catch (Exception ex)
                {
                    ok = false;
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;

                    String soubor2 = AspeSdilene.Tools.CestaProUkladaniLogu + "\\ImportExcel.log";

                    MessageBox.Show(String.Format(StringResource.GetString("strSouborNeniExcel"), soubor) + "\n" + StringResource.GetString("strPodrobnosti") + " " + soubor2, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    StringBuilder sbJeden = new StringBuilder();
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("---------------------------- Exception Log Entry ----------------- ");

                    //Date the Message was written to file
                    sbJeden.AppendLine("Datum:" + DateTime.Now);

                    //Write the error to the file
                    sbJeden.AppendFormat(StringResource.GetString("strSouborNeniExcel"), soubor);
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine(ex.ToString());
                    sbJeden.AppendLine("");
                    sbJeden.AppendLine("----------------------------->>::**::<<----------------------------");
                    sbJeden.AppendLine("");

                    StreamWriter vystup = new StreamWriter(soubor2, true, Encoding.UTF8);
                    vystup.Write(sbJeden);
                    vystup.Close();

                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    return ok;
                }
                finally
                {
                    // This finally block restores the culture and closes the last stream. It also
                    // runs after the early returns on a wrong format marker and after the catch
                    // returns.
                    System.Threading.Thread.CurrentThread.CurrentCulture = puvodni;
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
                #endregion
            }

            // ok is true here unless a path cleared it without returning.
            return ok;
        }

    }
}
