/*
 * Prints one report object through ISestavy.Tisk, often several times in one call, and changes the
 * shared one-row parameter table NastSestavy before each pass. The concrete report type decides
 * which flag cells in row 0 are read, which passes run and which type codes are written back. Most
 * passes follow the same order: write a type code, call ClearReport, set
 * ReportBase.hromTiskKonecJmenaSouboru as a file-name suffix, call Tisk, then check
 * ReportBase.hromTiskJmenoSouboru and hromTiskPrinterName to see whether any output was produced.
 * A local flag gathers these outcomes and decides whether one success message is shown at the end.
 * The static hotovo flag is cleared on entry and raised when an exception leaves the method.
 */
using AspeClient.Tools;
using AspeServer.Interface;
using AspeClient.modulCiselniky;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Security.Principal;
using System.Windows.Forms;

namespace AspeClient
{
    public sealed partial class MenuTisk
    {

        /// <summary>
        /// Tisk požadované sestavy
        /// </summary>
        /// <param name="_context">aktuální kontext</param>
        /// <param name="status">Informace o probíhajícím tisku</param>
        /// <param name="NastTisku">Nastavení tisku ze systémového formuláře</param>
        /// <param name="NastSestavy">Vstupní parametry pro sestavu</param>
        /// <param name="al">Seznam etap pro hromadný tisk</param>
        /// <param name="sestava">Sestava, která se má vytisknout</param>
        private static void ProvedTisk(object _context, object status, global::AspeClient.SdileneCtrls.PrintForm.PARAMETRY NastTisku, DataTable NastSestavy, ArrayList al, object sestava)
        {
            // The cast uses as, so an object that does not implement ISestavy gives null. In that
            // case every is-test below is false, nothing is printed, and only the start value of
            // uspesne decides whether the success message appears.
            ISestavy sestavaObj = sestava as ISestavy;
            // hotovo is used from a static method without an instance, so it is a static member
            // shared by all calls. It is cleared here before any work, and in this method it is
            // set to true only in the catch block at the end.
            hotovo = false;
            // Stores the caller's context in the logical call context under the key ASPE. Code
            // that runs later on this call path, including the Tisk calls below, can read it back
            // with CallContext.GetData("ASPE") instead of receiving it as a parameter.
            CallContext.SetData("ASPE", _context);
            try
            {
                // Width of NastSestavy as received. The stage loop trims the table back to this
                // many columns before every stage, so each stage starts with the original column
                // set.
                int pocetPuvodnichSloupcuVNastSestavy = 0;
                try
                {
                    // If NastSestavy is null this throws, the empty catch swallows it and the
                    // width stays 0. The first later access to the table then throws again, and
                    // that exception reaches the outer catch.
                    pocetPuvodnichSloupcuVNastSestavy = NastSestavy.Columns.Count;
                }
                catch { }
                // Starts as true only when the output target is DOC, HTML, PDF, RTF, XLS or
                // TISKARNA; every other target starts as false. Passes below that set uspesne back
                // to true replace this start value, and each after-print check can only lower it.
                // Example: a PDF target with an empty stage list keeps true, so the export message
                // is shown although no Tisk call ran.
                bool uspesne = NastTisku.smerTisku == global::AspeClient.SdileneCtrls.PrintForm.SmerTisku.DOC || NastTisku.smerTisku == global::AspeClient.SdileneCtrls.PrintForm.SmerTisku.HTML || NastTisku.smerTisku == global::AspeClient.SdileneCtrls.PrintForm.SmerTisku.PDF || NastTisku.smerTisku == global::AspeClient.SdileneCtrls.PrintForm.SmerTisku.RTF || NastTisku.smerTisku == global::AspeClient.SdileneCtrls.PrintForm.SmerTisku.XLS || NastTisku.smerTisku == global::AspeClient.SdileneCtrls.PrintForm.SmerTisku.TISKARNA;

                // Stage-based reports print the same report object once for each entry of al, with
                // PrvekVlastnost pointing at that stage. The parameter table is reused across
                // stages, so it is reset at the top of every iteration before the stage-specific
                // values are written.
                if ((sestavaObj is SummaryBudgetReport) || (sestavaObj is WasteRecapReport) || (sestavaObj is FurtherBudgetReport) || (sestavaObj is SeldaroBudgetReport) || (sestavaObj is SeldaroBuildingPartsSummaryReport))
                {
                    // Each element of al must be an IEtapa that also implements IRstrom. Any other
                    // element type throws InvalidCastException from the foreach or from the cast
                    // below, and a null al throws NullReferenceException; both end in the outer
                    // catch. An empty list prints nothing at all.
                    foreach (IEtapa rst in al)
                    {
                        // Stage type read from the stage's own properties. Only a boxed byte is
                        // passed on; any other value, including null, becomes 0 in the branches
                        // below.
                        object ot = ((IRstrom)rst).VratVlastnost("typ_objektu");

                        // Detaches the table from its current DataSet, because a DataTable can
                        // belong to only one DataSet at a time. Once detached, the table can be
                        // added to another DataSet without an exception. A table that has no
                        // DataSet is left as it is.
                        if (NastSestavy.DataSet != null)
                            NastSestavy.DataSet.Tables.Remove(NastSestavy.TableName);
                        while (NastSestavy.Columns.Count > pocetPuvodnichSloupcuVNastSestavy)
                        {
                            // Columns are removed from the end, so the original columns keep their
                            // positions and indexes. Example: 6 columns on entry and 8 after the
                            // previous stage's print means indexes 7 and then 6 are removed,
                            // leaving 6 columns for this stage.
                            NastSestavy.Columns.RemoveAt(NastSestavy.Columns.Count - 1);
                        }

                        // The report-type tests are separate ifs and not else-ifs, so an object
                        // that matches more than one gets each matching assignment in the order
                        // written. Every branch writes into row 0, so NastSestavy needs at least
                        // one row and the named column, otherwise the DataRow indexer throws.
                        if (sestavaObj is SummaryBudgetReport)
                        {
                            (sestavaObj as SummaryBudgetReport).PrvekVlastnost = rst;
                            // Convert.ToByte on a value that is already a byte returns it
                            // unchanged; the conditional only turns non-byte values into 0.
                            // Example: a stage type stored as the int 3 is not a byte, so 0 is
                            // written. ClearReport then runs so the next Tisk starts from a
                            // cleared report.
                            NastSestavy.Rows[0]["Typ_sestavy"] = (ot is byte) ? Convert.ToByte(ot) : (byte)0;
                            (sestavaObj as SummaryBudgetReport).ClearReport();
                        }
                        // Unlike the SummaryBudgetReport branch, this one does not call
                        // ClearReport. Between stages only PrvekVlastnost and Typ_sestavy change
                        // before the next Tisk.
                        if (sestavaObj is WasteRecapReport)
                        {
                            (sestavaObj as WasteRecapReport).PrvekVlastnost = rst;
                            NastSestavy.Rows[0]["Typ_sestavy"] = (ot is byte) ? Convert.ToByte(ot) : (byte)0;
                        }
                        // Same assignments as the branch above, also without a ClearReport call
                        // before printing.
                        if (sestavaObj is FurtherBudgetReport)
                        {
                            (sestavaObj as FurtherBudgetReport).PrvekVlastnost = rst;
                            NastSestavy.Rows[0]["Typ_sestavy"] = (ot is byte) ? Convert.ToByte(ot) : (byte)0;
                        }
                        if (sestavaObj is SeldaroBudgetReport)
                        {
                            (sestavaObj as SeldaroBudgetReport).PrvekVlastnost = rst;
                            // The two Seldaro reports write the stage type into the typ_objektu
                            // column, not into Typ_sestavy, so NastSestavy must have that column
                            // for them.
                            NastSestavy.Rows[0]["typ_objektu"] = (ot is byte) ? Convert.ToByte(ot) : (byte)0;
                        }
                        if (sestavaObj is SeldaroBuildingPartsSummaryReport)
                        {
                            (sestavaObj as SeldaroBuildingPartsSummaryReport).PrvekVlastnost = rst;
                            NastSestavy.Rows[0]["typ_objektu"] = (ot is byte) ? Convert.ToByte(ot) : (byte)0;
                        }

                        // The stage's znacka becomes the file-name suffix for this stage's output,
                        // with surrounding whitespace trimmed. A non-string value, including null,
                        // gives an empty suffix. Example: a znacka of "  A1 " gives the suffix
                        // "A1".
                        object znacka = ((IRstrom)rst).VratVlastnost("znacka");
                        ReportBase.hromTiskKonecJmenaSouboru = (znacka is string) ? znacka.ToString().Trim() : string.Empty;
                        // Every stage receives the same NastSestavy instance. Any change Tisk
                        // makes to the table stays visible to the next iteration, except for added
                        // columns, which the reset at the top of the loop removes.
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                        {
                            // The first stage that leaves both ReportBase.hromTiskJmenoSouboru and
                            // hromTiskPrinterName empty ends the loop. Later stages are not
                            // printed, and uspesne stays false, so no success message appears. The
                            // check runs only while uspesne is true, so with a false start value
                            // every stage is printed.
                            uspesne = false;
                            break;
                        }
                    }
                }
                // Check report: five boolean flags in row 0 each trigger a separate pass, with its
                // own code from 1 to 5 in the TypSestavy column. The flags are unboxed with a
                // (bool) cast, so each column must exist and hold a bool. DBNull or a missing
                // column throws and ends in the outer catch.
                if (sestavaObj is KontrolaPrProtiDzReport)
                {
                    // Each pass in this block sets uspesne to true before printing, so a failed
                    // earlier pass does not keep the flag false when a later pass produces output.
                    // The final value follows the last enabled pass. Example: ChybejiciPol
                    // produces nothing, KontrolaMJ writes a file, and the final uspesne is true.
                    if ((bool)NastSestavy.Rows[0]["ChybejiciPol"])
                    {
                        uspesne = true;
                        // This report reads its pass code from a column named TypSestavy, without
                        // the underscore that the other reports in this method use for
                        // Typ_sestavy.
                        NastSestavy.Rows[0]["TypSestavy"] = 1;
                        (sestavaObj as KontrolaPrProtiDzReport).ClearReport();
                        // No file-name suffix is set for these passes, so
                        // ReportBase.hromTiskKonecJmenaSouboru keeps whatever value it had before
                        // this block began.
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // The second pass, code 2, runs independently of the first. With all five
                    // flags true, the report is cleared and printed five times, with codes 1, 2,
                    // 3, 4 and 5 in that order.
                    if ((bool)NastSestavy.Rows[0]["KontrolaMJ"])
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["TypSestavy"] = 2;
                        (sestavaObj as KontrolaPrProtiDzReport).ClearReport();
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // The third pass writes code 3. Like the others it needs its own bool cell and
                    // reuses the same report object after ClearReport.
                    if ((bool)NastSestavy.Rows[0]["KontrolaNazvu"])
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["TypSestavy"] = 3;
                        (sestavaObj as KontrolaPrProtiDzReport).ClearReport();
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // The fourth pass writes code 4. It resets uspesne to true first, so an
                    // earlier failure in this block is overridden if this pass produces output.
                    if ((bool)NastSestavy.Rows[0]["KontrolaHmotnosti"])
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["TypSestavy"] = 4;
                        (sestavaObj as KontrolaPrProtiDzReport).ClearReport();
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // The last pass writes code 5. Its outcome decides the final uspesne, unless
                    // an earlier enabled pass failed and this flag is off.
                    if ((bool)NastSestavy.Rows[0]["KontrolaCeny"])
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["TypSestavy"] = 5;
                        (sestavaObj as KontrolaPrProtiDzReport).ClearReport();
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                }
                // Change sheet: attachments 5, 4, 3 and 2 are printed in descending order, each
                // only when its PrilohaN cell equals 1. The cells are unboxed with (int) and there
                // is no Columns.Contains check, so each column must exist and hold an Int32; a
                // bool, long or DBNull value throws InvalidCastException.
                if (sestavaObj is ChangeSheetReport)
                {
                    // Worked order: with Priloha5 = 1 and Priloha3 = 1, the report is first
                    // printed with Typ_sestavy 5 and suffix "5", then with 3 and "3". The passes
                    // for attachments 4 and 2 are skipped.
                    if ((int)NastSestavy.Rows[0]["Priloha5"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 5;
                        (sestavaObj as ChangeSheetReport).ClearReport();
                        // The suffix is the attachment number as text. It is set after ClearReport
                        // and before Tisk, so this pass's output name ends with it. It stays set
                        // after the block ends.
                        ReportBase.hromTiskKonecJmenaSouboru = "5";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // Attachment 4 pass: code 4 and suffix "4". It resets uspesne to true first,
                    // so its own result replaces that of the attachment 5 pass.
                    if ((int)NastSestavy.Rows[0]["Priloha4"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 4;
                        (sestavaObj as ChangeSheetReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "4";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // Attachment 3 pass: code 3 and suffix "3". This is the last pass in this
                    // block that resets uspesne to true.
                    if ((int)NastSestavy.Rows[0]["Priloha3"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 3;
                        (sestavaObj as ChangeSheetReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "3";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    if ((int)NastSestavy.Rows[0]["Priloha2"] == 1)
                    {
                        // The attachment 2 pass does not reset uspesne to true. Its check can only
                        // lower the flag, so when it is the only pass chosen, the result starts
                        // from the value set by the output target.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 2;
                        (sestavaObj as ChangeSheetReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "2";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                }
                // Same attachment order as the change sheet, 5 down to 2, but the cells are read
                // with Convert.ToBoolean. An int cell counts as true when nonzero, and a bool cell
                // is used as it is. A DBNull cell still throws InvalidCastException, and a missing
                // column throws.
                if (sestavaObj is QuantityChangeReport)
                {
                    // Example: Priloha5 stored as the int 2 converts to true and triggers this
                    // pass, whereas the change sheet's (int) == 1 test would skip it.
                    if (Convert.ToBoolean(NastSestavy.Rows[0]["Priloha5"]) == true)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 5;
                        (sestavaObj as QuantityChangeReport).ClearReport();
                        // Suffix "5" gives this attachment's output its own name, so the four
                        // passes of this block do not share a file-name ending.
                        ReportBase.hromTiskKonecJmenaSouboru = "5";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // Attachment 4 pass, code 4. It runs whether or not attachment 5 ran, because
                    // each flag is tested on its own.
                    if (Convert.ToBoolean(NastSestavy.Rows[0]["Priloha4"]) == true)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 4;
                        (sestavaObj as QuantityChangeReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "4";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // Attachment 3 pass, code 3. It resets uspesne to true before printing, like
                    // passes 5 and 4.
                    if (Convert.ToBoolean(NastSestavy.Rows[0]["Priloha3"]) == true)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 3;
                        (sestavaObj as QuantityChangeReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "3";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // Attachment 2 pass: like the change sheet, it leaves uspesne as the earlier
                    // passes set it and can only lower it.
                    if (Convert.ToBoolean(NastSestavy.Rows[0]["Priloha2"]) == true)
                    {
                        NastSestavy.Rows[0]["Typ_sestavy"] = 2;
                        (sestavaObj as QuantityChangeReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "2";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                }
                // Change overview: like the change sheet but starting at attachment 6, so passes
                // run in the order 6, 5, 4, 3, 2 with matching Typ_sestavy codes and suffixes. The
                // cells are unboxed with (int) and compared with 1, without a column check, so
                // Priloha2 to Priloha6 must all exist.
                if (sestavaObj is ChangeOverviewReport)
                {
                    // Example: with Priloha6 = 1 and Priloha2 = 1, the outputs are produced in the
                    // order suffix "6", then suffix "2".
                    if ((int)NastSestavy.Rows[0]["Priloha6"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 6;
                        (sestavaObj as ChangeOverviewReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "6";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // Attachment 5 pass, code 5. It resets uspesne to true, so a failed attachment
                    // 6 pass does not block the success message if this one produces output.
                    if ((int)NastSestavy.Rows[0]["Priloha5"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 5;
                        (sestavaObj as ChangeOverviewReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "5";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    if ((int)NastSestavy.Rows[0]["Priloha4"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 4;
                        (sestavaObj as ChangeOverviewReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "4";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // Attachment 3 pass, code 3. After it, only the attachment 2 pass remains, and
                    // that pass can only lower uspesne.
                    if ((int)NastSestavy.Rows[0]["Priloha3"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 3;
                        (sestavaObj as ChangeOverviewReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "3";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // Attachment 2 pass, code 2, without resetting uspesne to true.
                    if ((int)NastSestavy.Rows[0]["Priloha2"] == 1)
                    {
                        NastSestavy.Rows[0]["Typ_sestavy"] = 2;
                        (sestavaObj as ChangeOverviewReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "2";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                }
                // Change records: the same sequence of passes as the change overview, 6 down to 2,
                // with ChangeRecordsReport. The separate ChangeRecordReport block further down
                // uses a different set of attachments.
                if (sestavaObj is ChangeRecordsReport)
                {
                    if ((int)NastSestavy.Rows[0]["Priloha6"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 6;
                        (sestavaObj as ChangeRecordsReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "6";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // Attachment 5 pass, code 5. Every one of these cells must hold an Int32 for
                    // the unboxing to succeed.
                    if ((int)NastSestavy.Rows[0]["Priloha5"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 5;
                        (sestavaObj as ChangeRecordsReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "5";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    if ((int)NastSestavy.Rows[0]["Priloha4"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 4;
                        (sestavaObj as ChangeRecordsReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "4";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    if ((int)NastSestavy.Rows[0]["Priloha3"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 3;
                        (sestavaObj as ChangeRecordsReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "3";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    // Attachment 2 pass, code 2. Like in the other blocks, it does not reset
                    // uspesne first.
                    if ((int)NastSestavy.Rows[0]["Priloha2"] == 1)
                    {
                        NastSestavy.Rows[0]["Typ_sestavy"] = 2;
                        (sestavaObj as ChangeRecordsReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "2";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                }

                // The monthly drawdown report can print twice: once for the Dortevio flag and once
                // for DortevioRek. Columns.Contains guards the first read of each flag, so a table
                // without these columns skips the print.
                if (sestavaObj is MonthlyDrawdownReport)
                {
                    if (NastSestavy.Columns.Contains("Dortevio") && Convert.ToBoolean(NastSestavy.Rows[0]["Dortevio"]))
                    {
                        // TISK DORTEVIO
                        uspesne = true;
                        (sestavaObj as MonthlyDrawdownReport).ClearReport();
                        // This pass sets neither Typ_sestavy nor a file-name suffix. The
                        // DortevioRek pass below receives the same table, except that the
                        // DortevioRek cell may be changed to true in between.
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;

                        // Dortevio2 turns on the summary print by setting the DortevioRek flag in
                        // place. This must happen before the next check reads it. Dortevio2 is
                        // read without a column check, so once Dortevio is true the column has to
                        // exist.
                        if (Convert.ToBoolean(NastSestavy.Rows[0]["Dortevio2"]))
                            NastSestavy.Rows[0]["DortevioRek"] = true;
                    }

                    // Runs when DortevioRek was set by the user or by the step above. It sits in a
                    // different column from Dortevio, so both prints can happen in one call.
                    if (NastSestavy.Columns.Contains("DortevioRek") && Convert.ToBoolean(NastSestavy.Rows[0]["DortevioRek"]))
                    {
                        // TISK DORTEVIO
                        uspesne = true;
                        (sestavaObj as MonthlyDrawdownReport).ClearReport();
                        // On this second pass Dortevio may still be true in the table, because
                        // nothing here resets it; only the DortevioRek cell has to be true for
                        // this pass to run.
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    (sestavaObj as MonthlyDrawdownReport).ClearReport();
                }

                // Same two-step Dortevio flow as the monthly drawdown report, applied to
                // AssociationUsageMonthlyReport.
                if (sestavaObj is AssociationUsageMonthlyReport)
                {
                    // Dortevio is read only after Columns.Contains confirms the column, because &&
                    // stops at the first false operand. Convert.ToBoolean accepts a bool or a
                    // numeric cell.
                    if (NastSestavy.Columns.Contains("Dortevio") && Convert.ToBoolean(NastSestavy.Rows[0]["Dortevio"]))
                    {
                        // TISK DORTEVIO
                        uspesne = true;
                        (sestavaObj as AssociationUsageMonthlyReport).ClearReport();
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;

                        // Setting DortevioRek requires that column to exist. Assigning to a
                        // missing column through the DataRow indexer throws ArgumentException,
                        // even though the later test guards its read with Columns.Contains.
                        if (Convert.ToBoolean(NastSestavy.Rows[0]["Dortevio2"]))
                            NastSestavy.Rows[0]["DortevioRek"] = true;
                    }

                    if (NastSestavy.Columns.Contains("DortevioRek") && Convert.ToBoolean(NastSestavy.Rows[0]["DortevioRek"]))
                    {
                        // TISK DORTEVIO
                        uspesne = true;
                        (sestavaObj as AssociationUsageMonthlyReport).ClearReport();
                        // As in the monthly drawdown block, this second print can follow the first
                        // in the same call, with Dortevio still true in the table.
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    (sestavaObj as AssociationUsageMonthlyReport).ClearReport();
                }

                // Second change-sheet variant: every flag read is guarded by Columns.Contains, so
                // a table without an attachment column skips that pass instead of throwing. Passes
                // run in ascending order, 3, 5, 6, 7, 8, 11, each with the attachment number as
                // Typ_sestavy and as the suffix.
                if (sestavaObj is ChangeSheetReport2)
                {
                    //příloha č.3
                    if (NastSestavy.Columns.Contains("Priloha3") && (int)NastSestavy.Rows[0]["Priloha3"] == 1)
                    {
                        // Passes 3, 5 and 6 reset uspesne to true before printing. Passes 7, 8 and
                        // 11 do not, so their checks can only turn an existing true into false.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 3;
                        (sestavaObj as ChangeSheetReport2).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "3";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.5
                    if (NastSestavy.Columns.Contains("Priloha5") && (int)NastSestavy.Rows[0]["Priloha5"] == 1)
                    {
                        // Attachment 5 pass, code 5. The column check comes first, and the (int)
                        // unboxing runs only when the column exists.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 5;
                        (sestavaObj as ChangeSheetReport2).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "5";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.6
                    if (NastSestavy.Columns.Contains("Priloha6") && (int)NastSestavy.Rows[0]["Priloha6"] == 1)
                    {
                        // Attachment 6 pass, code 6. This is the last pass in this block that
                        // resets uspesne to true.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 6;
                        (sestavaObj as ChangeSheetReport2).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "6";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.7
                    if (NastSestavy.Columns.Contains("Priloha7") && (int)NastSestavy.Rows[0]["Priloha7"] == 1)
                    {
                        // Example: with only Priloha7 = 1 and a PDF target, uspesne keeps its
                        // start value true and becomes false only if this pass produces neither a
                        // file nor a printer name.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 7;
                        (sestavaObj as ChangeSheetReport2).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "7";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                    //příloha č.8
                    if (NastSestavy.Columns.Contains("Priloha8") && (int)NastSestavy.Rows[0]["Priloha8"] == 1)
                    {
                        // Attachment 8 pass, code 8 and suffix "8". Like attachment 7, it keeps
                        // the earlier state of uspesne.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 8;
                        (sestavaObj as ChangeSheetReport2).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "8";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                    //příloha č.9
                    if (NastSestavy.Columns.Contains("Priloha9") && (int)NastSestavy.Rows[0]["Priloha9"] == 1)
                        uspesne = false;
                    //příloha č.11
                    if (NastSestavy.Columns.Contains("Priloha11") && (int)NastSestavy.Rows[0]["Priloha11"] == 1)
                    {
                        // Attachment 11 is printed with code 11 and suffix "11" after every
                        // lower-numbered pass of this block has run.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 11;
                        (sestavaObj as ChangeSheetReport2).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "11";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    (sestavaObj as ChangeSheetReport2).ClearReport();
                }

                // Change record report: passes 3, 5, 6, 7 and 8 follow the same pattern as the
                // variant above. Attachment 9 expands into one or three prints depending on
                // DleSOD, and attachments 10 and 11 print with their own numbers.
                if (sestavaObj is ChangeRecordReport)
                {
                    //příloha č.3
                    if (NastSestavy.Columns.Contains("Priloha3") && (int)NastSestavy.Rows[0]["Priloha3"] == 1)
                    {
                        // Attachment 3 pass, code 3. All flag reads in this block are guarded by
                        // Columns.Contains.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 3;
                        (sestavaObj as ChangeRecordReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "3";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.5
                    if (NastSestavy.Columns.Contains("Priloha5") && (int)NastSestavy.Rows[0]["Priloha5"] == 1)
                    {
                        // Attachment 5 pass, code 5. It resets uspesne to true before printing.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 5;
                        (sestavaObj as ChangeRecordReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "5";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.6
                    if (NastSestavy.Columns.Contains("Priloha6") && (int)NastSestavy.Rows[0]["Priloha6"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 6;
                        (sestavaObj as ChangeRecordReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "6";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.7
                    if (NastSestavy.Columns.Contains("Priloha7") && (int)NastSestavy.Rows[0]["Priloha7"] == 1)
                    {
                        // Attachment 7 pass, code 7. It does not reset uspesne.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 7;
                        (sestavaObj as ChangeRecordReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "7";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                    //příloha č.8
                    if (NastSestavy.Columns.Contains("Priloha8") && (int)NastSestavy.Rows[0]["Priloha8"] == 1)
                    {
                        // Attachment 8 pass, code 8 and suffix "8".
                        NastSestavy.Rows[0]["Typ_sestavy"] = 8;
                        (sestavaObj as ChangeRecordReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "8";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;

                    }

                    //příloha č.9
                    if (NastSestavy.Columns.Contains("Priloha9") && (int)NastSestavy.Rows[0]["Priloha9"] == 1)
                    {
                        // DleSOD is read without a column check, so whenever Priloha9 is set, the
                        // table must also contain DleSOD, and Convert.ToBoolean throws on DBNull.
                        // True prints a single pass with code 18; false prints three passes with
                        // codes 15, 16 and 17.
                        if (Convert.ToBoolean(NastSestavy.Rows[0]["DleSOD"]))
                        {
                            // Example: DleSOD true gives Typ_sestavy 18 and the file suffix "18",
                            // for one output.
                            NastSestavy.Rows[0]["Typ_sestavy"] = 18;
                            (sestavaObj as ChangeRecordReport).ClearReport();
                            ReportBase.hromTiskKonecJmenaSouboru = "18";
                            sestavaObj.Tisk(NastTisku, NastSestavy);

                            //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                            if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                uspesne = false;
                        }
                        else
                        {
                            // Example: DleSOD false gives three outputs in a row, with suffixes
                            // "15", "16" and "17". Each is cleared and printed separately, and
                            // each check can set uspesne to false, which none of the three passes
                            // undoes.
                            NastSestavy.Rows[0]["Typ_sestavy"] = 15;
                            (sestavaObj as ChangeRecordReport).ClearReport();
                            ReportBase.hromTiskKonecJmenaSouboru = "15";
                            sestavaObj.Tisk(NastTisku, NastSestavy);

                            //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                            if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                uspesne = false;

                            // Second of the three passes, code 16. It reuses the same report
                            // object after ClearReport.
                            NastSestavy.Rows[0]["Typ_sestavy"] = 16;
                            (sestavaObj as ChangeRecordReport).ClearReport();
                            ReportBase.hromTiskKonecJmenaSouboru = "16";
                            sestavaObj.Tisk(NastTisku, NastSestavy);

                            //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                            if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                uspesne = false;

                            // Third pass, code 17. After it, Typ_sestavy stays 17 in the table
                            // until a later pass overwrites it.
                            NastSestavy.Rows[0]["Typ_sestavy"] = 17;
                            (sestavaObj as ChangeRecordReport).ClearReport();
                            ReportBase.hromTiskKonecJmenaSouboru = "17";
                            sestavaObj.Tisk(NastTisku, NastSestavy);

                            //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                            if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                uspesne = false;
                        }
                    }
                    //příloha č.10
                    if (NastSestavy.Columns.Contains("Priloha10") && (int)NastSestavy.Rows[0]["Priloha10"] == 1)
                    {
                        // Attachment 10 in this report prints directly. Unlike the summary-type
                        // reports below, it does not first look up uncategorized items.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 10;
                        (sestavaObj as ChangeRecordReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "10";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                    //příloha č.11
                    if (NastSestavy.Columns.Contains("Priloha11") && (int)NastSestavy.Rows[0]["Priloha11"] == 1)
                    {
                        // Attachment 11 pass, code 11. It is the last print of this block, before
                        // the final ClearReport.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 11;
                        (sestavaObj as ChangeRecordReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "11";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    (sestavaObj as ChangeRecordReport).ClearReport();
                }

                // Change summary: passes 3, 5, 6, 7, 8 and 11c2 print directly. Attachments 9, 10
                // and 11 first ask the object in PrvekVar for uncategorized items and do not print
                // when any are found.
                if (sestavaObj is ChangeSummaryReport)
                {
                    //příloha č.3
                    if (NastSestavy.Columns.Contains("Priloha3") && (int)NastSestavy.Rows[0]["Priloha3"] == 1)
                    {
                        // Attachment 3 pass, code 3. It resets uspesne to true.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 3;
                        (sestavaObj as ChangeSummaryReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "3";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.5
                    if (NastSestavy.Columns.Contains("Priloha5") && (int)NastSestavy.Rows[0]["Priloha5"] == 1)
                    {
                        // Attachment 5 pass, code 5. It resets uspesne to true.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 5;
                        (sestavaObj as ChangeSummaryReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "5";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.6
                    if (NastSestavy.Columns.Contains("Priloha6") && (int)NastSestavy.Rows[0]["Priloha6"] == 1)
                    {
                        // Attachment 6 pass, code 6. This is the last pass in this block that
                        // resets uspesne to true, so a later failure or refusal leaves the call
                        // without a success message.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 6;
                        (sestavaObj as ChangeSummaryReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "6";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.7
                    if (NastSestavy.Columns.Contains("Priloha7") && (int)NastSestavy.Rows[0]["Priloha7"] == 1)
                    {
                        // Attachment 7 pass, code 7. It only keeps or lowers uspesne.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 7;
                        (sestavaObj as ChangeSummaryReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "7";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                    //příloha č.8
                    if (NastSestavy.Columns.Contains("Priloha8") && (int)NastSestavy.Rows[0]["Priloha8"] == 1)
                    {
                        // Attachment 8 pass, code 8. It only keeps or lowers uspesne.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 8;
                        (sestavaObj as ChangeSummaryReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "8";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                    //příloha č.11c2
                    if (NastSestavy.Columns.Contains("Priloha11c2") && (int)NastSestavy.Rows[0]["Priloha11c2"] == 1)
                    {
                        // Attachment 11c2 uses the type code and suffix 111, different from plain
                        // attachment 11's code 11, so the two outputs get different names.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 111;
                        (sestavaObj as ChangeSummaryReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "111";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                    //příloha č.9
                    if (NastSestavy.Columns.Contains("Priloha9") && (int)NastSestavy.Rows[0]["Priloha9"] == 1)
                    {
                        // Starts as an empty DataSet with no tables. When DleSOD is true no lookup
                        // is made, the Tables.Count == 2 test below fails, and the pass goes
                        // straight to printing code 18.
                        DataSet ds1 = new DataSet();
                        // Without DleSOD, uncategorized items are requested for a one-element
                        // array holding the akt_dod value, with no IPrvek. The akt_dod cell must
                        // hold an Int32 and PrvekVar must hold an IVarianta, otherwise the cast
                        // throws.
                        if (!Convert.ToBoolean(NastSestavy.Rows[0]["DleSOD"]))
                        {
                            ds1 = ((IVarianta)NastSestavy.Rows[0]["PrvekVar"]).VratNeKategorizovanePolozky(new[] { (int)NastSestavy.Rows[0]["akt_dod"] }, (IPrvek)null);
                        }
                        // Printing is refused only when the lookup returns exactly two tables and
                        // the first one has at least one row. Example: two tables with 4 rows in
                        // the first blocks the print; a null result, one table, or two tables with
                        // an empty first table all let it go ahead.
                        if (ds1 != null && ds1.Tables.Count == 2 && ds1.Tables[0].Rows.Count > 0)
                        {
                            // Blocking sets uspesne to false. None of the later passes in this
                            // block set it back to true, so the call ends without a success
                            // message.
                            uspesne = false;
                            // Shows a modal error box with no owner window, saying that every item
                            // must be grouped. The lookup result then goes to
                            // SepisNeKategorizovanePolozky with attachment number 9.
                            MessageBox.Show("Schválená ZBV musí mít všechny položky zaskupinované.", "Tiskovu sestavu Příloha č.9 nelze vytisknout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            SepisNeKategorizovanePolozky(ds1, 9);
                        }
                        else
                        {
                            // DleSOD is read again from the same cell as above, so true here means
                            // the lookup was skipped.
                            if (Convert.ToBoolean(NastSestavy.Rows[0]["DleSOD"]))
                            {
                                NastSestavy.Rows[0]["Typ_sestavy"] = 18;
                                (sestavaObj as ChangeSummaryReport).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "18";
                                // Code 18 pass with suffix "18", the single output for the DleSOD
                                // case.
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;
                            }
                            else
                            {
                                // Without DleSOD, and with no uncategorized items found, three
                                // passes follow with codes 15, 16 and 17, each with its own
                                // suffix.
                                NastSestavy.Rows[0]["Typ_sestavy"] = 15;
                                (sestavaObj as ChangeSummaryReport).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "15";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;

                                NastSestavy.Rows[0]["Typ_sestavy"] = 16;
                                (sestavaObj as ChangeSummaryReport).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "16";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;

                                NastSestavy.Rows[0]["Typ_sestavy"] = 17;
                                (sestavaObj as ChangeSummaryReport).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "17";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;
                            }
                        }
                    }
                    //příloha č.10
                    if (NastSestavy.Columns.Contains("Priloha10") && (int)NastSestavy.Rows[0]["Priloha10"] == 1)
                    {
                        // Attachment 10 checks uncategorized items for the array held in
                        // chci_dodatky, together with the element in PrvekAkt. That cell must hold
                        // an int[] for the cast. No DleSOD shortcut applies here, so the lookup
                        // always runs.
                        DataSet ds1 = ((IVarianta)NastSestavy.Rows[0]["PrvekVar"]).VratNeKategorizovanePolozky((int[])NastSestavy.Rows[0]["chci_dodatky"], (IPrvek)NastSestavy.Rows[0]["PrvekAkt"]);
                        if (ds1 != null && ds1.Tables.Count == 2 && ds1.Tables[0].Rows.Count > 0)
                        {
                            uspesne = false;
                            // This refusal uses the same two-table rule as attachment 9, and sets
                            // uspesne to false before showing the error.
                            MessageBox.Show("Schválená ZBV musí mít všechny položky zaskupinované.", "Tiskovu sestavu Příloha č.10 nelze vytisknout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            SepisNeKategorizovanePolozky(ds1, 10);
                        }
                        else
                        {
                            // Printed as code 10 with suffix "10" only when the lookup found
                            // nothing to block it.
                            NastSestavy.Rows[0]["Typ_sestavy"] = 10;
                            (sestavaObj as ChangeSummaryReport).ClearReport();
                            ReportBase.hromTiskKonecJmenaSouboru = "10";
                            sestavaObj.Tisk(NastTisku, NastSestavy);

                            //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                            if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                uspesne = false;
                        }
                    }
                    //příloha č.11
                    if (NastSestavy.Columns.Contains("Priloha11") && (int)NastSestavy.Rows[0]["Priloha11"] == 1)
                    {
                        // Attachment 11 passes an empty int array instead of the chci_dodatky
                        // array, with the same PrvekAkt. The same two-table rule decides whether
                        // the print goes ahead.
                        DataSet ds1 = ((IVarianta)NastSestavy.Rows[0]["PrvekVar"]).VratNeKategorizovanePolozky(new int[] { }, (IPrvek)NastSestavy.Rows[0]["PrvekAkt"]);
                        if (ds1 != null && ds1.Tables.Count == 2 && ds1.Tables[0].Rows.Count > 0)
                        {
                            uspesne = false;
                            MessageBox.Show("Schválená ZBV musí mít všechny položky zaskupinované.", "Tiskovu sestavu Příloha č.10 nelze vytisknout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            SepisNeKategorizovanePolozky(ds1, 10);
                        }
                        else
                        {
                            // Printed as code 11 with suffix "11" when the lookup allows it.
                            NastSestavy.Rows[0]["Typ_sestavy"] = 11;
                            (sestavaObj as ChangeSummaryReport).ClearReport();
                            ReportBase.hromTiskKonecJmenaSouboru = "11";
                            sestavaObj.Tisk(NastTisku, NastSestavy);

                            //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                            if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                uspesne = false;
                        }
                    }

                    (sestavaObj as ChangeSummaryReport).ClearReport();
                }

                // Attachment report: two passes, 1 then 3. The flags are unboxed as bool with no
                // column check, so Priloha1 and Priloha3 must both exist and hold bool values.
                if (sestavaObj is ChangeAttachmentReport)
                {
                    //příloha č.1
                    if ((bool)NastSestavy.Rows[0]["Priloha1"])
                    {
                        // Attachment 1 pass, code 1 and suffix "1". It resets uspesne to true.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 1;
                        (sestavaObj as ChangeAttachmentReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "1";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.3
                    if ((bool)NastSestavy.Rows[0]["Priloha3"])
                    {
                        // Attachment 3 pass, code 3. Because it also resets uspesne to true, its
                        // result decides the final flag when both flags are set.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 3;
                        (sestavaObj as ChangeAttachmentReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "3";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    (sestavaObj as ChangeAttachmentReport).ClearReport();
                }

                // Construction change report: the same attachments in the same order as the change
                // summary (3, 5, 6, 7, 8, 11c2, 9, 10, 11), including the uncategorized-item
                // checks for 9, 10 and 11.
                if (sestavaObj is ConstructionChangeReport)
                {
                    //příloha č.3
                    if (NastSestavy.Columns.Contains("Priloha3") && (int)NastSestavy.Rows[0]["Priloha3"] == 1)
                    {
                        // Attachment 3 pass, code 3, guarded by Columns.Contains like every flag
                        // in this block.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 3;
                        (sestavaObj as ConstructionChangeReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "3";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.5
                    if (NastSestavy.Columns.Contains("Priloha5") && (int)NastSestavy.Rows[0]["Priloha5"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 5;
                        (sestavaObj as ConstructionChangeReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "5";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.6
                    if (NastSestavy.Columns.Contains("Priloha6") && (int)NastSestavy.Rows[0]["Priloha6"] == 1)
                    {
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 6;
                        (sestavaObj as ConstructionChangeReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "6";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.7
                    if (NastSestavy.Columns.Contains("Priloha7") && (int)NastSestavy.Rows[0]["Priloha7"] == 1)
                    {
                        NastSestavy.Rows[0]["Typ_sestavy"] = 7;
                        (sestavaObj as ConstructionChangeReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "7";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                    //příloha č.8
                    if (NastSestavy.Columns.Contains("Priloha8") && (int)NastSestavy.Rows[0]["Priloha8"] == 1)
                    {
                        NastSestavy.Rows[0]["Typ_sestavy"] = 8;
                        (sestavaObj as ConstructionChangeReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "8";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.11c2
                    if (NastSestavy.Columns.Contains("Priloha11c2") && (int)NastSestavy.Rows[0]["Priloha11c2"] == 1)
                    {
                        // Attachment 11c2 pass, code and suffix 111.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 111;
                        (sestavaObj as ConstructionChangeReport).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "111";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.9
                    if (NastSestavy.Columns.Contains("Priloha9") && (int)NastSestavy.Rows[0]["Priloha9"] == 1)
                    {
                        // Same empty-DataSet shortcut as in the change summary: with DleSOD true
                        // no lookup is made, and Tables.Count is 0.
                        DataSet ds1 = new DataSet();
                        if (!Convert.ToBoolean(NastSestavy.Rows[0]["DleSOD"]))
                        {
                            ds1 = ((IVarianta)NastSestavy.Rows[0]["PrvekVar"]).VratNeKategorizovanePolozky(new[] { (int)NastSestavy.Rows[0]["akt_dod"] }, (IPrvek)null);
                        }
                        // The print is refused only for two returned tables with rows in the first
                        // one; any other shape of result lets attachment 9 print.
                        if (ds1 != null && ds1.Tables.Count == 2 && ds1.Tables[0].Rows.Count > 0)
                        {
                            uspesne = false;
                            MessageBox.Show("Schválená ZBV musí mít všechny položky zaskupinované.", "Tiskovu sestavu Příloha č.9 nelze vytisknout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            SepisNeKategorizovanePolozky(ds1, 9);
                        }
                        else
                        {
                            if (Convert.ToBoolean(NastSestavy.Rows[0]["DleSOD"]))
                            {
                                // DleSOD case: one pass with code 18 and suffix "18".
                                NastSestavy.Rows[0]["Typ_sestavy"] = 18;
                                (sestavaObj as ConstructionChangeReport).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "18";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;
                            }
                            else
                            {
                                // Three passes follow, with codes 15, 16 and 17; each check can
                                // lower uspesne.
                                NastSestavy.Rows[0]["Typ_sestavy"] = 15;
                                (sestavaObj as ConstructionChangeReport).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "15";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;

                                NastSestavy.Rows[0]["Typ_sestavy"] = 16;
                                (sestavaObj as ConstructionChangeReport).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "16";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;

                                NastSestavy.Rows[0]["Typ_sestavy"] = 17;
                                (sestavaObj as ConstructionChangeReport).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "17";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;
                            }
                        }
                    }
                    //příloha č.10
                    if (NastSestavy.Columns.Contains("Priloha10") && (int)NastSestavy.Rows[0]["Priloha10"] == 1)
                    {
                        // The chci_dodatky cell must hold an int[] and PrvekAkt an IPrvek, or the
                        // casts throw into the outer catch.
                        DataSet ds1 = ((IVarianta)NastSestavy.Rows[0]["PrvekVar"]).VratNeKategorizovanePolozky((int[])NastSestavy.Rows[0]["chci_dodatky"], (IPrvek)NastSestavy.Rows[0]["PrvekAkt"]);
                        if (ds1 != null && ds1.Tables.Count == 2 && ds1.Tables[0].Rows.Count > 0)
                        {
                            uspesne = false;
                            MessageBox.Show("Schválená ZBV musí mít všechny položky zaskupinované.", "Tiskovu sestavu Příloha č.10 nelze vytisknout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // The uncategorized items are listed by SepisNeKategorizovanePolozky,
                            // and this attachment is not printed.
                            SepisNeKategorizovanePolozky(ds1, 10);
                        }
                        else
                        {
                            NastSestavy.Rows[0]["Typ_sestavy"] = 10;
                            (sestavaObj as ConstructionChangeReport).ClearReport();
                            ReportBase.hromTiskKonecJmenaSouboru = "10";
                            sestavaObj.Tisk(NastTisku, NastSestavy);

                            //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                            if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                uspesne = false;
                        }
                    }
                    //příloha č.11
                    if (NastSestavy.Columns.Contains("Priloha11") && (int)NastSestavy.Rows[0]["Priloha11"] == 1)
                    {
                        // Empty amendment array plus PrvekAkt, as in the change summary's
                        // attachment 11 check.
                        DataSet ds1 = ((IVarianta)NastSestavy.Rows[0]["PrvekVar"]).VratNeKategorizovanePolozky(new int[] { }, (IPrvek)NastSestavy.Rows[0]["PrvekAkt"]);
                        if (ds1 != null && ds1.Tables.Count == 2 && ds1.Tables[0].Rows.Count > 0)
                        {
                            uspesne = false;
                            MessageBox.Show("Schválená ZBV musí mít všechny položky zaskupinované.", "Tiskovu sestavu Příloha č.10 nelze vytisknout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            SepisNeKategorizovanePolozky(ds1, 10);
                        }
                        else
                        {
                            NastSestavy.Rows[0]["Typ_sestavy"] = 11;
                            (sestavaObj as ConstructionChangeReport).ClearReport();
                            ReportBase.hromTiskKonecJmenaSouboru = "11";
                            sestavaObj.Tisk(NastTisku, NastSestavy);

                            //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                            if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                uspesne = false;
                        }
                    }

                    (sestavaObj as ConstructionChangeReport).ClearReport();
                }

                // Report setup: the order is 1, 11c2, 5, 6, 7, 8, 9, 10, 11. Attachment 1 and
                // attachments 5 and 6 reset uspesne to true; the others can only lower it.
                if (sestavaObj is ReportSetup)
                {
                    //příloha č.1
                    if (NastSestavy.Columns.Contains("Priloha1") && (int)NastSestavy.Rows[0]["Priloha1"] == 1)
                    {
                        // Attachment 1 pass, code 1 and suffix "1", the first output of this
                        // block.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 1;
                        (sestavaObj as ReportSetup).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "1";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.11c2
                    if (NastSestavy.Columns.Contains("Priloha11c2") && (int)NastSestavy.Rows[0]["Priloha11c2"] == 1)
                    {
                        // Here 11c2 runs right after attachment 1 and before 5, so its code 111
                        // output comes second. Because pass 5 resets uspesne afterwards, a failed
                        // 111 pass no longer blocks the success message if pass 5 or 6 produces
                        // output.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 111;
                        (sestavaObj as ReportSetup).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "111";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.5
                    if (NastSestavy.Columns.Contains("Priloha5") && (int)NastSestavy.Rows[0]["Priloha5"] == 1)
                    {
                        // Attachment 5 pass, code 5. It resets uspesne to true.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 5;
                        (sestavaObj as ReportSetup).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "5";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.6
                    if (NastSestavy.Columns.Contains("Priloha6") && (int)NastSestavy.Rows[0]["Priloha6"] == 1)
                    {
                        // Attachment 6 pass, code 6. This is the last pass in this block that
                        // resets uspesne to true.
                        uspesne = true;
                        NastSestavy.Rows[0]["Typ_sestavy"] = 6;
                        (sestavaObj as ReportSetup).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "6";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.7
                    if (NastSestavy.Columns.Contains("Priloha7") && (int)NastSestavy.Rows[0]["Priloha7"] == 1)
                    {
                        // Attachment 7 pass, code 7. It only keeps or lowers uspesne.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 7;
                        (sestavaObj as ReportSetup).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "7";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }
                    //příloha č.8
                    if (NastSestavy.Columns.Contains("Priloha8") && (int)NastSestavy.Rows[0]["Priloha8"] == 1)
                    {
                        // Attachment 8 pass, code 8. It only keeps or lowers uspesne.
                        NastSestavy.Rows[0]["Typ_sestavy"] = 8;
                        (sestavaObj as ReportSetup).ClearReport();
                        ReportBase.hromTiskKonecJmenaSouboru = "8";
                        sestavaObj.Tisk(NastTisku, NastSestavy);

                        //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                        if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                            uspesne = false;
                    }

                    //příloha č.9
                    if (NastSestavy.Columns.Contains("Priloha9") && (int)NastSestavy.Rows[0]["Priloha9"] == 1)
                    {
                        DataSet ds1 = new DataSet();
                        if (!Convert.ToBoolean(NastSestavy.Rows[0]["DleSOD"]))
                        {
                            // The lookup runs only without DleSOD. Otherwise ds1 stays an empty
                            // DataSet and the print of code 18 follows.
                            ds1 = ((IVarianta)NastSestavy.Rows[0]["PrvekVar"]).VratNeKategorizovanePolozky(new[] { (int)NastSestavy.Rows[0]["akt_dod"] }, (IPrvek)null);
                        }
                        if (ds1 != null && ds1.Tables.Count == 2 && ds1.Tables[0].Rows.Count > 0)
                        {
                            uspesne = false;
                            MessageBox.Show("Schválená ZBV musí mít všechny položky zaskupinované.", "Tiskovu sestavu Příloha č.9 nelze vytisknout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            SepisNeKategorizovanePolozky(ds1, 9);
                        }
                        else
                        {
                            // Chooses between the single code 18 output and the three outputs 15,
                            // 16 and 17.
                            if (Convert.ToBoolean(NastSestavy.Rows[0]["DleSOD"]))
                            {
                                NastSestavy.Rows[0]["Typ_sestavy"] = 18;
                                (sestavaObj as ReportSetup).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "18";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;
                            }
                            else
                            {
                                NastSestavy.Rows[0]["Typ_sestavy"] = 15;
                                (sestavaObj as ReportSetup).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "15";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;

                                NastSestavy.Rows[0]["Typ_sestavy"] = 16;
                                (sestavaObj as ReportSetup).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "16";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;

                                NastSestavy.Rows[0]["Typ_sestavy"] = 17;
                                (sestavaObj as ReportSetup).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "17";
                                sestavaObj.Tisk(NastTisku, NastSestavy);

                                //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                                if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                    uspesne = false;
                            }
                        }
                    }
                    //příloha č.10
                    if (NastSestavy.Columns.Contains("Priloha10") && (int)NastSestavy.Rows[0]["Priloha10"] == 1)
                    {
                        // Attachment 10 check on the chci_dodatky array and PrvekAkt; a refusal
                        // sets uspesne to false for the rest of the call.
                        DataSet ds1 = ((IVarianta)NastSestavy.Rows[0]["PrvekVar"]).VratNeKategorizovanePolozky((int[])NastSestavy.Rows[0]["chci_dodatky"], (IPrvek)NastSestavy.Rows[0]["PrvekAkt"]);
                        if (ds1 != null && ds1.Tables.Count == 2 && ds1.Tables[0].Rows.Count > 0)
                        {
                            uspesne = false;
                            MessageBox.Show("Schválená ZBV musí mít všechny položky zaskupinované.", "Tiskovu sestavu Příloha č.10 nelze vytisknout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            SepisNeKategorizovanePolozky(ds1, 10);
                        }
                        else
                        {
                            NastSestavy.Rows[0]["Typ_sestavy"] = 10;
                            (sestavaObj as ReportSetup).ClearReport();
                            ReportBase.hromTiskKonecJmenaSouboru = "10";
                            sestavaObj.Tisk(NastTisku, NastSestavy);

                            //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                            if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                uspesne = false;
                        }
                    }
                    //příloha č.11
                    if (NastSestavy.Columns.Contains("Priloha11") && (int)NastSestavy.Rows[0]["Priloha11"] == 1)
                    {
                        // Attachment 11 check with an empty array and PrvekAkt, the same rule as
                        // in the other two summary-type reports.
                        DataSet ds1 = ((IVarianta)NastSestavy.Rows[0]["PrvekVar"]).VratNeKategorizovanePolozky(new int[] { }, (IPrvek)NastSestavy.Rows[0]["PrvekAkt"]);
                        if (ds1 != null && ds1.Tables.Count == 2 && ds1.Tables[0].Rows.Count > 0)
                        {
                            uspesne = false;
                            MessageBox.Show("Schválená ZBV musí mít všechny položky zaskupinované.", "Tiskovu sestavu Příloha č.10 nelze vytisknout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            SepisNeKategorizovanePolozky(ds1, 10);
                        }
                        else
                        {
                            NastSestavy.Rows[0]["Typ_sestavy"] = 11;
                            (sestavaObj as ReportSetup).ClearReport();
                            ReportBase.hromTiskKonecJmenaSouboru = "11";
                            sestavaObj.Tisk(NastTisku, NastSestavy);

                            //pokud je nějaký soubor vytvořen, je proces tisku konstatován jako úspěšný
                            if (uspesne && ReportBase.hromTiskJmenoSouboru.Equals(string.Empty) && ReportBase.hromTiskPrinterName.Equals(string.Empty))
                                uspesne = false;
                        }
                    }

                    (sestavaObj as ReportSetup).ClearReport();
                }

                // Shows a single summary message for the whole call, and only when uspesne is
                // still true after all passes.
                if (uspesne)
                {
                    // A printer target gets the print-success text and every other target gets the
                    // export-success text. Both texts are looked up from resource_PS and shown
                    // with SdileneObjekty.AppForm as the owner window.
                    if (NastTisku.smerTisku == global::AspeClient.SdileneCtrls.PrintForm.SmerTisku.TISKARNA)
                        MessageBox.Show(global::AspeClient.Tools.SdileneObjekty.AppForm, global::AspeClient.Tools.Resource.VratString("resource_PS", "strTiskUspesny"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(global::AspeClient.Tools.SdileneObjekty.AppForm, global::AspeClient.Tools.Resource.VratString("resource_PS", "strExportUspesny"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exc)
            {
                // Any exception from the steps above, including casts on missing or wrongly typed
                // cells, sets hotovo to true before the exception is thrown again to the caller.
                // No message is shown from here.
                hotovo = true;
                throw exc;
            }
        }
    }
}
