/*
 * Builds notification messages listing newly created ZBV entries and stores each one through a
 * stored procedure. Both public methods write the same envelope into a StringWriter: a root MSG
 * holding CMD, TYPE, HEADER, a plain-text BODY, FLAGS, a CONTENT block of codes, SENDER and an
 * empty RECEIVER list. They then pass the finished string to leave_message.
 * OdesliMsgONovychDodatcichPoImportu reads tables already loaded by an import and sends only when
 * it wrote at least one entry. OdesliMsgONovemDodatku fetches its context with one four-result
 * query and sends only when every result has a row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml;
using static AspeServer.AspeSettings;

namespace AspeServer.Jadro
{
    public static class Messaging
    {
        /// <summary>
        /// dsVoleb must hold the tables VolbyImportu, r_etapy_var and r_dodatky. kodZakazky is the
        /// r_zakazky code whose k_provadi row of c_utvary heads the body. The body lists, for each
        /// r_etapy_var row, the r_dodatky rows linked to it.
        /// </summary>
        public static void OdesliMsgONovychDodatcichPoImportu(DataSet dsVoleb, int kodZakazky)
        {
            string xmlZpravy = null;
            // Becomes true once any r_dodatky row is written into the body; when it stays false
            // nothing is stored, so an import without new entries sends no message.
            bool zapsano = false;
            using (StringWriter sw = new StringWriter())
            {
                XmlWriterSettings xws = new XmlWriterSettings();
                xws.Encoding = new System.Text.UTF8Encoding(false);
                xws.ConformanceLevel = ConformanceLevel.Document;
                xws.Indent = true;
                using (XmlWriter xw = XmlWriter.Create(sw, xws))
                {
                    // MSG is the only root element, as Document conformance requires; the last
                    // WriteEndElement closes it.
                    xw.WriteStartElement("MSG");
                    xw.WriteElementString("CMD", "SEND");
                    xw.WriteElementString("TYPE", "MESSAGE");
                    xw.WriteElementString("HEADER", "Notifikace ZBV");

                    string bodyMsg = "Vážení," + Environment.NewLine +
                        "zasíláme vám seznam nových ZBV v systému Aspe®:" + Environment.NewLine + Environment.NewLine;
                    bodyMsg += "=========================================================================" + Environment.NewLine;

                    // kodZakazky is formatted straight into the query text. A null result or an
                    // empty table is tolerated: the first body line and the k_utvar element are
                    // then left out.
                    DataSet dsZakazka = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                        string.Format("select kod, znacka, nazev from c_utvary where kod = (select top 1 k_provadi from r_zakazky where kod = {0})", kodZakazky));
                    
                    if (dsZakazka != null &&
                        dsZakazka.Tables.Count > 0 && dsZakazka.Tables[0].Rows.Count > 0)
                    {
                            bodyMsg += "Útvar:\t";
		                    // Each column is appended only when it is neither DBNull nor null, so
		                    // a missing znacka leaves just the separating space before nazev.
		                    if (dsZakazka.Tables[0].Rows[0]["znacka"] != DBNull.Value && dsZakazka.Tables[0].Rows[0]["znacka"] != null) bodyMsg += dsZakazka.Tables[0].Rows[0]["znacka"].ToString().Trim();
		                    bodyMsg += " ";
		                    if (dsZakazka.Tables[0].Rows[0]["nazev"] != DBNull.Value && dsZakazka.Tables[0].Rows[0]["nazev"] != null) bodyMsg += dsZakazka.Tables[0].Rows[0]["nazev"].ToString().Trim();
		                    bodyMsg += Environment.NewLine;							
                    }

                    bodyMsg += "Stavba:\t";
                    // Row 0 of VolbyImportu is read without a row-count check, so the caller must
                    // supply at least one row there.
                    if (dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaZ"] != DBNull.Value && dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaZ"] != null) bodyMsg += dsVoleb.Tables["VolbyImportu"].Rows[0]["znackaZ"].ToString().Trim();
                    bodyMsg += " ";
					if (dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevZ"] != DBNull.Value && dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevZ"] != null) bodyMsg += dsVoleb.Tables["VolbyImportu"].Rows[0]["nazevZ"].ToString().Trim();
                    bodyMsg += Environment.NewLine + "=========================================================================" + Environment.NewLine;
                    bodyMsg += Environment.NewLine + Environment.NewLine;

                    // For each r_etapy_var row, the new entries are the r_dodatky rows with
                    // kod_r_strom_old null whose k_predch_r_strom equals that row's k_r_strom. For
                    // k_r_strom 42 the filter reads 'kod_r_strom_old is null and k_predch_r_strom
                    // = 42'. A row without matches adds no section.
                    foreach (DataRow drE in dsVoleb.Tables["r_etapy_var"].Rows)
                    {
                        DataRow[] drODs = dsVoleb.Tables["r_dodatky"].Select("kod_r_strom_old is null and k_predch_r_strom = " + drE["k_r_strom"]);
                        if (drODs.Count() > 0)
                        {
                            bodyMsg += "Objekt:\t";
                            // These two columns are appended without Trim, unlike the others.
                            if (drE["znacka"] != DBNull.Value && drE["znacka"] != null) bodyMsg += drE["znacka"] + " ";
                            if (drE["nazev"] != DBNull.Value && drE["nazev"] != null) bodyMsg += drE["nazev"];
                            bodyMsg += Environment.NewLine + "-------------------------------------------------------------------------" + Environment.NewLine;

                            // Each match becomes one tab-indented line of znacka and nazev and
                            // marks the message as worth sending.
                            foreach (DataRow drOD in drODs)
                            {
                                zapsano = true;
                                bodyMsg += "\t";
                                if (drOD["znacka"] != DBNull.Value && drOD["znacka"] != null) bodyMsg += drOD["znacka"].ToString().Trim() + " ";
                                if (drOD["nazev"] != DBNull.Value && drOD["nazev"] != null) bodyMsg += drOD["nazev"].ToString().Trim();
                                bodyMsg += Environment.NewLine;
                                zapsano = true;
                            }
                            bodyMsg += Environment.NewLine + Environment.NewLine;
                        }
                    }
                    bodyMsg += Environment.NewLine;
                    bodyMsg += "Tento výpis byl automaticky vygenerován systémem Aspe ®. Na tento e-mail neodpovídejte!" + Environment.NewLine;
                    bodyMsg += "www.galralix.cz" + Environment.NewLine;

                    // The whole report goes into one BODY element, and the writer escapes
                    // characters such as < and & in it.
                    xw.WriteElementString("BODY", bodyMsg);
                    xw.WriteElementString("FLAGS", "MSG|ZBV");


                    // CONTENT carries the codes: k_utvar only when the c_utvary lookup returned a
                    // row, and k_zakazka always.
                    xw.WriteStartElement("CONTENT");
                    if (dsZakazka != null &&
                        dsZakazka.Tables.Count > 0 && dsZakazka.Tables[0].Rows.Count > 0)
                    {
                        xw.WriteElementString("k_utvar", dsZakazka.Tables[0].Rows[0]["kod"].ToString());
                    }
                    
                    xw.WriteElementString("k_zakazka", kodZakazky.ToString());
                    xw.WriteEndElement();

                    xw.WriteStartElement("SENDER");
                    xw.WriteElementString("SYSTEM", "ASPE");
                    xw.WriteEndElement();

                    xw.WriteStartElement("RECEIVER");
                    xw.WriteElementString("SUBSCRIBERS", String.Empty);
                    xw.WriteEndElement();

                    xw.WriteEndElement();
                }
                
                // The string is read after the XmlWriter's using block, so disposing the writer
                // has flushed every element, including the closing tags, into the StringWriter.
                xmlZpravy = sw.ToString();
            }

            // leave_message runs only if an entry was written, and the error text it returns is
            // not used here.
            if (zapsano) leave_message(xmlZpravy);
        }



        /// <summary>
        /// ds supplies the new entry's znacka and nazev in row 0 of its first table.
        /// kodRstromObjektu is the r_strom code from which the r_etapy_var, r_zakazky_var,
        /// r_zakazky and c_utvary rows shown in the body are found.
        /// </summary>
        public static void OdesliMsgONovemDodatku(DataSet ds, int kodRstromObjektu)
        {
            // One batch yields four result sets in order: the r_etapy_var row (table 0), the
            // r_zakazky_var row chosen by dbo.uf_VratVariantuStrom (table 1), its r_zakazky row
            // (table 2) and that row's k_provadi row of c_utvary (table 3). The temp tables only
            // chain these lookups; SELECT INTO returns no result set, so they do not shift the
            // numbering.
            DataSet dsInfa = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                string.Format(@"declare @kodRstromObj int
                                        set @kodRstromObj = {0}
                                        select kod, znacka,nazev from r_etapy_var where kod = (select top 1 k_vety from r_strom where kod = @kodRstromObj)
                                        select kod,znacka,nazev, k_zakazka into #varianta from r_zakazky_var where kod = dbo.uf_VratVariantuStrom(@kodRstromObj)
                                        select * from #varianta
                                        select kod, znacka, nazev, k_provadi into #zakazka from r_zakazky where kod = (select top 1 k_zakazka from #varianta)
                                        select * from #zakazka
                                        select kod, znacka, nazev from c_utvary where kod = (select top 1 k_provadi from #zakazka)
                                        drop table #varianta
                                        drop table #zakazka", kodRstromObjektu));

            // A message is built only when exactly four tables come back and each has a row;
            // otherwise the method returns without storing anything.
            if (dsInfa.Tables.Count == 4 &&
                dsInfa.Tables[0].Rows.Count > 0 && dsInfa.Tables[1].Rows.Count > 0 && dsInfa.Tables[2].Rows.Count > 0 && dsInfa.Tables[3].Rows.Count > 0)
            {
                string xmlZpravy = null;
                using (StringWriter sw = new StringWriter())
                {
                    XmlWriterSettings xws = new XmlWriterSettings();
                    xws.Encoding = new System.Text.UTF8Encoding(false);
                    xws.ConformanceLevel = ConformanceLevel.Document;
                    xws.Indent = true;
                    using (XmlWriter xw = XmlWriter.Create(sw, xws))
                    {
                        xw.WriteStartElement("MSG");
                        xw.WriteElementString("CMD", "SEND");
                        xw.WriteElementString("TYPE", "MESSAGE");
                        xw.WriteElementString("HEADER", "Notifikace ZBV");

                        string bodyMsg = "Vážení," + Environment.NewLine + "zasíláme vám seznam nových ZBV v systému Aspe®:" + Environment.NewLine + Environment.NewLine;
                        bodyMsg += "=========================================================================" + Environment.NewLine;
                        // The first header line comes from table 3 and the second from table 2;
                        // the object line below uses table 0.
                        bodyMsg += "Útvar:\t";
                        if (dsInfa.Tables[3].Rows[0]["znacka"] != DBNull.Value && dsInfa.Tables[3].Rows[0]["znacka"] != null) bodyMsg += dsInfa.Tables[3].Rows[0]["znacka"].ToString().Trim();
                        bodyMsg += " ";
                        if (dsInfa.Tables[3].Rows[0]["nazev"] != DBNull.Value && dsInfa.Tables[3].Rows[0]["nazev"] != null) bodyMsg += dsInfa.Tables[3].Rows[0]["nazev"].ToString().Trim();
                        bodyMsg += Environment.NewLine;
                        bodyMsg += "Stavba:\t";
                        if (dsInfa.Tables[2].Rows[0]["znacka"] != DBNull.Value && dsInfa.Tables[2].Rows[0]["znacka"] != null) bodyMsg += dsInfa.Tables[2].Rows[0]["znacka"].ToString().Trim();
                        bodyMsg += " ";
                        if (dsInfa.Tables[2].Rows[0]["nazev"] != DBNull.Value && dsInfa.Tables[2].Rows[0]["nazev"] != null) bodyMsg += dsInfa.Tables[2].Rows[0]["nazev"].ToString().Trim();
                        bodyMsg += Environment.NewLine + "=========================================================================" + Environment.NewLine;
                        bodyMsg += Environment.NewLine + Environment.NewLine;
                        bodyMsg += "Objekt:\t";
                        if (dsInfa.Tables[0].Rows[0]["znacka"] != DBNull.Value && dsInfa.Tables[0].Rows[0]["znacka"] != null) bodyMsg += dsInfa.Tables[0].Rows[0]["znacka"].ToString().Trim();
                        bodyMsg += " ";
                        if (dsInfa.Tables[0].Rows[0]["nazev"] != DBNull.Value && dsInfa.Tables[0].Rows[0]["nazev"] != null) bodyMsg += dsInfa.Tables[0].Rows[0]["nazev"].ToString().Trim();
                        bodyMsg += Environment.NewLine + "-------------------------------------------------------------------------" + Environment.NewLine;

                        // The entry line is written only when ds has a row; without one the object
                        // section stays empty, but the message is still sent.
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            bodyMsg += "\t";
                            if (ds.Tables[0].Rows[0]["znacka"] != DBNull.Value && ds.Tables[0].Rows[0]["znacka"] != null) bodyMsg += ds.Tables[0].Rows[0]["znacka"].ToString().Trim();
                            bodyMsg += " ";
                            if (ds.Tables[0].Rows[0]["nazev"] != DBNull.Value && ds.Tables[0].Rows[0]["nazev"] != null) bodyMsg += ds.Tables[0].Rows[0]["nazev"].ToString().Trim();
                            bodyMsg += Environment.NewLine + Environment.NewLine;
                        }
                        bodyMsg += Environment.NewLine;
                        bodyMsg += "Tento výpis byl automaticky vygenerován systémem Aspe ®. Na tento e-mail neodpovídejte!" + Environment.NewLine;
                        bodyMsg += "www.galralix.cz" + Environment.NewLine;

                        xw.WriteElementString("BODY", bodyMsg);
                        xw.WriteElementString("FLAGS", "MSG|ZBV");

                        // Both codes come from the query: k_utvar from table 3 and k_zakazka from
                        // the kod of table 2.
                        xw.WriteStartElement("CONTENT");
                        xw.WriteElementString("k_utvar", dsInfa.Tables[3].Rows[0]["kod"].ToString());
                        xw.WriteElementString("k_zakazka", dsInfa.Tables[2].Rows[0]["kod"].ToString());
                        xw.WriteEndElement();

                        xw.WriteStartElement("SENDER");
                        xw.WriteElementString("SYSTEM", "ASPE");

                        xw.WriteEndElement();

                        xw.WriteStartElement("RECEIVER");
                        xw.WriteElementString("SUBSCRIBERS", String.Empty);
                        xw.WriteEndElement();

                        xw.WriteEndElement();
                    }
                    xmlZpravy = sw.ToString();
                }

                leave_message(xmlZpravy);
            }
        }
        /// <summary>
        /// Looks up the parameters of USP_LWC_PORTAL_MSG__SAVE_MESSAGE through AspeConfigTabulky,
        /// puts msg into the first one and runs the procedure. Any exception is caught and its
        /// message returned, and null means the call completed, so failures never reach the
        /// callers.
        /// </summary>
        private static string leave_message(string msg)
        {
            string nazevSp = "USP_LWC_PORTAL_MSG__SAVE_MESSAGE";

            try
            {
                SqlParameter[] par = AspeConfigTabulky.VratStoredParams(nazevSp);
                par[0].Value = msg;

                AspeConfigTabulky.ProvedProceduru(nazevSp, par);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            return null;
        }

        /// <summary>
        /// Creates an XmlWriter over writer with the settings both public methods set up inline:
        /// UTF8Encoding without a byte order mark, Document conformance and indentation.
        /// </summary>
        private static System.Xml.XmlWriter createXmlWriter(StringWriter writer)
        {
            return System.Xml.XmlWriter.Create(writer, new System.Xml.XmlWriterSettings
            {
                Encoding = new System.Text.UTF8Encoding(false),
                ConformanceLevel = System.Xml.ConformanceLevel.Document,
                Indent = true,
            });
        }
    }
}
