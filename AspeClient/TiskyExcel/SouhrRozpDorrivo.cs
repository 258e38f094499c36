/*
 * Builds a printable price offer for a variant element as a new Excel sheet. Creating the object
 * does all the work: the constructor asks the server for the variant's print data. If any data
 * comes back, UpravDataset first merges extra tables into that DataSet under fixed names
 * ("varianta", "zakazka", "frigocislo", "zastupce_dod", "investor", "zast_inv", "firma") and fills
 * the worker field. ZobrazExcel then reads those tables and the server's "Polozky" table by name
 * to lay out a header block, an item table and a footer. UpravDataset must run before ZobrazExcel,
 * because the layout reads "frigocislo", "zakazka" and "varianta" without checking that they
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using AspeClient;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Has no public methods. Constructing an instance runs the server query, enriches the data and
    /// opens Excel. The instance holds only the column letters and the two names copied from the
    /// shared manager during that one run.
    /// </summary>
    public class SouhrRozpDorrivo
    {
        #region Promenne
        /// <summary>
        /// Maps a 1-based column number to its Excel letter, matching the 1-based indexing of
        /// Cells. Index 0 is a placeholder, so chr_sloupec[1] is "A" and chr_sloupec[2] is "B".
        /// Only single-letter columns A to Z can be addressed, so j + 6 must stay at or below 26.
        /// </summary>
        string[] chr_sloupec = { "0", "A", "B", "C", "D", "E", "F", "G", "H", "I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z" };
        /// <summary>
        /// Set in UpravDataset from the shared manager, together with worker.
        /// </summary>
        string user = "";
        /// <summary>
        /// Name of the current worker, set in UpravDataset and printed in the "Vypracoval" row of
        /// the footer. It stays empty if UpravDataset stops before reaching that step.
        /// </summary>
        string worker = "";
        #endregion

        #region Konstruktory
        /// <summary>
        /// Konstruktor pro vyber
        /// </summary>
        public SouhrRozpDorrivo(AspeServer.Interface.IPrvek prvek)
        {
            //nastaveni kursoru
            System.Windows.Forms.Application.DoEvents();
            // DoEvents lets pending window messages run first, then the wait cursor is shown
            // during the server call and the Excel build, which can both take a while.
            Cursor.Current = Cursors.WaitCursor;
            // The element must also implement IVarianta; otherwise the cast throws
            // InvalidCastException before any query runs. The returned DataSet is expected to hold
            // a table named "Polozky", which ZobrazExcel reads for the item rows.
            DataSet data = ((AspeServer.Interface.IVarianta)prvek).Tisk_SR(prvek);

            // A null result means there is nothing to print. Only a message built from the
            // resource string is shown, and no Excel instance is created.
            if (data != null)
            {
                // UpravDataset merges new tables into this same DataSet object, so ZobrazExcel
                // sees them. This call must come before ZobrazExcel.
                UpravDataset(ref data, prvek);
                // Builds the sheet and shows it. Any exception raised inside it is caught there
                // and reported in a message box.
                ZobrazExcel(ref data);
            }
            else
            {
                // Shown with an information icon instead of an error icon, because an empty result
                // is not treated as a failure.
                MessageBox.Show(StringResource.GetString("strOdsouhlasil"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            //nastaveni kursoru
            System.Windows.Forms.Application.DoEvents();
            // Restores the normal cursor once Excel has been shown or the message has been closed.
            Cursor.Current = Cursors.Default;
        }
        #endregion
        #region UpravDataset
        /// <summary>
        /// metoda doplni dataset o dalsi DataTable
        /// </summary>
        private void UpravDataset(ref DataSet ds, AspeServer.Interface.IPrvek prvek)
        {
            // Reused for each optional lookup and set back to null between them. Without the
            // reset, a previous result would pass the != null check again and be merged a second
            // time under the next table name whenever the next key is DBNull.
            DataSet nova_data = null;

            // Fetches every property of the variant. All later lookups depend on its first row, so
            // a null result leaves the DataSet unchanged and no further queries are made.
            DataSet temp = ((AspeServer.Interface.IPrvek)(AspeServer.Interface.IVarianta)prvek).VratVlastnosti("*");
            if (temp != null)
            {
                // Merge matches tables by TableName. Giving each result its own name keeps it as a
                // separate table and stops its rows from being combined into another table that
                // has the same name.
                temp.Tables[0].TableName = "varianta";
                ds.Merge(temp);

                // Unboxing k_zakazka with (int) requires the value to be a boxed int; DBNull or
                // another numeric type throws. With k_zakazka = 42, the command becomes "select *
                // from r_zakazky where kod = 42".
                temp = ((AspeServer.Interface.IVarianta)prvek).ProvedPrikazVracejiciData(string.Format("select * from r_zakazky where kod = {0}", (int)ds.Tables["varianta"].Rows[0]["k_zakazka"]));

                // Read here and kept in fields so ZobrazExcel can print the worker's name without
                // going back to the shared manager.
                user = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JmenoAktualnihoUzivatele;
                worker = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JmenoAktualnihoPracovnika;

                // Without an order row, none of the tables below are added, including
                // "frigocislo", which ZobrazExcel later reads unconditionally.
                if (temp != null)
                {
                    temp.Tables[0].TableName = "zakazka";
                    ds.Merge(temp);
                    // The print form of the order number is taken from the order object that the
                    // shared manager returns for this code, not from the raw order row.
                    string item = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratZakazku((int)temp.Tables[0].Rows[0]["kod"]).DorrivoVratCisloZakazkyProTisk();
                    // Wrapped in a one-row, one-column table so ZobrazExcel can read it by table
                    // name, in the same way as the other merged data.
                    System.Data.DataTable tDorrivoCislo = new System.Data.DataTable("frigocislo");
                    tDorrivoCislo.Columns.Add("cislo_zak", typeof(string));
                    DataRow r;
                    r = tDorrivoCislo.NewRow();
                    r["cislo_zak"] = item;
                    tDorrivoCislo.Rows.Add(r);
                    // No table with this name exists yet, so Merge adds "frigocislo" as a new
                    // table to the DataSet.
                    ds.Merge(tDorrivoCislo);

                    // Each optional foreign key is checked for DBNull first, because unboxing
                    // DBNull to int in the query format would throw.
                    if (ds.Tables["zakazka"].Rows[0]["k_zast_dod"] != DBNull.Value)
                    {
                        nova_data = ((AspeServer.Interface.IVarianta)prvek).ProvedPrikazVracejiciData(string.Format("select * from c_pracovnici where kod = {0}", (int)ds.Tables["zakazka"].Rows[0]["k_zast_dod"]));
                    }
                    // Checked separately from the key test, because the query itself may return
                    // null even when the key is present.
                    if (nova_data != null)
                    {
                        nova_data.Tables[0].TableName = "zastupce_dod";
                        ds.Merge(nova_data);
                    }
                    nova_data = null;

                    // Same pattern as above, for the investor, who is looked up in c_partneri.
                    if (ds.Tables["zakazka"].Rows[0]["k_investor"] != DBNull.Value)
                    {
                        nova_data = ((AspeServer.Interface.IVarianta)prvek).ProvedPrikazVracejiciData(string.Format("select * from c_partneri where kod = {0}", (int)ds.Tables["zakazka"].Rows[0]["k_investor"]));
                    }
                    if (nova_data != null)
                    {
                        nova_data.Tables[0].TableName = "investor";
                        ds.Merge(nova_data);
                    }
                    nova_data = null;

                    // Same pattern as above, for the investor's contact person, who is looked up
                    // in c_kont_osoby.
                    if (ds.Tables["zakazka"].Rows[0]["k_zast_inv"] != DBNull.Value)
                    {
                        nova_data = ((AspeServer.Interface.IVarianta)prvek).ProvedPrikazVracejiciData(string.Format("select * from c_kont_osoby where kod = {0}", (int)ds.Tables["zakazka"].Rows[0]["k_zast_inv"]));
                    }
                    if (nova_data != null)
                    {
                        nova_data.Tables[0].TableName = "zast_inv";
                        ds.Merge(nova_data);
                    }
                    nova_data = null;

                    // Needs no key from the order: it selects the rows of c_utvary that have no
                    // k_predch. ZobrazExcel uses only the first returned row as the supplier, so
                    // any further rows are ignored.
                    nova_data = ((AspeServer.Interface.IVarianta)prvek).ProvedPrikazVracejiciData("select * from c_utvary where k_predch is null");

                    if (nova_data != null)
                    {
                        nova_data.Tables[0].TableName = "firma";
                        ds.Merge(nova_data);
                    }
                }
            }
        }
        #endregion
        #region ZobrazExcel
        /// <summary>
        /// Creates a new Excel instance and one workbook, then fills the first sheet. Rows are
        /// placed relative to p_i, the first item row. The header sits at fixed offsets above p_i,
        /// and the footer at offsets below the last item row. Column j holds labels, and columns j
        /// + 1 to j + 5 hold values. The instance is not quit here; it is handed to the user by
        /// making it visible at the end.
        /// </summary>
        private void ZobrazExcel(ref DataSet ds)
        {
            // Declared outside try so that it exists before the first COM call, which may itself
            // throw.
            ApplicationClass xla = null;
            #region try
            try
            {
                xla = new ApplicationClass();
                Workbook xlWB;
                Worksheet xlWS;

                // ScreenUpdating is turned off right after the workbook is created, so Excel does
                // not redraw after each of the many cell writes. It is turned back on just before
                // the window is shown.
                xlWB = xla.Workbooks.Add(true);
                xla.ScreenUpdating = false;

                // Worksheets is indexed from 1 in Excel, so [1] is the first sheet of the new
                // workbook.
                xlWS = (Worksheet)xlWB.Worksheets[1];
                xlWS.Name = "List 1";

                // p_i = 28 is the first item row. The header offsets are fixed, so the title lands
                // at row 28 - 26 = 2 and the column headings at row 27. j = 2 makes column B the
                // leftmost used column, and column A is later narrowed to a margin.
                int p_i = 28;
                int i = p_i;
                int p_j = 2;
                int j = p_j;

                // Each text stays empty when its source table is missing, so the matching cell is
                // written blank instead of the write being skipped.
                string repr_firma = "";
                string repr_firma_tel = "";
                string repr_jmeno = "";
                string repr_jmeno_tel = "";
                string zak_nazev = "";
                string zak_telefon = "";
                string zak_kontakt = "";
                string zak_kontakt_tel = "";

                // Contains guards only against a missing table. Every table that is present is
                // expected to have at least one row, because Rows[0] is read directly.
                if (ds.Tables.Contains("firma"))
                {


                    // The address is built only when a name exists, and each remaining part is
                    // joined with ", " only if present. For example, nazev "N", ulice "U", psc
                    // missing and mesto "M" give "N, U, M".
                    if (ds.Tables["firma"].Rows[0]["nazev"] != DBNull.Value)
                    {
                        repr_firma = repr_firma + ds.Tables["firma"].Rows[0]["nazev"].ToString().Trim();
                        if (ds.Tables["firma"].Rows[0]["ulice"] != DBNull.Value)
                        {
                            repr_firma = repr_firma + ", " + ds.Tables["firma"].Rows[0]["ulice"].ToString().Trim();
                        }
                        if (ds.Tables["firma"].Rows[0]["psc"] != DBNull.Value)
                        {
                            repr_firma = repr_firma + ", " + ds.Tables["firma"].Rows[0]["psc"].ToString().Trim();
                        }
                        if (ds.Tables["firma"].Rows[0]["mesto"] != DBNull.Value)
                        {
                            repr_firma = repr_firma + ", " + ds.Tables["firma"].Rows[0]["mesto"].ToString().Trim();
                        }
                        if (ds.Tables["firma"].Rows[0]["telefon"] != DBNull.Value)
                        {
                            // Missing phone, fax or e-mail values still write their label,
                            // followed by blank padding for filling in by hand. For example,
                            // telefon "1", fax missing and email "e" give "Tel.: 1, Fax:
                            // , E-mail: e". This table uses the column "email", while the other
                            // tables use "e_mail".
                            repr_firma_tel = repr_firma_tel + "Tel.: " + ds.Tables["firma"].Rows[0]["telefon"].ToString().Trim();
                        }
                        else
                        {
                            repr_firma_tel = repr_firma_tel + "Tel.:          ";
                        }
                        if (ds.Tables["firma"].Rows[0]["fax"] != DBNull.Value)
                        {
                            repr_firma_tel = repr_firma_tel + ", Fax: " + ds.Tables["firma"].Rows[0]["fax"].ToString().Trim();
                        }
                        else
                        {
                            repr_firma_tel = repr_firma_tel + ", Fax:          ";
                        }
                        if (ds.Tables["firma"].Rows[0]["email"] != DBNull.Value)
                        {
                            repr_firma_tel = repr_firma_tel + ", E-mail: " + ds.Tables["firma"].Rows[0]["email"].ToString().Trim();
                        }
                        else
                        {
                            repr_firma_tel = repr_firma_tel + ", E-mail: ";
                        }
                    }
                }

                if (ds.Tables.Contains("zastupce_dod"))
                {
                    // The name is built in the order: title before the name, first name, surname,
                    // then the title after the name.
                    if (ds.Tables["zastupce_dod"].Rows[0]["titul_pred"] != DBNull.Value)
                    {
                        repr_jmeno = repr_jmeno + ds.Tables["zastupce_dod"].Rows[0]["titul_pred"].ToString().Trim() + " ";
                    }
                    if (ds.Tables["zastupce_dod"].Rows[0]["jmeno"] != DBNull.Value)
                    {
                        repr_jmeno = repr_jmeno + ds.Tables["zastupce_dod"].Rows[0]["jmeno"].ToString().Trim();
                    }
                    if (ds.Tables["zastupce_dod"].Rows[0]["prijmeni"] != DBNull.Value)
                    {
                        // TrimEnd before the added space avoids a double space when only a title
                        // precedes the surname. For example, titul_pred "T.", jmeno missing and
                        // prijmeni "P" give "T. " and then "T. P".
                        repr_jmeno = (repr_jmeno.Length > 0 ? repr_jmeno.TrimEnd() + " " : "") + ds.Tables["zastupce_dod"].Rows[0]["prijmeni"].ToString().Trim();
                    }
                    if (ds.Tables["zastupce_dod"].Rows[0]["titul_za"] != DBNull.Value)
                    {
                        // The title after the name is appended behind a comma, so the example
                        // above becomes "T. P, Q" when titul_za is "Q".
                        repr_jmeno = repr_jmeno + ", " + ds.Tables["zastupce_dod"].Rows[0]["titul_za"].ToString().Trim();
                    }

                    // For this person the phone comes from tel_byt, while the investor's contact
                    // person below uses telefon.
                    if (ds.Tables["zastupce_dod"].Rows[0]["tel_byt"] != DBNull.Value)
                    {
                        repr_jmeno_tel = repr_jmeno_tel + "Tel.: " + ds.Tables["zastupce_dod"].Rows[0]["tel_byt"].ToString().Trim();
                    }
                    else
                    {
                        repr_jmeno_tel = repr_jmeno_tel + "Tel.:          ";
                    }
                    if (ds.Tables["zastupce_dod"].Rows[0]["mobil"] != DBNull.Value)
                    {
                        repr_jmeno_tel = repr_jmeno_tel + ", Mobil: " + ds.Tables["zastupce_dod"].Rows[0]["mobil"].ToString().Trim();
                    }
                    else
                    {
                        repr_jmeno_tel = repr_jmeno_tel + ", Mobil:         ";
                    }
                    if (ds.Tables["zastupce_dod"].Rows[0]["e_mail"] != DBNull.Value)
                    {
                        repr_jmeno_tel = repr_jmeno_tel + ", E-mail: " + ds.Tables["zastupce_dod"].Rows[0]["e_mail"].ToString().Trim();
                    }
                    else
                    {
                        repr_jmeno_tel = repr_jmeno_tel + ", E-mail: ";
                    }
                }

                // Follows the same address and phone pattern as the supplier, but reads the
                // investor's e-mail from the column "e_mail".
                if (ds.Tables.Contains("investor"))
                {
                    if (ds.Tables["investor"].Rows[0]["nazev"] != DBNull.Value)
                    {
                        zak_nazev = zak_nazev + ds.Tables["investor"].Rows[0]["nazev"].ToString().Trim();
                        if (ds.Tables["investor"].Rows[0]["ulice"] != DBNull.Value)
                        {
                            zak_nazev = zak_nazev + ", " + ds.Tables["investor"].Rows[0]["ulice"].ToString().Trim();
                        }
                        if (ds.Tables["investor"].Rows[0]["psc"] != DBNull.Value)
                        {
                            zak_nazev = zak_nazev + ", " + ds.Tables["investor"].Rows[0]["psc"].ToString().Trim();
                        }
                        if (ds.Tables["investor"].Rows[0]["mesto"] != DBNull.Value)
                        {
                            zak_nazev = zak_nazev + ", " + ds.Tables["investor"].Rows[0]["mesto"].ToString().Trim();
                        }
                        if (ds.Tables["investor"].Rows[0]["telefon"] != DBNull.Value)
                        {
                            zak_telefon = zak_telefon + "Tel.: " + ds.Tables["investor"].Rows[0]["telefon"].ToString().Trim();
                        }
                        else
                        {
                            zak_telefon = zak_telefon + "Tel.:          ";
                        }
                        if (ds.Tables["investor"].Rows[0]["fax"] != DBNull.Value)
                        {
                            zak_telefon = zak_telefon + ", Fax: " + ds.Tables["investor"].Rows[0]["fax"].ToString().Trim();
                        }
                        else
                        {
                            zak_telefon = zak_telefon + ", Fax:          ";
                        }
                        if (ds.Tables["investor"].Rows[0]["e_mail"] != DBNull.Value)
                        {
                            zak_telefon = zak_telefon + ", E-mail: " + ds.Tables["investor"].Rows[0]["e_mail"].ToString().Trim();
                        }
                        else
                        {
                            zak_telefon = zak_telefon + ", E-mail: ";
                        }
                    }
                }

                // Builds the name and phone line for the investor's contact person, with the same
                // TrimEnd rule for the surname as the supplier's contact.
                if (ds.Tables.Contains("zast_inv"))
                {
                    if (ds.Tables["zast_inv"].Rows[0]["titul_pred"] != DBNull.Value)
                    {
                        zak_kontakt = zak_kontakt + ds.Tables["zast_inv"].Rows[0]["titul_pred"].ToString().Trim() + " ";
                    }
                    if (ds.Tables["zast_inv"].Rows[0]["jmeno"] != DBNull.Value)
                    {
                        zak_kontakt = zak_kontakt + ds.Tables["zast_inv"].Rows[0]["jmeno"].ToString().Trim();
                    }
                    if (ds.Tables["zast_inv"].Rows[0]["prijmeni"] != DBNull.Value)
                    {
                        zak_kontakt = (zak_kontakt.Length > 0 ? zak_kontakt.TrimEnd() + " " : "") + ds.Tables["zast_inv"].Rows[0]["prijmeni"].ToString().Trim();
                    }
                    if (ds.Tables["zast_inv"].Rows[0]["titul_za"] != DBNull.Value)
                    {
                        zak_kontakt = zak_kontakt + ", " + ds.Tables["zast_inv"].Rows[0]["titul_za"].ToString().Trim();
                    }

                    if (ds.Tables["zast_inv"].Rows[0]["telefon"] != DBNull.Value)
                    {
                        zak_kontakt_tel = zak_kontakt_tel + "Tel.: " + ds.Tables["zast_inv"].Rows[0]["telefon"].ToString().Trim();
                    }
                    else
                    {
                        zak_kontakt_tel = zak_kontakt_tel + "Tel.:          ";
                    }
                    if (ds.Tables["zast_inv"].Rows[0]["mobil"] != DBNull.Value)
                    {
                        zak_kontakt_tel = zak_kontakt_tel + ", Mobil: " + ds.Tables["zast_inv"].Rows[0]["mobil"].ToString().Trim();
                    }
                    else
                    {
                        zak_kontakt_tel = zak_kontakt_tel + ", Mobil:         ";
                    }
                    if (ds.Tables["zast_inv"].Rows[0]["e_mail"] != DBNull.Value)
                    {
                        zak_kontakt_tel = zak_kontakt_tel + ", E-mail: " + ds.Tables["zast_inv"].Rows[0]["e_mail"].ToString().Trim();
                    }
                    else
                    {
                        zak_kontakt_tel = zak_kontakt_tel + ", E-mail: ";
                    }
                }

                // The title spans B2:G2 (chr_sloupec[2] to chr_sloupec[7], row 28 - 26). The text
                // is written to Cells[2, 2], the top-left cell, which is the one a merged area
                // displays.
                Range oRng = xlWS.get_Range(chr_sloupec[j] + (p_i - 26).ToString(), chr_sloupec[j + 5] + (p_i - 26).ToString());
                oRng.Cells.MergeCells = true;
                oRng.Cells.Font.Size = 9;
                oRng.Cells.Font.Bold = true;
                oRng.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                oRng.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                oRng.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
                xlWS.Cells[p_i - 26, j] = "Cenová nabídka č.";

                // Row 4, B4:G4, is a gray box with a medium outline that holds the order number
                // prepared in "frigocislo".
                Range oRng1 = xlWS.get_Range(chr_sloupec[j] + (p_i - 24).ToString(), chr_sloupec[j + 5] + (p_i - 24).ToString());
                oRng1.EntireRow.RowHeight = 18.75;
                oRng1.Cells.MergeCells = true;
                oRng1.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                oRng1.Cells.Font.Size = 10;
                oRng1.Cells.Font.Bold = true;
                oRng1.Cells.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightGray);
                oRng1.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));
                // Read without a Contains check, so this throws, and ends in the catch, when
                // UpravDataset did not reach the order step.
                xlWS.Cells[p_i - 24, j] = ds.Tables["frigocislo"].Rows[0]["cislo_zak"].ToString().Trim();
                Range oRng2 = xlWS.get_Range(chr_sloupec[j] + (p_i - 22).ToString(), chr_sloupec[j + 5] + (p_i - 22).ToString());
                oRng2.Cells.MergeCells = true;
                oRng2.Cells.Font.Size = 9;
                oRng2.Cells.Font.Bold = true;
                oRng2.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                xlWS.Cells[p_i - 22, j] = "pro akci:";

                // Row 8 gets the same gray box style as row 4. It holds the order's znacka and
                // nazev joined with " - ".
                Range oRng3 = xlWS.get_Range(chr_sloupec[j] + (p_i - 20).ToString(), chr_sloupec[j + 5] + (p_i - 20).ToString());
                oRng3.EntireRow.RowHeight = 18.75;
                oRng3.Cells.MergeCells = true;
                oRng3.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                oRng3.Cells.Font.Size = 10;
                oRng3.Cells.Font.Bold = true;
                oRng3.Cells.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightGray);
                oRng3.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));
                xlWS.Cells[p_i - 20, j] = ds.Tables["zakazka"].Rows[0]["znacka"].ToString().Trim() + " - " + ds.Tables["zakazka"].Rows[0]["nazev"].ToString().Trim();
                // Row 11 holds today's date. ToShortDateString formats it with the current
                // culture, so the date format follows the user's Windows settings.
                xlWS.Cells[p_i - 17, j] = "Dne:";

                Range oRng5 = xlWS.get_Range(chr_sloupec[j + 1] + (p_i - 17).ToString(), chr_sloupec[j + 5] + (p_i - 17).ToString());
                oRng5.Cells.MergeCells = true;
                oRng5.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[p_i - 17, j + 1] = Convert.ToDateTime(DateTime.Now).ToShortDateString();
                // Row 12 gets a merged but empty value cell, left for a validity date to be filled
                // in by hand.
                xlWS.Cells[p_i - 16, j] = "Platnost do:";
                Range oRng7 = xlWS.get_Range(chr_sloupec[j + 1] + (p_i - 16).ToString(), chr_sloupec[j + 5] + (p_i - 16).ToString());
                oRng7.Cells.MergeCells = true;
                oRng7.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[p_i - 16, j + 1] = "";

                // Rows 14 and 15 show the supplier. Rows 17 and 18, 20 and 21, and 23 and 24
                // follow the same way for the supplier contact, the customer and the customer
                // contact. Each has a label in B and merged C:G value cells, and the values are
                // the strings prepared above.
                xlWS.Cells[p_i - 14, j] = "Dodavatel:";
                Range oRng9 = xlWS.get_Range(chr_sloupec[j + 1] + (p_i - 14).ToString(), chr_sloupec[j + 5] + (p_i - 14).ToString());      
                oRng9.Cells.MergeCells = true;
                oRng9.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[p_i - 14, j + 1] = repr_firma;
                Range oRng10 = xlWS.get_Range(chr_sloupec[j + 1] + (p_i - 13).ToString(), chr_sloupec[j + 5] + (p_i - 13).ToString());
                oRng10.Cells.MergeCells = true;
                oRng10.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[p_i - 13, j + 1] = repr_firma_tel;
                xlWS.Cells[p_i - 11, j] = "Kontaktní osoba:";
                Range oRng12 = xlWS.get_Range(chr_sloupec[j + 1] + (p_i - 11).ToString(), chr_sloupec[j + 5] + (p_i - 11).ToString());
                oRng12.Cells.MergeCells = true;
                oRng12.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[p_i - 11, j + 1] = repr_jmeno;
                Range oRng13 = xlWS.get_Range(chr_sloupec[j + 1] + (p_i - 10).ToString(), chr_sloupec[j + 5] + (p_i - 10).ToString());
                oRng13.Cells.MergeCells = true;
                oRng13.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[p_i - 10, j + 1] = repr_jmeno_tel;
                xlWS.Cells[p_i - 8, j] = "Pro objednatele:";
                Range oRng15 = xlWS.get_Range(chr_sloupec[j + 1] + (p_i - 8).ToString(), chr_sloupec[j + 5] + (p_i - 8).ToString());
                oRng15.Cells.MergeCells = true;
                oRng15.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[p_i - 8, j + 1] = zak_nazev;
                Range oRng16 = xlWS.get_Range(chr_sloupec[j + 1] + (p_i - 7).ToString(), chr_sloupec[j + 5] + (p_i - 7).ToString());
                oRng16.Cells.MergeCells = true;
                oRng16.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[p_i - 7, j + 1] = zak_telefon;
                xlWS.Cells[p_i - 5, j] = "Kontaktní osoba:";
                Range oRng18 = xlWS.get_Range(chr_sloupec[j + 1] + (p_i - 5).ToString(), chr_sloupec[j + 5] + (p_i - 5).ToString());
                oRng18.Cells.MergeCells = true;
                oRng18.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[p_i - 5, j + 1] = zak_kontakt;
                Range oRng19 = xlWS.get_Range(chr_sloupec[j + 1] + (p_i - 4).ToString(), chr_sloupec[j + 5] + (p_i - 4).ToString());
                oRng19.Cells.MergeCells = true;
                oRng19.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[p_i - 4, j + 1] = zak_kontakt_tel;
                // Row 27 holds the column headings. The item text spans the merged B27:C27 and the
                // amounts go in columns D to G.
                Range oRng20 = xlWS.get_Range(chr_sloupec[j] + (p_i - 1).ToString(), chr_sloupec[j + 1] + (p_i - 1).ToString());
                oRng20.Cells.MergeCells = true;
                xlWS.Cells[p_i - 1, j] = "Položka SR";
                xlWS.Cells[p_i - 1, j + 2] = "OC[Kč]";
                xlWS.Cells[p_i - 1, j + 3] = "OC";
                // The tax column is fixed at 19 %, which matches the 0.19 factor used for each
                // item row below.
                xlWS.Cells[p_i - 1, j + 4] = "DPH[19%]";
                xlWS.Cells[p_i - 1, j + 5] = "OC + DPH";
                // The bold range reaches column H (j + 6), one column past the last heading.
                Range oRng21 = xlWS.get_Range(chr_sloupec[j] + (p_i - 1).ToString(), chr_sloupec[j + 6] + (p_i - 1).ToString());
                oRng21.Cells.Font.Bold = true;
                oRng21 = xlWS.get_Range(chr_sloupec[j + 2] + (p_i - 1).ToString(), chr_sloupec[j + 6] + (p_i - 1).ToString());
                oRng21.Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                string query = "";
                // Tracks the longest item label, including its indentation. Starting at 1 lets the
                // first label always replace it. The value later sets the width of column C.
                int j_temp=1;


                // Writes one label per "Polozky" row, starting at row 28, into merged B:C cells.
                // Rows are written in table order, so the tree order comes from the server.
                for (int k = 0; k < ds.Tables["Polozky"].Rows.Count; k++)
                {
                    query = ds.Tables["Polozky"].Rows[k]["znacka"].ToString().Trim() + " - " + ds.Tables["Polozky"].Rows[k]["nazev"].ToString().Trim();
                    // Indents each label by 5 spaces per level. For example, "01 - X" (6
                    // characters) at level 2 becomes 16 characters long. The (int) unbox requires
                    // the "level" column to hold boxed ints.
                    query = query.PadLeft(query.Length + (5 * (int)ds.Tables["Polozky"].Rows[k]["level"]), ' ');
                    Range oRng22;
                    oRng22 = xlWS.get_Range(chr_sloupec[j] + (i + 0).ToString(), chr_sloupec[j + 1] + (i + 0).ToString());
                    oRng22.Cells.MergeCells = true;

                    xlWS.Cells[i + 0, j] = query.ToString();
                    if (query.Length > j_temp)
                    {
                        j_temp = query.Length;
                    }
                    query = "";
                    i++;
                }

                // The second pass starts again at p_i, so the amounts for row k land on the same
                // sheet row as the label for row k. After the loop, i is one past the last item
                // row.
                i = p_i;
                for (int k = 0; k < ds.Tables["Polozky"].Rows.Count; k++)
                {
                    // D holds oc_mena and E holds oc. F holds oc × 0.19, and G holds oc plus that
                    // tax, so oc = 1000 gives 190 and 1190. The tax is computed here in decimal
                    // and stored as a value, not as an Excel formula.
                    xlWS.Cells[i, j + 2] = ds.Tables["Polozky"].Rows[k]["oc_mena"];
                    xlWS.Cells[i, j + 3] = ds.Tables["Polozky"].Rows[k]["oc"];
                    xlWS.Cells[i, j + 4] = Convert.ToDecimal(ds.Tables["Polozky"].Rows[k]["oc"]) * 0.19M;
                    xlWS.Cells[i, j + 5] = Convert.ToDecimal(ds.Tables["Polozky"].Rows[k]["oc"]) * 0.19M + Convert.ToDecimal(ds.Tables["Polozky"].Rows[k]["oc"]);                    
                    i++;
                }
                // Rows 27 and 28, the headings and the first item row, get the same gray, bold,
                // size 9 style. The first item is shown as a highlighted summary row.
                Range oRng23 = xlWS.get_Range(chr_sloupec[j] + (p_i - 1).ToString(), chr_sloupec[j + 5] + (p_i).ToString());
                oRng23.Cells.Font.Size = 9;
                oRng23.Cells.Font.Bold = true;
                oRng23.Cells.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightGray);

                // The remaining item rows, from 29 to the last, use the smaller size 8 font.
                oRng23 = xlWS.get_Range(chr_sloupec[j] + (p_i + 1).ToString(), chr_sloupec[j + 5] + (i - 1).ToString());
                oRng23.Cells.Font.Size = 8;
                // Concatenating chr_sloupec with the int p_i gives the cell address directly, for
                // example "D28".
                oRng23 = xlWS.get_Range(chr_sloupec[j + 2] + p_i, chr_sloupec[j + 5] + (i - 1).ToString());
                // The comma in the format groups the thousands and the point is the decimal
                // separator; Excel shows both with the local separators, so large prices stay readable.
                oRng23.Cells.NumberFormat = "#,##0.00";
                // Thin borders are drawn on every cell of the table, including the heading row,
                // before the medium outlines are drawn on top.
                oRng23 = xlWS.get_Range(chr_sloupec[j] + (p_i - 1).ToString(), chr_sloupec[j + 5] + (i - 1).ToString());
                oRng23.Cells.Borders.LineStyle = XlLineStyle.xlContinuous;

                // The medium outlines cover B:D, D:E, E:F and F:G. Neighbouring blocks share one
                // column, so a medium line ends up on each boundary between the label area and
                // each value column.
                oRng23 = xlWS.get_Range(chr_sloupec[j] + (p_i - 1).ToString(), chr_sloupec[j + 2] + (i - 1).ToString());
                oRng23.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));
                oRng23 = xlWS.get_Range(chr_sloupec[j + 2] + (p_i - 1).ToString(), chr_sloupec[j + 3] + (i - 1).ToString());
                oRng23.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));
                oRng23 = xlWS.get_Range(chr_sloupec[j + 3] + (p_i - 1).ToString(), chr_sloupec[j + 4] + (i - 1).ToString());
                oRng23.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));
                oRng23 = xlWS.get_Range(chr_sloupec[j + 4] + (p_i - 1).ToString(), chr_sloupec[j + 5] + (i - 1).ToString());
                oRng23.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));

                // Column B is fixed at 30 characters wide.
                oRng23 = xlWS.get_Range(chr_sloupec[j] + "1", chr_sloupec[j] + "1");
                oRng23.EntireColumn.ColumnWidth = 30;
                oRng23 = xlWS.get_Range(chr_sloupec[j + 1] + "1", chr_sloupec[j + 1] + "1");
                // Column C takes whatever the longest label needs beyond column B. For example,
                // j_temp = 48 gives (48 - 30) / 1.8 = 10. Labels of up to 30 characters give 0,
                // which hides column C. Convert.ToInt32 rounds to the nearest whole width.
                oRng23.EntireColumn.ColumnWidth = Math.Max(0, Convert.ToInt32((j_temp - 30) / 1.8));

                // Outlining the items without the first row, and then with it, draws a medium line
                // between the summary row and the rest of the items.
                oRng23 = xlWS.get_Range(chr_sloupec[j] + (p_i + 1).ToString(), chr_sloupec[j + 5] + (i - 1).ToString());
                oRng23.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));
                oRng23 = xlWS.get_Range(chr_sloupec[j] + p_i, chr_sloupec[j + 5] + (i - 1).ToString());
                oRng23.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));

                // The footer starts three rows below the last item row, at i + 3. The gaps between
                // its rows, i + 8 to i + 12 and so on, leave room for handwritten notes and
                // signatures.
                xlWS.Cells[(i + 3), j] = "Místo realizace:";

                Range oRng24 = xlWS.get_Range(chr_sloupec[j + 1] + (i + 3).ToString(), chr_sloupec[j + 5] + (i + 3).ToString());
                oRng24.Cells.MergeCells = true;
                oRng24.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                if (ds.Tables["zakazka"].Rows[0]["misto_stavby"] != DBNull.Value)
                {
                    xlWS.Cells[i + 3, j + 1] = ds.Tables["zakazka"].Rows[0]["misto_stavby"].ToString().Trim();
                }
                else
                {
                    xlWS.Cells[i + 3, j + 1] = "";
                }
                xlWS.Cells[i + 4, j] = "Předpokládaná doba realizace:";
                Range oRng25 = xlWS.get_Range(chr_sloupec[j + 1] + (i + 4).ToString(), chr_sloupec[j + 5] + (i + 4).ToString());
                oRng25.Cells.MergeCells = true;
                oRng25.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                // The expected period is written only when both dates exist. If either is missing,
                // the cell is blank rather than showing half a range.
                if (ds.Tables["varianta"].Rows[0]["zahajeni"] != DBNull.Value && ds.Tables["varianta"].Rows[0]["dokonceni"] != DBNull.Value)
                {
                    xlWS.Cells[i + 4, j + 1] = Convert.ToDateTime(ds.Tables["varianta"].Rows[0]["zahajeni"]).ToShortDateString() + " - " + Convert.ToDateTime(ds.Tables["varianta"].Rows[0]["dokonceni"]).ToShortDateString();
                }
                else
                {
                    xlWS.Cells[i + 4, j + 1] = "";
                }
                xlWS.Cells[i + 5, j] = "Termín dodání:";
                Range oRng251 = xlWS.get_Range(chr_sloupec[j + 1] + (i + 5).ToString(), chr_sloupec[j + 5] + (i + 5).ToString());
                oRng251.Cells.MergeCells = true;
                oRng251.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                // The delivery date repeats the end date of the variant.
                if (ds.Tables["varianta"].Rows[0]["dokonceni"] != DBNull.Value)
                {
                    xlWS.Cells[i + 5, j + 1] = Convert.ToDateTime(ds.Tables["varianta"].Rows[0]["dokonceni"]).ToShortDateString().ToString();

                }
                else
                {
                    xlWS.Cells[i + 5, j + 1] = "";
                }
                xlWS.Cells[i + 6, j] = "Záruka:";
                Range oRng26 = xlWS.get_Range(chr_sloupec[j + 1] + (i + 6).ToString(), chr_sloupec[j + 5] + (i + 6).ToString());
                oRng26.Cells.MergeCells = true;
                oRng26.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                // The warranty and payment texts are fixed in the code and are not read from the
                // data.
                xlWS.Cells[i + 6, j + 1] = "60 měsíců. (s vyjímkou komponentů s nižší zárukou od výrobce)";
                xlWS.Cells[i + 7, j] = "Standartní platební podmínky:";
                Range oRng27 = xlWS.get_Range(chr_sloupec[j + 1] + (i + 7).ToString(), chr_sloupec[j + 5] + (i + 7).ToString());
                oRng27.Cells.MergeCells = true;
                oRng27.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;

                xlWS.Cells[i + 7, j + 1] = "dle dohody";

                xlWS.Cells[i + 8, j] = "Poznámka:";
                Range oRng28 = xlWS.get_Range(chr_sloupec[j + 1] + (i + 8).ToString(), chr_sloupec[j + 5] + (i + 8).ToString());
                oRng28.Cells.MergeCells = true;
                oRng28.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[i + 8, j + 1] = "";
                xlWS.Cells[i + 12, j] = "Vypracoval:";
                Range oRng30 = xlWS.get_Range(chr_sloupec[j + 1] + (i + 12).ToString(), chr_sloupec[j + 5] + (i + 12).ToString());
                oRng30.Cells.MergeCells = true;
                oRng30.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                // Empty when UpravDataset did not reach the step that fills worker.
                xlWS.Cells[i + 12, j + 1] = worker;
                xlWS.Cells[i + 14, j] = "Dne:";
                Range oRng32 = xlWS.get_Range(chr_sloupec[j + 1] + (i + 14).ToString(), chr_sloupec[j + 5] + (i + 14).ToString());
                oRng32.Cells.MergeCells = true;
                oRng32.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[i + 14, j + 1] = Convert.ToDateTime(DateTime.Now).ToShortDateString();
                xlWS.Cells[i + 17, j] = "Odsouhlasil:";
                Range oRng34 = xlWS.get_Range(chr_sloupec[j + 1] + (i + 17).ToString(), chr_sloupec[j + 5] + (i + 17).ToString());
                oRng34.Cells.MergeCells = true;
                oRng34.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[i + 17, j + 1] = "";
                xlWS.Cells[i + 19, j] = "Dne:";
                Range oRng36 = xlWS.get_Range(chr_sloupec[j + 1] + (i + 19).ToString(), chr_sloupec[j + 5] + (i + 19).ToString());
                oRng36.Cells.MergeCells = true;
                oRng36.Cells.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                xlWS.Cells[i + 19, j + 1] = "";

                // Makes the labels in column B bold, both for the footer rows from i + 3 to i + 19
                // and for the header rows 11 to 23.
                oRng3 = xlWS.get_Range(chr_sloupec[j] + (i + 3).ToString(), chr_sloupec[j] + (i + 19).ToString());
                oRng3.Font.Bold = true;
                oRng3 = xlWS.get_Range(chr_sloupec[j] + (p_i - 17).ToString(), chr_sloupec[j] + (p_i - 5).ToString());
                oRng3.Font.Bold = true;

                // Columns D to G get a width of 14 to hold formatted amounts.
                oRng3 = xlWS.get_Range(chr_sloupec[j + 2] + "1", chr_sloupec[j + 5] + "1");
                oRng3.EntireColumn.ColumnWidth = 14;

                // j - 1 = 1, so column A is narrowed to a thin left margin.
                oRng3 = xlWS.get_Range(chr_sloupec[j - 1] + "1", chr_sloupec[j - 1] + "1");
                oRng3.EntireColumn.ColumnWidth = 0.5;

                // Zoom must be false for FitToPagesTall and FitToPagesWide to apply, so the whole
                // offer is scaled onto one portrait page.
                xlWS.PageSetup.Orientation = XlPageOrientation.xlPortrait;
                xlWS.PageSetup.Zoom = false;
                xlWS.PageSetup.FitToPagesTall = 1;
                xlWS.PageSetup.FitToPagesWide = 1;
                xlWS.PageSetup.CenterHorizontally = true;
                xlWS.PageSetup.CenterVertically = false;

                //--Okraje pro cele a jednotlive pole--

                xlWS.PageSetup.LeftMargin = 25;
                // Margin values are given in points.
                xlWS.PageSetup.RightMargin = 25;
                xlWS.PageSetup.TopMargin = 45;
                xlWS.PageSetup.BottomMargin = 45;
                

                xlWS.PageSetup.LeftHeader = "Aspe";
                // &P and &N are Excel header and footer codes that print as the current page
                // number and the total page count.
                xlWS.PageSetup.RightFooter = "Strana &P / &N";

                // Drawing is turned back on before the window is shown, so the user sees the
                // finished sheet. From here on, the Excel instance stays open under the user's
                // control.
                xla.ScreenUpdating = true;
                xla.Visible = true;
            }
            #endregion
            #region catch
            catch (Exception ex)
            {
                // Shows the whole exception text, including its stack trace. This covers COM
                // failures, missing tables and bad casts raised anywhere in the build.
                MessageBox.Show(ex.ToString(), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
        }
        #endregion

    }
}
