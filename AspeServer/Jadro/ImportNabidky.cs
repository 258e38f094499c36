/*
 * Reads a zipped XML file, brings it into XC4 form with embedded XSLT sheets, checks it against a
 * stored variant and saves its content as new rows linked to that variant and a supplier code. The
 * constructor unpacks the first zip entry into an isolated-storage temp file and rewrites that
 * file in place through one or two transformations. KontrolaXMLSouboru loads the variant, streams
 * the file into the working DataSet dsData and runs seven numbered checks that append rows to
 * log_dt. Importuj then fills codes, computes KL values, prunes helper data and saves everything
 * in one transaction, and Hotovo deletes the temp file.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Xsl;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;

using ICSharpCode.SharpZipLib.Zip;

using AspeServer.Jadro.TransFormace;
using AspeServer.Interface;

using AspeShared.Vypocet_KVSR;
using AspeShared.Vypocet_KVSR.SR;

using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Import nabidky z XML souboru do varianty zakazky.
    /// </summary>
    public class ImportNabidky
    {
        /// <summary>
        /// Objekt pro zapis docasnych dat
        /// </summary>
        private IsolatedStorageFile TmpFile;
        /// <summary>
        /// Nazev docasneho souboru v TmpFile
        /// </summary>
        private string jmenoDocasSouboru;
        /// <summary>
        /// DataSet do ktereho se nacita obsah importovaneho souboru
        /// </summary>
        private DataSet dsData;
        /// <summary>
        /// Objekty importovane varianty
        /// </summary>
        private DataSet dsObjekty;
        /// <summary>
        /// Struktura PKL importovane varianty
        /// </summary>
        private DataSet dsKL;
        /// <summary>
        /// DataSet s logem ke kontrole
        /// </summary>
        private DataTable log_dt;

        /// <summary>
        /// Nekontrolovat nazev stavby
        /// </summary>
        private bool nekontrolovatNazev;
        /// <summary>
        /// Nekontrolovat krycí listy
        /// </summary>
        private bool nekontrolovatKL;
        /// <summary>
        /// Kód dodavatele pro kterého je varianta 
        /// uložena
        /// </summary>
        private int kodDodavatele;
        /// <summary>
        /// Poznámka k nabíce
        /// </summary>
        private string poznamkaVarianty;
        /// <summary>
        /// Varianta do které se ukladají importovaná data
        /// </summary>
        private IVarianta var;

        internal string provadena_cinnost = string.Empty;
        private string mena = string.Empty;
        /// <summary>
        /// Number of stavba elements seen by nactiDataDoDataSetu; check 2 in KontrolaXMLSouboru
        /// passes only when it is exactly 1.
        /// </summary>
        private int pocetStaveb;
        /// <summary>
        /// The znacka of the first stavba element; kontrolaVyplneniPolozek requires it and compares
        /// it with the order's znacka unless nekontrolovatNazev is set.
        /// </summary>
        private string stavbaZnacka = string.Empty;

        /// <summary>
        /// Picks the XSLT chain in the constructor and several branches of kontrolaKL and the log
        /// texts; the constructor always overwrites this initial value.
        /// </summary>
        private Transformace transformace = Transformace.IS_offline_extension;

        /// <summary>
        /// VAT rates from sazba_dph1 to sazba_dph3, stored as fractions (a file value of 21 becomes
        /// 0.21), or 0 when missing or unparsable; spocitejHodnotyKL multiplies each base by its
        /// rate.
        /// </summary>
        private decimal sazba1;
        private decimal sazba2;
        private decimal sazba3;

        /// <summary>
        /// Decimal places for item quantities as declared in the file (desMistMnozstviPolRoz);
        /// kontrolaVyplneniPolozek compares it with the order's setting.
        /// </summary>
        private int pocetDesMistPol;
        /// <summary>
        /// Read from the stavba element's vyssi_agregace; a missing or unparsable value gives
        /// false.
        /// </summary>
        private bool vyssiAgregace;
        /// <summary>
        /// Set by the constructor; selects the TELDAREL XSLT chain, the TELDAREL log texts and the
        /// special matching rules in kontrolaKL.
        /// </summary>
        private bool TELDAREL=false;

        /// <summary>
        /// Czech culture with user overrides off, so number and date parsing uses the fixed culture
        /// data with a comma as decimal separator, which is why cnvStrToDecimal turns dots into
        /// commas first.
        /// </summary>
        private CultureInfo CI = new CultureInfo("cs-CZ", false);
        /// <summary>
        /// kod values of objects that own building parts, filled by nactiStavDil; nactiObjekt sets
        /// bylaChybaEtSd when a new object is a child of one of them.
        /// </summary>
        private ArrayList PosledniObjekty = new ArrayList();
        /// <summary>
        /// Set when one object has both sub-objects and building parts, in whichever order they
        /// appear in the file; step 1 of the checks then fails. Reset at the start of nactiStavbu.
        /// </summary>
        private bool bylaChybaEtSd;

        /// <summary>
        /// The check log; null until KontrolaXMLSouboru has run, then one row per check step
        /// followed by detail rows for each problem found.
        /// </summary>
        internal DataTable logKontroly
        {
            get
            {
                return log_dt;
            }
        }

        /// <summary>
        /// Written into k_dodavatel of the variant row by nactiStavbu, so it has to be set before
        /// KontrolaXMLSouboru.
        /// </summary>
        internal int KodDodavatele
        {
            set
            {
                kodDodavatele = value;
            }
            get
            {
                return kodDodavatele;
            }
        }

        /// <summary>
        /// Only meaningful after KontrolaXMLSouboru has read the file.
        /// </summary>
        internal bool VyssiAgregace
        {
            get { return vyssiAgregace; }
        }

        /// <summary>
        /// These setters must run before the steps that read them: the name flag before
        /// KontrolaXMLSouboru, the note before Importuj, and the KL flag before both.
        /// </summary>
        internal string PoznamkaVar { set { poznamkaVarianty = value; } }
        internal bool NekontrolovatNazev { set { nekontrolovatNazev = value; } }
        internal bool NekontrolovatKL { set { nekontrolovatKL = value; } }


        /// <summary>
        /// Unpacks the buffer into a new temp file and runs the XSLT chain chosen by teldarel and
        /// transf; in every branch the second sheet (ExportXC4) runs only when the first one
        /// succeeded. Each successful step overwrites the temp file with its output, while a failed
        /// step leaves the previous content, so nactiData later decides whether the result can be
        /// read.
        /// </summary>
        public ImportNabidky(byte[] zip_buff, bool teldarel, Transformace transf)
        {
            TELDAREL = teldarel;
            transformace = transf;
            XsltArgumentList arg = null;
            //pracovni soubor
            jmenoDocasSouboru = string.Format("import-{0}-{1}-{2}-{3}-{4}-{5}-{6}-nab.xml",
                DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second,
                DateTime.Now.Millisecond);
            // The store is per user and domain; the name built above from the current time down to
            // milliseconds is the only key to the file for every later step.
            TmpFile = IsolatedStorageFile.GetUserStoreForDomain();
            // FileMode.Create creates or truncates the file; with a null or empty buffer it stays
            // empty unless a transformation writes output into it.
            using (FileStream dat = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Create, TmpFile))
            {
                // dekomprimuji buffer
                if (zip_buff != null && zip_buff.Length > 0)
                {
                    // Only the first zip entry is copied into the file.
                    zipDekomprimuj(zip_buff, dat);
                    dat.Close();
                    zip_buff = null;
                }
            }
            // TELDAREL takes precedence over transf: with teldarel true the transformace value
            // plays no part in picking the sheets.
            if (TELDAREL)
            {
                string xslt_name = "AspeServer.Jadro.ImportExport.XSLxc4.ImportTELDAREL.xslt";

                if (TransformaceXML(xslt_name, arg, true))
                {
                    // transformovani na XC4 pro import							
                    xslt_name = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4.xslt";
                    TransformaceXML(xslt_name, arg, true);
                }      
            }
            else if (transformace == Transformace.MMR)
            {
                // transformaceXC4
                arg = new XsltArgumentList();
                // 1=xc4 , 3=servise, 4=kalkulace, 5=audit
                arg.AddParam("typ_importu", "", 1);
                // The ExportXC4 step after this sheet gets no parameters in this branch.
                string xslt_name = "AspeServer.Jadro.ImportExport.XSLxc4.ImportMMR.xslt";
                // This branch passes false as the last Transform argument for the first sheet,
                // unlike the other branches.
                if (TransformaceXML(xslt_name, arg, false))
                {
                    arg = null;
                    xslt_name = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4.xslt";
                    TransformaceXML(xslt_name, arg, true);
                }
            }
            else if (transformace == Transformace.XDC)
            {
                // transformaceXC4
                arg = new XsltArgumentList();
                // 1=xc4 , 3=servise, 4=kalkulace, 5=audit
                arg.AddParam("typ_importu", "", 1);
                // The XDC branch passes format=XDC to both sheets, while the default branch passes
                // it to neither.
                arg.AddParam("format", "", "XDC");

                string xslt_name = "AspeServer.Jadro.ImportExport.XSLxc4.ImportXC4.xslt";
                if (TransformaceXML(xslt_name, arg, true))
                {
                    // transformovani na XC4 pro import
                    arg = new XsltArgumentList();
                    arg.AddParam("format", "", "XDC");
                    xslt_name = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4.xslt";
                    TransformaceXML(xslt_name, arg, true);
                }
            }
            else
            {
                // transformaceXC4
                arg = new XsltArgumentList();
                // 1=xc4 , 3=servise, 4=kalkulace, 5=audit
                arg.AddParam("typ_importu", "", 1);
                string xslt_name = "AspeServer.Jadro.ImportExport.XSLxc4.ImportXC4.xslt";
                if (TransformaceXML(xslt_name, arg, true))
                {
                    // transformovani na XC4 pro import							
                    arg = null;
                    xslt_name = "AspeServer.Jadro.ImportExport.XSLxc4.ExportXC4.xslt";
                    TransformaceXML(xslt_name, arg, true);
                }
            }

            
        }

        /// <summary>
        /// Loads a sheet embedded in this assembly by its full resource name; an unknown name gives
        /// null from GetManifestResourceStream.
        /// </summary>
        private System.IO.Stream StreamFromResources(string resourceName)
        {
            System.Reflection.Assembly thisExe;
            thisExe = this.GetType().Assembly;
            System.IO.Stream file = thisExe.GetManifestResourceStream(resourceName);

            return file;
        }

        /// <summary>
        /// Runs one sheet over the temp file and, on success, replaces the file content with the
        /// result buffered in memory. Transform returns 0 on success; any non-zero code makes this
        /// method return false and leaves the temp file unchanged.
        /// </summary>
        public bool TransformaceXML(string resName, XsltArgumentList xslParam, bool bVelkaPismena)
        {
            bool ret = false;
            TransformXML trans = new TransformXML();
            // The input stays open while the sheet runs, because the output goes to memory rather
            // than to the same file.
            FileStream fsIn = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, TmpFile);
            int trans_res = 0;

            MemoryStream msOut = new MemoryStream();
            using (Stream strXslt = StreamFromResources(resName))
            {
                trans_res = trans.Transform(fsIn, strXslt, bVelkaPismena, msOut, xslParam);
            }
            if (trans_res > 0)
            {
                StringBuilder s = new StringBuilder();
                switch (trans_res)
                {
                    case 1:
                        s.Append("Nepodařilo se otevřít soubor " + jmenoDocasSouboru);
                        break;
                    case 2:
                        s.Append("Nepodařilo se otevřít soubor XSL");
                        break;
                    case 3:
                        s.Append("Chyba při transformaci");
                        break;
                }
                s.Append("\n\n" + trans.eTrans.Message + "\n" + trans.eTrans.StackTrace);
                ret = false;
            }
            else
            {
                // The input must be closed before the same file is reopened with FileMode.Create,
                // which truncates it; the whole result is already in msOut, so nothing of the
                // input is needed.
                ret = true;

                fsIn.Close();

                // prepisuji obsah docasneho souboru transformovanymi daty
                FileStream fsOut = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Create, TmpFile);
                // WriteTo copies the entire memory buffer regardless of its current position.
                msOut.WriteTo(fsOut);
                fsOut.Close();
            }

            msOut.Close();
            return ret;
        }

        /// <summary>
        /// Deletes the temp file; nactiData can no longer open it afterwards, so this belongs after
        /// KontrolaXMLSouboru.
        /// </summary>
        public void Hotovo()
        {
            if (TmpFile != null && jmenoDocasSouboru.Length > 0)
            {
                //Smazani pracovniho souboru
                TmpFile.DeleteFile(jmenoDocasSouboru);
            }
        }

        //privatni funkce ...................................................................................................................
        private void zipDekomprimuj(byte[] buff, FileStream ms2)
        {
            // Wraps the zipped bytes so ZipInputStream can read them as a stream from the start.
            MemoryStream ms1 = new MemoryStream(buff);
            ms1.Seek(0, SeekOrigin.Begin);

            using (ZipInputStream zis = new ZipInputStream(ms1))
            {
                int size = 2048;
                byte[] data = new byte[2048];

                // GetNextEntry positions the stream on the first entry, and the loop copies that
                // entry in 2048-byte blocks until Read returns 0 at its end.
                zis.GetNextEntry();
                while (true)
                {
                    size = zis.Read(data, 0, data.Length);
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

        /// <summary>
        /// Empty text and text that DateTime.Parse rejects with the Czech date format both become
        /// DBNull, so a bad date leaves the column empty instead of stopping the read.
        /// </summary>
        private object cnvStrToDateTime(string val)
        {
            if (val.Length == 0) return System.DBNull.Value;

            object ret;
            try
            {
                ret = DateTime.Parse(val, CI.DateTimeFormat);
            }
            catch (FormatException)
            {
                ret = System.DBNull.Value;
            }
            return ret;
        }

        /// <summary>
        /// Dots are turned into commas because the Czech format expects a comma: "12.50" becomes
        /// "12,50" and parses as 12.50. Empty or unparsable text gives DBNull, which later is-null
        /// checks report; an out-of-range value throws OverflowException, which reaches the catch
        /// in nactiData and makes the read fail.
        /// </summary>
        private object cnvStrToDecimal(string val)
        {
            val = val.Replace(".", ",");

            if (val.Length == 0) return System.DBNull.Value;

            object ret;
            try
            {
                ret = Decimal.Parse(val, CI.NumberFormat);
            }
            catch (FormatException)
            {
                ret = System.DBNull.Value;
            }
            return ret;
        }

        /// <summary>
        /// Same pattern for whole numbers: "7" gives 7, while "7,5" gives DBNull.
        /// </summary>
        private object cnvStrToInt(string val)
        {
            if (val.Length == 0) return System.DBNull.Value;

            object ret;
            try
            {
                ret = Int32.Parse(val, CI.NumberFormat);
            }
            catch (FormatException)
            {
                ret = System.DBNull.Value;
            }
            return ret;
        }

        /// <summary>
        /// Boolean.Parse accepts only the words true or false, in any case and with surrounding
        /// spaces; text such as "1" gives DBNull.
        /// </summary>
        private object cnvStrToBool(string val)
        {
            if (val.Length == 0) return System.DBNull.Value;

            object ret;
            try
            {
                ret = Boolean.Parse(val);
            }
            catch (FormatException)
            {
                ret = System.DBNull.Value;
            }
            return ret;
        }

        /// <summary>
        /// Normalises a znacka for comparison by removing every space and upper-casing, so "so 01"
        /// becomes "SO01"; stored KL items, imported KL items and units all pass through it before
        /// being matched.
        /// </summary>
        private string vysekejMezery(string val)
        {
            string pom = string.Empty;
            if (val.Length > 0)
            {
                pom = val.Replace(" ", "").ToUpper();
            }
            return pom;
        }

        /// <summary>
        /// kontrola_typ holds the step or message text, vysledek its outcome, and the chybna h. and
        /// spravna h. columns the value found and the value expected.
        /// </summary>
        private void vytvorDataSetProLog()
        {
            log_dt = new DataTable("log");
            log_dt.Columns.Add(new DataColumn("kontrola_typ", typeof(string)));
            log_dt.Columns.Add(new DataColumn("vysledek", typeof(string)));
            log_dt.Columns.Add(new DataColumn("soubor", typeof(string)));
            log_dt.Columns.Add(new DataColumn("veta", typeof(string)));
            log_dt.Columns.Add(new DataColumn("polozka", typeof(int)));
            log_dt.Columns.Add(new DataColumn("chybna h.", typeof(string)));
            log_dt.Columns.Add(new DataColumn("spravna h.", typeof(string)));
            log_dt.Columns.Add(new DataColumn("opravit", typeof(string)));
        }

        /// <summary>
        /// Builds the working set: row-less clones of the database layouts for n_zakazky_var,
        /// n_kr_listy, n_stav_dily, n_polozky and n_sr_hodnoty, plus helper tables and columns that
        /// odstranPomocneVlastnostiZDat removes before saving.
        /// </summary>
        private void vytvorDataSetProImport()
        {
            if (dsData == null)
            {
                dsData = new DataSet();
            }
            else
            {
                dsData.Clear();
            }

            // VytvorDefaultniVetu supplies the layout; only its first table is cloned, without
            // rows.
            DataSet dsPom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_zakazky_var");
            dsData.Tables.Add(dsPom.Tables[0].Clone());
            dsData.Tables[dsData.Tables.Count - 1].TableName = "n_zakazky_var";
            DataColumn dc = dsData.Tables[dsData.Tables.Count - 1].Columns["kod"];
            // Auto-increment from -1 with step -1 numbers new rows -1, -2, ... at NewRow time,
            // before Rows.Add, so the readers can hand a row's kod to its children while the row
            // itself is still being filled.
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = -1;
            dc.AutoIncrementStep = -1;

            dsPom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_kr_listy");
            dsData.Tables.Add(dsPom.Tables[0].Clone());
            dsData.Tables[dsData.Tables.Count - 1].TableName = "n_kr_listy";
            // do tabulky pridam sloupec pro predchudce, ktery je na klici relace
            dsData.Tables[dsData.Tables.Count - 1].Columns.Add("k_predch", typeof(int));
            dsData.Tables[dsData.Tables.Count - 1].Columns.Add("lowest", typeof(bool));
            dc = dsData.Tables[dsData.Tables.Count - 1].Columns["kod"];
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = -1;
            dc.AutoIncrementStep = -1;

            // Coefficient values given per object in KL_objektu, keyed by object kod and PKL id;
            // doplnKoeficientyPKL prefers them over the general ones in koef_KL.
            DataTable dt = new DataTable("koeficientyPKL");
            dt.Columns.Add("k_n_kr_list", typeof(int));
            dt.Columns.Add("id_PKL", typeof(string));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("hodnota", typeof(decimal));
            dsData.Tables.Add(dt);

            // Bases per VAT rate entered per object and PKL, used for KL items of type 1.
            dt = new DataTable("hodnotyPKL");
            dt.Columns.Add("k_n_kr_list", typeof(int));
            dt.Columns.Add("id_PKL", typeof(string));
            dt.Columns.Add("zaklad_dph1", typeof(decimal));
            dt.Columns.Add("zaklad_dph2", typeof(decimal));
            dt.Columns.Add("zaklad_dph3", typeof(decimal));
            dsData.Tables.Add(dt);

            dsPom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_stav_dily");
            dsData.Tables.Add(dsPom.Tables[0].Clone());
            dsData.Tables[dsData.Tables.Count - 1].TableName = "n_stav_dily";
            // id_PKL keeps the file's KL id on parts and items; items get k_typ_sr from it in
            // doplnKodyMJaKL, and kontrolaKL can re-point it.
            dsData.Tables[dsData.Tables.Count - 1].Columns.Add("id_PKL", typeof(string));
            dc = dsData.Tables[dsData.Tables.Count - 1].Columns["kod"];
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = -1;
            dc.AutoIncrementStep = -1;

            dsPom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_polozky");
            dsData.Tables.Add(dsPom.Tables[0].Clone());
            dsData.Tables[dsData.Tables.Count - 1].TableName = "n_polozky";
            dsData.Tables[dsData.Tables.Count - 1].Columns.Add("id_PKL", typeof(string));
            dsData.Tables[dsData.Tables.Count - 1].Columns.Add("id_mj", typeof(string));
            dc = dsData.Tables[dsData.Tables.Count - 1].Columns["kod"];
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = -1;
            dc.AutoIncrementStep = -1;

            // The imported KL tree: k_predch points at the parent kl row (0 at the top), id is the
            // file's id_PKL, and id_aspe receives the matching stored code in kontrolaKL.
            dt = new DataTable("kl");
            dt.Columns.Add("kod", typeof(int));
            dt.Columns.Add("k_predch", typeof(int));
            dt.Columns.Add("id", typeof(string));
            dt.Columns.Add("id_aspe", typeof(int));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("polozka_SO", typeof(bool));
            dt.Columns.Add("polozka_PS", typeof(bool));
            dt.Columns.Add("typ_vypoctu", typeof(byte));
            dt.Columns.Add("vzorec", typeof(string));
            dt.Columns.Add("zaklad_dph1", typeof(decimal));
            dt.Columns.Add("zaklad_dph2", typeof(decimal));
            dt.Columns.Add("zaklad_dph3", typeof(decimal));
            dsData.Tables.Add(dt);
            dc = dsData.Tables[dsData.Tables.Count - 1].Columns["kod"];
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = -1;
            dc.AutoIncrementStep = -1;

            // General coefficients read inside each polozka_KL, keyed by that row's kod and id.
            dt = new DataTable("koef_KL");
            dt.Columns.Add("k_pkl", typeof(int));
            dt.Columns.Add("id_PKL", typeof(string));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("hodnota", typeof(decimal));
            dsData.Tables.Add(dt);

            // Units from the file; naparovaniMJ puts the database unit kod into id_aspe.
            dt = new DataTable("mj");
            dt.Columns.Add("id", typeof(string));
            dt.Columns.Add("id_aspe", typeof(int));
            dt.Columns.Add("znacka", typeof(string));
            dsData.Tables.Add(dt);

            // hodnoty staveb, objektů a stavebních dílů
            dsPom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("n_sr_hodnoty");
            dsData.Tables.Add(dsPom.Tables[0].Clone());
            dsData.Tables[dsData.Tables.Count - 1].TableName = "n_sr_hodnoty";
            dc = dsData.Tables[dsData.Tables.Count - 1].Columns["kod"];
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = -1;
            dc.AutoIncrementStep = -1;
        }

        /// <summary>
        /// Loads the stored KL items for the variant's k_sr with their parent links and type codes,
        /// and normalises each znacka so kontrolaKL can match imported items by plain equality.
        /// </summary>
        private void nactiStrukturuKL()
        {
            // kontrola KL
            int k_sro = (int)var.VratVlastnost("k_sr");

            // nacitam si KL z nabidkove varianty
            string SqlPriklad = "select p.kod, p.k_predch, p.typ_vypoctu, t.znacka, t.kod as k_typ_pkv " +
                "from c_sr_pol p left join c_sr_typy t on p.k_typ_sr = t.kod " +
                "where p.k_sr = {0}";
            // kontrolaKL treats Rows[0] of this result as the top item, so the row order returned
            // here matters.
            dsKL = var.ProvedPrikazVracejiciData(string.Format(SqlPriklad, k_sro));
            // znacky polozek KL mohou obsahovat mezery
            if (dsKL != null && dsKL.Tables.Count > 0 && dsKL.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in dsKL.Tables[0].Rows)
                {
                    row["znacka"] = vysekejMezery(row["znacka"].ToString());
                }
            }
        }

        /// <summary>
        /// Fetches the variant's stored objects; kontrolaObjektoveSkladby relies on the k_kod,
        /// k_predch, znacka and kod columns of the result.
        /// </summary>
        private void nactiStrukturuObjektu()
        {
            // kontrola Objektu
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektyVarianty");

            parametry[0].Value = var.KodVety;
            dsObjekty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektyVarianty", parametry);
        }

        /// <summary>
        /// Reads one stavba element into a single n_zakazky_var row whose kod becomes k_n_varianta
        /// of every object read below it. The row is added only after all children are read, which
        /// works because its kod was assigned at NewRow.
        /// </summary>
        private void nactiStavbu(XmlTextReader xRead)
        {
            // uzel, ve kterem jsem
            int kALablel = xRead.Depth;
            // vytvarim radek
            DataRow row = dsData.Tables["n_zakazky_var"].NewRow();
            row["k_varianta"] = var.KodVety;
            row["k_dodavatel"] = KodDodavatele;
            bylaChybaEtSd = false;
            while (nactiDalsi(xRead, kALablel))
            {
                string label=xRead.Name;
                switch (label)
                {
                    case "znacka":
                        // The stavba's own znacka goes to a field for the name check, while
                        // varianta fills the row's znacka.
                        stavbaZnacka = xRead.ReadString();
                        break;
                    case "varianta":
                        row["znacka"] = xRead.ReadString();
                        break;
                    case "objekty":
                    case "Objekty":
                        if (xRead.IsEmptyElement) break;

                        // Top-level objects get k_predch 0.
                        nactiObjekty(xRead, 0, (int)row["kod"]);
                        break;
                    case "vyssi_agregace":
                        object val = cnvStrToBool(xRead.ReadString());
                        if (val == DBNull.Value) vyssiAgregace = false;
                        else vyssiAgregace = (bool)val;
                        break;
                }

            }
            // na konec pridam radek
            dsData.Tables["n_zakazky_var"].Rows.Add(row);
        }

        /// <summary>
        /// Walks the children of an objekty element and reads each objekt with the given parent and
        /// variant keys.
        /// </summary>
        private void nactiObjekty(XmlTextReader xRead, int k_predch, int k_n_varianta)
        {
            int lablelDepth = xRead.Depth;

            while (nactiDalsi(xRead, lablelDepth))
            {
                // jmeno elementu
                if (xRead.Name == "objekt" || xRead.Name == "Objekt")
                {
                    if (xRead.IsEmptyElement) continue;
                    nactiObjekt(xRead, k_predch, k_n_varianta);
                }
            }
        }

        /// <summary>
        /// Reads one object into n_kr_listy and recurses into sub-objects with this row's kod as
        /// their parent. An object with both sub-objects and building parts sets bylaChybaEtSd:
        /// here when the parent already recorded parts, and in nactiStavDil when sub-objects were
        /// read first.
        /// </summary>
        private void nactiObjekt(XmlTextReader xRead, int k_predch, int k_n_varianta)
        {
            int labelDepth = xRead.Depth;

            DataRow row = dsData.Tables["n_kr_listy"].NewRow();
            int kod = (int)row["kod"];
            row["k_predch"] = k_predch;
            row["k_n_varianta"] = k_n_varianta;
            // Every object starts as lowest; a non-empty objekty child clears the flag below, and
            // only lowest objects reach the saved data.
            row["lowest"] = true;
            if (PosledniObjekty.Contains(k_predch))
            {
                bylaChybaEtSd = true;
            }

            while (nactiDalsi(xRead, labelDepth))
            {
                // jmeno elementu
                string label=xRead.Name;
                switch (label)
                {
                    case "znacka":
                        row["znacka"] = xRead.ReadString();
                        break;
                    case "vypracoval":
                        row["vypracoval"] = xRead.ReadString();
                        break;
                    case "dat_zadani":
                        row["dat_zadani"] = cnvStrToDateTime(xRead.ReadString());
                        break;
                    case "dat_nabidky":
                        row["dat_nabidky"] = cnvStrToDateTime(xRead.ReadString());
                        break;
                    case "objekty":
                    case "Objekty":
                        if (xRead.IsEmptyElement) break;

                        row["lowest"] = false;
                        // Sub-objects are added to the table before this row, because Rows.Add for
                        // this row runs only at the end.
                        nactiObjekty(xRead, kod, k_n_varianta);
                        break;
                    case "KL_objektu":
                        if (xRead.IsEmptyElement) break;

                        // Object-level KL values and coefficients are keyed by this object's kod.
                        nactiKLObjektu(xRead, kod);
                        break;
                    case "StavDily":
                    case "stavDily":
                        if (xRead.IsEmptyElement) break;

                        nactiStavDily(xRead, kod);
                        break;
                }

            }
            // na konec pridam radek
            dsData.Tables["n_kr_listy"].Rows.Add(row);
        }

        /// <summary>
        /// Splits a KL_objektu element into its coefficient and value lists; like the rest of the
        /// reader it accepts two capitalisations of each element name.
        /// </summary>
        private void nactiKLObjektu(XmlTextReader xRead, int k_n_kr_list)
        {
            int depth = xRead.Depth;
            while (nactiDalsi(xRead, depth))
            {
                switch (xRead.Name)
                {
                    case "koeficienty_PKL_obj":
                    case "Koeficienty_PKL_obj":
                        if (xRead.IsEmptyElement) continue;
                        nactiKoeficientyKLObjektu(xRead, k_n_kr_list);
                        break;
                    case "hodnoty_PKL_obj":
                    case "Hodnoty_PKL_obj":
                        if (xRead.IsEmptyElement) continue;
                        nactiHodnotyKLObjektu(xRead, k_n_kr_list);
                        break;
                }
            }
        }

        private void nactiKoeficientyKLObjektu(XmlTextReader xRead, int k_n_kr_list)
        {
            int depth = xRead.Depth;
            while (nactiDalsi(xRead, depth))
            {
                // jmeno elementu
                if (xRead.Name == "koeficient_PKL_obj" || xRead.Name == "Koeficient_PKL_obj")
                {
                    if (xRead.IsEmptyElement) continue;
                    nactiKoeficientKLObjektu(xRead, k_n_kr_list);
                }
            }
        }

        /// <summary>
        /// One coefficient row for this object; hodnota goes through cnvStrToDecimal, so a bad
        /// number is stored as DBNull.
        /// </summary>
        private void nactiKoeficientKLObjektu(XmlTextReader xRead, int k_n_kr_list)
        {
            int depth = xRead.Depth;
            // vytvarim radek
            DataRow row = dsData.Tables["koeficientyPKL"].NewRow();
            row["k_n_kr_list"] = k_n_kr_list;

            while (nactiDalsi(xRead, depth))
            {
                switch (xRead.Name)
                {
                    case "id_PKL":
                        row["id_PKL"] = xRead.ReadString();
                        break;
                    case "znacka":
                        row["znacka"] = xRead.ReadString();
                        break;
                    case "hodnota":
                        row["hodnota"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                }

            }

            // na konec pridam radek
            dsData.Tables["koeficientyPKL"].Rows.Add(row);
        }

        private void nactiHodnotyKLObjektu(XmlTextReader xRead, int k_n_kr_list)
        {
            int depth = xRead.Depth;
            while (nactiDalsi(xRead, depth))
            {
                // jmeno elementu
                if (xRead.Name == "hodnota_PKL_obj" || xRead.Name == "Hodnota_PKL_obj")
                {
                    if (xRead.IsEmptyElement) continue;
                    nactiHodnotuKLObjektu(xRead, k_n_kr_list);
                }
            }
        }

        /// <summary>
        /// Reads the entered bases for one PKL of this object; type-1 KL items in
        /// vytvorVypocetniDataSet find them by object kod and id_PKL.
        /// </summary>
        private void nactiHodnotuKLObjektu(XmlTextReader xRead, int k_n_kr_list)
        {
            int depth = xRead.Depth;
            // vytvarim radek
            DataRow row = dsData.Tables["hodnotyPKL"].NewRow();
            row["k_n_kr_list"] = k_n_kr_list;

            while (nactiDalsi(xRead, depth))
            {
                switch (xRead.Name)
                {
                    case "id_PKL":
                        row["id_PKL"] = xRead.ReadString();
                        break;
                    case "zaklad_dph1":
                        row["zaklad_dph1"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                    case "zaklad_dph2":
                        row["zaklad_dph2"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                    case "zaklad_dph3":
                        row["zaklad_dph3"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                }

            }

            dsData.Tables["hodnotyPKL"].Rows.Add(row);
        }

        /// <summary>
        /// Reads each stavDil of an object.
        /// </summary>
        private void nactiStavDily(XmlTextReader xRead, int k_n_kr_list)
        {
            int depth = xRead.Depth;

            while (nactiDalsi(xRead, depth))
            {
                // jmeno elementu
                if (xRead.Name == "stavDil" || xRead.Name == "StavDil")
                {
                    if (xRead.IsEmptyElement) continue;

                    nactiStavDil(xRead, k_n_kr_list);
                }
            }
        }

        /// <summary>
        /// Adds one building part to an object; recording the object in PosledniObjekty and looking
        /// for already read sub-objects together catch an object that holds both.
        /// </summary>
        private void nactiStavDil(XmlTextReader xRead, int k_n_kr_list)
        {
            int depth = xRead.Depth;
            // vytvarim radek
            DataRow row = dsData.Tables["n_stav_dily"].NewRow();
            row["k_n_kr_list"] = k_n_kr_list;
            if (!PosledniObjekty.Contains(k_n_kr_list)) 
                PosledniObjekty.Add(k_n_kr_list);
            // Only sub-objects already in the table are found here, which is the case when their
            // objekty element came before StavDily in the file.
            if(dsData.Tables["n_kr_listy"].Select("k_predch = " +k_n_kr_list).Length > 0)
            {
                bylaChybaEtSd = true;
            }

            while (nactiDalsi(xRead, depth))
            {
                switch (xRead.Name)
                {
                    case "znacka":
                        row["znacka"] = xRead.ReadString();
                        break;
                    case "nazev":
                        row["nazev"] = xRead.ReadString();
                        break;
                    case "nazev_jazyk_2":
                        row["nazev_jazyk"] = xRead.ReadString();
                        break;
                    case "id_PKL":
                        row["id_PKL"] = xRead.ReadString();
                        break;
                    case "polozky":
                        if (!xRead.IsEmptyElement)
                            nactiPolozky(xRead, (int)row["kod"]);
                        break;
                }
            }

            // na konec pridam radek
            dsData.Tables["n_stav_dily"].Rows.Add(row);
        }

        /// <summary>
        /// Also used for navaznePolozky, so nested items land flat under the same building part.
        /// </summary>
        private void nactiPolozky(XmlTextReader xRead, int k_n_stav_dil)
        {
            int depth = xRead.Depth;
            while (nactiDalsi(xRead, depth))
            {
                // jmeno elementu
                if (xRead.Name == "polozka")
                {
                    if (xRead.IsEmptyElement) continue;
                    nactiPolozku(xRead, k_n_stav_dil);
                }
            }
        }

        /// <summary>
        /// Reads one budget item; elements that are missing leave DBNull, and
        /// kontrolaVyplneniPolozek reports the required ones.
        /// </summary>
        private void nactiPolozku(XmlTextReader xRead, int k_n_stav_dil)
        {
            int depth = xRead.Depth;
            // vytvarim radek
            DataRow row = dsData.Tables["n_polozky"].NewRow();
            row["k_n_stav_dil"] = k_n_stav_dil;

            while (nactiDalsi(xRead, depth))
            {
                string pom;
                // jmeno elementu
                string label=xRead.Name;
                switch (label)
                {
                    case "znacka":
                        row["znacka"] = xRead.ReadString();
                        break;
                    case "nazev":
                        string txt= xRead.ReadString();
                        // \r\n is replaced before \n, so each line break becomes exactly one
                        // space: "a\r\nb" becomes "a b".
                        row["nazev"] = txt.Replace("\r\n", " ").Replace("\n", " ");
                        break;
                    case "nazev_jazyk_2":
                        row["nazev_jazyk"] = xRead.ReadString();
                        break;
                    case "varianta":
                        row["varianta"] = xRead.ReadString();
                        break;
                    case "por_cislo":
                        row["por_cislo"] = cnvStrToInt(xRead.ReadString());
                        break;
                    case "popis":
                        row["popis"] = xRead.ReadString();
                        break;
                    case "popis_jazyk":
                        row["popis_jazyk"] = xRead.ReadString();
                        break;
                    case "id_PKL":
                        row["id_PKL"] = xRead.ReadString();
                        break;
                    case "id_mj":
                        row["id_mj"] = xRead.ReadString();
                        break;
                    case "mnozstvi":
                        row["mnozstvi"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                    case "vymera":
                        row["vymera"] = xRead.ReadString();
                        break;
                    case "joc": // decimal
                        row["joc"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                    case "typ_sazby_dph":
                        // Any text other than SAZBA1, SAZBA2 or SAZBA3 (in any case) leaves
                        // typ_sazby null, which the typ_sazby_dph completeness check then reports.
                        pom = xRead.ReadString().ToUpper();
                        switch (pom)
                        {
                            case "SAZBA1":
                                row["typ_sazby"] = 0;
                                break;
                            case "SAZBA2":
                                row["typ_sazby"] = 1;
                                break;
                            case "SAZBA3":
                                row["typ_sazby"] = 2;
                                break;
                        }
                        break;
                    case "jhm1": // decimal
                        row["jhm1"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                    case "jhm2": // decimal
                        row["jhm2"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                    case "specifikace":
                        row["specifikace"] = xRead.ReadString();
                        break;
                    case "navaznePolozky":
                    case "NavaznePolozky":
                        if (xRead.IsEmptyElement) break;
                        // Follow-on items get the same k_n_stav_dil as this item, not a link to
                        // it.
                        nactiPolozky(xRead, k_n_stav_dil);
                        break;
                }
            }

            dsData.Tables["n_polozky"].Rows.Add(row);
        }

        /// <summary>
        /// Reads KL items under k_predch; a struktura_KL wrapper is descended with the same parent,
        /// so it adds no tree level, while each polozka_KL creates a row.
        /// </summary>
        private void nactiKryciListy(XmlTextReader xRead, int k_predch)
        {
            int depth = xRead.Depth;
            // opakuje se to v nekonecne smycce dokud se volanim funkce nactiDalsi
            // v ni nevrati false
            while (nactiDalsi(xRead, depth))
            {
                // jmeno elementu
                switch (xRead.Name)
                {
                    case "struktura_KL":
                    case "Struktura_KL":
                        if (xRead.IsEmptyElement) continue;
                        nactiKryciListy(xRead, k_predch);
                        break;
                    case "polozka_KL":
                    case "Polozka_KL":
                        if (xRead.IsEmptyElement) continue;

                        nactiPolozkuKL(xRead, k_predch);
                        break;
                }
            }
        }

        /// <summary>
        /// Reads one KL item into kl; a struktura_PKL child recurses with this row's kod, building
        /// the tree that kontrolaKL compares with the stored one.
        /// </summary>
        private void nactiPolozkuKL(XmlTextReader xRead, int k_predch)
        {
            int depth = xRead.Depth;
            // vytvarim radek
            DataRow row = dsData.Tables["kl"].NewRow();
            row["k_predch"] = k_predch;

            // opakuje se to v nekonecne smycce dokud se volanim funkce nactiDalsi
            // v ni nevrati false
            while (nactiDalsi(xRead, depth))
            {
                string pom;

                string label=xRead.Name;
                switch (label)
                {
                    case "id_PKL":
                        row["id"] = xRead.ReadString();
                        break;
                    case "znacka":
                        // Normalised the same way nactiStrukturuKL normalises the stored items, so
                        // the two sides match by equality.
                        row["znacka"] = vysekejMezery(xRead.ReadString());
                        break;
                    case "polozka_SO":
                        row["polozka_SO"] = cnvStrToBool(xRead.ReadString());
                        break;
                    case "polozka_PS":
                        row["polozka_PS"] = cnvStrToBool(xRead.ReadString());
                        break;
                    case "typ_vypoctu":
                        pom = xRead.ReadString().ToUpper();
                        // Unrecognised texts leave typ_vypoctu null.
                        switch (pom)
                        {
                            case "VZOREC":
                                row["typ_vypoctu"] = 0;
                                break;
                            case "ZADANA_CENA":
                                row["typ_vypoctu"] = 1;
                                break;
                            case "POLOZKY_ROZPOCTU":
                                row["typ_vypoctu"] = 2;
                                break;
                            case "SOUCET":
                                row["typ_vypoctu"] = 3;
                                break;
                        }
                        break;
                    case "vzorec":
                        row["vzorec"] = xRead.ReadString();
                        break;
                    case "zaklad_dph1":
                        row["zaklad_dph1"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                    case "zaklad_dph2":
                        row["zaklad_dph2"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                    case "zaklad_dph3":
                        row["zaklad_dph3"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                    case "koeficienty_PKL":
                    case "Koeficienty_PKL":
                        if (xRead.IsEmptyElement) continue;

                        // row["id"] is read at this moment, so an id_PKL element placed after
                        // koeficienty_PKL leaves these coefficients with an empty id.
                        nactiKoeficientyKL(xRead, (int)row["kod"], row["id"].ToString());
                        break;
                    case "struktura_PKL":
                    case "Struktura_PKL":
                        if (xRead.IsEmptyElement) continue;
                        nactiKryciListy(xRead, (int)row["kod"]);
                        break;
                }
            }

            // na konec pridam radek
            dsData.Tables["kl"].Rows.Add(row);
        }

        private void nactiKoeficientyKL(XmlTextReader xRead, int k_pkl, string idPKL)
        {
            int depth = xRead.Depth;
            while (nactiDalsi(xRead, depth))
            {
                // jmeno elementu
                if (xRead.Name == "koeficient_PKL" || xRead.Name == "Koeficient_PKL")
                {
                    if (xRead.IsEmptyElement) continue;
                    nactiKoeficientKL(xRead, k_pkl, idPKL);
                }
            }
        }

        /// <summary>
        /// Coefficient rows keep both the KL row kod and its id; doplnKoeficientyPKL looks them up
        /// by id only.
        /// </summary>
        private void nactiKoeficientKL(XmlTextReader xRead, int k_pkl, string idPKL)
        {
            int depth = xRead.Depth;
            // vytvarim radek
            DataRow row = dsData.Tables["koef_KL"].NewRow();
            row["k_pkl"] = k_pkl;
            row["id_PKL"] = idPKL;

            while (nactiDalsi(xRead, depth))
            {
                string label=xRead.Name;
                switch (label)
                {
                    case "znacka":
                        row["znacka"] = xRead.ReadString();
                        break;
                    case "koef":
                        row["hodnota"] = cnvStrToDecimal(xRead.ReadString());
                        break;
                }
            }

            // na konec pridam radek
            dsData.Tables["koef_KL"].Rows.Add(row);
        }

        /// <summary>
        /// Reads the MJ entries of a MerneJednotky element.
        /// </summary>
        private void nactiJednotky(XmlTextReader xRead)
        {
            int depth = xRead.Depth;
            while (nactiDalsi(xRead, depth))
            {
                // jmeno elementu
                if (xRead.Name == "MJ")
                {
                    if (xRead.IsEmptyElement) continue;
                    nactiJednotku(xRead);
                }
            }
        }

        /// <summary>
        /// Each MJ becomes a row with the file's id_mj and znacka; id_aspe is left for
        /// naparovaniMJ.
        /// </summary>
        private void nactiJednotku(XmlTextReader xRead)
        {
            int depth = xRead.Depth;
            DataRow row = dsData.Tables["mj"].NewRow();

            while (nactiDalsi(xRead, depth))
            {
                string label=xRead.Name;
                switch (label)
                {
                    case "id_mj":
                        row["id"] = xRead.ReadString();
                        break;
                    case "znacka":
                        row["znacka"] = xRead.ReadString();
                        break;
                }
            }

            dsData.Tables["mj"].Rows.Add(row);
        }

        /// <summary>
        /// Moves the reader to the next non-empty start element that is a direct child of the
        /// element at depth hloubka, and returns false once the reader is back at that depth, which
        /// is the element's closing tag. Deeper start elements are skipped whole and empty ones
        /// passed over, so children a caller ignores are walked past. Called on an objekt at depth
        /// 3, it returns true on each child at depth 4 and false on the closing objekt tag.
        /// </summary>
        private bool nactiDalsi(XmlTextReader xRead, int hloubka)
        {
            while (!xRead.EOF)
            {
                xRead.Read();
                // pokud se ctecka vraci z hlubsi urovne, tak volani konci
                if (xRead.Depth == hloubka) return false;

                if (!xRead.IsEmptyElement && xRead.IsStartElement())
                {
                    if (xRead.Depth > hloubka + 1)
                    {
                        // Skip moves past the whole deeper element, so a grandchild is never
                        // returned to a caller working at this level.
                        xRead.Skip();
                        continue;
                    }

                    return true;
                }
            }
            // The end of the file also ends the walk with false.
            return !xRead.EOF;
        }

        /// <summary>
        /// Scans the document after the root start tag and dispatches known section names; the KL
        /// and stavba sections fill independent tables, so their order in the file does not matter.
        /// </summary>
        private void nactiDataDoDataSetu(XmlTextReader xRead)
        {
            pocetStaveb = 0;

            while (xRead.Read())
            {
                if (xRead.IsStartElement())
                {
                    object val;

                    switch (xRead.Name)
                    {
                        case "mena":
                            mena = xRead.ReadString();
                            break;
                        case "sazba_dph1":
                            val = cnvStrToDecimal(xRead.ReadString());
                            // A file value of 21 gives 0.21; a missing or unparsable value gives
                            // 0.
                            sazba1 = val is Decimal ? ((decimal)val / 100) : decimal.Zero;
                            break;
                        case "sazba_dph2":
                            val = cnvStrToDecimal(xRead.ReadString());
                            sazba2 = val is Decimal ? ((decimal)val / 100) : decimal.Zero;
                            break;
                        case "sazba_dph3":
                            val = cnvStrToDecimal(xRead.ReadString());
                            sazba3 = val is Decimal ? ((decimal)val / 100) : decimal.Zero;
                            break;
                        case "desMistMnozstviPolRoz":
                            val = cnvStrToInt(xRead.ReadString());
                            pocetDesMistPol = val is int ? ((int)val) : 0;
                            break;
                        case "KL":
                            // Top-level KL items get k_predch 0, which vratKodNejvyssiPKL looks
                            // for later.
                            nactiKryciListy(xRead, 0);
                            break;
                        case "stavba":
                        case "Stavba":
                            // Only the first stavba goes to nactiStavbu; later ones are only
                            // counted so that check 2 can report them.
                            pocetStaveb++;
                            //Nahravam jen prvni strom
                            if (pocetStaveb == 1)
                                nactiStavbu(xRead);
                            break;
                        case "MerneJednotky":
                        case "merneJednotky":
                            nactiJednotky(xRead);
                            break;
                        default:
                            // Unknown non-empty elements are skipped together with their whole
                            // content.
                            if (!xRead.IsEmptyElement) xRead.Skip();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the checks and returns true only when steps 1 to 6 pass; step 7 for units logs
        /// problems but never blocks the result. Every step runs even after an earlier one failed,
        /// so the log lists all problems at once. It leaves dsData, dsKL, k_etapa and id_aspe
        /// filled for Importuj, which therefore has to come after it.
        /// </summary>
        public bool KontrolaXMLSouboru(int kodVarianty, bool import)
        {
            // precteni variant
            var = modulAspeServer.modulAspeSpravce.VratVariantu(kodVarianty);

            // precteni struktury objektu
            nactiStrukturuObjektu();

            // precteni struktury KL
            nactiStrukturuKL();

            // vytvarim dataset pro log
            vytvorDataSetProLog();

            // vytvarim dataset pro kontrolu importniho souboru a pripadny import do databaze
            // tento dataset replikuje SQL tabulky z databazove vrstvy
            vytvorDataSetProImport();

            DataRow row;
            row = log_dt.NewRow();
            // Step 1's text depends on the source format; its outcome is written only after both
            // reading and the completeness check.
            row["kontrola_typ"] = "1. " + StringResource.LoadStringCLI(TELDAREL
                ? "strKontrolaStrTELDAREL"
                : (transformace == Transformace.MMR ? "strKontrolaStrMMR"
                    : (transformace == Transformace.XDC ? "strKontrolaStrXDC"
                    : "strKontrolaStrCX4")));

            log_dt.Rows.Add(row);

            bool konec = false;


            // Step 1 fails when the file cannot be read as XC4 or XDC, when required values are
            // missing or out of range, or when an object holds both sub-objects and building
            // parts.
            if (nactiData())
            {
                if (!kontrolaVyplneniPolozek() || bylaChybaEtSd)
                {
                    row["vysledek"] = StringResource.LoadStringCLI("strNesplneno");
                    konec = true;
                }
            }
            else
            {
                row["vysledek"] = StringResource.LoadStringCLI("strNesplneno");

                // A second row names the format mismatch; its text also depends on the import
                // flag.
                row = log_dt.NewRow();
                if (import)
                {
                    if (TELDAREL)
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strISneodpovidaTELDAREL");
                    else if (transformace == Transformace.MMR)
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strISneodpovidaMMR");
                    else if (transformace == Transformace.XDC)
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strISneodpovidaXDC");
                    else
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strISneodpovidaXC4");
                }
                else
                {
                    if (TELDAREL)
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strISneodpovidaTELDARELExp");
                    else if (transformace == Transformace.MMR)
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strISneodpovidaMMRExp");
                    else if (transformace == Transformace.XDC)
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strISneodpovidaXDCExp");
                    else
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strISneodpovidaXC4Exp");
                }
                log_dt.Rows.Add(row);
                konec = true;

            }
            // row here is still the step-1 row, because it is reassigned only in the failure
            // branch.
            if (!konec) row["vysledek"] = StringResource.LoadStringCLI("strSplneno");


            row = log_dt.NewRow();
            if (import)
                row["kontrola_typ"] = "2. " + StringResource.LoadStringCLI("strJednaStavbaImport");
            else
                row["kontrola_typ"] = "2. " + StringResource.LoadStringCLI("strJednaStavbaExport");
            // The found count goes to chybna h. and 1 to spravna h.; two stavba elements log 2
            // against 1.
            if (pocetStaveb == 1) row["vysledek"] = StringResource.LoadStringCLI("strSplneno");
            else
            {
                row["vysledek"] = StringResource.LoadStringCLI("strNesplneno");
                row["chybna h."] = pocetStaveb;
                row["spravna h."] = 1;
            }
            log_dt.Rows.Add(row);
            if (pocetStaveb != 1) konec = true;


            row = log_dt.NewRow();
            row["kontrola_typ"] = "3. " + StringResource.LoadStringCLI("strKontrolaDuplicit");
            // Rows for steps 3 to 7 are added before their outcome is set; the same row object is
            // updated afterwards, and the detail rows written by the check follow the step row.
            log_dt.Rows.Add(row);
            if (kontrolaDuplicit()) row["vysledek"] = StringResource.LoadStringCLI("strSplneno");
            else
            {
                row["vysledek"] = StringResource.LoadStringCLI("strNesplneno");
                konec = true;
            }

            // kontrola objektove skladby 
            row = log_dt.NewRow();
            row["kontrola_typ"] = "4. " + StringResource.LoadStringCLI("strKontrolaObjektoveSkladby");
            log_dt.Rows.Add(row);
            // Besides checking, this step writes the stored object kod into k_etapa of each
            // matched imported object, which ulozData needs later.
            if (kontrolaObjektoveSkladby()) row["vysledek"] = StringResource.LoadStringCLI("strSplneno");
            else
            {
                row["vysledek"] = StringResource.LoadStringCLI("strNesplneno");
                konec = true;
            }

            // kontrola zda nemam duplicitni PKL
            row = log_dt.NewRow();
            row["kontrola_typ"] = "5. " + StringResource.LoadStringCLI("strKontrolaDuplicitKL");
            log_dt.Rows.Add(row);
            if (kontrolaDuplicitKL()) row["vysledek"] = StringResource.LoadStringCLI("strSplneno");
            else
            {
                row["vysledek"] = StringResource.LoadStringCLI("strNesplneno");
                konec = true;
            }

            // kontrola krycich listu ...........................................................................
            row = log_dt.NewRow();
            row["kontrola_typ"] = "6. " + StringResource.LoadStringCLI("strKontrolaKL");
            log_dt.Rows.Add(row);
            // If the KL check is switched off, the KL check counts as passed.
            if (nekontrolovatKL || kontrolaKL())
                row["vysledek"] = StringResource.LoadStringCLI("strSplneno");
            else
            {
                row["vysledek"] = StringResource.LoadStringCLI("strNesplneno");
                konec = true;
            }

            row = log_dt.NewRow();
            row["kontrola_typ"] = "7. " + StringResource.LoadStringCLI("strSparovaniMJ");
            log_dt.Rows.Add(row);
            // Unmatched units are logged, but konec is not set, so this step alone never makes the
            // method return false.
            if (naparovaniMJ())
                row["vysledek"] = StringResource.LoadStringCLI("strSplneno");
            else
            {
                row["vysledek"] = StringResource.LoadStringCLI("strNesplneno");
            }

            if (konec == true)
                return false;

            return true;
        }

        /// <summary>
        /// Opens the temp file and looks for the first start element with content; only an XC4 or
        /// XDC element, in any case, is parsed. Any XML or other exception during reading,
        /// including one from the number converters, makes the read count as failed.
        /// </summary>
        private bool nactiData()
        {
            bool nacteno = false;

            stavbaZnacka = string.Empty;

            FileStream f;
            try
            {
                f = new IsolatedStorageFileStream(jmenoDocasSouboru, FileMode.Open, TmpFile);

            }
            catch (Exception)
            {
                return false;
            }

            // nastavuju ctecku
            XmlTextReader xRead = new XmlTextReader(f);
            // With no resolver, references to external DTDs or entities are not fetched.
            xRead.XmlResolver = null;
            try
            {
                while (xRead.Read())
                {
                    switch (xRead.NodeType)
                    {
                        case XmlNodeType.Comment:
                        case XmlNodeType.Whitespace:
                        case XmlNodeType.XmlDeclaration:
                            break;
                        default:
                            if (xRead.IsStartElement() && !xRead.IsEmptyElement && xRead.IsStartElement())
                            {
                                string podpora = xRead.Name.ToUpper();
                                // Any other first element is skipped whole, so the loop ends with
                                // nacteno false.
                                if (podpora == "XC4" || podpora == "XDC")
                                {
                                    nacteno = true;
                                    nactiDataDoDataSetu(xRead);
                                }
                                else
                                    xRead.Skip();
                            }
                            break;
                    }

                    // Stops after the first matching element, since nactiDataDoDataSetu has
                    // already read to the end.
                    if (nacteno) break;
                }
            }
            catch (XmlException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The reader is closed in every case, and with it the file stream it was built on.
                xRead.Close();
            }
            return nacteno;
        }

        /// <summary>
        /// Logs one message and returns false when any row of the table has a null in the column;
        /// the template gets the tag name, which can differ from the column, as typ_sazby is
        /// reported under typ_sazby_dph.
        /// </summary>
        private bool zkontrolujPolozku(string nazevTabulky, string nazevSloupce, string logText, string nazevTagu)
        {
            if (dsData.Tables[nazevTabulky].Select(string.Format("{0} is null", nazevSloupce)).Length != 0)
            {
                DataRow row = log_dt.NewRow();
                row["kontrola_typ"] = string.Format(logText, nazevTagu);
                log_dt.Rows.Add(row);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Counts digits after the decimal point by dropping the integer part and shifting left
        /// until nothing is left: 12.345 gives 0.345, then 3.45 to 0.45, 4.5 to 0.5, 5 to 0, so 3.
        /// Trailing zeros do not count, so 1.50 gives 1.
        /// </summary>
        int GetDecimalPlaces(decimal n)
        {
            n = Math.Abs(n); //make sure it is positive.
            n -= (int)n;     //remove the integer part of the number.
            var decimalPlaces = 0;
            while (n > 0)
            {
                decimalPlaces++;
                n *= 10;
                n -= (int)n;
            }
            return decimalPlaces;
        }

        /// <summary>
        /// Checks step 1's content rules: the stavba znacka, the decimal places of quantities and
        /// unit prices against the order's settings, and required columns of objects, parts and
        /// items. It logs one row per problem and returns false; with no objects at all only that
        /// fact is logged.
        /// </summary>
        private bool kontrolaVyplneniPolozek()
        {
            bool vyplneno = true;
            DataRow row;

            if (dsData.Tables["n_kr_listy"].Rows.Count > 0)
            {

            
           // With nekontrolovatNazev set, the stavba znacka is neither required nor compared.
           if (!nekontrolovatNazev)
                    if (stavbaZnacka == string.Empty)
                    {
                        row = log_dt.NewRow();
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strChybiZnackaStavby");
                        log_dt.Rows.Add(row);
                        vyplneno = false;
                    }
                    else
                    {
                        // The comparison is exact and case-sensitive; only the order's value is
                        // trimmed.
                        string stavba_znacka = (var.Parent as IZakazka).VratVlastnost("znacka").ToString().Trim();

                        if (!stavba_znacka.Equals(stavbaZnacka))
                        {
                                row = log_dt.NewRow();
                                row["kontrola_typ"] = StringResource.LoadStringCLI("strOznacenieStavby");
                                row["chybna h."] = stavbaZnacka;
                                row["spravna h."] = stavba_znacka;
                                log_dt.Rows.Add(row);
                                vyplneno = false;
                        }
                    }

            // An order setting that is not an integer counts as 0; a file declaring 3 places
            // against an order's 2 logs 3 as found and 2 as expected.
            string place_quantity = (var.Parent as IZakazka).VratVlastnost("pocet_des_mnoz_pr").ToString().Trim();
                int quantity_pr = 0;
                int.TryParse(place_quantity.ToString().Trim(), out quantity_pr);

            if (pocetDesMistPol > quantity_pr) {
                    row = log_dt.NewRow();
                    row["kontrola_typ"] = StringResource.LoadStringCLI("strImportNabErrZaokrouhleniMnozstvi");
                    row["chybna h."] = pocetDesMistPol.ToString();
                    row["spravna h."] = quantity_pr.ToString();
                    log_dt.Rows.Add(row);
                    vyplneno = false;
                }
            

            // Here the actual unit prices are measured rather than a declared value: the most
            // decimals in any joc is compared with the order's setting, and items without a joc
            // are skipped.
            string place_joc = (var.Parent as IZakazka).VratVlastnost("pocet_des_jedn_oc_pr").ToString().Trim();
                int place_joc_pr = 0;

                int.TryParse( place_joc.ToString().Trim(), out place_joc_pr);

            int max_digits = 0;
            foreach (DataRow row_pom in dsData.Tables["n_polozky"].Rows) {
                if (!(row_pom["joc"] is decimal))
                    continue;
                int digits = GetDecimalPlaces((decimal)row_pom["joc"]);
                if (digits > max_digits)
                    max_digits = digits;
            }
            if (max_digits > place_joc_pr) {
                row = log_dt.NewRow();
                row["kontrola_typ"] = StringResource.LoadStringCLI("strImportNabErrZaokrouhleniJOC");
                row["chybna h."] = max_digits.ToString();
                row["spravna h."] = place_joc_pr.ToString();
                log_dt.Rows.Add(row);
                vyplneno = false;
            }


                string poleNazev;

            // objekty (Stavebni objekty)
            poleNazev = StringResource.LoadStringCLI("strNevyplneniUdajObjekt") + " \"{0}\"";

            // The check call stands before && vyplneno so it runs and logs even after an earlier
            // failure; the other order would short-circuit and hide later problems.
            vyplneno = zkontrolujPolozku("n_kr_listy", "znacka", poleNazev, "znacka") && vyplneno;


            //stavebni dilce
            poleNazev = StringResource.LoadStringCLI("strNevyplnenyUdajStavDil") + " \"{0}\"";

            vyplneno = zkontrolujPolozku("n_stav_dily", "znacka", poleNazev, "znacka") && vyplneno;



            //polozky rozpoctu
            poleNazev = StringResource.LoadStringCLI("strNevyplnenyUdajPolRozp") + " \"{0}\"";

            vyplneno = zkontrolujPolozku("n_polozky", "znacka", poleNazev, "znacka") && vyplneno;
                vyplneno = zkontrolujPolozku("n_polozky", "por_cislo", poleNazev, "por_cislo") && vyplneno;
                vyplneno = zkontrolujPolozku("n_polozky", "id_PKL", poleNazev, "id_PKL") && vyplneno;
                vyplneno = zkontrolujPolozku("n_polozky", "mnozstvi", poleNazev, "mnozstvi") && vyplneno;
                vyplneno = zkontrolujPolozku("n_polozky", "joc", poleNazev, "joc") && vyplneno;
                vyplneno = zkontrolujPolozku("n_polozky", "typ_sazby", poleNazev, "typ_sazby_dph") && vyplneno;
            }
            else
            {
                row = log_dt.NewRow();
                row["kontrola_typ"] = StringResource.LoadStringCLI("strImportChybiObjekty");
                log_dt.Rows.Add(row);
                vyplneno = false;
            }

            return vyplneno;
        }

        /// <summary>
        /// Builds a path of znacka values from the root down to the row with the given kod by
        /// following the predecessor column: object -2 "A" under -1 "SO01" with k_predch 0 gives
        /// "[SO01][A]". The walk stops at a non-integer predecessor or one without a matching row,
        /// and the column names are parameters so it serves imported and database tables alike.
        /// </summary>
        private string vratUmisteniVTabulce(DataTable dt, int kod, string rowNamePredch, string rowNameKod)
        {
            string umisteni = string.Empty;

            DataRow[] dr = dt.Select(string.Format("{0} = {1}", rowNameKod, kod));
            while (dr.Length != 0)
            {
                umisteni = "[" + dr[0]["znacka"].ToString() + "]" + umisteni;
                // A DBNull predecessor ends the path at this row.
                if (!(dr[0][rowNamePredch] is int)) break;
                dr = dt.Select(string.Format("{0} = {1}", rowNameKod, (int)dr[0][rowNamePredch]));
            }
            return umisteni;
        }

        /// <summary>
        /// Sorts objects by parent and znacka so duplicates become neighbours; each row equal to
        /// the one before it is logged with its path, so three equal objects produce two rows.
        /// </summary>
        private void najdiDuplicityObjektu()
        {
            DataRow row;
            string znacka = string.Empty;
            int k_predch = 0;

            foreach (DataRow dr in dsData.Tables["n_kr_listy"].Select("", "k_predch, znacka"))
            {
                if ((int)dr["k_predch"] == k_predch && dr["znacka"].ToString() == znacka)
                {
                    row = log_dt.NewRow();
                    row["chybna h."] = vratUmisteniVTabulce(dsData.Tables["n_kr_listy"], (int)dr["kod"],
                        "k_predch", "kod");
                    log_dt.Rows.Add(row);
                }

                znacka = dr["znacka"].ToString();
                k_predch = (int)dr["k_predch"];
            }
        }

        /// <summary>
        /// Path of a building part: its object's path followed by the part's znacka.
        /// </summary>
        private string vratUmisteniStavDilu(int kod)
        {
            string umisteni = string.Empty;
            DataRow[] dr = dsData.Tables["n_stav_dily"].Select(string.Format("kod = {0}", kod));
            if (dr.Length != 0)
            {
                umisteni = vratUmisteniVTabulce(dsData.Tables["n_kr_listy"], (int)dr[0]["k_n_kr_list"], "k_predch", "kod");
                umisteni += "[" + dr[0]["znacka"].ToString() + "]";
            }

            return umisteni;
        }

        private void najdiDuplicityStavDilu()
        {
            DataRow row;
            string znacka = string.Empty;
            int k_n_kr_list = 0;

            foreach (DataRow dr in dsData.Tables["n_stav_dily"].Select("", "k_n_kr_list, znacka"))
            {
                if ((int)dr["k_n_kr_list"] == k_n_kr_list && dr["znacka"].ToString() == znacka)
                {
                    row = log_dt.NewRow();
                    row["chybna h."] = vratUmisteniStavDilu((int)dr["kod"]);
                    log_dt.Rows.Add(row);
                }

                znacka = dr["znacka"].ToString();
                k_n_kr_list = (int)dr["k_n_kr_list"];
            }
        }

        /// <summary>
        /// Path of an item: its part's path followed by [znacka.varianta].
        /// </summary>
        private string vratUmisteniPolozky(int kod)
        {
            string umisteni = string.Empty;

            DataRow[] dr = dsData.Tables["n_polozky"].Select(string.Format("kod = {0}", kod));
            if (dr.Length != 0)
            {
                umisteni = vratUmisteniStavDilu((int)dr[0]["k_n_stav_dil"]);
                umisteni += "[" + dr[0]["znacka"].ToString() + "." +
                    dr[0]["varianta"].ToString() + "]";
            }
            return umisteni;
        }

        /// <summary>
        /// Same neighbour comparison for items on the three-column key; the stored values only
        /// change on a new key, which gives the same result as updating them on every row.
        /// </summary>
        private void najdiDuplicityPolozek()
        {
            DataRow row;
            string znacka = string.Empty;
            string varianta = string.Empty;
            int k_n_stav_dil = 0;

            foreach (DataRow dr in dsData.Tables["n_polozky"].Select("", "k_n_stav_dil, znacka, varianta"))
            {
                if ((int)dr["k_n_stav_dil"] == k_n_stav_dil &&
                    dr["znacka"].ToString() == znacka &&
                    dr["varianta"].ToString() == varianta)
                {
                    row = log_dt.NewRow();
                    row["chybna h."] = vratUmisteniPolozky((int)dr["kod"]);
                    log_dt.Rows.Add(row);
                }
                else
                {
                    znacka = dr["znacka"].ToString();
                    varianta = dr["varianta"].ToString();
                    k_n_stav_dil = (int)dr["k_n_stav_dil"];
                }
            }
        }

        /// <summary>
        /// Uses DataTable primary keys as the duplicate test: setting one throws when rows repeat a
        /// key or hold a null in a key column, and the catch logs the problem and lists the
        /// duplicates. The keys stay on the tables until odstranPomocneVlastnostiZDat clears them.
        /// </summary>
        private bool kontrolaDuplicit()
        {
            bool vysledek = true;
            DataRow row;
            // kontrola duplicity objektu
            try
            {
                // Two columns form the key, so the same znacka is allowed under different parents
                // but not twice under one.
                dsData.Tables["n_kr_listy"].PrimaryKey = new DataColumn[2]
					{	dsData.Tables["n_kr_listy"].Columns["k_predch"],
						dsData.Tables["n_kr_listy"].Columns["znacka"]};
            }
            catch
            {
                row = log_dt.NewRow();
                row["kontrola_typ"] = StringResource.LoadStringCLI("strNalezenyDuplicitniObj");
                log_dt.Rows.Add(row);
                najdiDuplicityObjektu();
                vysledek = false;
            }

            // kontrola duplicity stavebnich dilu
            try
            {
                dsData.Tables["n_stav_dily"].PrimaryKey = new DataColumn[2]
					{	dsData.Tables["n_stav_dily"].Columns["k_n_kr_list"],
						dsData.Tables["n_stav_dily"].Columns["znacka"]};
            }
            catch
            {
                row = log_dt.NewRow();
                row["kontrola_typ"] = StringResource.LoadStringCLI("strNalezenyDuplicitniStavDily");
                log_dt.Rows.Add(row);
                najdiDuplicityStavDilu();
                vysledek = false;
            }

            // kontrola duplicity polozek
            //pokud je povolena vyssi agregace, kontroluje se na databazi
            if (modulAspeServer.modulAspeSpravce.povolVyssiAgregace(var.KodVety))
            {
                // With higher aggregation allowed, the item check is done by a stored procedure
                // that receives only the variant code, so it looks at data already in the database
                // rather than the rows read from the file; a non-zero result counts as a failure.
                SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaDuplicitNaPolozkachAgregace");

                parametry[0].Value = var.KodVety;
                var duplicity = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_KontrolaDuplicitNaPolozkachAgregace", parametry);
                if ((int)duplicity != 0)
                {
                    row = log_dt.NewRow();
                    row["kontrola_typ"] = StringResource.LoadStringCLI("strNalezenyDiplicitniPolRozp");
                    log_dt.Rows.Add(row);
                    vysledek = false;
                }

            }
            else
            {

                try
                {
                    // Items are unique by part, znacka and varianta, so one znacka may appear with
                    // different varianta values.
                    dsData.Tables["n_polozky"].PrimaryKey = new DataColumn[3]
						{	dsData.Tables["n_polozky"].Columns["k_n_stav_dil"],
							dsData.Tables["n_polozky"].Columns["znacka"],
							dsData.Tables["n_polozky"].Columns["varianta"]};
                }
                catch (Exception)
                {
                    row = log_dt.NewRow();
                    row["kontrola_typ"] = StringResource.LoadStringCLI("strNalezenyDiplicitniPolRozp");
                    log_dt.Rows.Add(row);
                    najdiDuplicityPolozek();
                    vysledek = false;
                }
            }
            return vysledek;
        }
        /// <summary>
        /// Vrati HashTable obsahujici kody naimportovanych objektu a jejich lokaci ve stromu.
        /// Klicem jsou lokace objektu a hodnotou jejich kody.
        /// </summary>
        /// <returns>Hashtable obsahujici kody a strukturu</returns>
        private Hashtable vytvorSeznamCest()
        {
            Hashtable hashCest = new Hashtable();
            foreach (DataRow row in dsData.Tables["n_kr_listy"].Rows)
            {
                int kod = (int)row["kod"];
                // An equal path keeps the last kod. Duplicate objects are already checked in
                // step 3, but this method is still called when that check fails.
                hashCest[vratUmisteniVTabulce(dsData.Tables["n_kr_listy"],
                    kod, "k_predch", "kod")] = kod;
            }

            return hashCest;
        }

        /// <summary>
        /// Requires the same number of objects in the file and the database, then matches them by
        /// path. For each stored object whose path also exists in the file, the imported row gets
        /// the stored kod in k_etapa and both rows are marked OK; unmarked rows on either side are
        /// logged. The OK columns are removed again only when everything matched.
        /// </summary>
        private bool kontrolaObjektoveSkladby()
        {
            string umisteni;
            DataRow row;
            bool vratit = true;

            // nemelo by jit o pripad kdy je objektu v NL vice nez v DB
            if (dsObjekty.Tables[0].Rows.Count == dsData.Tables["n_kr_listy"].Rows.Count)
            {
                DataRow[] dr;
                // When two imported objects share a path the map keeps one of them, so the other
                // stays unmarked and is reported as extra.
                Hashtable hashCest = vytvorSeznamCest();

                // musim pridat sloupecky oznacujici stav kontroly
                dsData.Tables["n_kr_listy"].Columns.Add(new DataColumn("OK", typeof(int)));
                dsObjekty.Tables[0].Columns.Add(new DataColumn("OK", typeof(int)));

                // prohledam objekty v databazi
                foreach (DataRow dbRow in dsObjekty.Tables[0].Rows)
                {
                    umisteni = vratUmisteniVTabulce(dsObjekty.Tables[0],
                        (int)dbRow["k_kod"], "k_predch", "k_kod");
                    if (hashCest.Contains(umisteni))
                    {
                        dr = dsData.Tables["n_kr_listy"].Select(string.Format("kod = '{0}'",
                            hashCest[umisteni]));

                        if (dr.Length == 1)
                        {
                            // pro oznaceni, ze si objekty odpovidaji
                            dr[0]["k_etapa"] = dbRow["kod"];
                            // The OK columns are int, so the true written here is stored as 1; the
                            // later "OK is null" filters only test whether a row was marked.
                            dr[0]["OK"] = true;
                            dbRow["OK"] = true;
                        }
                    }
                }

                // pokud jsou v import. souboru objekty, ktere neexistuji v databazi - nedobry
                dr = dsData.Tables["n_kr_listy"].Select("OK is null");
                // Imported objects left unmarked have no stored object at the same path.
                if (dr.Length != 0)
                {
                    row = log_dt.NewRow();
                    row["kontrola_typ"] = StringResource.LoadStringCLI("strImportObjektynavic");
                    log_dt.Rows.Add(row);

                    foreach (DataRow nenalezenyRow in dr)
                    {
                        row = log_dt.NewRow();
                        row["chybna h."] = vratUmisteniVTabulce(dsData.Tables["n_kr_listy"],
                            (int)nenalezenyRow["kod"], "k_predch", "kod");
                        log_dt.Rows.Add(row);
                    }
                    vratit = false;
                }

                // pokud jsou v databazi objekty - ktere neexistuji v import. souboru - nedobry
                dr = dsObjekty.Tables[0].Select("OK is null");
                if (dr.Length != 0)
                {
                    row = log_dt.NewRow();
                    row["kontrola_typ"] = StringResource.LoadStringCLI("strImportuChybiObjekty");
                    log_dt.Rows.Add(row);

                    foreach (DataRow nenalezenyRow in dr)
                    {
                        row = log_dt.NewRow();
                        row["chybna h."] = vratUmisteniVTabulce(dsObjekty.Tables[0],
                            (int)nenalezenyRow["k_kod"], "k_predch", "k_kod");
                        log_dt.Rows.Add(row);
                    }
                    vratit = false;
                }

                // musim smazat sloupec ktery mi oznacuje stav kontroly
                if (vratit)
                {
                    dsData.Tables["n_kr_listy"].Columns.Remove(dsData.Tables["n_kr_listy"].Columns["OK"]);
                    dsObjekty.Tables[0].Columns.Remove(dsObjekty.Tables[0].Columns["OK"]);
                }
            }
            else
            {
                // With different counts no paths are matched and k_etapa stays empty; the file
                // count is logged as found and the database count as expected.
                row = log_dt.NewRow();
                row["kontrola_typ"] = StringResource.LoadStringCLI("strRoznyPocetObjektov");
                row["chybna h."] = dsData.Tables["n_kr_listy"].Rows.Count;
                row["spravna h."] = dsObjekty.Tables[0].Rows.Count;
                log_dt.Rows.Add(row);
                vratit = false;
            }

            return vratit;
        }

        /// <summary>
        /// Uses a primary key on znacka as the test, since links between KL items go by znacka; on
        /// failure each repeat after the first occurrence is logged, so a znacka appearing three
        /// times is logged twice.
        /// </summary>
        private bool kontrolaDuplicitKL()
        {
            bool vratit = true;

            try
            {
                // test existence duplicity podle sloupce znacka. Podle tohoto sloupce jsou spjaty vazby
                dsData.Tables["kl"].PrimaryKey = new DataColumn[1] { dsData.Tables["kl"].Columns["znacka"] };
            }
            catch
            {
                DataRow row = log_dt.NewRow();
                row["kontrola_typ"] = StringResource.LoadStringCLI("strDuplicitniPolozkyKL");
                log_dt.Rows.Add(row);
                ArrayList nalezenePolozky = new ArrayList();

                foreach (DataRow row2 in dsData.Tables["kl"].Rows)
                {
                    string znacka = row2["znacka"].ToString();
                    if (nalezenePolozky.Contains(znacka))
                    {
                        row = log_dt.NewRow();
                        row["chybna h."] = znacka;
                        log_dt.Rows.Add(row);
                    }
                    else nalezenePolozky.Add(znacka);
                }
                vratit = false;
            }

            return vratit;
        }

        /// <summary>
        /// Matches every imported KL item to a stored item by normalised znacka and writes the
        /// stored k_typ_pkv into id_aspe. Outside TELDAREL and MMR a match must also have the same
        /// typ_vypoctu and the same path in both trees, and an unmatched item is an error. TELDAREL
        /// maps an unmatched VYSTAVBA item to a type-2 item and fails for any other item left
        /// without a code; for MMR unmatched items are re-pointed and deleted, and nothing in the
        /// loop sets the result to false.
        /// </summary>
        private bool kontrolaKL()
        {
            bool vratit = true;
            //zkontroluje jestli sedi KL
            int k_n_kr_list = -1;
            DataRow row;
            List<int> listOfIndexesToDelete = new List<int>();
            //Nutno zarucit shodny popis CELKEM, pokud je jiny docasne se prejmenuje
            string znackaCelkem = null;
            bool uprava = false;
            // Zapnu zpetne prejmenovani
            if (dsKL.Tables[0].Rows[0]["znacka"].ToString().TrimStart().TrimEnd() != "CELKEM")
            {
                if (TELDAREL || (transformace == Transformace.MMR))
                {
                    znackaCelkem = dsKL.Tables[0].Rows[0]["znacka"].ToString();
                    dsKL.Tables[0].Rows[0]["znacka"] = "CELKEM";
                    uprava = true;
                }
            }
            foreach (DataRow pomRow1 in dsData.Tables["kl"].Rows)
            {
                // k_n_kr_list is the current row's index as it will be once the rows marked before
                // it are deleted: with unmatched rows at positions 1 and 3 the list gets 1 and
                // then 2, because deleting index 1 shifts the old row 3 to index 2.
                k_n_kr_list++;
                DataRow[] dr = dsKL.Tables[0].Select(string.Format("znacka = '{0}'", pomRow1["znacka"].ToString()));
                // More than one stored match counts the same as no match.
                if (dr.Length == 1)
                    pomRow1["id_aspe"] = dr[0]["k_typ_pkv"];
                else if (TELDAREL && pomRow1["id"].ToString().Equals("VYSTAVBA"))
                {
                    // An TELDAREL item "VYSTAVBA" with no match is mapped to the first stored item
                    // computed from budget items (type 2, lowest k_typ_pkv). Parts and items
                    // pointing to it are re-keyed to that sign.
                    DataRow[] pomRow = dsKL.Tables[0].Select("typ_vypoctu = 2", "k_typ_pkv ASC");
                    if (pomRow.Length != 0)
                    {
                        string id_pkl_puvodni = pomRow1["id"].ToString();
                        // The item takes the type-2 item's znacka as both id and znacka, and parts
                        // and items that used the old id follow it.
                        pomRow1["id"] = pomRow[0]["znacka"];
                        pomRow1["id_aspe"] = pomRow[0]["k_typ_pkv"];
                        pomRow1["znacka"] = pomRow[0]["znacka"];
                        dr = dsKL.Tables[0].Select(string.Format("k_typ_pkv = {0}", pomRow[0]["k_typ_pkv"]));
                        string[] tables = new string[] { "n_stav_dily", "n_polozky" };
                        for (int i = 0; i < tables.Length; i++)
                        {
                            foreach (DataRow polRow in dsData.Tables[tables[i]].Rows)
                            {
                                if (polRow["id_PKL"].ToString().Equals(id_pkl_puvodni))
                                {
                                    polRow["id_PKL"] = pomRow1["id"];
                                }
                            }
                        }
                    }
                }
                else if (transformace == Transformace.MMR)
                {
                    // The item is recorded for deletion whether or not a type-2 target was found.
                    nabidkyOstatniNesparovane(pomRow1, dr);
                    listOfIndexesToDelete.Add(k_n_kr_list);
                    k_n_kr_list--;
                }
                
                // The type and location of an item are only compared outside TELDAREL and MMR. There an
                // unmatched item is an error.
                if (!TELDAREL && transformace != Transformace.MMR)
                {
                    if (dr.Length == 1)
                    {
                        // Paths are compared only when the calculation types agree; a type
                        // mismatch is logged on its own.
                        if ((byte)pomRow1["typ_vypoctu"] ==
                            (byte)dr[0]["typ_vypoctu"])
                        {

                            // Both paths are built from normalised znacka values, so spaces and
                            // case in the file make no difference to the comparison.
                            string umisteniImp = vratUmisteniVTabulce(dsData.Tables["kl"],
                                (int)pomRow1["kod"], "k_predch", "kod");
                            string umisteniAspe = vratUmisteniVTabulce(dsKL.Tables[0],
                                (int)dr[0]["kod"], "k_predch", "kod");

                            if (umisteniImp != umisteniAspe)
                            {
                                row = log_dt.NewRow();
                                row["kontrola_typ"] = StringResource.LoadStringCLI("strodlisneUmistneniPolKL");
                                row["veta"] = pomRow1["id"].ToString();
                                row["spravna h."] = umisteniAspe;
                                row["chybna h."] = umisteniImp;
                                log_dt.Rows.Add(row);
                                vratit = false;
                            }
                        }
                        else
                        {
                            row = log_dt.NewRow();
                            row["kontrola_typ"] = StringResource.LoadStringCLI("strOdlisnyTypVypoctuKL");
                            row["veta"] = pomRow1["znacka"].ToString();
                            log_dt.Rows.Add(row);
                            vratit = false;
                        }
                    }
                    else
                    {
                        // Outside TELDAREL and MMR an item without exactly one stored match fails
                        // the check.
                        row = log_dt.NewRow();
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strInvestoroviChybyPolozka");
                        row["veta"] = pomRow1["znacka"].ToString();
                        log_dt.Rows.Add(row);
                        vratit = false;
                    }
                }
                // A TELDAREL item left without a code has no investor item to be imported under.
                else if (TELDAREL && pomRow1["id_aspe"] == DBNull.Value)
                {
                    row = log_dt.NewRow();
                    row["kontrola_typ"] = StringResource.LoadStringCLI("strInvestoroviChybyPolozka");
                    row["veta"] = pomRow1["znacka"].ToString();
                    log_dt.Rows.Add(row);
                    vratit = false;
                }
            }
            //Vracime zpet celkem na puvodni
            if (uprava)
                if (TELDAREL || (transformace == Transformace.MMR))
                {
                    dsKL.Tables[0].Rows[0]["znacka"] = znackaCelkem;
                }
            //V pripade importu MMR se nesparovane polozky nepouzivaji
            if (transformace == Transformace.MMR)
                foreach (int pomIndex in listOfIndexesToDelete)
                {
                    // Rows still in the Added state leave Rows at once when deleted, which is what
                    // the adjusted indexes in the list rely on.
                    dsData.Tables["kl"].Rows[pomIndex].Delete();
                }

            return vratit;
        }
        /// <summary>
        /// For an MMR item without a stored match: takes the stored type-2 item with the lowest
        /// k_typ_pkv, gives its code to the item, and moves parts and items from the item's id to
        /// the target id. Without any type-2 item nothing changes, though kontrolaKL still deletes
        /// the item.
        /// </summary>
        private void nabidkyOstatniNesparovane(DataRow row, DataRow[] dr)
        {
            string id_pkl_puvodni = row["id"].ToString();
            DataRow[] pomRow = dsKL.Tables[0].Select("typ_vypoctu = 2", "k_typ_pkv ASC");
            if (pomRow.Length != 0)
            {
                row["id_aspe"] = pomRow[0]["k_typ_pkv"];
                dr = dsKL.Tables[0].Select(string.Format("k_typ_pkv = {0}", pomRow[0]["k_typ_pkv"]));
                DataRow[] klRow = dsData.Tables["kl"].Select(string.Format("znacka = '{0}'", pomRow[0]["znacka"]));
                // Prefers the id of the imported item already carrying the target znacka, so parts
                // and items end up on an id that exists in kl; otherwise the stored znacka serves
                // as the id.
                object id_pkl_novy = klRow.Length != 0 ? klRow[0]["id"] : pomRow[0]["znacka"];

                string[] tables = new string[] { "n_stav_dily", "n_polozky" };
                for (int i = 0; i < tables.Length; i++)
                {
                    foreach (DataRow polRow in dsData.Tables[tables[i]].Rows)
                    {
                        if (polRow["id_PKL"].ToString().Equals(id_pkl_puvodni))
                        {
                            polRow["id_PKL"] = id_pkl_novy;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Loads all database units, normalises their znacka and gives each imported unit the kod
        /// of a unit with the same normalised znacka; each unmatched unit, or an empty unit list,
        /// is logged and makes the result false.
        /// </summary>
        private bool naparovaniMJ()
        {
            DataRow row;
            bool vratit = true;

            // nactu MJ
            const string SqlPriklad = "select kod, znacka from c_mj";

            DataSet dsMJ = var.ProvedPrikazVracejiciData(SqlPriklad);
            if (dsMJ != null && dsMJ.Tables.Count > 0 && dsMJ.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow aRow in dsMJ.Tables[0].Rows)
                {
                    aRow["znacka"] = vysekejMezery(aRow["znacka"].ToString());
                }
                foreach (DataRow row2 in dsData.Tables["mj"].Rows)
                {
                    DataRow[] dr = dsMJ.Tables[0].Select(string.Format("znacka = '{0}'",
                        vysekejMezery(row2["znacka"].ToString())));
                    // When several database units share a normalised znacka, the first one
                    // returned wins.
                    if (dr.Length != 0)
                        row2["id_aspe"] = dr[0]["kod"];
                    else
                    {
                        row = log_dt.NewRow();
                        row["kontrola_typ"] = StringResource.LoadStringCLI("strNenalezenaMJ");
                        row["chybna h."] = row2["znacka"].ToString();
                        log_dt.Rows.Add(row);
                        vratit = false;
                    }
                }
            }
            else
            {
                row = log_dt.NewRow();
                row["kontrola_typ"] = StringResource.LoadStringCLI("strMJInvestoraNenacteny");
                log_dt.Rows.Add(row);
                vratit = false;
            }

            return vratit;
        }

        /// <summary>
        /// Saves what KontrolaXMLSouboru prepared and returns the new variant row kod from
        /// ulozData. Codes are filled before KL values are computed because type-2 sums need
        /// k_typ_sr on the items, and non-lowest objects are removed while the lowest column still
        /// exists, before the helper columns are dropped.
        /// </summary>
        public int Importuj()
        {
            doplnKodyMJaKL();

            if (!nekontrolovatKL)
            {
                spocitejHodnotyKL();
            }
            else    // bugzilla 429587 - KL se nepocitaji, proto se u lowest
                {   // objektu nastavi nulove hodnoty.
                // Without KL calculation the lowest objects get zero totals here; ulozData fills
                // them from the items after saving.
                foreach (DataRow row in dsData.Tables["n_kr_listy"].Rows)
                    if ((bool)row["lowest"])
                    {
                        row["oc"] = 0;
                        row["zaklad1"] = 0;
                        row["zaklad2"] = 0;
                        row["zaklad3"] = 0;
                        row["DPH"] = 0;
                    }
            }
            promazNadrazeneObjekty();
            odstranPomocneVlastnostiZDat();

            return ulozData();
        }

        /// <summary>
        /// Removes objects that have sub-objects, leaving only the lowest ones to be saved, then
        /// marks all remaining rows Unchanged.
        /// </summary>
        private void promazNadrazeneObjekty()
        {
            foreach (DataRow row in dsData.Tables["n_kr_listy"].Select("lowest = false"))
            {
                dsData.Tables["n_kr_listy"].Rows.Remove(row);
            }
            dsData.AcceptChanges();
        }

        /// <summary>
        /// Builds lookups from file ids to database codes and writes k_typ_sr and k_mj onto each
        /// item. Units without a database match are left out of the lookup, so their items keep
        /// k_mj empty.
        /// </summary>
        private void doplnKodyMJaKL()
        {
            Hashtable kl_hash = new Hashtable();
            if (!nekontrolovatKL)
            {
                // vytvarim hashtable kde klicem je znacka PKL a hodnotou je kod v ASPE
                foreach (DataRow row in dsData.Tables["kl"].Rows)
                {
                    // The int cast relies on kontrolaKL having set id_aspe on every remaining kl
                    // row, and Hashtable.Add throws on a repeated id.
                    kl_hash.Add(row["id"].ToString(), (int)row["id_aspe"]);
                }
            }

            //Vytvarim hashtable kde klicem je znacka MJ a hodnotou je kod v ASPE
            Hashtable mj_hash = new Hashtable();
            foreach (DataRow row in dsData.Tables["mj"].Rows)
            {
                if (row["id_aspe"] is int)
                {
                    mj_hash.Add(row["id"].ToString(), (int)row["id_aspe"]);
                }
            }

            foreach (DataRow row in dsData.Tables["n_polozky"].Rows)
            {
                string key = "";
                if (!nekontrolovatKL)
                {
                    key = row["id_PKL"].ToString();
                    if (kl_hash.Contains(key))
                        row["k_typ_sr"] = kl_hash[key];
                }

                key = row["id_mj"].ToString();
                if (mj_hash.Contains(key))
                    row["k_mj"] = mj_hash[key];
            }
        }

        /// <summary>
        /// Copies the coefficients for one formula, tied to kodVzorce: those given for this object
        /// and PKL, or the general ones read with the KL item when the object has none.
        /// </summary>
        private void doplnKoeficientyPKL(DataSet dsResult, int kodObj, int kodVzorce, string idPKL)
        {
            int k_n_kr_list = kodObj;
            DataRow[] dr = new DataRow[0];

            dr = dsData.Tables["koeficientyPKL"].Select(string.Format("k_n_kr_list = {0} and id_PKL = '{1}'",
                k_n_kr_list, idPKL));

            // Falls back to the general coefficients only when the object has none at all for this
            // PKL.
            if (dr.Length == 0)
                dr = dsData.Tables["koef_KL"].Select(string.Format("id_PKL = '{0}'", idPKL));

            foreach (DataRow row in dr)
            {
                DataRow newRow = dsResult.Tables["r_sr_koef"].NewRow();
                newRow["k_vzorec"] = kodVzorce;
                newRow["znacka"] = row["znacka"];
                newRow["koef"] = row["hodnota"];
                dsResult.Tables["r_sr_koef"].Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Adds half a hundredth and floors, which rounds half up at two places: 3 × 1.235 = 3.705,
        /// times 100 is 370.5, plus 0.5 is 371, giving 3.71.
        /// </summary>
        private decimal vynasobAZaokrouhli(decimal mnozstvi, decimal cena)
        {
            // zaokrouhleni na dve desetinna mista
            // ....7,6666= 7,67
            // ....7,4444= 7,44
            // ....7,6685= 7,67
            // ....7,6645= 7,66
            return decimal.Floor((mnozstvi * cena) * 100 + (decimal)0.5) / 100;
        }

        /// <summary>
        /// Sums the rounded totals of all items of this KL type in every building part of the
        /// object, split by VAT rate, with oc as the sum of the three bases. A missing joc or
        /// mnozstvi counts as 0, and a typ_sazby outside 0 to 2 adds nothing.
        /// </summary>
        private void doplnCenyZPolozek(DataRow newRow, int kodObj, int kodTypSR)
        {
            Decimal zaklad1, zaklad2, zaklad3;
            zaklad1 = zaklad2 = zaklad3 = new Decimal();
            foreach (DataRow rowSD in dsData.Tables["n_stav_dily"].Select(string.Format("k_n_kr_list = {0}",
                kodObj)))
                foreach (DataRow row in dsData.Tables["n_polozky"].Select(string.Format(
                    "k_n_stav_dil = {0} and k_typ_sr = {1}", (int)rowSD["kod"], kodTypSR)))
                {
                    decimal joc = (row["joc"] is decimal) ? (decimal)row["joc"] : decimal.Zero;
                    decimal mnozstvi = (row["mnozstvi"] is decimal) ? (decimal)row["mnozstvi"] : decimal.Zero;
                    // typ_sazby has to be set here; step 1 reports items without it.
                    switch ((int)row["typ_sazby"])
                    {
                        case 0: // sazba1
                            zaklad1 += vynasobAZaokrouhli(mnozstvi, joc);
                            break;
                        case 1: // sazba2
                            zaklad2 += vynasobAZaokrouhli(mnozstvi, joc);
                            break;
                        case 2: // sazba3
                            zaklad3 += vynasobAZaokrouhli(mnozstvi, joc);
                            break;
                    }
                }
            newRow["zaklad1"] = zaklad1;
            newRow["zaklad2"] = zaklad2;
            newRow["zaklad3"] = zaklad3;
            newRow["oc"] = zaklad1 + zaklad2 + zaklad3;
        }

        /// <summary>
        /// Builds the input for one object's KL calculation: a POL row per kl row with its tree
        /// link and type. Type 0 gets a formula row and its coefficients, type 1 takes the object's
        /// entered bases, type 2 sums the object's items, and type 3 is left to Prepocet_KVSR.
        /// </summary>
        private VypocetniDataset_SR vytvorVypocetniDataSet(int kodObj)
        {
            VypocetniDataset_SR dsResult = new VypocetniDataset_SR();
            DataRow row;
            DataRow[] dr;
            int kod_vzorce = 0;

            foreach (DataRow pomRow1 in dsData.Tables["kl"].Rows)
            {
                DataRow result_row = dsResult.Tables["POL"].NewRow();
                int kodPol = (int)pomRow1["kod"];
                string idPKL = pomRow1["id"].ToString();
                result_row["kod"] = kodPol;
                result_row["k_predch"] = pomRow1["k_predch"];
                result_row["typ_vypoctu"] = pomRow1["typ_vypoctu"];
                result_row["znacka"] = pomRow1["znacka"];
                result_row["k_typ_sr"] = pomRow1["id_aspe"];

                switch ((byte)pomRow1["typ_vypoctu"])
                {
                    case 0:		// podle vzorce
                        {
                            string vzorec = pomRow1["vzorec"].ToString();
                            // Formula codes are local to this dataset and run -1, -2, ... again
                            // for each object.
                            kod_vzorce--;

                            row = dsResult.Tables["r_sr_vzorce"].NewRow();
                            row["kod"] = kod_vzorce;
                            row["vzorec"] = vzorec;
                            dsResult.Tables["r_sr_vzorce"].Rows.Add(row);

                            result_row["Vzorec"] = vzorec;
                            result_row["k_vzorec"] = kod_vzorce;
                            doplnKoeficientyPKL(dsResult, kodObj, kod_vzorce, idPKL);
                        } break;
                    case 1:		// podle zadane ceny
                        {
                            dr = dsData.Tables["hodnotyPKL"].Select(string.Format(
                                "k_n_kr_list = {0} and id_PKL = '{1}'", kodObj, idPKL));
                            if (dr.Length != 0)
                            {
                                // oc is the sum of the three bases with missing ones as 0: 100,
                                // none and 50 give 150.
                                result_row["zaklad1"] = dr[0]["zaklad_dph1"];
                                result_row["zaklad2"] = dr[0]["zaklad_dph2"];
                                result_row["zaklad3"] = dr[0]["zaklad_dph3"];
                                // cena celkem due to bug22998
                                result_row["oc"] = ((dr[0]["zaklad_dph1"] is decimal) ? (decimal)dr[0]["zaklad_dph1"] : decimal.Zero) +
                                    ((dr[0]["zaklad_dph2"] is decimal) ? (decimal)dr[0]["zaklad_dph2"] : decimal.Zero) +
                                    ((dr[0]["zaklad_dph3"] is decimal) ? (decimal)dr[0]["zaklad_dph3"] : decimal.Zero);
                            }
                        } break;
                    case 2:     // podle polozek rozpoctu	
                        // Items carry k_typ_sr only after doplnKodyMJaKL, which Importuj runs
                        // first.
                        doplnCenyZPolozek(result_row, kodObj, (int)pomRow1["id_aspe"]);
                        break;
                    case 3:		// soucet	
                        // to se pocita pozdeji
                        break;
                }
                dsResult.Tables["POL"].Rows.Add(result_row);
            }

            return dsResult;
        }

        /// <summary>
        /// Returns the database code of the first top-level kl row (k_predch 0); at least one such
        /// row is expected.
        /// </summary>
        private int vratKodNejvyssiPKL()
        {
            DataRow[] kodNejvPKL = dsData.Tables["kl"].Select("k_predch = 0");
            return (int)kodNejvPKL[0]["id_aspe"];
        }

        /// <summary>
        /// For each lowest object, computes its KL values, stores one n_sr_hodnoty row per KL item
        /// with VAT added, and copies the top item's values onto the object row.
        /// </summary>
        private void spocitejHodnotyKL()
        {
            CVypocet_KVSR vypocetKVSR = new CVypocet_KVSR();
            VypocetniDataset_SR dsKVSR;

            // projdu vsechny objekty
            int kodNejvPKL = vratKodNejvyssiPKL();
            foreach (DataRow row in dsData.Tables["n_kr_listy"].Rows)
            {
                if ((bool)row["lowest"])
                {
                    int kodKL = (int)row["kod"];
                    // nactu verze a pkl zvoleneho objektu
                    dsKVSR = vytvorVypocetniDataSet(kodKL);

                    // The POL rows of dsKVSR are read back after this call.
                    vypocetKVSR.Prepocet_KVSR(null, dsKVSR,
                        AspeShared.Vypocet_KVSR.ZpusobVypoctu.alternativa2,
                        AspeShared.Vypocet_KVSR.ZpusobVypoctu.alternativa3);

                    // do DS dsData pridam hodnoty
                    foreach (DataRow rKL in dsKVSR.Tables["POL"].Rows)
                    {
                        // pridavam novy radek
                        DataRow newRow = dsData.Tables["n_sr_hodnoty"].NewRow();
                        // novy radek se musi nastavit i na nadrazeny objekt
                        newRow["k_n_kr_list"] = kodKL;
                        newRow["k_typ_sr"] = rKL["k_typ_sr"];
                        newRow["oc"] = rKL["oc"];
                        newRow["zaklad1"] = rKL["zaklad1"];
                        newRow["zaklad2"] = rKL["zaklad2"];
                        newRow["zaklad3"] = rKL["zaklad3"];
                        // VAT is each base times its rate: bases 1000 and 200 with rates 0.21 and
                        // 0.12 give 210 + 24 = 234.
                        decimal DPH = 0;
                        DPH += rKL["zaklad1"] is decimal ? (decimal)rKL["zaklad1"] * sazba1 : decimal.Zero;
                        DPH += rKL["zaklad2"] is decimal ? (decimal)rKL["zaklad2"] * sazba2 : decimal.Zero;
                        DPH += rKL["zaklad3"] is decimal ? (decimal)rKL["zaklad3"] * sazba3 : decimal.Zero;
                        newRow["DPH"] = DPH;
                        dsData.Tables["n_sr_hodnoty"].Rows.Add(newRow);

                        // zaradim hodnotu PKL, je to nejvyssi PKL do nabidkoveho 
                        if ((int)rKL["k_typ_sr"] == kodNejvPKL)
                        {
                            // Only the top PKL's values become the object's own totals.
                            row["oc"] = rKL["oc"];
                            row["zaklad1"] = rKL["zaklad1"];
                            row["zaklad2"] = rKL["zaklad2"];
                            row["zaklad3"] = rKL["zaklad3"];
                            row["DPH"] = DPH;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Strips everything that exists only for import: the keys from kontrolaDuplicit, the
        /// helper columns, auto-increment and the helper tables, leaving the database layouts to be
        /// saved.
        /// </summary>
        private void odstranPomocneVlastnostiZDat()
        {
            dsData.Tables["n_kr_listy"].PrimaryKey = null;
            dsData.Tables["n_stav_dily"].PrimaryKey = null;
            dsData.Tables["n_polozky"].PrimaryKey = null;

            dsData.Tables["n_kr_listy"].Columns.Remove(
                dsData.Tables["n_kr_listy"].Columns["k_predch"]);
            dsData.Tables["n_kr_listy"].Columns.Remove(
                dsData.Tables["n_kr_listy"].Columns["lowest"]);
            dsData.Tables["n_stav_dily"].Columns.Remove(
                dsData.Tables["n_stav_dily"].Columns["id_PKL"]);
            dsData.Tables["n_polozky"].Columns.Remove(
                dsData.Tables["n_polozky"].Columns["id_PKL"]);
            dsData.Tables["n_polozky"].Columns.Remove(
                dsData.Tables["n_polozky"].Columns["id_mj"]);

            // The negative kod values assigned while reading stay in the rows and keep the links
            // between tables.
            dsData.Tables["n_zakazky_var"].Columns["kod"].AutoIncrement = false;
            dsData.Tables["n_kr_listy"].Columns["kod"].AutoIncrement = false;
            dsData.Tables["n_stav_dily"].Columns["kod"].AutoIncrement = false;
            dsData.Tables["n_polozky"].Columns["kod"].AutoIncrement = false;
            dsData.Tables["n_sr_hodnoty"].Columns["kod"].AutoIncrement = false;

            dsData.Tables.Remove(dsData.Tables["koeficientyPKL"]);
            dsData.Tables.Remove(dsData.Tables["hodnotyPKL"]);
            dsData.Tables.Remove(dsData.Tables["kl"]);
            dsData.Tables.Remove(dsData.Tables["koef_KL"]);
            dsData.Tables.Remove(dsData.Tables["mj"]);
        }

        /// <summary>
        /// Links the four saved tables with relations, can rewrite building part znacka values, and
        /// saves everything in one transaction; ret[0][0] is used by the follow-up UPDATE as the
        /// new n_zakazky_var kod and returned.
        /// </summary>
        private int ulozData()
        {
            // vlozim poznamku k variante
            dsData.Tables["n_zakazky_var"].Rows[0]["poznamka"] = poznamkaVarianty;
            // vytvarim relace datasetu
            dsData.Relations.Add("rel_n_zakazky_var__n_kr_listy",
                dsData.Tables["n_zakazky_var"].Columns["kod"],
                dsData.Tables["n_kr_listy"].Columns["k_n_varianta"]);

            // Each relation adds a constraint, so every child key must exist in its parent table;
            // with the checks passed, parts and values point only at lowest objects, which
            // promazNadrazeneObjekty kept.
            dsData.Relations.Add("rel_n_kr_listy__n_stav_dily",
                dsData.Tables["n_kr_listy"].Columns["kod"],
                dsData.Tables["n_stav_dily"].Columns["k_n_kr_list"]);

            dsData.Relations.Add("rel_n_stav_dily__n_polozky",
                dsData.Tables["n_stav_dily"].Columns["kod"],
                dsData.Tables["n_polozky"].Columns["k_n_stav_dil"]);

            dsData.Relations.Add("rel_n_kr_listy__n_sr_hodnoty",
                dsData.Tables["n_kr_listy"].Columns["kod"],
                dsData.Tables["n_sr_hodnoty"].Columns["k_n_kr_list"]);

            // Marks all rows Unchanged before column 0 of every row is assigned its own value and
            // the set is handed over.
            dsData.AcceptChanges();

            for (int i = 0; i < dsData.Tables.Count; i++)
            {
                for (int j = 0; j < dsData.Tables[i].Rows.Count; j++)
                {
                    dsData.Tables[i].Rows[j][0] = dsData.Tables[i].Rows[j][0];
                }
            }

            // 150612
            #region 150612
            bool upravnelli = false;
            // Reads vyssi_agregace of the target variant from the database; only true turns on the
            // rewrite below, and a null or a missing row leaves it off.
            DataSet check = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT vyssi_agregace FROM r_zakazky_var WHERE kod = " + dsData.Tables["n_zakazky_var"].Rows[0]["k_varianta"])
                ;
            if (check.Tables[0].Rows.Count != 0)
            {
                if (check.Tables[0].Rows[0]["vyssi_agregace"] != DBNull.Value)
                {
                    if ((bool)check.Tables[0].Rows[0]["vyssi_agregace"] == true)
                        upravnelli = true;
                }
            }
            if (upravnelli)
            {
                // 150612
                string pom = null;
                DataRow row = null;
                DataSet ds = null;
                foreach (DataRow row_pom in dsData.Tables["n_stav_dily"].Rows)
                {
                    // Finds each part's object and the stored part znacka under that object's tree
                    // node, given by k_etapa; the query depends only on the object, so every part
                    // of one object gets the znacka of the first returned row.
                    row = dsData.Tables["n_kr_listy"].Select("kod = " + (int)row_pom["k_n_kr_list"])[0];
                    pom = "SELECT torlador.znacka FROM r_strom rs INNER JOIN r_strom rs1 ON (rs1.k_predch = rs.kod) INNER JOIN R_STAV_DILY torlador ON (torlador.kod = rs1.k_vety) WHERE rs.k_vety = " + (int)row["k_etapa"];
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(pom);
                    row_pom["znacka"] = ds.Tables[0].Rows[0]["znacka"];
                }
            }
            #endregion
            // ulozim struktury
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            try
            {
                // ZalozNoveVetySRelaci receives the whole set with the relations added above.
                int[][] ret = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNoveVetySRelaci(dsData, false);

                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

                // bugzilla 430244. Pokud se hodnoty KL nepocitaji, musi se dopocitat
                // z polozek rozpoctu. Zaznam v tabulce n_kr_listy jiz existuje, proto UPDATE namisto INSERT.
                if (nekontrolovatKL)
                {
                    // Runs after the commit: for each object of the new variant it sums item
                    // totals rounded to the order's pocet_des_celk_oc_pr, split by rate with a
                    // null rate counted as the first, and VAT per item with the rate divided by
                    // 100. With 2 places, joc 10.005 and mnozstvi 3 give round(30.015, 2) = 30.02,
                    // and a rate of 21 gives round(6.30315, 2) = 6.30.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("UPDATE n_kr_listy SET oc = sn.oc, " +
                                                        "zaklad1 = sn.zaklad1, zaklad2 = sn.zaklad2, zaklad3 = sn.zaklad3, " +
                                                        "DPH = sn.DPH FROM n_kr_listy INNER JOIN ( " +
                                                        // zaokrouhlovani celkove ceny polozky pricitane k predkovi
                                                        "select kr.kod, sum(round(np.joc * np.mnozstvi, z.pocet_des_celk_oc_pr)) oc, " +
                                                        "sum(case when isnull(np.typ_sazby, 0) = 0 then round(np.joc * np.mnozstvi, z.pocet_des_celk_oc_pr) else 0 end) zaklad1, " +
                                                        "sum(case when isnull(np.typ_sazby, 0) = 1 then round(np.joc * np.mnozstvi, z.pocet_des_celk_oc_pr) else 0 end) zaklad2, " +
                                                        "sum(case when isnull(np.typ_sazby, 0) = 2 then round(np.joc * np.mnozstvi, z.pocet_des_celk_oc_pr) else 0 end) zaklad3, " +
                                                        "sum( round( case isnull(np.typ_sazby, 0) " +
                                                        "when 1 then (isnull(z.sazba2,0)/100) when 2 then (isnull(z.sazba3,0)/100) else (isnull(z.sazba1,0)/100) end * (np.joc * np.mnozstvi), z.pocet_des_celk_oc_pr)) DPH " +
                                                        "from n_kr_listy kr inner join n_stav_dily nsd " +
                                                        "on nsd.k_n_kr_list = kr.kod inner join " +
                                                        "n_polozky np on np.k_n_stav_dil = nsd.kod " +
                                                        "inner join n_zakazky_var nv on nv.kod = kr.k_n_varianta " +
                                                        "inner join r_zakazky_var v on v.kod = nv.k_varianta " +
                                                        "inner join r_zakazky z on z.kod = v.k_zakazka " +
                                                        "where kr.k_n_varianta = " + ret[0][0] + " group by kr.kod) sn " +
                                                        "on sn.kod = n_kr_listy.kod");
                }
                // The same value that keyed the UPDATE is returned to Importuj.
                return ret[0][0];
            }
            catch (Exception e)
            {
                // A failure rolls the transaction back and rethrows, so the caller gets no kod.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw e;
            }
        }
    }
}
