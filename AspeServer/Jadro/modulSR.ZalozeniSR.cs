/*
 * Works on SR records of a variant. It copies formulas and coefficients into a variant's
 * r_sr_vzorce_inv and r_sr_koef_inv tables, stores a k_sr_inv value on a variant, and runs two
 * stored procedures that shift a variant's periods. It also creates a new c_sr_seznam record whose
 * c_sr_pol items are inserted with fresh keys, and unpacks an uploaded zip into an
 * isolated-storage file. All database access goes through
 * modulAspeServer.modulAspeSpravce.AspeTabulky, which returns stored-procedure parameter arrays by
 * name that are then filled by position. ZalozNovySR reads class fields set elsewhere
 * (polozky_c_sr_pol, inv_rozpocet_zn, inv_rozp, ret_kod_db) and leaves the new record's kod in
 * ret_rozp_db.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.IsolatedStorage;
using System.Collections;

using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting;


using ICSharpCode.SharpZipLib.Checksum;
using System.Resources;

using ICSharpCode.SharpZipLib.Zip;
using System.Security;

using AspeServer.Interface;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;

namespace AspeServer.Jadro
{
    public partial class modulSR : Modul, ImodulSR
    {
        /// <summary>
        /// Replaces a variant's formulas in two passes. First it deletes the old ones, then it
        /// inserts the rows that usp_PriradVzorceSR returns for sr. Table 0 of that result feeds
        /// r_sr_vzorce_inv, and table 1 feeds r_sr_koef_inv. The coefficients are inserted only
        /// after the formulas exist, because each coefficient needs its formula's new database kod.
        /// </summary>
        public void PriradVzorceVariante(int var, int sr)
        {

            // The delete runs before the assign, so the variant ends up with only the formulas of
            // sr and never a mix of old and new.
            SqlParameter[] valueArray2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazVzorceSR");
            valueArray2[0].Value = var;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SmazVzorceSR", valueArray2);

            SqlParameter[] parameterValues = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PriradVzorceSR");
            parameterValues[0].Value = var;
            parameterValues[1].Value = sr;
            DataSet MD = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_PriradVzorceSR", parameterValues);

            DataSet DS_r_sr_vzorce_inv_default = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_vzorce_inv");
            // New rows get temporary negative keys (-1, -2, -3, …) so that they are unique inside
            // the DataTable before the database assigns real ones.
            int kod = -1;
            foreach (DataRow row in MD.Tables[0].Rows)
            {
                DataRow tmprow = DS_r_sr_vzorce_inv_default.Tables[0].NewRow();
                tmprow["kod"] = kod;
                tmprow["k_varianta"] = var;
                tmprow["k_psr"] = row["kod"];
                tmprow["vzorec"] = row["vzorec"];
                DS_r_sr_vzorce_inv_default.Tables[0].Rows.Add(tmprow);
                kod--; ;
            }
            // Drops row 0, which sits ahead of every appended row, so a row that the default set
            // already held is not inserted with the formulas.
            DS_r_sr_vzorce_inv_default.Tables[0].Rows.RemoveAt(0);
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(DS_r_sr_vzorce_inv_default, true);

            string filtr = string.Format("k_varianta ={0}", var);
            // Reads back the freshly inserted formulas to learn the kod the database gave each
            // one.
            DataSet DS_r_sr_vzorce_inv = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_vzorce_inv", new string[] { "kod", "k_psr" }, filtr);
            // Keying on k_psr lets Find map a source item to its new formula. If one k_psr appears
            // twice for the variant, setting this key throws.
            DS_r_sr_vzorce_inv.Tables[0].PrimaryKey = new DataColumn[] { DS_r_sr_vzorce_inv.Tables[0].Columns["k_psr"] };
            DataSet DS_r_sr_koef_inv_default = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_sr_koef_inv");
            foreach (DataRow row in MD.Tables[1].Rows)
            {
                DataRow tmprow = DS_r_sr_koef_inv_default.Tables[0].NewRow();
                // If no formula exists for row["k_psr"], Find returns null and the next line
                // throws a NullReferenceException.
                DataRow psrrow = DS_r_sr_vzorce_inv.Tables[0].Rows.Find(row["k_psr"]);
                tmprow["k_vzorec"] =  psrrow["kod"];
                tmprow["znacka"] = row["znacka"];
                tmprow["koef"] = row["koef"];
                DS_r_sr_koef_inv_default.Tables[0].Rows.Add(tmprow);
            }
            // Same as above: discards the row that preceded the appended coefficients.
            DS_r_sr_koef_inv_default.Tables[0].Rows.RemoveAt(0);
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(DS_r_sr_koef_inv_default, true);
        }

        #region posun ceny_zakin ve variantě
        /// <summary>
        /// Writes inv_rozpocet into the k_sr_inv column of the r_zakazky_var row whose kod is
        /// _kodVarianty. It returns false only when the update throws. If the filter matches no
        /// row, Rows[0] throws before the try block is reached.
        /// </summary>
        public bool ZalozInvRozpocet(int _kodVarianty, int inv_rozpocet)
        {
            DataSet varianta;
            String nazev;

            nazev = "kod = " + _kodVarianty;
            varianta = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky_var", new string[] { "*" }, nazev);
            if (varianta != null) { varianta.Tables[0].Rows[0]["k_sr_inv"] = inv_rozpocet; };
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(varianta);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region posun ceny_zakin ve všech rozpočtech varianty
        /// <summary>
        /// zajisti posunovani cen_opravy ve vsech rozpoctech
        /// </summary>
        public void PosunSR(int k_varianty, int posun)
        {
            // usp_VratDataSR_varianta is called first and its result is discarded. After it,
            // usp_PosunObdobiSR runs with the same two arguments.
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratDataSR_varianta");
            param[0].Value = k_varianty;
            param[1].Value = posun;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratDataSR_varianta",
                param);

            SqlParameter[] parameterValues = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PosunObdobiSR");
            parameterValues[0].Value = k_varianty;
            parameterValues[1].Value = posun;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_PosunObdobiSR",
                parameterValues);
        }
        #endregion

        /// <summary>
        /// Builds a two-column copy (kod, razitko) of dt that keeps only rows whose razitko is not
        /// DBNull. dt must contain both columns.
        /// </summary>
        private DataTable TrimToDeleteTable(DataTable dt)
        {
            DataTable result;
            result = new DataTable(dt.TableName);
            result.Columns.Add("kod", System.Type.GetType("System.Int32"));
            result.Columns.Add("razitko", System.Type.GetType("System.Byte[]"));
            int i = 0;
            foreach (DataRow row in dt.Rows)
            {
                if (row["razitko"] != DBNull.Value)
                {
                    result.Rows.Add(new object[] { row["kod"], row["razitko"] });
                    i++;
                }
            }
            
            return result;
    }

    /// <summary>
    /// Inserts one new c_sr_seznam row, then inserts every row of polozky_c_sr_pol.Tables[0] as a
    /// c_sr_pol item of it. While doing so it rewrites the in-memory keys so that child and related
    /// rows point to the new database kod. The returned ArrayList is never filled.
    /// </summary>
    public ArrayList ZalozNovySR()
    {
            ArrayList vysledek = new ArrayList();

            DataSet c_sr_seznam_tmpDataSet = new DataSet();
            DataTable c_sr_seznam_tmpDataTable = new DataTable("c_sr_seznam");
            DataColumn c_sr_seznam_tmpDataColumn;
            c_sr_seznam_tmpDataColumn = new DataColumn("znacka", typeof(string));
            c_sr_seznam_tmpDataTable.Columns.Add(c_sr_seznam_tmpDataColumn);
            c_sr_seznam_tmpDataColumn = new DataColumn("nazev", typeof(string));
            c_sr_seznam_tmpDataTable.Columns.Add(c_sr_seznam_tmpDataColumn);
            c_sr_seznam_tmpDataTable.Columns.Add("typ_sr", typeof(string));
            c_sr_seznam_tmpDataColumn = new DataColumn("sablona", typeof(int));
            c_sr_seznam_tmpDataTable.Columns.Add(c_sr_seznam_tmpDataColumn);
            c_sr_seznam_tmpDataColumn = new DataColumn("typ_inv_dod", typeof(int));
            c_sr_seznam_tmpDataTable.Columns.Add(c_sr_seznam_tmpDataColumn);
            c_sr_seznam_tmpDataSet.Tables.Add(c_sr_seznam_tmpDataTable);
            DataRow tmprow_csr = c_sr_seznam_tmpDataSet.Tables[0].NewRow();
            tmprow_csr["znacka"] = inv_rozpocet_zn;
            tmprow_csr["nazev"] = inv_rozp;
            // New records are created with typ_sr 1 and typ_inv_dod 1, and sablona is set to 0.
            tmprow_csr["typ_sr"] = 1;
            tmprow_csr["typ_inv_dod"] = 1;
            tmprow_csr["sablona"] = 0;
            c_sr_seznam_tmpDataSet.Tables[0].Rows.Add(tmprow_csr);
            int[][] csr_novykod = new int[1][];
            // csr_novykod[0][0] is the kod the database gave the single inserted row. It is reused
            // below as k_sr and stored in ret_rozp_db.
            csr_novykod = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(c_sr_seznam_tmpDataSet, false);

            DataSet r_sr_dod_inv_seznam_tmpDataSet = new DataSet();
            DataTable r_sr_dod_inv_seznam_tmpDataTable = new DataTable("c_sr_seznam");
            DataColumn r_sr_dod_inv_seznam_tmpDataColumn;
            r_sr_dod_inv_seznam_tmpDataColumn = new DataColumn("k_typ_zatrideni", typeof(int));
            r_sr_dod_inv_seznam_tmpDataTable.Columns.Add(r_sr_dod_inv_seznam_tmpDataColumn);
            r_sr_dod_inv_seznam_tmpDataColumn = new DataColumn("k_veta1", typeof(int));
            r_sr_dod_inv_seznam_tmpDataTable.Columns.Add(r_sr_dod_inv_seznam_tmpDataColumn);
            r_sr_dod_inv_seznam_tmpDataColumn = new DataColumn("k_veta2", typeof(int));
            r_sr_dod_inv_seznam_tmpDataTable.Columns.Add(r_sr_dod_inv_seznam_tmpDataColumn);
            r_sr_dod_inv_seznam_tmpDataSet.Tables.Add(r_sr_dod_inv_seznam_tmpDataTable);
            DataRow tmprow_rsr;

            // Fills a link row with k_typ_zatrideni (the kod of the c_typy_zatrideni row with
            // typ_zatrideni = 1), k_veta1 = ret_kod_db and k_veta2 = the new kod. Any exception
            // here is swallowed, which leaves the table empty.
            try
            {
                tmprow_rsr = r_sr_dod_inv_seznam_tmpDataSet.Tables[0].NewRow();
                string filtr = "typ_zatrideni = 1";
                tmprow_rsr["k_typ_zatrideni"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_typy_zatrideni", filtr);
                tmprow_rsr["k_veta1"] = this.ret_kod_db;
                tmprow_rsr["k_veta2"] = csr_novykod[0][0];
                r_sr_dod_inv_seznam_tmpDataSet.Tables[0].Rows.Add(tmprow_rsr);
            }
            catch
            { }

            // Every item is assigned to the new record before its copy is built, so each inserted
            // row carries the new k_sr.
            foreach (DataRow tmprow in polozky_c_sr_pol.Tables[0].Rows)
            {
                tmprow["k_sr"] = csr_novykod[0][0];
            }

            DataSet Vetyprepocet_default_c_sr_pol = new DataSet();
            Vetyprepocet_default_c_sr_pol = polozky_c_sr_pol.Clone();
            // The clone keeps the item schema but drops the columns that are not part of the
            // inserted row.
            Vetyprepocet_default_c_sr_pol.Tables[0].Columns.Remove("typ_psr");
            Vetyprepocet_default_c_sr_pol.Tables[0].Columns.Remove("znacka");
            Vetyprepocet_default_c_sr_pol.Tables[0].Columns.Remove("nazev");
            Vetyprepocet_default_c_sr_pol.Tables[0].Columns.Remove("cislo");
            Vetyprepocet_default_c_sr_pol.Tables[0].Columns.Remove("inv_so");
            Vetyprepocet_default_c_sr_pol.Tables[0].Columns.Remove("inv_ps");


            DataRow[] ProjektPol_row;
            // Items are handled in table order, and each parent must precede its children. For
            // example, if item kod 5 is inserted and gets 120, every row with k_predch=5 becomes
            // 120. A child inserted later then carries k_predch 120. A child that comes before its
            // parent is inserted with the parent's old kod.
            foreach (DataRow tmprow in polozky_c_sr_pol.Tables[0].Rows)
            {
                // The work set is cleared on each pass, so every ZalozNovouVetu call inserts
                // exactly one row.
                Vetyprepocet_default_c_sr_pol.Tables[0].Rows.Clear();
                DataRow novy_sr_pol = Vetyprepocet_default_c_sr_pol.Tables[0].NewRow();
                novy_sr_pol["kod"] = -1;
                novy_sr_pol["k_predch"] = tmprow["k_predch"];
                novy_sr_pol["k_sr"] = tmprow["k_sr"];
                novy_sr_pol["typ_vypoctu"] = tmprow["typ_vypoctu"];
                novy_sr_pol["k_typ_sr"] = tmprow["k_typ_sr"];
                novy_sr_pol["setrid"] = tmprow["setrid"];
                novy_sr_pol["nepocitat_skutecnost"] = tmprow["nepocitat_skutecnost"];
                novy_sr_pol["vzorec"] = tmprow["vzorec"];
                try
                {
                    Vetyprepocet_default_c_sr_pol.Tables[0].Rows.Add(novy_sr_pol);
                }
                catch (Exception) { }
                int[] pomint = { 0 };
                pomint = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(Vetyprepocet_default_c_sr_pol, false)[0];
                ProjektPol_row = polozky_c_sr_pol.Tables[0].Select("k_predch=" + tmprow["kod"]);
                int novykod = pomint[0];
                foreach (DataRow projektrow in ProjektPol_row)
                {
                    projektrow["k_predch"] = novykod;
                }
                // Rows in Tables[1] that share the old kod are given the new one too, keeping them
                // aligned with their item.
                ProjektPol_row = polozky_c_sr_pol.Tables[1].Select("kod=" + tmprow["kod"]);
                foreach (DataRow projektrow in ProjektPol_row)
                {
                    projektrow["kod"] = novykod;
                }
                tmprow["kod"] = novykod;
            }

            ret_rozp_db = Convert.ToInt32(csr_novykod[0][0]);
            return vysledek;
        }
        #region Import SR z xml

        #region rekurzivni
        /// <summary>
        /// Builds the klic path for every descendant of k_predch in DS_puvodniobjekty. Each klic is
        /// the parent's klic, then "×", then the row's trimmed znacka. For example, parent "×A"
        /// with child znacka " B " gives "×A×B". The recursion follows k_kod and does not end if
        /// the rows form a cycle.
        /// </summary>
        private void RekurziVytvorklic(int k_predch, string klic)
        {
            foreach (DataRow row in this.DS_puvodniobjekty.Tables[0].Select("k_predch = " + k_predch))
            {
                row["klic"] = klic + "×" + row["znacka"].ToString().Trim();
                this.RekurziVytvorklic((int)row["k_kod"], row["klic"].ToString());
            }

        }   
        /// <summary>
        /// Concatenates "×" plus the trimmed text of each id_objekt element read. An empty element
        /// adds only "×", so &lt;id_objekt&gt;12&lt;/id_objekt&gt;&lt;id_objekt/&gt; gives "×12×".
        /// Reading continues until the reader is shallower than the starting depth. This means
        /// id_objekt elements in following siblings of the start node are collected too.
        /// </summary>
        private string NactiObjekty(XmlReader reader)
        {
            int level = reader.Depth;
            string result = string.Empty;
            while (level <= reader.Depth)
            {
                reader.Read();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.LocalName;
                    if (name == "id_objekt")
                    {
                        if (!reader.IsEmptyElement)
                        {
                            reader.Read();
                            result += "×" + reader.Value.Trim();
                        }
                        else
                        {
                            result += "×" + string.Empty;
                        }
                    }
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Creates a timestamped file in the domain's user isolated store and writes the unzipped
        /// buffer into it. When zip_buff is null or empty, an empty file is left behind.
        /// </summary>
        private void srXML(byte[] zip_buff)
        {
            xml_filename = "importSR_" + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml"; 
            exportTmpFile = IsolatedStorageFile.GetUserStoreForDomain();

            TmpFile = IsolatedStorageFile.GetUserStoreForDomain();

            using (FileStream ms_net2 = new IsolatedStorageFileStream(xml_filename, FileMode.Create, TmpFile))
            {
                if (zip_buff != null && zip_buff.Length > 0)
                {
                    this.zipDekomprimuj(zip_buff, ms_net2);

                    ms_net2.Close();

                    zip_buff = null;
                }
            }          		        		
        }
        
        /// <summary>
        /// Copies only the first zip entry into ms2 in 2048-byte chunks until Read returns 0; any
        /// further entries are ignored. The caller owns ms2 and closes it.
        /// </summary>
        private void zipDekomprimuj(byte[] buff, FileStream ms2)
        {
            MemoryStream ms_net = new MemoryStream(buff);
            // postupne pak pridavam radky
            int size = 2048;
            byte[] data = new byte[2048];
            ms_net.Seek(0, SeekOrigin.Begin);
 
            using (ZipInputStream s = new ZipInputStream(ms_net))
            {
                s.GetNextEntry();

                while (true)
                {
                    size = s.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        ms2.Write(data, 0, size);                      
                    }
                    else
                    {
                        break;
                    }
                }
            }

        }
        #endregion

    }
}
