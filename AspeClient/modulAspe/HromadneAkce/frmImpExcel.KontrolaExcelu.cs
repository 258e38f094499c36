/*
 * Detects the layout of a sheet opened through Excel interop, validates and rewrites the rows of a
 * filled import DataSet, and prepares a grid that maps merne_jednotky rows onto c_mj codes.
 * ZjistiTypExcelu reads header cells, stores the layout in the shared typ_excelu field and, in two
 * of its outcomes, recreates ds_imp with an empty typed table named import. ZkontrolujExcel then
 * branches on typ_excelu, walks that table row by row, edits some rows in place and records the
 * Excel row of the first bad row in radek_imp. For variant 6 it also sorts rows into numbered
 * groups and reconciles each group's P-row celkem values with its C row. MerneJednotky shows or
 * hides tabPage1 depending on whether merne_jednotky has rows, and Nastav_licenci_ASPOSE applies
 * two Aspose licenses from embedded resources.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using AspeC1List = C1.Win.C1List;
using SdileneCtrls = AspeClient.SdileneCtrls;
using Tools = AspeClient.Tools;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Excel = Microsoft.Office.Interop.Excel;
namespace AspeClient.modulAspe.HromadneAkce
{
	public partial class frmImpExcel : Tools.AspeBaseForm
	{
        /// <summary>
        /// Returns the number of rows in the used range and selects that range in Excel as a side
        /// effect. UsedRange starts at the first used row, so this is a count of rows and not the
        /// index of the last row: data in rows 3 to 10 gives 8.
        /// </summary>
        private int ZjistiPocetRadkuExcelu(Excel.Worksheet ws)
        {
            ws.UsedRange.Select();
            int rngCount = ws.UsedRange.Rows.Count;
            return rngCount;
        }

        /// <summary>
        /// Turns the 1-based two-dimensional array that Value2 returns for a multi-cell range into
        /// a 0-based array holding its first row. values.Length counts every element, so the input
        /// must be a single-row range: A1:R1 gives 18, and cells (1,1) to (1,18) land at indices 0
        /// to 17; for a multi-row array i would run past the column bound and GetValue would throw.
        /// </summary>
        private object[] VratObjektArray(Array values)
        {
            var theArray = new object[values.Length];
            for (var i = 1; i <= values.Length; i++)
            {
                // Excel's arrays use 1 as the lower bound of both dimensions, hence row 1 and the
                // shift by one into theArray.
                theArray[i - 1] = values.GetValue(1, i);
            }
            return theArray;
        }
        /// <summary>
        /// Classifies the sheet, stores the result in typ_excelu and returns it. When A1:R1 holds
        /// the names in da, the result is 1. Otherwise the sheet counts as headerless: if any of A1
        /// to A3 holds S and K1:R3 is entirely empty, ds_imp is recreated; in both of these
        /// remaining outcomes the result is 0.
        /// </summary>
        private int ZjistiTypExcelu(Excel.Worksheet ws)
        {
            // Eighteen cells, one per entry of da and columnTypesInList; the range and both arrays
            // must keep the same length and order, because they are matched by index.
            Excel.Range range = ws.get_Range("A1", "R1");
            bool jeStaryExcel = true;
            string[] da;

            // Expected header text, matched by position against A1:R1 and reused as the column
            // names of the import table.
            da = new [] {"typ_radku", "por_cislo", "polozka", "var_polozky", "popis", "mj", "mnozstvi", "nakl_cena", "procento", "jedn_cena", "popis_anglicky", "doplnujici_popis", "doplnujici_popis_anglcky", "jedn_hmot", "jedn_hmot2", "vyraz", "vyraz2", "cerp_mnoz"};

            // Paired by index with da: index 1 (por_cislo) is int, index 6 (mnozstvi) is decimal,
            // index 17 (cerp_mnoz) is decimal.
            Type[] columnTypesInList = new Type[] { typeof(string), typeof(int), typeof(string), typeof(string), typeof(string), typeof(string), typeof(decimal), typeof(decimal), typeof(decimal), typeof(decimal), typeof(string), typeof(string), typeof(string), typeof(decimal), typeof(decimal), typeof(string), typeof(string), typeof(decimal) };
            // Value2 returns raw cell values without currency or date formatting; empty cells come
            // back as null.
            Array theArray = (Array)range.Cells.Value2;
            object[] cellValue = VratObjektArray(theArray);
            for (int iTag = 0; iTag < cellValue.Length; iTag++)
            {
                // Index 17 (R1, cerp_mnoz) is never compared, so a header row matches whether or
                // not R1 carries that name.
                if (iTag == 17)
                    continue;
                if (cellValue[iTag] != null)
                {
                    // Surrounding spaces are trimmed away, but the comparison is ordinal, so a
                    // header differing only in letter case rejects the layout.
                    if (cellValue[iTag].ToString().Trim() != da[iTag])
                    {
                        jeStaryExcel = false;
                        break;
                    }
                }
                else
                {
                    // One empty header cell is enough to reject the header layout; the loop stops
                    // at the first mismatch.
                    jeStaryExcel = false;
                    break;
                }
            }

            if (jeStaryExcel)
            {
                //starý format excelu, vytvorim dataset a prevedu ho na stejne v ktererm existuje eExcel
                ds_imp = new System.Data.DataSet();

                // Replaces ds_imp with a DataSet holding one empty table whose columns come from
                // da and columnTypesInList; anything ds_imp held before is dropped.
                System.Data.DataTable newTable = new System.Data.DataTable();
                for (int iTag = 0; iTag < da.Length; iTag++)
                    newTable.Columns.Add(da[iTag], columnTypesInList[iTag]);
                ds_imp.Tables.Add(newTable);

                // ZkontrolujExcel looks the table up by this name.
                ds_imp.Tables[0].TableName = "import";
                ds_imp.AcceptChanges();

                // Value 1 selects the first branch of ZkontrolujExcel.
                typ_excelu = 1;
            }
            else
            {
                //druhy mozny excel
                for (int i = 1; i < 4; i++)
                {
                    // Any of A1, A2 and A3 holding S after Trim marks a headerless candidate; the
                    // loop does not stop at a hit, so all three cells are read.
                    range = ws.get_Range("A" + i, "A" + i);
                    object value = range.Value;
                    if (value != null && value.ToString().Trim() == "S") jeStaryExcel = true;
                }
                for (int i = 1; i < 4; i++)
                {
                    // K to R of rows 1 to 3 must all be empty for the candidate to stand. One
                    // non-null cell clears the flag; break leaves only the inner loop, so later
                    // rows are still read but nothing sets the flag back.
                    range = ws.get_Range("K" + i, "R" + i);
                    theArray = (Array)range.Cells.Value2;
                    foreach (object item in VratObjektArray(theArray))
                    {
                        if (item != null)
                        {
                            jeStaryExcel = false;
                            break;
                        }
                    }
                }

                if (jeStaryExcel)
                {
                    //starý format excelu, vytvorim dataset a prevedu ho na stejne v ktererm existuje eExcel
                    ds_imp = new System.Data.DataSet();

                    // Same empty typed import table as in the header branch.
                    System.Data.DataTable newTable = new System.Data.DataTable();
                    for (int iTag = 0; iTag < da.Length; iTag++)
                        newTable.Columns.Add(da[iTag], columnTypesInList[iTag]);
                    ds_imp.Tables.Add(newTable);


                    ds_imp.Tables[0].TableName = "import";
                    ds_imp.AcceptChanges();

                    // Both outcomes of the headerless branch give 0; they differ only in whether
                    // ds_imp was recreated.
                    typ_excelu = 0;
                }
                else
                {
                    typ_excelu = 0;
                    // neexistuje
                }
            }
            // Returns the field itself, so the return value and typ_excelu always agree after this
            // call.
            return typ_excelu;
        }
        
        /// <summary>
        /// Applies two licenses, one for the GridDesktop control and one for the Cells library,
        /// read from resources embedded in the assembly that holds Tools.Resource.
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {
            Assembly Asm = Assembly.GetAssembly(typeof(Tools.Resource));

            // The names must match the embedded resource names exactly; GetManifestResourceStream
            // returns null for a name it cannot find.
            Stream Aspose_str = Asm.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
            Stream Aspose_str2 = Asm.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");
            Aspose.Cells.GridDesktop.License lic = new Aspose.Cells.GridDesktop.License();
            lic.SetLicense(Aspose_str);
            Aspose.Cells.License lic2 = new Aspose.Cells.License();
            lic2.SetLicense(Aspose_str2);
        }

        /// <summary>
        /// Checks ds.Tables["import"] according to typ_excelu and returns whether the sheet can be
        /// imported. The first row must have type S; after that each row's type decides which of
        /// polozka and popis must be non-null. On the first failing row the loop stops, radek_imp
        /// gets that row's radek_excel and the result is false. Rows are also edited in place, and
        /// variant 6 is post-processed after the switch. Preconditions: the table has at least one
        /// row, and every row reached holds an int in radek_excel, since it is unboxed with a cast.
        /// </summary>
        private bool ZkontrolujExcel(System.Data.DataSet ds)
        {
            string typ_radku;
            bool jeVporadku = true;
            // Cases 1–2, 3–4, 5 and 6 each have their own rules; any other value, such as 0,
            // matches no case, so nothing is checked and true is returned.
            switch (typ_excelu)
            {
                case 1:
                // Rows[0] throws on an empty table. A first row whose type is not S rejects the
                // sheet without setting radek_imp; this check trims but does not upper-case, so a
                // first row typed s fails here.
                case 2:
                    //starý exel
                    if (ds.Tables["import"].Rows[0]["typ_radku"].ToString().Trim() != "S")
                    {
                        //neni to rastový excel
                        return false;
                    }
                    //stare ucty
                    for (int i = 0; i < ds.Tables["import"].Rows.Count; i++)
                    {
                        // A null type becomes an empty string, which matches no branch and ends in
                        // the final error branch.
                        if (ds.Tables["import"].Rows[i]["typ_radku"] != System.DBNull.Value)
                            typ_radku = ds.Tables["import"].Rows[i]["typ_radku"].ToString().ToUpper().Trim();
                        else
                            typ_radku = "";

                        // Only DBNull counts as missing here, so a non-null empty string in
                        // polozka or popis passes.
                        if (typ_radku == "P" || typ_radku == "PN")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                // radek_imp keeps the sheet row number of the failing row, so it
                                // is only meaningful when the method returns false.
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "SD")
                        {
                            // SD is the only type that needs polozka alone; popis may be empty.
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "S")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "D")
                        {
                            // D, SDD and PD are accepted only in variants 1 and 2; variants 3, 4
                            // and 5 send them to the error branch, and variant 6 lets them pass
                            // unchecked.
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "SDD")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "PD")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku.StartsWith("O", StringComparison.Ordinal))
                        {
                            //typ radku O
                            string cast1 = typ_radku.ToString().Substring(1);
                            // The text after the leading O must be a token of digits or non-word
                            // characters bounded by word boundaries.
                            string regex = @"(\b[\W0-9]+\b)";
                            MatchCollection matchesList = Regex.Matches(cast1, regex);
                            // Strict form: the first match must span all of cast1. O12 passes; O
                            // alone passes; O-1 fails, because no word boundary lies before the
                            // dash, so the match covers only 1, length 1 against 2; O1A fails with
                            // no match at all.
                            if (cast1.Length == 0 || (matchesList.Count > 0 && matchesList[0].Value.Length == cast1.Length))
                            {
                                if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                                {
                                    //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                    jeVporadku = false;
                                    radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                    break;
                                }
                            }
                            else
                            {
                                // A malformed suffix is reported like a missing required field.
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "R")
                        {
                            // radek 0... udela se z nej typ_radku "O1"
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //nema onacovac -> chyba v exelu
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                            else
                            {
                                // In this variant every valid R row becomes O1, whatever rows
                                // precede it. AcceptChanges on the DataSet commits all pending
                                // edits in every table, not just this row.
                                ds.Tables["import"].Rows[i]["typ_radku"] = "O1";
                                ds.AcceptChanges();
                            }

                        }
                        else
                        {
                            // nema zadny typ radku -> chyba v exelu
                            jeVporadku = false;
                            radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                            break;
                        }
                    }

                    // Returns here, so the variant-6 block after the switch is never reached for
                    // these cases.
                    return jeVporadku;

                case 3:
                // Variants 3 and 4 accept only P, PN, SD, S, O and R types; D, SDD and PD reach
                // the error branch.
                case 4:
                    //novy exel
                    if (ds.Tables["import"].Rows[0]["typ_radku"].ToString().Trim() != "S")
                    {
                        //neni to rastový excel
                        return false;
                    }
                    //novy exel
                    for (int i = 0; i < ds.Tables["import"].Rows.Count; i++)
                    {
                        if (ds.Tables["import"].Rows[i]["typ_radku"] != System.DBNull.Value)
                            typ_radku = ds.Tables["import"].Rows[i]["typ_radku"].ToString().ToUpper().Trim();
                        else
                            typ_radku = "";

                        if (typ_radku == "P" || typ_radku == "PN")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                            // A P or PN row with dodavka filled becomes DODMON whatever montaz
                            // holds; when montaz is empty the next block sets it to 0 as well.
                            // Traced: dodavka 5, montaz null gives montaz 0 and DODMON; dodavka
                            // null, montaz 7 keeps P.
                            if (!(ds.Tables["import"].Rows[i]["dodavka"] == System.DBNull.Value ||
                                  ds.Tables["import"].Rows[i]["montaz"] == System.DBNull.Value))
                            {
                                ds.Tables["import"].Rows[i]["typ_radku"] = "DODMON";
                            }
                            // Reads as dodavka present and montaz missing; the block above never
                            // touches montaz, so it cannot change which case applies here.
                            if (!(ds.Tables["import"].Rows[i]["dodavka"] == System.DBNull.Value ||
                                  ds.Tables["import"].Rows[i]["montaz"] != System.DBNull.Value))
                            {
                                ds.Tables["import"].Rows[i]["montaz"] = 0;
                                ds.Tables["import"].Rows[i]["typ_radku"] = "DODMON";
                            }
                        }
                        else if (typ_radku == "SD")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "S")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku.StartsWith("O", StringComparison.Ordinal))
                        {
                            //typ radku O
                            string cast1 = typ_radku.ToString().Substring(1);
                            string regex = @"(\b[\W0-9]+\b)";
                            MatchCollection matchesList = Regex.Matches(cast1, regex);
                            // Looser than variants 1, 2 and 6: any match anywhere in cast1 is
                            // enough, so O-1 passes here, while O1A still fails because it has no
                            // match.
                            if (cast1.Length == 0 || matchesList.Count > 0)
                            {
                                if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                                {
                                    //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                    jeVporadku = false;
                                    radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                    break;
                                }
                            }
                            else
                            {
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "R")
                        {
                            // radek 0... udela se z nej typ_radku "O1"
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //nema onacovac -> chyba v exelu
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                            else
                            {
                                // Every valid R row becomes O1, as in variants 1 and 2.
                                ds.Tables["import"].Rows[i]["typ_radku"] = "O1";
                                ds.AcceptChanges();
                            }

                        }
                        else
                        {
                            // nema zadny typ radku -> chyba v exelu
                            jeVporadku = false;
                            radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                            break;
                        }
                    }

                    // Returns before the variant-6 block, like cases 1 and 2.
                    return jeVporadku;


                // Variant 5 treats a row with no type as a P row when popis is present, before
                // applying the P rules.
                case 5:
                    //csn mini
                    if (ds.Tables["import"].Rows[0]["typ_radku"].ToString().Trim() != "S")
                    {
                        //neni to rastový excel
                        return false;
                    }
                    for (int i = 0; i < ds.Tables["import"].Rows.Count; i++)
                    {
                        // pokud je typ radku null, tak je to P
                        if (ds.Tables["import"].Rows[i]["typ_radku"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["typ_radku"].ToString().Trim() == "")
                        {
                            // DBNull.ToString() is empty, so this holds exactly when popis is
                            // non-null, including a non-null empty string; such a row is stored
                            // back as P.
                            if (ds.Tables["import"].Rows[i]["popis"] != System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"].ToString().Trim() != "")
                            {
                                ds.Tables["import"].Rows[i]["typ_radku"] = "P";
                                ds.AcceptChanges();
                                typ_radku = ds.Tables["import"].Rows[i]["typ_radku"].ToString().ToUpper().Trim();
                            }
                            else
                                typ_radku = "";

                        }
                        else
                            typ_radku = ds.Tables["import"].Rows[i]["typ_radku"].ToString().Trim();

                        // Explicit types in this variant are trimmed but not upper-cased, so
                        // values such as p or sd match no branch and reach the final error branch.
                        if (typ_radku == "P" || typ_radku == "PN")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                            
                            // Same DODMON rule as variants 3 and 4; rows given P above can become
                            // DODMON here too.
                            if (!(ds.Tables["import"].Rows[i]["dodavka"] == System.DBNull.Value ||
                                  ds.Tables["import"].Rows[i]["montaz"] == System.DBNull.Value))
                            {
                                ds.Tables["import"].Rows[i]["typ_radku"] = "DODMON";
                            }
                            if (!(ds.Tables["import"].Rows[i]["dodavka"] == System.DBNull.Value ||
                                  ds.Tables["import"].Rows[i]["montaz"] != System.DBNull.Value))
                            {
                                ds.Tables["import"].Rows[i]["montaz"] = 0;
                                ds.Tables["import"].Rows[i]["typ_radku"] = "DODMON";
                            }
                        }
                        else if (typ_radku == "SD")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "S")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku.StartsWith("O", StringComparison.Ordinal))
                        {
                            //typ radku O
                            string cast1 = typ_radku.ToString().Substring(1);
                            string regex = @"(\b[\W0-9]+\b)";
                            MatchCollection matchesList = Regex.Matches(cast1, regex);
                            // Same loose suffix check as variants 3 and 4.
                            if (cast1.Length == 0 || matchesList.Count > 0 )
                            {
                                if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                                {
                                    //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                    jeVporadku = false;
                                    radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                    break;
                                }
                            }
                            else
                            {
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "R")
                        {
                            // radek 0... udela se z nej typ_radku "O1"
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //nema onacovac -> chyba v exelu
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                            else
                            {
                                ds.Tables["import"].Rows[i]["typ_radku"] = "O1";
                                ds.AcceptChanges();
                            }

                        }
                        else
                        {
                            // nema zadny typ radku -> chyba v exelu
                            jeVporadku = false;
                            radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                            break;
                        }
                    }

                    // Returns before the variant-6 block.
                    return jeVporadku;
                // Variant 6 checks like the others but also fills defaults, numbers O and R rows,
                // accepts C rows and then leaves the switch with break to reach the reconciliation
                // block below.
                case 6:
                    // Holds the number of the last O row, taken from its suffix, and grows by one
                    // for each R row; it carries across the whole sheet.
                    int arrayNumber = 0;
                    // Upper-cased polozka of the latest SD row; stays empty until an SD row
                    // appears.
                    string polOznacovac = "";
                    // Trimmed but not upper-cased, so a first row typed s fails here although
                    // later rows are upper-cased.
                    if (ds.Tables["import"].Rows[0]["typ_radku"].ToString().Trim() != "S")
                    {
                        //neni to rastový excel
                        return false;
                    }
                    for (int i = 0; i < ds.Tables["import"].Rows.Count; i++)
                    {
                        typ_radku = ds.Tables["import"].Rows[i]["typ_radku"].ToString().ToUpper().Trim();
                        // An empty type, including a blank trailing row, fails the sheet; this
                        // guarantees every Substring(0, 1) on the type below and after the switch
                        // has a character to read.
                        if (typ_radku == "")
                        {
                            radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                            //prazdny radek - excel s prazdnym radku na konci
                            jeVporadku = false;
                            break;
                        }

                        if (typ_radku == "P" || typ_radku == "PN")
                        {
                            // polozka
                            // kontrola ceny
                            // musi byt : jedn_cena, nebo nakl_cena, a kdyz je prnvi polozka, tak cislo 
                            //kontroluje se pouze jedn_cena, proto prekopirovani do jedn_cena z nakl_cena
                            if (ds.Tables["import"].Rows[i]["jedn_cena"] == System.DBNull.Value) ds.Tables["import"].Rows[i]["jedn_cena"] = 0;
                            // Missing jedn_cena and celkem become 0, so the reconciliation below
                            // can convert them to decimal without a null check.
                            if (ds.Tables["import"].Rows[i]["celkem"] == System.DBNull.Value) ds.Tables["import"].Rows[i]["celkem"] = 0;

                            // Under an SD row whose polozka is 0, a short polozka is left-padded
                            // with zeros to six characters: 123 becomes 000123. This runs before
                            // the required-field check, so a null polozka here becomes 000000 and
                            // passes that check.
                            if (polOznacovac == "0")
                            {
                                if (ds.Tables["import"].Rows[i]["polozka"].ToString().Length<6) ds.Tables["import"].Rows[i]["polozka"] = ds.Tables["import"].Rows[i]["polozka"].ToString().PadLeft(6, '0');
                            }

                            // Only jedn_cena is checked later, so a filled nakl_cena is copied over
                            // it. An empty nakl_cena leaves jedn_cena as it is and is then set to 0.
                            if (ds.Tables["import"].Rows[i]["nakl_cena"] != System.DBNull.Value)
                                ds.Tables["import"].Rows[i]["jedn_cena"] = ds.Tables["import"].Rows[i]["nakl_cena"];
                            else
                                ds.Tables["import"].Rows[i]["nakl_cena"] = 0;
                            

                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "SD")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                            // Stored only after the check passes; following P rows read it for the
                            // padding rule above.
                            polOznacovac = ds.Tables["import"].Rows[i]["polozka"].ToString().Trim().ToUpper();

                        }
                        else if (typ_radku == "S")
                        {
                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku.Substring(0, 1) == "O")
                        {
                            //typ radku O
                            string cast1 = typ_radku.ToString().Substring(1);
                            string regex = @"(\b[\W0-9]+\b)";
                            MatchCollection matchesList = Regex.Matches(cast1, regex);
                            // Only "O" or "O" followed by a whole token of digits or non-word
                            // characters is accepted. The first match has to cover all of cast1,
                            // so "O1A" is rejected. A token that is not a whole number is reported
                            // as a bad row.
                            if (cast1.Length == 0 || (matchesList.Count > 0 && matchesList[0].Value.Length==cast1.Length))
                            {
                                // radek 0... udela se z typ_radku "O0"
                                if (cast1 == "")
                                    arrayNumber = 0;
                                else if (!int.TryParse(matchesList[0].Value, out arrayNumber))
                                {
                                    // A valid O row sets arrayNumber: O gives 0 and O7 gives 7.
                                    // O1-1 matches as a whole token but 1-1 is no integer, so the
                                    // row fails here, as does a digit suffix too large for int.
                                    jeVporadku = false;
                                    radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                    break;
                                }
                                if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                                {
                                    //tato polozka neni vyplnena v povinnych polozkach, neimportuju cely excel
                                    jeVporadku = false;
                                    radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                    break;
                                }
                            }
                            else
                            {
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                        else if (typ_radku == "R")
                        {
                            // R rows continue from the last O row: after O3 the next R rows become
                            // O4, O5 and so on, and before any O row the first becomes O1. The
                            // rename happens before the field check, so a failing R row is already
                            // renamed when false is returned.
                            ds.Tables["import"].Rows[i]["typ_radku"] = "O" + ++arrayNumber;
                            ds.AcceptChanges();

                            if (ds.Tables["import"].Rows[i]["polozka"] == System.DBNull.Value || ds.Tables["import"].Rows[i]["popis"] == System.DBNull.Value)
                            {
                                //nema onacovac -> chyba v exelu
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }

                        }
                        else if (typ_radku == "C")
                        {
                            // prazdny radek pod souctem..jen zkontruju zda je spravne vyplnen celkem, bude vyuzive pri dopocitavani
                            if (ds.Tables["import"].Rows[i]["celkem"] == System.DBNull.Value)
                            {
                                // A C row is valid only with celkem filled, because reconciliation
                                // uses it as the target total of its group.
                                jeVporadku = false;
                                radek_imp = (int)ds.Tables["import"].Rows[i]["radek_excel"];
                                break;
                            }
                        }
                    }


                    // Any type without a branch here, such as D or X, passes unchecked in this
                    // variant.
                    break;
            }
            // Runs only for variant 6 and only after validation passed: it tags rows with their
            // group and SD row, then reconciles each group's P rows against its C row.
            if (typ_excelu==6)
            {
                int k;
                // Groups are numbered from 1; rows before the first O row get group 0, which the
                // reconciliation loop never visits.
                int cisloObjektu = 0;
                //mozna se dopocita zbytek
                if (jeVporadku)
                {
                    string stDilPredchazejici = "";
                    string typRadkuPredchazejici = "";

                    //doplnim sloupec s obsahem oBJEKT, ktery si bude v tomto prikladu uchovavat poradove cislo objeku
                    ds.Tables["import"].Columns.Add("st_dil_predch", System.Type.GetType("System.String"));
                    ds.Tables["import"].Columns.Add("objekt_no", System.Type.GetType("System.String"));
                    foreach (DataRow row in ds.Tables["import"].Rows)
                    {
                        // A run of consecutive O rows, including R rows already renamed to O plus
                        // a number, opens one new group. For S, O, O2, SD, P, C, O3, P, C the
                        // first P and C get group 1 and the last P and C get group 2.
                        if (row["typ_radku"].ToString().Substring(0, 1) == "O" && typRadkuPredchazejici!="O")
                        {
                            //novy objekt
                            cisloObjektu++;
                        }
                        if (row["typ_radku"].ToString().ToUpper() == "SD")
                        {
                            //novy odd dilu
                            stDilPredchazejici = row["polozka"].ToString();
                        }
                        // Only P rows are linked; PN rows keep null st_dil_predch and objekt_no,
                        // so the per-group Select below never includes them.
                        if (row["typ_radku"].ToString().ToUpper() == "P")
                        {
                            // je to položka, napnu jí vazbu na aktualni oddil dílu (stDilPredchazejici) a cislo objektu (cisloObjektu)
                            row["st_dil_predch"] = stDilPredchazejici;
                            row["objekt_no"] = cisloObjektu.ToString();
                        }
                        if (row["typ_radku"].ToString().ToUpper() == "C")
                        {
                            //celkem polozka, napnu jí vazbu na  cislo objektu (cisloObjektu)
                            row["objekt_no"] = cisloObjektu.ToString();
                        }
                        // Only the first letter is kept, which is what makes O, O1 and O2 count as
                        // one run.
                        typRadkuPredchazejici = row["typ_radku"].ToString().ToUpper().Substring(0, 1);
                    }

                    //kontrola cen u objektu
                    
                    //cyklus projede všechny objekty a kontroluje obě ceny celkem(celkem radek) a pak celkem z rozpadu mnozstvi a ceny - v pripade rozdilu se provede oprava - pricte se rozdil do mnozstvi
                    for (k = 1; k < (cisloObjektu + 1); k++)
                    {
                        //ziskam celkem radek celkem
                        decimal _celkem = 0;
                        // soucet is the group total rebuilt from nakl_cena times mnozstvi, each
                        // product rounded to 2 places. _celkem stays 0 unless exactly one C row
                        // with a value exists, and the correction below then works toward a total
                        // of 0.
                        decimal soucet = 0;
                        decimal rozdil = 0;
                        // objekt_no is stored as a string, hence the quoted comparison.
                        DataRow[] row_celkem = ds.Tables["import"].Select(string.Format("typ_radku = 'C' and objekt_no = '{0}'", k.ToString()));
                        if (row_celkem.Length == 1 && row_celkem[0]["celkem"] != System.DBNull.Value)
                        {
                            // The rounded total is also written back to the C row.
                            row_celkem[0]["celkem"] = Tools.Matika.Round(Convert.ToDecimal(row_celkem[0]["celkem"]), 2);
                            _celkem = Convert.ToDecimal(row_celkem[0]["celkem"]);
                        }

                        // priprava na vypocet z rozpadu mnozstvi a ceny
                        DataRow[] row_polozky = ds.Tables["import"].Select(string.Format("typ_radku = 'P' and objekt_no = '{0}'", k.ToString()));
                        // Count of P rows in the group; the correction below never adjusts the
                        // last one and does nothing with fewer than two.
                        int _polozky = row_polozky.Length;
                        foreach (DataRow row_polozky_index in row_polozky)
                        {
                            // Values are rounded to 2 places and written back before use;
                            // nakl_cena is never null on a P row, because validation replaced a
                            // missing one with 0.
                            if (row_polozky_index["celkem"] != System.DBNull.Value) 
                                row_polozky_index["celkem"] = Tools.Matika.Round(Convert.ToDecimal(row_polozky_index["celkem"]), 2);
                            if (row_polozky_index["nakl_cena"] != System.DBNull.Value)
                                row_polozky_index["nakl_cena"] = Tools.Matika.Round(Convert.ToDecimal(row_polozky_index["nakl_cena"]), 2);
                            // Traced for one row: celkem 100 and nakl_cena 3 give mnozstvi 100/3 =
                            // 33.333333 at 6 places, and 3 × 33.333333 = 99.999999 adds 100.00 to
                            // soucet. A row with nakl_cena 0 keeps the mnozstvi it had in the
                            // sheet.
                            if (row_polozky_index["jedn_cena"] != System.DBNull.Value) 
                                row_polozky_index["jedn_cena"] = Tools.Matika.Round(Convert.ToDecimal(row_polozky_index["jedn_cena"]), 2);
                            // dopocteni mnozstvi podle zadane celkove ceny a nakladove ceny
                            if (row_polozky_index["nakl_cena"] != System.DBNull.Value && Convert.ToDecimal(row_polozky_index["nakl_cena"]) != 0 && row_polozky_index["celkem"] != System.DBNull.Value)
                                row_polozky_index["mnozstvi"] = Tools.Matika.Round(Convert.ToDecimal(row_polozky_index["celkem"]) / Convert.ToDecimal(row_polozky_index["nakl_cena"]), 6);
                            //vypocet celkove hodnoty z rozepasu ceny a mnozstvi
                            if (row_polozky_index["mnozstvi"] != System.DBNull.Value)
                                soucet += Tools.Matika.Round(Convert.ToDecimal(row_polozky_index["nakl_cena"]) * Convert.ToDecimal(row_polozky_index["mnozstvi"]), 2);

                        }
                        //rozdil v cene mezi rozpadu cen
                        int rok_i = 0;
                        // Corrects a mismatch one row at a time from the start of row_polozky:
                        // each step adds _celkem − soucet to a row's celkem, recomputes its
                        // mnozstvi and rebuilds soucet. Example: _celkem 100.01 and soucet 100.00
                        // move a row from celkem 100, nakl_cena 3 to 100.01, mnozstvi 33.336667,
                        // product 100.010001, rounded 100.01, and the loop ends if the other rows
                        // are unchanged.
                        while (_celkem != soucet)
                        {
                            // With 0 or 1 P rows the loop exits at once, and the last row is never
                            // adjusted even if the totals still differ.
                            if (rok_i >= (_polozky - 1))
                            {
                                break;
                            }
                            // Rows whose stored SD polozka is .0 are skipped and keep their
                            // values.
                            if (row_polozky[rok_i]["st_dil_predch"].ToString().Trim() == ".0")
                            {
                                rok_i++;
                                continue;
                            }
                            else
                            {
                                rozdil = _celkem - soucet;
                                row_polozky[rok_i]["celkem"] = Convert.ToDecimal(row_polozky[rok_i]["celkem"]) + rozdil;
                                // A row with nakl_cena 0 gets the new celkem but keeps its
                                // mnozstvi, so soucet does not move and the next row is tried.
                                if (Convert.ToDecimal(row_polozky[rok_i]["nakl_cena"]) != 0)
                                    row_polozky[rok_i]["mnozstvi"] = Tools.Matika.Round(Convert.ToDecimal(row_polozky[rok_i]["celkem"]) / Convert.ToDecimal(row_polozky[rok_i]["nakl_cena"]), 6);
                                soucet = 0;
                                foreach (DataRow row_polozky_index in row_polozky)
                                {
                                    if (row_polozky_index["mnozstvi"] != System.DBNull.Value)
                                        soucet += Tools.Matika.Round(Convert.ToDecimal(row_polozky_index["mnozstvi"]) * Convert.ToDecimal(row_polozky_index["nakl_cena"]), 2);
                                }
                                if ((soucet != 0))
                                {
                                    soucet = Tools.Matika.Round(soucet, 2);
                                }
                                // rok_i advances after every adjustment, so each row is adjusted
                                // at most once per group.
                                rok_i++;
                            }
                        }
                    }

                }
            }
            // For variant 6 the result is the validation outcome; reconciliation never turns it
            // false.
            return jeVporadku;
        }

	
        /// <summary>
        /// Shows tabPage1 and fills c1FlexGrid1 when merne_jednotky has rows, otherwise removes the
        /// page. Each row's znacka is looked up in c_mj: a match pre-fills znacka_nova and kod_nova
        /// and clears vytvorit, a miss leaves kod_nova empty and sets vytvorit.
        /// </summary>
        private void MerneJednotky(DataSet ds_orig)
        {
            if (ds_orig.Tables["merne_jednotky"].Rows.Count != 0)
            {
                // Contains prevents adding the page twice when the method runs again.
                if (!this.aspeTabControl21.Controls.Contains(this.tabPage1))
                    this.aspeTabControl21.Controls.Add(this.tabPage1);

                System.Data.DataTable nt = ds_orig.Tables["merne_jednotky"];
                // The columns are added to the table itself, so a second call on the same DataSet
                // throws DuplicateNameException.
                nt.Columns.Add("znacka_nova", System.Type.GetType("System.String"));
                nt.Columns.Add("kod_nova", System.Type.GetType("System.Int32"));
                nt.Columns.Add("vytvorit", System.Type.GetType("System.Boolean"));

                DataView dv = new DataView(nt);

                // znacna MJ
                foreach (DataRowView drv in dv)
                {
                    DataRow dr = drv.Row;
                    // Rows with a null znacka keep all three new columns null.
                    if (dr["znacka"] != null && dr["znacka"] != DBNull.Value)
                    {
                        // vyhledam, jestli MJ v importu existuje v ciselniku
                        DataRow[] row_c_mj = ds_orig.Tables["c_mj"].Select(string.Format("znacka='{0}'", dr["znacka"].ToString().Trim().Replace("'", "''")));
                        // With several c_mj rows of the same znacka, the first one returned is
                        // used.
                        if (row_c_mj.Length != 0)
                        {
                            // jedna, predvyplnim hodnoty co se najde v ciselniku
                            dr["znacka_nova"] = row_c_mj[0]["znacka"];
                            dr["kod_nova"] = row_c_mj[0]["kod"];
                            dr["vytvorit"] = false;
                        }
                        else
                        {
                            // nejedna, vyprazdnim kod_novy
                            dr["kod_nova"] = DBNull.Value;
                            dr["vytvorit"] = true;
                        }
                    }
                }
                this.c1FlexGrid1.DataSource = dv;

                // naformatuju dropdown s c_mj
                Hashtable ht = new Hashtable(ds_orig.Tables["c_mj"].Rows.Count);
                foreach (DataRow dr in ds_orig.Tables["c_mj"].Rows)
                {
                    ht.Add(dr["kod"], string.Format("{0} - {1}", dr["znacka"].ToString().Trim(), dr["nazev"]));
                }
                this.c1FlexGrid1.Cols["kod_nova"].DataMap = ht;
                this.c1FlexGrid1.Cols["kod_nova"].ComboList = "...";

                // znacka_nova stays in the data but is hidden; the choice is made through
                // kod_nova, and the old znacka is read-only.
                this.c1FlexGrid1.Cols["znacka_nova"].Visible = false;
                this.c1FlexGrid1.Cols["znacka"].Caption = StringResource.GetString("strOld");
                this.c1FlexGrid1.Cols["znacka"].AllowEditing = false;

                this.c1FlexGrid1.Cols["kod_nova"].Caption = StringResource.GetString("strNova");
                this.c1FlexGrid1.Cols["kod_nova"].Width = 150;
                this.c1FlexGrid1.Cols["kod_nova"].TextAlign = TextAlignEnum.LeftCenter;

                this.c1FlexGrid1.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");
                this.c1FlexGrid1.Cols["vytvorit"].AllowEditing = true;
                this.c1FlexGrid1.Cols["vytvorit"].AllowResizing = false;
                this.c1FlexGrid1.Cols["vytvorit"].AllowDragging = false;

                // Hides the table's own kod and nazev columns.
                this.c1FlexGrid1.Cols["kod"].Visible = false;
                this.c1FlexGrid1.Cols["nazev"].Visible = false;
            }
            else
            {
                // Removing the page keeps it hidden when an earlier call had shown it.
                if (this.aspeTabControl21.Controls.Contains(this.tabPage1))
                    this.aspeTabControl21.Controls.Remove(this.tabPage1);
            }
        }
    }
}
