/*
 * Builds a zipped XML export of one variant's investor budget structure (SuperSR) and returns it
 * as a byte array. ExportSRZvlast writes the XML to a temporary isolated-storage file. It calls
 * ExportSR, which loads the variant's objects into the dsObj field, prunes excluded ones with
 * OdeberObjekt, and then has ExportujSuperSR write the budget-item tree with its coefficients and
 * yearly values. ZapisObject later reads the same pruned dsObj to write the object tree, so
 * ExportSR must run first. zazipuj then packs the finished file into a single-entry zip in memory.
 */
using System;
using AspeServer.Interface;
using System.Data.SqlClient;
using System.Data;
using AspeShared;
using System.IO.IsolatedStorage;
using System.IO;
using System.Xml;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections;

namespace AspeServer.Jadro
{
    public partial class modulSR : AspeServer.Jadro.Modul, AspeServer.Interface.ImodulSR
    {
        /// <summary>
        /// Takes the variant code and a table of the user's object choices, and returns the bytes
        /// of a zip that holds one XML file. The temporary file is deleted once its zipped copy is
        /// in memory.
        /// </summary>
        public byte[] ExportSRZvlast(int var, System.Data.DataTable VybraneObjekty)
        {
            // The timestamp goes down to ten-thousandths of a second, so two exports started in
            // quick succession get different temporary file names.
            string TempFileName = @"exportSR_" + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
            // The store is kept in the exportTmpFile field, because the same store is used later
            // to delete the file.
            exportTmpFile = IsolatedStorageFile.GetUserStoreForDomain();
            // FileMode.Create overwrites any file of the same name, and this using block closes
            // the stream before the file is reopened for zipping.
            using (var fileWrite = new IsolatedStorageFileStream(TempFileName, FileMode.Create, exportTmpFile))
            {
                // The XML is written as UTF-16 (Encoding.Unicode), so the zipped entry holds
                // UTF-16 text.
                XmlTextWriter xmlWrite = new XmlTextWriter(fileWrite, Encoding.Unicode);

                xmlWrite.Formatting = Formatting.Indented;
                // Stavdata is the root element. It is closed by the final WriteEndElement after
                // the Stavba section.
                xmlWrite.WriteStartElement("Stavdata");

                // Flags that tell the reader which sections the file carries. Only SuperSR is
                // marked True here.
                xmlWrite.WriteStartElement("obsah");
                xmlWrite.WriteElementString("rozpocty", "False");
                xmlWrite.WriteElementString("dodatky", "False");
                xmlWrite.WriteElementString("zjistovaci_protokoly", "False");
                xmlWrite.WriteElementString("faktury", "False");
                xmlWrite.WriteElementString("SuperSR", "True");
                xmlWrite.WriteEndElement(); // konec obsah

                // A local copy of the investor list, used only for the Partneri section below.
                // ExportSR loads its own copy for value lookups.
                DataSet dsPartneriJadro = new DataSet();
                dsPartneriJadro.Tables.Add("partneri");
                dsPartneriJadro.Tables["partneri"].Columns.Add("kod", typeof(int));
                dsPartneriJadro.Tables["partneri"].Columns.Add("nazev", typeof(string));
                dsPartneriJadro.Tables["partneri"].Columns.Add("znacka", typeof(string));

                // The stored-procedure parameters are fetched by name, and the first one takes the
                // variant code.
                SqlParameter[] param2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratInvestory");
                param2[0].Value = var;
                DataSet champ2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratInvestory", param2);

                // When the procedure returns no table, the partner table stays empty and Partneri
                // is written with no children.
                if (champ2.Tables.Count != 0)
                {
                    foreach (DataRow row in champ2.Tables[0].Rows)
                    {
                        dsPartneriJadro.Tables["partneri"].ImportRow(row);
                    }

                }
                // The SuperSR element wraps whatever ExportSR writes. If ExportSR returns false,
                // the element is left empty.
                xmlWrite.WriteStartElement("SuperSR");

              // Besides writing XML, this call fills and prunes the dsObj field, which ZapisObject
              // reads further down. Moving it below the Stavba section would leave ZapisObject
              // working on stale or missing data.
              ExportSR(xmlWrite, var,VybraneObjekty);
                /*Vyexportuji partnery, pro ktere jsou data v PSR*/
                xmlWrite.WriteEndElement();
               

                #region partneri
                // One Partner element is written per investor row, with its znacka as id_partner
                // and its trimmed name.
                xmlWrite.WriteStartElement("Partneri");
                foreach (DataRow row in dsPartneriJadro.Tables["partneri"].Rows)
                {
                    xmlWrite.WriteStartElement("Partner");
                    xmlWrite.WriteElementString("id_partner", row["znacka"].ToString().Trim());
                    xmlWrite.WriteElementString("nazev", row["nazev"].ToString().Trim());
                    xmlWrite.WriteEndElement();
                }

                xmlWrite.WriteEndElement(); // partneri
                #endregion

                #region stavba
                // The variant's parent is cast to IZakazka, and that parent supplies the id_Stavba
                // and nazev of the construction.
                AspeServer.Interface.IVarianta var2 = modulAspeServer.modulAspeSpravce.VratVariantu(var);
                xmlWrite.WriteStartElement("Stavba");

                AspeServer.Interface.IZakazka zak = (AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)var2).Parent;
                xmlWrite.WriteElementString("id_Stavba", zak.VratVlastnost("znacka").ToString().Trim());
                xmlWrite.WriteElementString("nazev", zak.VratVlastnost("nazev").ToString().Trim());
                xmlWrite.WriteElementString("varianta", var2.VratVlastnost("znacka").ToString().Trim());
                xmlWrite.WriteElementString("varianta_nazev", var2.VratVlastnost("nazev").ToString().Trim());

                AspeServer.Interface.IVarianta var3 = modulAspeServer.modulAspeSpravce.VratVariantu(var);
                // The object tree starts from the children of the variant's root node, KodRStrom,
                // in the already pruned dsObj. Objects excluded by the caller are therefore
                // absent.
                ZapisObject(var3.KodRStrom, xmlWrite);
             

                xmlWrite.WriteEndElement(); // stavba
                #endregion
                // This closes the Stavdata root.
                xmlWrite.WriteEndElement();
                xmlWrite.Flush();
                // Flushing and closing the writer also closes the isolated-storage stream, so the
                // whole document is on disk before the file is reopened below.
                xmlWrite.Close();
            }

            byte[] zazipovaneData;
             // The finished XML file is reopened for reading so it can be compressed.
             using (FileStream fileReadAll = new IsolatedStorageFileStream(TempFileName, FileMode.Open))
            {
                // zazipuj gets the full temp name, and it appends ".xml". The zip entry is
                // therefore named after the temp file followed by a second ".xml".
                using (MemoryStream zaz = zazipuj(fileReadAll, TempFileName))
                {
                    // The array is sized to the whole zip. The stream is rewound first, because
                    // zazipuj leaves its position at the end.
                    zazipovaneData = new byte[zaz.Length];
                    zaz.Seek(0, SeekOrigin.Begin); zaz.Read(zazipovaneData, 0, zazipovaneData.Length);
                    // The read stream is closed before DeleteFile, so the file is no longer held
                    // open when it is removed.
                    fileReadAll.Close();
                    zaz.Close();

                    exportTmpFile.DeleteFile(TempFileName);
                }

            }

            return zazipovaneData;
        }

        /// <summary>
        /// Recursively writes the object hierarchy from the dsObj field, depth first, starting with
        /// the children of KodRStrom. Each Objekt element holds its id, its name and, nested inside
        /// it, its own children.
        /// </summary>
        void ZapisObject(int KodRStrom, XmlWriter xmlWrite)
        {
            // Children are the rows whose k_predch equals the given code. When there are none,
            // nothing at all is written for this level.
            DataRow[] objekty = dsObj.Tables[0].Select("k_predch=" + KodRStrom);
            
            // The Objekty wrapper is opened only when there is at least one child, so leaf objects
            // get no empty Objekty element.
            if (objekty.Length > 0)
            {
                xmlWrite.WriteStartElement("Objekty");
            }
            foreach (DataRow row in objekty)
            {
                xmlWrite.WriteStartElement("Objekt");
                xmlWrite.WriteElementString("id_Objekt", row["znacka"].ToString().Trim());
                xmlWrite.WriteElementString("nazev", row["nazev"].ToString().Trim());
                // Recursing before the element is closed nests the grandchildren inside their
                // parent's Objekt. A cycle in k_predch would recurse without end.
                ZapisObject((int)row["k_kod"], xmlWrite);
                xmlWrite.WriteEndElement();
            }
            // Closes the wrapper, under the same condition that opened it.
            if (objekty.Length > 0)
            {
                xmlWrite.WriteEndElement();
            }
        }

        /// <summary>
        /// zazipuje daný stream vrací MemoryStream pro další práci
        /// </summary>
        /// <param name="ms1">vstupní stream</param>
        /// <param name="nazev">název, vstupního xml souboru (bez extension)</param>
        /// <returns>MemoryStream s daty streamu</returns> 
        private MemoryStream zazipuj(Stream ms1, string nazev)
        {
            // With a null or empty name the entry is called file1.xml; otherwise ".xml" is
            // appended, so "a" becomes "a.xml".
            string xmlFile = "file1.xml";
            if (nazev != null && nazev != "")
                xmlFile = nazev + ".xml";

            // bufferSize is reused inside the loop to hold the number of bytes each Read returned.
            int bufferSize = 2048;
            byte[] buffer = new byte[bufferSize];
            // The input is rewound, so a stream that was just written can be passed in without
            // seeking it first.
            ms1.Seek(0, SeekOrigin.Begin);
            MemoryStream ms2 = new MemoryStream();

            // The returned MemoryStream is the one this zip stream writes into. The caller owns it
            // and must rewind it before reading.
            ZipOutputStream zipStream = new ZipOutputStream(ms2);

            ZipEntry zipEntry = new ZipEntry(xmlFile);
            zipStream.PutNextEntry(zipEntry);

            // Level 9 is the strongest Deflate compression.
            zipStream.SetLevel(9);
            // Data is copied in chunks of up to 2048 bytes until Read returns 0.
            while ((bufferSize = ms1.Read(buffer, 0, buffer.Length)) > 0)
            {
                zipStream.Write(buffer, 0, bufferSize);
            }
            // Finish writes the zip's central directory without closing ms2. Close would also
            // close the underlying MemoryStream and make it unusable for the caller.
            zipStream.Finish();
            // The stream's position is at the end of the zip data here.
            return ms2;
        } // function zazipuj


        #region metoda export

        /// <summary>
        /// Writes the id, the name and the Struktura_SR tree of the variant's investor budget into
        /// an element the caller has already opened. It returns false, with nothing written, when
        /// the variant has no investor budget. Either way the dsObj field is set and pruned first.
        /// </summary>
        public bool ExportSR(System.Xml.XmlTextWriter xml_Writer, int var, DataTable Objekty)
        {
            DataSet ds;
            // dsObj is a field rather than a local, because ZapisObject later uses it through
            // ExportSRZvlast.
            dsObj = VratObjektyVarianty(var);
            foreach (DataRow r in Objekty.Rows)
            {
                if (!(Convert.ToBoolean(r["exportovat"])))
                {
                    // The excluded objects are removed together with all their descendants, so
                    // neither ZapisObject nor the upward walks below can reach them.
                    OdeberObjekt(dsObj.Tables[0], r["kodobjektu"]);
                }
            }
            // Commits the table after the removals, so it carries no pending row states into the
            // Select calls that follow.
            dsObj.Tables[0].AcceptChanges();

            // Elements 0, 1 and 2 are read as the budget's code, identifier and name. A null or
            // empty list ends the export with false.
            ArrayList SuperSR = VratInvRozpocet(var);
            if (SuperSR == null || SuperSR.Count == 0)
                return false;
            int kod = Convert.ToInt32(SuperSR[0]);
            string identifikator = SuperSR[1].ToString().Trim();
            string nazev = SuperSR[2].ToString().Trim();
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyRozpoctu_neXML");
            param[0].Value = kod;
            param[1].Value = var;
            // ds.Tables[0] holds the budget items, linked by kod and k_predch. Tables[2] holds the
            // formula coefficients that ExportujSuperSR reads.
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyRozpoctu_neXML", param);


            param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratDataSR_varianta");
            param[0].Value = var;
            param[1].Value = 0;
            // The second parameter is set to 0. The rows returned are the yearly values per item
            // and partner, tied either to the variant or to an object stage.
            DataSet hodnoty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratDataSR_varianta", param);

            // A fixed-schema table is added to ds. ImportRow copies only the columns whose names
            // match these.
            ds.Tables.Add("hodnoty");
            ds.Tables["hodnoty"].Columns.Add("k_psr", typeof(int));
            ds.Tables["hodnoty"].Columns.Add("rok", typeof(int));
            ds.Tables["hodnoty"].Columns.Add("k_partner", typeof(int));
            ds.Tables["hodnoty"].Columns.Add("oc_stavobj", typeof(decimal));
            ds.Tables["hodnoty"].Columns.Add("oc_provsoub", typeof(decimal));
            ds.Tables["hodnoty"].Columns.Add("oc", typeof(decimal));
            ds.Tables["hodnoty"].Columns.Add("oc_skutecnost", typeof(decimal));
            ds.Tables["hodnoty"].Columns.Add("k_varianta", typeof(int));
            ds.Tables["hodnoty"].Columns.Add("k_etapa", typeof(int));

            if (hodnoty.Tables.Count != 0)
            {
                foreach (DataRow row in hodnoty.Tables[0].Rows)
                {
                    // Values tied to the variant are always kept. Values without a variant are
                    // kept only when their k_etapa still matches a kod in the pruned object table.
                    // Values of excluded objects are therefore dropped.
                    if (row["k_varianta"] != System.DBNull.Value)
                    {
                        ds.Tables["hodnoty"].ImportRow(row);
                    }
                    else
                    {
                        if (dsObj.Tables[0].Select("kod=" + row["k_etapa"]).Length != 0)
                            ds.Tables["hodnoty"].ImportRow(row);
                    }
                }

            }


            // This partner table is the one ExportujSuperSR uses to turn k_partner into a partner
            // znacka.
            ds.Tables.Add("partneri");
            ds.Tables["partneri"].Columns.Add("kod", typeof(int));
            ds.Tables["partneri"].Columns.Add("nazev", typeof(string));
            ds.Tables["partneri"].Columns.Add("znacka", typeof(string));

            param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratInvestory");
            param[0].Value = var;
            hodnoty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratInvestory", param);

            if (hodnoty.Tables.Count != 0)
            {
                foreach (DataRow row in hodnoty.Tables[0].Rows)
                {
                    ds.Tables["partneri"].ImportRow(row);
                }
            }
            // The identifier and name come from elements 1 and 2 returned by VratInvRozpocet.
            xml_Writer.WriteElementString("id_SuperSR", identifikator);
            xml_Writer.WriteElementString("nazev", nazev);
            xml_Writer.WriteStartElement("Struktura_SR");
            // Passing null as the predecessor makes ExportujSuperSR start at the root items, those
            // whose k_predch is null.
            ExportujSuperSR(xml_Writer, ds, null,dsObj);
            xml_Writer.WriteEndElement();
            return true;
        } // metoda


        /// <summary>
        /// Recursively writes, for the budget items under kPredch, one PSR_INVESTOR element per
        /// item. Each carries its attributes, its coefficients when it is computed by formula
        /// (typ_vypoctu 0), its yearly values, and then its sub-items nested inside it.
        /// </summary>
        private void ExportujSuperSR(System.Xml.XmlWriter xml_Writer, DataSet dsSuperSR, object kPredch,DataSet dsObj)
        {
            // Without any partner rows, every value row is cleared. Each value export looks up its
            // partner and indexes [0], and that would throw when no partner matches.
            if (!(dsSuperSR.Tables.Contains("partneri")) || dsSuperSR.Tables["partneri"].Rows.Count <= 0)
            {
                dsSuperSR.Tables["hodnoty"].Clear();

            }
            string id_psr, nazev, vzorec, cislo;
            int typ_vypoctu, typ_psr, inv_so, inv_ps;
            object setrid;
            object nepocitat_skutecnost;
            DataRow[] psr;
            // An int predecessor selects that item's children. Any other value, including the null
            // passed from ExportSR, selects the root items.
            if (kPredch is Int32)
            {
                psr = dsSuperSR.Tables[0].Select(string.Format("k_predch = {0}", kPredch));
            }
            else // je null
            {
                psr = dsSuperSR.Tables[0].Select("k_predch is null");
            }
            if (psr.Length != 0)
            {
                // Sub-levels get a STRUKTURA_PSR_investor wrapper. At the root level, the caller's
                // Struktura_SR element plays that role.
                if (kPredch != null)
                    xml_Writer.WriteStartElement("STRUKTURA_PSR_investor");
                foreach (DataRow row in psr)
                {
                    setrid = row["setrid"];
                    try
                    {
                        // Each numeric attribute falls back to -1 when the value cannot be
                        // converted, for example DBNull. An unreadable value is thus exported as
                        // -1 instead of stopping the export.
                        typ_vypoctu = Convert.ToInt32(row["typ_vypoctu"]);
                    }
                    catch { typ_vypoctu = -1; }
                    try
                    {
                        // TrimEnd with an empty character array removes trailing white space.
                        cislo = row["cislo"].ToString().TrimEnd(new char[] { });
                    }
                    catch { cislo = String.Empty; }
                    id_psr = row["znacka"].ToString().Trim();
                    nazev = row["nazev"].ToString().Trim();
                    nepocitat_skutecnost = row["nepocitat_skutecnost"];
                    try
                    {
                        typ_psr = Convert.ToInt32(row["typ_psr"]);
                    }
                    catch { typ_psr = -1; }
                    try
                    {
                        inv_ps = Convert.ToInt32(row["inv_ps"]);
                    }
                    catch { inv_ps = -1; }
                    try
                    {
                        inv_so = Convert.ToInt32(row["inv_so"]);
                    }
                    catch { inv_so = -1; }
                    xml_Writer.WriteStartElement("PSR_INVESTOR");
                    xml_Writer.WriteElementString("id_psr", id_psr);
                    xml_Writer.WriteElementString("nazev", nazev);
                    // A missing flag is exported as "0".
                    if (nepocitat_skutecnost != null && nepocitat_skutecnost != DBNull.Value)
                    {
                        xml_Writer.WriteElementString("nepocitat_skutecnost", nepocitat_skutecnost.ToString().Trim());
                    }
                    else
                    {
                        xml_Writer.WriteElementString("nepocitat_skutecnost", "0");
                    }
                    xml_Writer.WriteElementString("typ_vypoctu", typ_vypoctu.ToString());
                    // The formula text is written only for items computed by formula. The
                    // coefficients below follow the same rule.
                    if (typ_vypoctu == 0)
                    {
                        vzorec = row["vzorec"].ToString();
                        xml_Writer.WriteElementString("vzorec", vzorec);
                    }
                    xml_Writer.WriteElementString("setrid", setrid.ToString());
                    xml_Writer.WriteElementString("typ_psr", typ_psr.ToString());
                    xml_Writer.WriteElementString("cislo", cislo);
                    xml_Writer.WriteElementString("inv_so",inv_so.ToString());
                    xml_Writer.WriteElementString("inv_ps", inv_ps.ToString());
                    // This conversion has no fallback. A null teldarel_priprava throws and stops the
                    // whole export.
                    xml_Writer.WriteElementString("teldarel_priprava", Convert.ToInt32(row["teldarel_priprava"]).ToString());

                    if (typ_vypoctu == 0)
                    {
                        // Plain coefficients are those whose typ_vety is null or 0, matched to
                        // this item through k_vzorec.
                        DataRow[] koef = dsSuperSR.Tables[2].Select("((typ_vety is null)or(typ_vety=0)) and (k_vzorec=" + row["kod"] + ")");
                        if (koef.Length > 0)
                        {
                            xml_Writer.WriteStartElement("Koeficienty_PSR");
                            foreach (DataRow row2 in koef)
                            {
                                xml_Writer.WriteStartElement("Koeficient");
                                xml_Writer.WriteElementString("znacka", row2["znacka"].ToString());
                                xml_Writer.WriteElementString("koef", row2["koef"].ToString());
                                xml_Writer.WriteEndElement();
                            }
                            xml_Writer.WriteEndElement();
                        }

                        // Coefficients with typ_vety 1 belong to an object, identified by k_vety,
                        // and are exported with that object's path.
                        koef = dsSuperSR.Tables[2].Select("(typ_vety =1) and (k_vzorec=" + row["kod"] + ")");
                        if (koef.Length > 0)
                        {
                            xml_Writer.WriteStartElement("Koeficienty_PSR_eta");
                            foreach (DataRow row2 in koef)
                            {
                                xml_Writer.WriteStartElement("Koeficient");
                                xml_Writer.WriteElementString("znacka", row2["znacka"].ToString());
                                xml_Writer.WriteElementString("koef", row2["koef"].ToString());
                                // The walk goes from the object up through its ancestors and
                                // pushes each znacka. For C under B under A, the stack gets C, B,
                                // A, with A on top. If the object was pruned, the first Select is
                                // empty and no path is written.
                                Stack HT = new Stack();
                                DataRow[] obj = dsObj.Tables[0].Select("kod=" + row2["k_vety"]);
                                // The first step matches on kod. Each later step finds the row
                                // whose k_kod equals the current k_predch, and the walk stops when
                                // no such row exists.
                                while (obj.Length != 0)
                                {
                                    HT.Push(obj[0]["znacka"]);
                                    obj = dsObj.Tables[0].Select("k_kod=" + obj[0]["k_predch"].ToString());
                                }

                                // Popping writes the path outermost first: A, with B inside it,
                                // with C inside that.
                                ZpisObjekty(HT, xml_Writer);
                                xml_Writer.WriteEndElement();
                            }
                            xml_Writer.WriteEndElement();
                        }

                    }
                    // Items of type 1 export only the values tied to the variant. Types 0 and 2
                    // also export per-object values. Any other type, including the fallback -1,
                    // exports no values.
                    if (typ_psr == 1)
                    {

                        //rozpisHodnot
                        DataRow[] detailySR = dsSuperSR.Tables["hodnoty"].Select("k_psr=" + row["kod"]+" and k_varianta is not null");
                        // The values come from the filtered hodnoty table, matched to this item by
                        // k_psr.
                        if (detailySR.Length != 0)
                        {
                            xml_Writer.WriteStartElement("RozpisHodnotPSR");
                            foreach (DataRow row2 in detailySR)
                            {
                                xml_Writer.WriteStartElement("HodnotaPSR");
                                // Every value row needs a partner row with the same kod. Without
                                // one, indexing [0] throws.
                                xml_Writer.WriteElementString("id_partnera", dsSuperSR.Tables["partneri"].Select("kod=" + row2["k_partner"])[0]["znacka"].ToString());
                                xml_Writer.WriteElementString("rok", row2["rok"].ToString());
                               
                                // Both -1 and 0 count as no value. oc is the sum of oc_stavobj and
                                // oc_provsoub when that sum is nonzero; otherwise the stored oc is
                                // used when it is valid. For example, 100, -1 and 500 give oc 100,
                                // and -1, 0 and 500 give oc 500.
                                decimal soucetOC=0;
                                if (row2["oc_stavobj"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc_stavobj"]) != -1 &&
                                    Convert.ToDecimal(row2["oc_stavobj"]) != 0)
                                {
                                    xml_Writer.WriteElementString("oc_stavobj", row2["oc_stavobj"].ToString());
                                    soucetOC= Convert.ToDecimal(row2["oc_stavobj"]);
                                 }

                                if (row2["oc_provsoub"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc_provsoub"]) != -1 &&
                                    Convert.ToDecimal(row2["oc_provsoub"]) != 0)
                                {
                                    xml_Writer.WriteElementString("oc_provsoub", row2["oc_provsoub"].ToString());
                                    soucetOC += Convert.ToDecimal(row2["oc_provsoub"]);
                                }
                                
                                // A stored oc is used only when the parts add up to zero. For
                                // example, 5 and -5 give a sum of 0, so the stored oc is written
                                // if it is valid.
                                if (soucetOC != 0)
                                    xml_Writer.WriteElementString("oc", soucetOC.ToString());
                                else if (row2["oc"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc"]) != -1 &&
                                    Convert.ToDecimal(row2["oc"]) != 0)
                                        xml_Writer.WriteElementString("oc", row2["oc"].ToString());


                                // The actual value follows the same rule: it is written only when
                                // it is present and not -1 or 0.
                                if (row2["oc_skutecnost"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc_skutecnost"]) != -1 &&
                                    Convert.ToDecimal(row2["oc_skutecnost"]) != 0)
                                    xml_Writer.WriteElementString("oc_skutecnost", row2["oc_skutecnost"].ToString());
                                xml_Writer.WriteEndElement();
                            }
                            xml_Writer.WriteEndElement();
                        }
                       
                    }
                    else if ((typ_psr == 0) || (typ_psr == 2))
                    {
                        // This block is the same as the type 1 value block.
                        DataRow[] detailySR = dsSuperSR.Tables["hodnoty"].Select("k_psr=" + row["kod"] + " and k_varianta is not null");
                        if (detailySR.Length != 0)
                        {
                            xml_Writer.WriteStartElement("RozpisHodnotPSR");
                            foreach (DataRow row2 in detailySR)
                            {
                                xml_Writer.WriteStartElement("HodnotaPSR");
                                xml_Writer.WriteElementString("id_partnera", dsSuperSR.Tables["partneri"].Select("kod=" + row2["k_partner"])[0]["znacka"].ToString());
                                xml_Writer.WriteElementString("rok", row2["rok"].ToString());

                                decimal soucetOC = 0;
                                if (row2["oc_stavobj"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc_stavobj"]) != -1 &&
                                    Convert.ToDecimal(row2["oc_stavobj"]) != 0)
                                {
                                    xml_Writer.WriteElementString("oc_stavobj", row2["oc_stavobj"].ToString());
                                    soucetOC = Convert.ToDecimal(row2["oc_stavobj"]);
                                }
                                if (row2["oc_provsoub"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc_provsoub"]) != -1 &&
                                    Convert.ToDecimal(row2["oc_provsoub"]) != 0)
                                {
                                    xml_Writer.WriteElementString("oc_provsoub", row2["oc_provsoub"].ToString());
                                    soucetOC += Convert.ToDecimal(row2["oc_provsoub"]);
                                }

                                if (soucetOC != 0)
                                    xml_Writer.WriteElementString("oc", soucetOC.ToString());
                                else if (row2["oc"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc"]) != -1 &&
                                    Convert.ToDecimal(row2["oc"]) != 0)
                                    xml_Writer.WriteElementString("oc", row2["oc"].ToString());

                                if (row2["oc_skutecnost"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc_skutecnost"]) != -1 &&
                                    Convert.ToDecimal(row2["oc_skutecnost"]) != 0)
                                    xml_Writer.WriteElementString("oc_skutecnost", row2["oc_skutecnost"].ToString());
                                xml_Writer.WriteEndElement();
                            }
                            xml_Writer.WriteEndElement();
                        }
                        //**** objektove
                        string v = "k_psr=" + row["kod"] + " and  k_etapa is not null";
                        // Object-level values are those with a stage code. They come only from
                        // rows that survived the pruning in ExportSR.
                        detailySR = dsSuperSR.Tables["hodnoty"].Select(v);
                        if (detailySR.Length != 0)
                        {
                            xml_Writer.WriteStartElement("RozpisHodnotPSRObjekty");
                            foreach (DataRow row2 in detailySR)
                            {
                                xml_Writer.WriteStartElement("HodnotaPSRObjekt");
                                xml_Writer.WriteElementString("id_partnera", dsSuperSR.Tables["partneri"].Select("kod=" + row2["k_partner"])[0]["znacka"].ToString());
                                xml_Writer.WriteElementString("rok", row2["rok"].ToString());

                                decimal soucetOC = 0;
                                if (row2["oc_stavobj"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc_stavobj"]) != -1 &&
                                    Convert.ToDecimal(row2["oc_stavobj"]) != 0)
                                {
                                    xml_Writer.WriteElementString("oc_stavobj", row2["oc_stavobj"].ToString());
                                    soucetOC = Convert.ToDecimal(row2["oc_stavobj"]);
                                }
                                if (row2["oc_provsoub"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc_provsoub"]) != -1 &&
                                    Convert.ToDecimal(row2["oc_provsoub"]) != 0)
                                {
                                    xml_Writer.WriteElementString("oc_provsoub", row2["oc_provsoub"].ToString());
                                    soucetOC += Convert.ToDecimal(row2["oc_provsoub"]);
                                }

                                if (soucetOC != 0)
                                    xml_Writer.WriteElementString("oc", soucetOC.ToString());
                                else if (row2["oc"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc"]) != -1 &&
                                    Convert.ToDecimal(row2["oc"]) != 0)
                                    xml_Writer.WriteElementString("oc", row2["oc"].ToString());

                                if (row2["oc_skutecnost"] != System.DBNull.Value &&
                                    Convert.ToDecimal(row2["oc_skutecnost"]) != -1 &&
                                    Convert.ToDecimal(row2["oc_skutecnost"]) != 0)
                                    xml_Writer.WriteElementString("oc_skutecnost", row2["oc_skutecnost"].ToString());

                                // The value's object path is built upward from its k_etapa, in the
                                // same way as for the object coefficients above.
                                Stack HT = new Stack();
                                DataRow[] obj = dsObj.Tables[0].Select("kod=" + row2["k_etapa"]);
                                while (obj.Length != 0)
                                {
                                    HT.Push(obj[0]["znacka"]);
                                    obj = dsObj.Tables[0].Select("k_kod=" + obj[0]["k_predch"].ToString());
                                }

                                ZpisObjekty(HT, xml_Writer);

                                xml_Writer.WriteEndElement();
                            }
                            xml_Writer.WriteEndElement();
                        }
                        //konec ****objektove
                    }
                    // Sub-items are written inside the current PSR_INVESTOR, after its values,
                    // which gives a depth-first nesting.
                    ExportujSuperSR(xml_Writer, dsSuperSR, row["kod"],dsObj);
                    xml_Writer.WriteEndElement();
                }
                // Closes the wrapper, under the same condition that opened it.
                if (kPredch != null)
                    xml_Writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Removes the object whose k_kod equals kKod, together with all its descendants, deepest
        /// first. A code with no matching row removes nothing.
        /// </summary>
        private void OdeberObjekt(DataTable t, object kKod)
        {
            // Select returns an array, so rows can be removed while it is being iterated.
            foreach (DataRow r1 in t.Select("k_kod=" + kKod))
            {
                // The children are found before their parent row is removed, because their link is
                // its k_kod.
                foreach (DataRow r2 in t.Select("k_predch=" + r1["k_kod"]))
                    OdeberObjekt(t, r2["k_kod"]);
                t.Rows.Remove(r1);
            }
        }

        /// <summary>
        /// Writes the stacked object codes as nested objekt elements, the top of the stack
        /// outermost. Each recursive call empties the rest of the stack inside the element just
        /// opened, so the while loop runs once per level.
        /// </summary>
        private void ZpisObjekty(Stack HT, XmlWriter xml_Writer)
        {
            while (HT.Count > 0)
            {
                xml_Writer.WriteStartElement("objekt");
                // The ID_Objekt_PREDCH field is overwritten at each level. After the call it holds
                // the innermost object's code.
                ID_Objekt_PREDCH = HT.Pop().ToString();
                xml_Writer.WriteElementString("id_objekt", ID_Objekt_PREDCH);
                // Recursing before the element is closed puts the next code inside this objekt
                // instead of beside it.
                ZpisObjekty(HT, xml_Writer);
                xml_Writer.WriteEndElement();
            }
        }
        #endregion
    }
}
