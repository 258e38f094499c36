namespace AspeClient.modulAspe.HromadneAkce
{
    using AspeClient.Tools;
    using AspeServer.Interface;
    using AspeShared.Dodatky;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using System;
    using System.Collections;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Drives one import run. Start must be called first, because it opens the log writers and
    /// creates impPR, which the object, budget and building-part methods rely on. End and
    /// CloseLogFile release what Start opened. The deleted-budget list and impPR are fields, so
    /// they carry over between the nested calls of one run.
    /// </summary>
    public class ImportR7
    {
        /// <summary>
        /// Record code of the imported variant. The kod__zak setter also copies it into
        /// ImportR7Common.K_varianta, which StartImportPR writes into every new item row as
        /// k_varianta.
        /// </summary>
        private int _kod__zak;
        /// <summary>
        /// Pairs {kod, k_predch} of existing budgets that a re-import replaces. ImportRozpoctuVObj
        /// fills the list while new budgets are created, and SmazPrepsaneRozpocty deletes them once
        /// after all objects are processed. The deletions therefore come only after every
        /// replacement budget exists.
        /// </summary>
        private ArrayList _KodySmazanenychRozpoctu = new ArrayList();
        /// <summary>
        /// Separator line written to the trace log before the building parts of each budget and
        /// before each building part.
        /// </summary>
        private const string SpecSTR_PodtritkoDlouhe = "------------------------------------------------------------------------------";
        private ImportR7Common _impR7Common;
        private ImportPR impPR;
        /// <summary>
        /// Path of the plain-text trace log, set anew by every Start call. The field is static, so
        /// every instance sees the path of the latest run.
        /// </summary>
        public static string logCesta;
        /// <summary>
        /// Writer behind the TextWriterTraceListener that Start registers. It is closed in Start's
        /// finally block or by CloseLogFile.
        /// </summary>
        private StreamWriter impv7LogFile;

        /// <summary>
        /// Creates the shared common object that every nested import class receives and works
        /// through.
        /// </summary>
        public ImportR7()
        {
            this._impR7Common = new ImportR7Common();
        }

        /// <summary>
        /// Normalises a date read from a dbf row. DBNull becomes DateTime.Now. Any date on or
        /// before 30 December 1899 (the year is written as 0x76b) becomes DateTime.MinValue, and
        /// later dates pass through unchanged. A value that is not a DateTime makes the cast throw,
        /// and the empty catch then returns it as it came. Example: 1899-12-30 yields
        /// DateTime.MinValue, while 1899-12-31 is kept.
        /// </summary>
        private object _kontrolaData(object obj)
        {
            try
            {
                if (obj != DBNull.Value)
                {
                    if (DateTime.Compare((DateTime) obj, new DateTime(0x76b, 12, 30)) <= 0)
                    {
                        obj = DateTime.MinValue;
                    }
                }
                else
                {
                    obj = DateTime.Now;
                }
            }
            catch
            {
            }
            return obj;
        }

        /// <summary>
        /// Closes the trace log writer and reports success. It returns false when the close throws,
        /// for instance when Start never created the writer.
        /// </summary>
        public bool CloseLogFile()
        {
            try
            {
                this.impv7LogFile.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tears down logging: removes the trace listeners, flushes and closes the static
        /// ErrWriter, then ends the shared common object. Start's finally block may already have
        /// closed ErrWriter, and the WriteState check keeps it from being closed a second time.
        /// </summary>
        public void End()
        {
            if (this._impR7Common != null)
            {
                // Clears every registered listener, not only the one Start added.
                Trace.Listeners.Clear();
                if (ImportR7Common.ErrWriter.WriteState != WriteState.Closed)
                {
                    ImportR7Common.ErrWriter.Flush();
                    ImportR7Common.ErrWriter.Close();
                }
                this._impR7Common.End();
            }
        }

        /// <summary>
        /// Imports the selected addenda of one budget under the budget's tree node k_predch. It
        /// records each new addendum's code in sl_dodatky under its marker, and StartImportPR later
        /// reads that map to attach addendum quantities to items. This method therefore has to run
        /// before ImportSD for the same budget.
        /// </summary>
        private void ImportDodatkuRozpoctu(string fltZakazka, string fltEtapa, string fltRozpocet, object k_predch)
        {
            DataRow novyDodatek;
            // Emptied first so that sl_dodatky maps only the addenda of the current budget. A
            // marker belonging to another budget then resolves to null in StartImportPR.
            this._impR7Common.PreCachedSLists.sl_dodatky.Clear();
            DataTable existujici = null;
            // Existing addenda are looked up only in the rbZakZalozit mode. In the other mode
            // existujici stays null, and every later read of it is guarded by the same mode check.
            if (this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
            {
                existujici = this._impR7Common.KonfigIv7.varianta.VratTabExistujicichPrvkuRozpoctu(TYP_UZLU.TYP_UZLU_DODATEK, (int) k_predch);
            }
            string filterExpression = string.Format("T1.cobjektu = '{0}' and T1.cis_rozp ='{1}' ", fltEtapa, fltRozpocet);
            // The join with the _TEMPd table keeps only the addenda the user selected. The
            // addendum number is numeric in the source, so both sides go through TRANSFORM and
            // padr to a 10-character string before they are compared. The same padded text,
            // trimmed, becomes the addendum's znacka below.
            string commandText = string.Format(" SELECT  T1.cstavby, T1.cobjektu, T1.cis_rozp, padr(TRANSFORM(T1.c_dodatku),10) as c_dodatku, T1.text, T1.popis, T1.cena, T1.vypracoval, T1.dat_vyprac FROM '{0}d.dbf' T1 inner join '{0}_TEMPd.dbf' T3 on (T3.cobjektu=T1.cobjektu) and (T3.cis_rozp=T1.cis_rozp)  and padr(TRANSFORM(T3.c_dodatku),10)=padr(TRANSFORM(T1.c_dodatku),10) where {1}", this._impR7Common.KonfigIv7.prefixFXPfiles, filterExpression);
            DataTable dodatky = this._impR7Common.SelectTemplOdbcSrvRows(commandText, "DODATKY", "d");
            DataSet dsDodatky = null;
            // VytvorDefaultniVetu returns a dataset holding one default row. Clearing it keeps the
            // schema and drops that row, so only the imported addenda are saved.
            dsDodatky = this._impR7Common.impHelper.VytvorDefaultniVetu("r_dodatky");
            dsDodatky.Tables[0].Clear();
            foreach (DataRow dodatekFxp in dodatky.Rows)
            {
                bool existuje = false;
                if (this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
                {
                    // existujici is keyed by addendum marker, so Contains and Find take the
                    // trimmed c_dodatku text.
                    existuje = existujici.Rows.Contains(dodatekFxp["c_dodatku"].ToString().Trim());
                }
                if (existuje && (this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit))
                {
                    // An addendum that already exists is not reused. All records bound to it are
                    // deleted through SmazVsechnyZaznamyDodatku, and a fresh addendum row is still
                    // created below.
                    DataRow existujiciDodatek = existujici.Rows.Find(dodatekFxp["c_dodatku"].ToString().Trim());
                    this._impR7Common.TraceOut("\t\t\t " + StringResource.GetString("strDodatekLog") + "'" + dodatekFxp["c_dodatku"].ToString().Trim() + "'" + StringResource.GetString("strVsechnaDodatkMn"));
                    this._impR7Common.var.SmazVsechnyZaznamyDodatku((int) existujiciDodatek["k_vety"]);
                }
                novyDodatek = dsDodatky.Tables[0].NewRow();
                novyDodatek["znacka"] = dodatekFxp["c_dodatku"].ToString().Trim();
                novyDodatek["nazev"] = dodatekFxp["text"];
                // The description is written to both popis and popis_jazyk.
                novyDodatek["popis_jazyk"] = novyDodatek["popis"] = dodatekFxp["popis"];
                novyDodatek["vypracoval"] = dodatekFxp["vypracoval"];
                // An empty date becomes the current time; see _kontrolaData.
                novyDodatek["dat_vyprac"] = this._kontrolaData(dodatekFxp["dat_vyprac"]);
                dsDodatky.Tables[0].Rows.Add(novyDodatek);
            }
            DataSet dsExist = this._impR7Common.impHelper.VytvorDefaultniVetu("r_strom");
            dsExist.Tables[0].Clear();
            if (dsDodatky != null)
            {
                // ZalozNovouVetu returns one code array per table. Element [0] holds the new
                // r_dodatky codes in the order of the dataset rows, which is why index walks the
                // rows in the same order.
                int[] kodyDodatku = this._impR7Common.impHelper.ZalozNovouVetu(dsDodatky, false)[0];
                int index = 0;
                foreach (DataRow ulozenyDodatek in dsDodatky.Tables[0].Rows)
                {
                    // Maps marker to new code. For example, addendum '3' saved with code 812 gives
                    // sl_dodatky['3'] = 812.
                    this._impR7Common.PreCachedSLists.sl_dodatky[ulozenyDodatek["znacka"]] = kodyDodatku[index];
                    // One tree row per addendum: a new tree code, the parent budget node, node
                    // type 0x11, the addendum's record code, and DBNull.
                    dsExist.Tables[0].Rows.Add(new object[] { this._impR7Common.NovyKodRS(1), k_predch, 0x11, kodyDodatku[index], DBNull.Value });
                    index++;
                }
                // The tree rows are written only after every addendum has its code, all in one
                // call.
                this._impR7Common.impHelper.ZalozNovouVetu(dsExist, true);
            }
        }

        /// <summary>
        /// Imports objects (etapa rows of e.dbf) under the variant's tree node k_predch, then
        /// imports each object's budgets through ImportRozpoctuVObj. NejenTyVybrane true reads
        /// every object; false keeps only the objects listed in the _TEMP table. After the loop it
        /// deletes the replaced budgets and writes the remaining classification rows.
        /// </summary>
        private void ImportObjektuu(string fltZakazka, bool NejenTyVybrane, object k_predch)
        {
            string commandText;
            if (NejenTyVybrane)
            {
                // When utvary begins with 'TYP_DODAVATELE=' (15 characters), as the Replace
                // further down expects, typ_dod is character 16, the digit after the '='. CRC32 is
                // the sys(2007) checksum of utvary with double spaces removed and padded to 254
                // characters. It is compared, as trimmed text, with the keys SLPodleZamen stored
                // in sl_utvaryCRC32.
                commandText = string.Format("SELECT etapa, nazev, angl_nazev, zahajeni,dokonceni, predani, dodavatel, mj, pocet_mj, utvary, investor,substr(T2.utvary, 16, 1) AS typ_dod, sys(2007, padr(strtran(T2.utvary,  '  ', ''),254)) AS CRC32 FROM '{0}e.dbf' T2", this._impR7Common.KonfigIv7.prefixFXPfiles);
            }
            else
            {
                commandText = string.Format("SELECT etapa, nazev, angl_nazev, zahajeni,dokonceni, predani, dodavatel, mj, pocet_mj, utvary, investor,substr(T2.utvary, 16, 1) AS typ_dod, sys(2007, padr(strtran(T2.utvary,  '  ', ''),254)) AS CRC32 FROM  '{0}e.dbf' T2 WHERE etapa = ANY  (SELECT  cobjektu  FROM  '{0}_TEMP.dbf')", this._impR7Common.KonfigIv7.prefixFXPfiles);
            }
            DataTable objekty = this._impR7Common.SelectTemplOdbcSrvRows(commandText, "objekty", "e");
            bool existuje = false;
            bool vseImportovat = true;
            DataSet dsObjekt = null;
            DataSet dsStrom = this._impR7Common.impHelper.VytvorDefaultniVetu("r_strom");
            dsStrom.Tables[0].Clear();
            // Node type written to the tree for objects. Budgets are written with the same value
            // in ImportRozpoctuVObj.
            int typUzlu = 12;
            int kodObjektu = 0;
            DataTable existujici = null;
            if (this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
            {
                existujici = this._impR7Common.KonfigIv7.varianta.VratTabExistujicichPrvkuRozpoctu(TYP_UZLU.TYP_UZLU_ETAPA, (int) k_predch);
            }
            // One matcher is reused for all objects. It flags supplier codes of the form F plus
            // three digits as SAP categories.
            RegexDodavatelSap sap = new RegexDodavatelSap();
            // Lets the UI thread process pending messages before the long loop starts.
            Application.DoEvents();
            foreach (DataRow objektFxp in objekty.Rows)
            {
                DataRow radekObjektu;
                object kodInvestora;
                object nalezenyKod;
                object kodDodavatele;
                // Interupt is set through the ImportR7.Interupt property. Breaking out still runs
                // the budget deletions and the classification write after the loop.
                if (this._impR7Common.Interupt)
                {
                    this._impR7Common.TraceOut(StringResource.GetString("STR_ImportDatBylPredcasnePrerusen"));
                    break;
                }
                if (this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
                {
                    existuje = existujici.Rows.Contains(objektFxp["etapa"].ToString().Trim());
                    // Both switch branches give the same result. In rbZakZalozit mode an object is
                    // created only when no object with this marker exists under the variant;
                    // otherwise the existing one is reused further down.
                    switch (this._impR7Common.KonfigIv7.volbyIRozpoctu)
                    {
                        case VolbyIRozpoctu.rbIRZakladniRozp:
                        case VolbyIRozpoctu.rbIRVcetneDod:
                            vseImportovat = !existuje;
                            break;

                        case VolbyIRozpoctu.rbIRJenDodatky:
                            vseImportovat = !existuje;
                            break;
                    }
                }
                else
                {
                    vseImportovat = true;
                }
                // In rbIRJenDodatky mode an object is skipped when v.dbf has no addendum row
                // (rozp_dod = 2) for it. COUNT(*) arrives as a decimal, hence the comparison with
                // 0.0M, because object.Equals needs the exact type.
                if ((this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit) && (this._impR7Common.KonfigIv7.volbyIRozpoctu == VolbyIRozpoctu.rbIRJenDodatky))
                {
                    string souborPolozek = this._impR7Common.KonfigIv7.prefixFXPfiles + "v.dbf";
                    string filterExpression = string.Format("SELECT  COUNT(*) AS count_rozp_dod FROM '{1}' WHERE  (rozp_dod = 2) AND  (etapa = '{0}')", objektFxp["etapa"].ToString().Trim(), souborPolozek);
                    if (object.Equals(this._impR7Common.SelectOdbcSrvRows(filterExpression, "count_rd").Rows[0]["count_rozp_dod"], 0.0M))
                    {
                        this._impR7Common.TraceOutMain(string.Concat(new object[] { "Obj: ", objektFxp["etapa"], " ", objektFxp["nazev"], "  - nezpracovává se(neobsahuje žadné položky)" }));
                        continue;
                    }
                }
                // A fresh default r_etapy_var row is created for each object. The same table holds
                // budgets in ImportRozpoctuVObj.
                dsObjekt = this._impR7Common.impHelper.VytvorDefaultniVetu("r_etapy_var");
                radekObjektu = dsObjekt.Tables[0].Rows[0];
                this._impR7Common.TraceOutMain(string.Concat(new object[] { "Obj: ", objektFxp["etapa"], " ", objektFxp["nazev"] }));
                // Opens the Objekt element of the XML error log. Budget, building-part and item
                // elements are nested inside it until WriteEndElement at the end of the iteration.
                ImportR7Common.ErrWriter.WriteStartElement("Objekt");
                ImportR7Common.ErrWriter.WriteAttributeString("znacka", objektFxp["etapa"].ToString().TrimEnd(new char[0]));
                ImportR7Common.ErrWriter.WriteAttributeString("nazev", objektFxp["nazev"].ToString().TrimEnd(new char[0]));
                radekObjektu["znacka"] = objektFxp["etapa"].ToString().Trim();
                radekObjektu["nazev"] = objektFxp["nazev"].ToString().Trim();
                radekObjektu["nazev_jazyk"] = objektFxp["angl_nazev"].ToString().Trim();
                radekObjektu["zahajeni"] = this._kontrolaData(objektFxp["zahajeni"]);
                radekObjektu["dokonceni"] = this._kontrolaData(objektFxp["dokonceni"]);
                radekObjektu["predani"] = this._kontrolaData(objektFxp["predani"]);
                // The investor is looked up by partner code in sl_partneri. An unknown code leaves
                // DBNull.
                kodInvestora = this._impR7Common.PreCachedSLists.sl_partneri[objektFxp["investor"].ToString().Trim()];
                radekObjektu["k_investor"] = (kodInvestora == null) ? DBNull.Value : kodInvestora;
                // Units are matched upper-cased and trimmed, which is the form in which
                // SLPodleZamen stored them.
                if (objektFxp["mj"] != DBNull.Value)
                {
                    nalezenyKod = this._impR7Common.PreCachedSLists.sl_mj[objektFxp["mj"].ToString().ToUpper().Trim()];
                    radekObjektu["k_mj"] = (nalezenyKod == null) ? DBNull.Value : nalezenyKod;
                }
                radekObjektu["mnozstvi"] = objektFxp["pocet_mj"];
                kodDodavatele = DBNull.Value;
                DataSet ds = null;
                // typ_dod selects how the performer is stored. Value 1 looks up a unit by checksum
                // only to log it when missing. Values 2 and 3 store the unit found by checksum as
                // supplier, with cost type 'Ci'. Values 4 and 5 store a partner or a SAP category,
                // with cost type 'Ce'. Any other value, including empty, leaves supplier and
                // k_typ_pkv at their defaults.
                switch (objektFxp["typ_dod"].ToString())
                {
                    case "1":
                        if (objektFxp["CRC32"] != DBNull.Value)
                        {
                            nalezenyKod = this._impR7Common.PreCachedSLists.sl_utvaryCRC32[objektFxp["CRC32"].ToString().Trim()];
                            if (nalezenyKod == null)
                            {
                                this._impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_UtvarProProvadiNebylNalezen"), objektFxp["utvary"].ToString().Trim()));
                            }
                            kodDodavatele = DBNull.Value;
                            radekObjektu["k_typ_pkv"] = DBNull.Value;
                        }
                        break;

                    case "2":
                    case "3":
                        if (objektFxp["CRC32"] != DBNull.Value)
                        {
                            nalezenyKod = this._impR7Common.PreCachedSLists.sl_utvaryCRC32[objektFxp["CRC32"].ToString().Trim()];
                            if (nalezenyKod == null)
                            {
                                kodDodavatele = DBNull.Value;
                                this._impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_UtvarProCiNebylNalezen"), objektFxp["utvary"].ToString().Trim()));
                            }
                            else
                            {
                                kodDodavatele = nalezenyKod;
                            }
                        }
                        // The 'Ci' type is set only when a unit was found. An unmatched checksum
                        // leaves k_typ_pkv at its default.
                        if (kodDodavatele != DBNull.Value)
                        {
                            nalezenyKod = this._impR7Common.PreCachedSLists.sl_kv_typy["Ci"];
                            radekObjektu["k_typ_pkv"] = (nalezenyKod == null) ? DBNull.Value : nalezenyKod;
                        }
                        break;

                    case "4":
                    case "5":
                    {
                        bool jeKategorieSap = false;
                        // Removes the line 'TYP_DODAVATELE=5' with its carriage return, leaving
                        // the partner or category code. For example, 'TYP_DODAVATELE=5\rP100'
                        // yields 'P100'.
                        string znackaDodavatele = objektFxp["utvary"].ToString().Replace("TYP_DODAVATELE=5\r", "").Trim();
                        // With SAP handling on, a code such as 'F123' is taken as a category
                        // rather than a partner. The object is then classified into that category
                        // through a c_zatrideni row, which is saved once the object has a code.
                        // The classification type used is the one with tabulka1 R_ETAPY_VAR and
                        // typ_zatrideni 12.
                        if (this._impR7Common.KonfigIv7.SAPvjecy)
                        {
                            string znackaKategorie = sap.KatZnacka(znackaDodavatele).ToString().Trim();
                            if (znackaKategorie.Length > 0)
                            {
                                jeKategorieSap = true;
                                object kodKategorie = this._impR7Common.PreCachedSLists.sl_kategorie[znackaKategorie];
                                if (kodKategorie == null)
                                {
                                    this._impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_KategorieProObjektNeexistuje"), znackaKategorie));
                                }
                                else
                                {
                                    object kodTypuZatrideni = this._impR7Common.impHelper.VratHodnotu("kod", "c_typy_zatrideni", "tabulka1 = 'R_ETAPY_VAR' AND typ_zatrideni = 12");
                                    // The classification dataset and the 'Ce' type are prepared
                                    // only when that classification type exists and classification
                                    // import is enabled. Otherwise a SAP-category object gets
                                    // neither a supplier nor a type.
                                    if ((kodTypuZatrideni != DBNull.Value) && !this._impR7Common.KonfigIv7.bezZatrideni)
                                    {
                                        ds = this._impR7Common.impHelper.VytvorDefaultniVetu("c_zatrideni");
                                        ds.Tables[0].Rows[0]["k_typ_zatrideni"] = (int) kodTypuZatrideni;
                                        ds.Tables[0].Rows[0]["k_veta2"] = (int) kodKategorie;
                                        nalezenyKod = this._impR7Common.PreCachedSLists.sl_kv_typy["Ce"];
                                        radekObjektu["k_typ_pkv"] = (nalezenyKod == null) ? DBNull.Value : nalezenyKod;
                                    }
                                }
                            }
                        }
                        // Partner path. It is also taken when SAP handling is off or the code is
                        // not a category. An empty code is reported as not found.
                        if (!jeKategorieSap)
                        {
                            if (znackaDodavatele.Length > 0)
                            {
                                nalezenyKod = this._impR7Common.PreCachedSLists.sl_partneri[znackaDodavatele];
                            }
                            else
                            {
                                nalezenyKod = null;
                            }
                            if (nalezenyKod == null)
                            {
                                this._impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_PartnerProCeNebylNalezen"), znackaDodavatele));
                            }
                            else
                            {
                                kodDodavatele = nalezenyKod;
                            }
                            if (kodDodavatele != DBNull.Value)
                            {
                                nalezenyKod = this._impR7Common.PreCachedSLists.sl_kv_typy["Ce"];
                                radekObjektu["k_typ_pkv"] = (nalezenyKod == null) ? DBNull.Value : nalezenyKod;
                            }
                        }
                        break;
                    }
                }
                // kodDodavatele stays DBNull for typ_dod 1, for unknown types, and whenever the
                // lookup failed.
                radekObjektu["k_dodavatel"] = kodDodavatele;
                // Classification rows of kind 'TYP OBJEKTU' for this object set typ_objektu from
                // the second part of the category path: 'X~PS' gives 1, 'X~SO' gives 0, and
                // anything else leaves the default. These rows are marked unused, so
                // ZapisDataVsechZatrideni drops them instead of saving them as classifications.
                if (!this._impR7Common.KonfigIv7.bezZatrideni)
                {
                    foreach (DataRow radekZatrideni in this._impR7Common.zatrid_xml_ds.Tables[0].Select("(ZATRIDENI = 'TYP OBJEKTU' OR ZATRIDENI = 'Typ objektu')  AND TYP = 'R_ETAPY_VAR' AND znacka = '" + radekObjektu["znacka"].ToString() + "'"))
                    {
                        string[] casti = radekZatrideni["znacka_kategorie"].ToString().Split(new char[] { '~' });
                        if (casti.Length == 2)
                        {
                            switch (casti[1])
                            {
                                case "PS":
                                    radekObjektu["typ_objektu"] = 1;
                                    break;

                                case "SO":
                                    radekObjektu["typ_objektu"] = 0;
                                    break;
                            }
                        }
                        radekZatrideni["POUZITO"] = false;
                    }
                }
                // sZal becomes this object's tree code, the parent for its budgets.
                int sZal = 0;
                // The object row, its tree row and the optional SAP classification are saved in
                // one transaction. Any failure rolls back and rethrows, which ends the whole
                // import through Start's catch blocks.
                if (vseImportovat)
                {
                    // Tree codes come from NovyKodRS before any row is written, so the tree row
                    // can be built in memory with its final code.
                    sZal = this._impR7Common.NovyKodRS(1);
                    // dsStrom is reused for every object and cleared, so only this object's tree
                    // row is written.
                    dsStrom.Tables[0].Clear();
                    this._impR7Common.impHelper.ZacniTransakci();
                    try
                    {
                        kodObjektu = this._impR7Common.impHelper.ZalozNovouVetu(dsObjekt, false)[0][0];
                        dsStrom.Tables[0].Rows.Add(new object[] { sZal, k_predch, typUzlu, kodObjektu, DBNull.Value });
                        this._impR7Common.impHelper.ZalozNovouVetu(dsStrom, false);
                        // ds exists only when a SAP category was resolved above. k_veta1 links the
                        // classification to the object's new record code.
                        if (ds != null)
                        {
                            ds.Tables[0].Rows[0]["k_veta1"] = kodObjektu;
                            this._impR7Common.impHelper.ZalozNovouVetu(ds, false);
                        }
                        this._impR7Common.impHelper.PotvrdTransakci();
                    }
                    catch
                    {
                        this._impR7Common.impHelper.ZrusTransakci();
                        throw;
                    }
                    // The object's other classification rows now receive its record code and are
                    // marked as used, so they survive the filtering in ZapisDataVsechZatrideni.
                    if (!this._impR7Common.KonfigIv7.bezZatrideni)
                    {
                        foreach (DataRow radekZatrideni in this._impR7Common.zatrid_xml_ds.Tables[0].Select("ZATRIDENI <> 'TYP OBJEKTU' AND ZATRIDENI <> 'Typ objektu' AND TYP = 'R_ETAPY_VAR' AND znacka = '" + radekObjektu["znacka"].ToString() + "'"))
                        {
                            radekZatrideni["k_veta1"] = kodObjektu;
                            radekZatrideni["POUZITO"] = true;
                        }
                    }
                }
                else
                {
                    // Existing object: its record code (k_vety) and tree code (kod) are reused, so
                    // new budgets attach under it.
                    DataRow existujiciObjekt = existujici.Rows.Find(objektFxp["etapa"].ToString().Trim());
                    kodObjektu = (int) existujiciObjekt["k_vety"];
                    sZal = (int) existujiciObjekt["kod"];
                }
                string filtr = objektFxp["etapa"].ToString();
                // Passes the object's supplier and cost type as a fallback for budgets, together
                // with the SAP classification dataset. ImportRozpoctuVObj saves that dataset again
                // for each new budget.
                this.ImportRozpoctuVObj(fltZakazka, filtr, sZal, radekObjektu["k_typ_pkv"], radekObjektu["k_dodavatel"], ds);
                ImportR7Common.ErrWriter.WriteEndElement();
                Application.DoEvents();
            }
            // Replaced budgets are deleted once, after all objects, and also after an
            // interruption.
            this.SmazPrepsaneRozpocty();
            // Classification rows are written only when base items were imported and
            // classification is enabled.
            if ((this._impR7Common.KonfigIv7.volbyIRozpoctu != VolbyIRozpoctu.rbIRJenDodatky) && !this._impR7Common.KonfigIv7.bezZatrideni)
            {
                this.ZapisDataVsechZatrideni();
            }
        }

        /// <summary>
        /// Deletes each budget recorded in _KodySmazanenychRozpoctu. VratEtapu takes the stored
        /// tree code and parent code and returns the element, which is then deleted through
        /// IPrvek.SmazPrvek.
        /// </summary>
        private void SmazPrepsaneRozpocty()
        {
            if (this._KodySmazanenychRozpoctu.Count > 0)
            {
                foreach (int[] kody in this._KodySmazanenychRozpoctu)
                {
                    ((IPrvek) this._impR7Common.var.VratEtapu(kody[0], kody[1])).SmazPrvek();
                }
            }
        }

        /// <summary>
        /// Finishes the classification table prepared by UdajeZatrideni and saves it. Partner
        /// classifications get their partner's code from sl_partneri and are kept only when both
        /// ends are known and no identical c_zatrideni row exists yet. Object classifications were
        /// already marked by ImportObjektuu. Rows not marked as used are deleted, the helper
        /// columns are dropped, and the rest is saved; a failure while saving is ignored.
        /// </summary>
        private void ZapisDataVsechZatrideni()
        {
            DataView view = new DataView(this._impR7Common.zatrid_xml_ds.Tables[0]);
            view.RowFilter = "TYP = 'C_PARTNERI'";
            foreach (DataRowView rowView in view)
            {
                // The partner is found by its code, the znacka read from the classification XML.
                object kodPartnera = this._impR7Common.PreCachedSLists.sl_partneri[rowView["znacka"]];
                rowView["k_veta1"] = (kodPartnera == null) ? DBNull.Value : kodPartnera;
                if ((rowView["k_veta1"] is int) && (rowView["k_veta2"] is int))
                {
                    string filtr = string.Format("k_veta1 ={0}  and k_veta2 = {1} and k_typ_zatrideni = {2} ", rowView["k_veta1"], rowView["k_veta2"], rowView["k_typ_zatrideni"]);
                    // The filter covers partner, category and classification type. An existing
                    // identical row leaves the classification unmarked, so it is not written a
                    // second time.
                    if (object.Equals(this._impR7Common.impHelper.VratHodnotu("count(*)", "c_zatrideni", filtr), 0))
                    {
                        rowView["POUZITO"] = true;
                    }
                }
            }
            // Rows are deleted from the end so the view's indexes stay valid while the view
            // shrinks.
            view.RowFilter = "POUZITO = false";
            view.AllowDelete = true;
            for (int i = view.Count - 1; i >= 0; i--)
            {
                view[i].Delete();
            }
            // AcceptChanges detaches the deleted rows for good and turns the remaining rows into
            // unchanged ones before the columns are removed.
            this._impR7Common.zatrid_xml_ds.Tables[0].AcceptChanges();
            // Helper columns added by PripravUdajeZatrideni are removed so that only the
            // c_zatrideni columns remain for the save.
            this._impR7Common.zatrid_xml_ds.Tables[0].Columns.Remove("TYP");
            this._impR7Common.zatrid_xml_ds.Tables[0].Columns.Remove("ZATRIDENI");
            this._impR7Common.zatrid_xml_ds.Tables[0].Columns.Remove("CISLO");
            this._impR7Common.zatrid_xml_ds.Tables[0].Columns.Remove("POUZITO");
            this._impR7Common.zatrid_xml_ds.Tables[0].Columns.Remove("znacka");
            this._impR7Common.zatrid_xml_ds.Tables[0].Columns.Remove("znacka_kategorie");
            try
            {
                this._impR7Common.impHelper.ZalozNovouVetu(this._impR7Common.zatrid_xml_ds, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Imports the selected budgets of one object under the object's tree node k_predch. It
        /// first loads all items, calculations and cost values of the object into impPR's in-memory
        /// dataset, which ImportSD and StartImportPR then read for every building part. For each
        /// budget it creates or reuses the r_etapy_var row, imports its addenda unless only base
        /// budgets are wanted, and imports its building parts.
        /// </summary>
        private void ImportRozpoctuVObj(string fltZakazka, string fltEtapa, object k_predch, object o_k_typ_pkv, object o_k_dodavatel, DataSet ds_zatrideni_objektu)
        {
            DataTable dbfExist = null;
            if (this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
            {
                // Existing budgets are listed under the object's tree node, keyed by budget
                // number.
                dbfExist = this._impR7Common.KonfigIv7.varianta.VratTabExistujicichPrvkuRozpoctu(TYP_UZLU.TYP_UZLU_ETAPA, (int) k_predch);
            }
            // The returned count decides, in rbIRJenDodatky mode, whether the object has anything
            // to import.
            int pocetPolozek = this.impPR.SestaveniDocasnehoDatasetuSPolozkamiVObjektu(string.Format("etapa = '{0}'", fltEtapa));
            string fltObjektRozpocet = string.Format("T1.cstavby ='{0}' and T1.cobjektu = '{1}' ", fltZakazka, fltEtapa);
            // Budgets (T1) are joined with their object (T2) for name, dates and English name, and
            // with _TEMP so only selected budgets come back. typ_dod and CRC32 are derived from
            // the budget's own utvary, as for objects.
            string commandText = string.Format("SELECT T1.cis_rozp, T1.rozpocet_i, T1.Text, T1.projektant, T1.dodavatel, UPPER(T1.mj) as mj, T1.pocet_mj, T1.vypracoval, T1.vypr_nab, T1.dat_zad, T1.dat_nab, T1.investor,T1.utvary,substr(T1.utvary, 16, 1) AS typ_dod, sys(2007, padr(strtran(T1.utvary,  '  ', ''),254)) AS CRC32,  T2.zakazka, T2.Etapa, T2.nazev, T2.angl_nazev, T2.dodavatel AS Expr1, T2.zahajeni, T2.dokonceni, T2.predani,T2.ZP_CERP, T2.MH_CERP, T2.JKSO FROM '{0}.dbf' T1 left join '{0}e.dbf' T2 on  T1.cstavby = T2.zakazka AND T1.cobjektu = T2.etapa inner join '{0}_TEMP.dbf' T3 on (T3.cobjektu=T1.cobjektu) and (T3.cis_rozp=T1.cis_rozp) where {1}", this._impR7Common.KonfigIv7.prefixFXPfiles, fltObjektRozpocet);
            DataTable rozpocty = this._impR7Common.SelectTemplOdbcSrvRows(commandText, "objekty", "ee2");
            bool zpracovej = true;
            DataSet dsExist = this._impR7Common.impHelper.VytvorDefaultniVetu("r_strom");
            dsExist.Tables[0].Clear();
            int typUzlu = 12;
            RegexDodavatelSap sap = new RegexDodavatelSap();
            // The whole loop is skipped in rbIRJenDodatky mode when no item rows were loaded for
            // the object.
            if ((this._impR7Common.KonfigIv7.volbyIRozpoctu != VolbyIRozpoctu.rbIRJenDodatky) || (pocetPolozek != 0))
            {
                foreach (DataRow rozpocetFxp in rozpocty.Rows)
                {
                    object nalezenyKod;
                    object kodDodavatele;
                    DataSet dsZatrideniRozpoctu = null;
                    DataRow radekRozpoctu;
                    // An interruption returns at once. The Objekt XML element is then closed by
                    // ImportObjektuu after this call returns.
                    if (this._impR7Common.Interupt)
                    {
                        this._impR7Common.TraceOut(StringResource.GetString("STR_ImportDatBylPredcasnePrerusen"));
                        return;
                    }
                    if (this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
                    {
                        bool existuje = dbfExist.Rows.Contains(rozpocetFxp["cis_rozp"].ToString().Trim());
                        // With rbIRZakladniRozp or rbIRVcetneDod every budget is created anew, and
                        // an existing one with the same number is queued for deletion after the
                        // run. In rbIRJenDodatky mode an existing budget is reused and a missing
                        // one is created.
                        switch (this._impR7Common.KonfigIv7.volbyIRozpoctu)
                        {
                            case VolbyIRozpoctu.rbIRZakladniRozp:
                            case VolbyIRozpoctu.rbIRVcetneDod:
                                zpracovej = true;
                                if (existuje)
                                {
                                    DataRow existujiciRozpocet = dbfExist.Rows.Find(rozpocetFxp["cis_rozp"].ToString().Trim());
                                    this._KodySmazanenychRozpoctu.Add(new int[] { (int) existujiciRozpocet["kod"], (int) existujiciRozpocet["k_predch"] });
                                }
                                break;

                            case VolbyIRozpoctu.rbIRJenDodatky:
                                zpracovej = !existuje;
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        zpracovej = true;
                    }
                    DataSet dsRozpocet = this._impR7Common.impHelper.VytvorDefaultniVetu("r_etapy_var");
                    radekRozpoctu = dsRozpocet.Tables[0].Rows[0];
                    this._impR7Common.TraceOutMain(string.Concat(new object[] { "Rozpočet: ", rozpocetFxp["cis_rozp"], " ", rozpocetFxp["text"].ToString().TrimEnd(new char[0]) }));
                    ImportR7Common.ErrWriter.WriteStartElement("Rozpocet");
                    ImportR7Common.ErrWriter.WriteAttributeString("znacka", rozpocetFxp["cis_rozp"].ToString().TrimEnd(new char[0]));
                    ImportR7Common.ErrWriter.WriteAttributeString("nazev", rozpocetFxp["text"].ToString().TrimEnd(new char[0]));
                    radekRozpoctu["znacka"] = rozpocetFxp["cis_rozp"].ToString().Trim();
                    radekRozpoctu["nazev"] = rozpocetFxp["text"].ToString().Trim();
                    radekRozpoctu["nazev_jazyk"] = rozpocetFxp["angl_nazev"].ToString().Trim();
                    radekRozpoctu["vypracoval"] = rozpocetFxp["vypracoval"].ToString().Trim();
                    radekRozpoctu["vypr_nab"] = rozpocetFxp["vypr_nab"].ToString().Trim();
                    radekRozpoctu["dat_nabidky"] = this._kontrolaData(rozpocetFxp["dat_nab"]);
                    radekRozpoctu["zahajeni"] = this._kontrolaData(rozpocetFxp["zahajeni"]);
                    radekRozpoctu["dokonceni"] = this._kontrolaData(rozpocetFxp["dokonceni"]);
                    radekRozpoctu["predani"] = this._kontrolaData(rozpocetFxp["predani"]);
                    radekRozpoctu["dat_zadani"] = this._kontrolaData(rozpocetFxp["dat_zad"]);
                    // Unlike objects, budgets look up investor and designer by partner name in
                    // sl_partneri_nazvy, not by code.
                    nalezenyKod = this._impR7Common.PreCachedSLists.sl_partneri_nazvy[rozpocetFxp["investor"].ToString().Trim()];
                    radekRozpoctu["k_investor"] = (nalezenyKod == null) ? DBNull.Value : nalezenyKod;
                    // kodDodavatele is borrowed for the designer lookup and reset to DBNull a few
                    // lines below.
                    kodDodavatele = this._impR7Common.PreCachedSLists.sl_partneri_nazvy[rozpocetFxp["projektant"].ToString().Trim()];
                    radekRozpoctu["k_projektant"] = (kodDodavatele == null) ? DBNull.Value : kodDodavatele;
                    if (rozpocetFxp["mj"] != DBNull.Value)
                    {
                        nalezenyKod = this._impR7Common.PreCachedSLists.sl_mj[rozpocetFxp["mj"].ToString().ToUpper().Trim()];
                        radekRozpoctu["k_mj"] = (nalezenyKod == null) ? DBNull.Value : nalezenyKod;
                    }
                    radekRozpoctu["mnozstvi"] = rozpocetFxp["pocet_mj"];
                    kodDodavatele = DBNull.Value;
                    // Same supplier rules as for objects in ImportObjektuu. Here the SAP
                    // classification dataset is prepared without checking bezZatrideni; that check
                    // is made when saving.
                    switch (rozpocetFxp["typ_dod"].ToString())
                    {
                        case "1":
                            if (rozpocetFxp["CRC32"] != DBNull.Value)
                            {
                                nalezenyKod = this._impR7Common.PreCachedSLists.sl_utvaryCRC32[rozpocetFxp["CRC32"].ToString().Trim()];
                                if (nalezenyKod == null)
                                {
                                    this._impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_UtvarProProvadiNebylNalezen"), rozpocetFxp["utvary"].ToString().Trim()));
                                }
                                kodDodavatele = DBNull.Value;
                                radekRozpoctu["k_typ_pkv"] = DBNull.Value;
                            }
                            break;

                        case "2":
                        case "3":
                            if (rozpocetFxp["CRC32"] != DBNull.Value)
                            {
                                nalezenyKod = this._impR7Common.PreCachedSLists.sl_utvaryCRC32[rozpocetFxp["CRC32"].ToString().Trim()];
                                if (nalezenyKod == null)
                                {
                                    kodDodavatele = DBNull.Value;
                                    this._impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_UtvarProCiNebylNalezen"), rozpocetFxp["utvary"].ToString().Trim()));
                                }
                                else
                                {
                                    kodDodavatele = nalezenyKod;
                                }
                            }
                            if (kodDodavatele != DBNull.Value)
                            {
                                nalezenyKod = this._impR7Common.PreCachedSLists.sl_kv_typy["Ci"];
                                radekRozpoctu["k_typ_pkv"] = (nalezenyKod == null) ? DBNull.Value : nalezenyKod;
                            }
                            break;

                        case "4":
                        case "5":
                        {
                            bool jeKategorieSap = false;
                            string znackaDodavatele = rozpocetFxp["utvary"].ToString().Replace("TYP_DODAVATELE=5\r", "").Trim();
                            if (this._impR7Common.KonfigIv7.SAPvjecy)
                            {
                                string znackaKategorie = sap.KatZnacka(znackaDodavatele).ToString().Trim();
                                if (znackaKategorie.Length > 0)
                                {
                                    jeKategorieSap = true;
                                    object kodKategorie = this._impR7Common.PreCachedSLists.sl_kategorie[znackaKategorie];
                                    if (kodKategorie == null)
                                    {
                                        this._impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_KategorieProObjektNeexistuje"), znackaKategorie));
                                    }
                                    else
                                    {
                                        object kodTypuZatrideni = this._impR7Common.impHelper.VratHodnotu("kod", "c_typy_zatrideni", "tabulka1 = 'R_ETAPY_VAR' AND typ_zatrideni = 12");
                                        if (kodTypuZatrideni != DBNull.Value)
                                        {
                                            dsZatrideniRozpoctu = this._impR7Common.impHelper.VytvorDefaultniVetu("c_zatrideni");
                                            dsZatrideniRozpoctu.Tables[0].Rows[0]["k_typ_zatrideni"] = (int) kodTypuZatrideni;
                                            dsZatrideniRozpoctu.Tables[0].Rows[0]["k_veta2"] = (int) kodKategorie;
                                            nalezenyKod = this._impR7Common.PreCachedSLists.sl_kv_typy["Ce"];
                                            radekRozpoctu["k_typ_pkv"] = (nalezenyKod == null) ? DBNull.Value : nalezenyKod;
                                        }
                                    }
                                }
                            }
                            if (!jeKategorieSap)
                            {
                                if (znackaDodavatele.Length > 0)
                                {
                                    nalezenyKod = this._impR7Common.PreCachedSLists.sl_partneri[znackaDodavatele];
                                }
                                else
                                {
                                    nalezenyKod = null;
                                }
                                if (nalezenyKod == null)
                                {
                                    this._impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_PartnerProCeNebylNalezen"), znackaDodavatele));
                                }
                                else
                                {
                                    kodDodavatele = nalezenyKod;
                                }
                                if (kodDodavatele != DBNull.Value)
                                {
                                    nalezenyKod = this._impR7Common.PreCachedSLists.sl_kv_typy["Ce"];
                                    radekRozpoctu["k_typ_pkv"] = (nalezenyKod == null) ? DBNull.Value : nalezenyKod;
                                }
                            }
                            break;
                        }
                    }
                    radekRozpoctu["k_dodavatel"] = kodDodavatele;
                    // Fallback to the object. When the budget has a supplier-type digit but ended
                    // with no cost type, it takes the object's supplier and cost type. Example: a
                    // budget with typ_dod '1' under an object marked 'Ci' inherits the object's
                    // unit and 'Ci'. A budget with an empty typ_dod never inherits.
                    if ((radekRozpoctu["k_typ_pkv"] == DBNull.Value) && ((rozpocetFxp["typ_dod"].ToString().Length > 0) && (o_k_typ_pkv != DBNull.Value)))
                    {
                        radekRozpoctu["k_dodavatel"] = o_k_dodavatel;
                        radekRozpoctu["k_typ_pkv"] = o_k_typ_pkv;
                    }
                    // dsExist is cleared for each budget, so the tree write below saves only this
                    // budget's node.
                    dsExist.Tables[0].Clear();
                    int sZal;
                    int kodRozpoctu;
                    if (zpracovej)
                    {
                        // The tree code, budget row, classifications and tree row are written in
                        // one transaction. A failure rolls back and rethrows.
                        this._impR7Common.impHelper.ZacniTransakci();
                        try
                        {
                            sZal = this._impR7Common.NovyKodRS(1);
                            kodRozpoctu = this._impR7Common.impHelper.ZalozNovouVetu(dsRozpocet, false)[0][0];
                            dsExist.Tables[0].Rows.Add(new object[] { sZal, k_predch, typUzlu, kodRozpoctu, DBNull.Value });
                            if ((dsZatrideniRozpoctu != null) && !this._impR7Common.KonfigIv7.bezZatrideni)
                            {
                                dsZatrideniRozpoctu.Tables[0].Rows[0]["k_veta1"] = kodRozpoctu;
                                this._impR7Common.impHelper.ZalozNovouVetu(dsZatrideniRozpoctu, false);
                            }
                            // The object's SAP classification is saved again for every new budget,
                            // with k_veta1 set to the budget's code. The single row in
                            // ds_zatrideni_objektu is changed in place each time.
                            if (ds_zatrideni_objektu != null)
                            {
                                ds_zatrideni_objektu.Tables[0].Rows[0]["k_veta1"] = kodRozpoctu;
                                this._impR7Common.impHelper.ZalozNovouVetu(ds_zatrideni_objektu, false);
                            }
                            this._impR7Common.impHelper.ZalozNovouVetu(dsExist, false);
                            this._impR7Common.impHelper.PotvrdTransakci();
                        }
                        catch
                        {
                            this._impR7Common.impHelper.ZrusTransakci();
                            throw;
                        }
                    }
                    else
                    {
                        // Reused budget: the record code and the tree code come from the existing
                        // row.
                        DataRow existujiciRozpocet = dbfExist.Rows.Find(rozpocetFxp["cis_rozp"].ToString().Trim());
                        kodRozpoctu = (int) existujiciRozpocet["k_vety"];
                        sZal = (int) existujiciRozpocet["kod"];
                    }
                    string fltRozpocet = rozpocetFxp["cis_rozp"].ToString();
                    // Addenda are imported for rbIRVcetneDod and rbIRJenDodatky. This happens
                    // before ImportSD, so sl_dodatky is filled when the items read it.
                    if (this._impR7Common.KonfigIv7.volbyIRozpoctu != VolbyIRozpoctu.rbIRZakladniRozp)
                    {
                        this.ImportDodatkuRozpoctu(fltZakazka, fltEtapa, fltRozpocet, sZal);
                    }
                    Trace.WriteLine(SpecSTR_PodtritkoDlouhe);
                    this.ImportSD(fltZakazka, fltEtapa, fltRozpocet, sZal);
                    ImportR7Common.ErrWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Imports the building parts of one budget (distinct cis_sd values in v.dbf) under the
        /// budget's tree node k_predch, then imports each part's items through StartImportPR. The
        /// filter built here uses column names that also exist in the loaded polozky table. It is
        /// therefore reused there as a DataTable filter, with the building part appended.
        /// </summary>
        private void ImportSD(string fltZakazka, string fltEtapa, string fltRozpocet, object k_predch)
        {
            string filterExpression = string.Format("zakazka ='{0}' and etapa = '{1}' and c_rozpoctu ='{2}' ", fltZakazka, fltEtapa, fltRozpocet);
            string souborPolozek = this._impR7Common.KonfigIv7.prefixFXPfiles + "v.dbf";
            string commandText = string.Format("SELECT DISTINCT cis_sd, typ_sd, popis_sd, zakazka, etapa, c_rozpoctu FROM '{0}' where {1}", souborPolozek, filterExpression);
            DataTable existujici = null;
            if (this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
            {
                existujici = this._impR7Common.KonfigIv7.varianta.VratTabExistujicichPrvkuRozpoctu(TYP_UZLU.TYP_UZLU_STAV_DIL, (int) k_predch);
            }
            DataTable stavebniDily = this._impR7Common.SelectTemplOdbcSrvRows(commandText, "STAVDILY", "sd");
            DataSet ds = null;
            DataSet dsStrom = this._impR7Common.impHelper.VytvorDefaultniVetu("r_strom");
            dsStrom.Tables[0].Clear();
            // Node type for building parts. Items use 15.
            int typUzlu = 14;
            int kodStavDilu = 0;
            int sZal = 0;
            bool zalozit = true;
            foreach (DataRow stavDilFxp in stavebniDily.Rows)
            {
                DataRow radekStavDilu;
                if (this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
                {
                    bool existuje = existujici.Rows.Contains(stavDilFxp["cis_sd"].ToString().Trim());
                    // In rbIRJenDodatky mode a building part with no loaded addendum row is
                    // skipped; otherwise it is created unless it already exists. The count comes
                    // from impPR's in-memory data, so SestaveniDocasnehoDatasetuSPolozkamiVObjektu
                    // must already have run for this object.
                    switch (this._impR7Common.KonfigIv7.volbyIRozpoctu)
                    {
                        case VolbyIRozpoctu.rbIRZakladniRozp:
                        case VolbyIRozpoctu.rbIRVcetneDod:
                            zalozit = true;
                            break;

                        case VolbyIRozpoctu.rbIRJenDodatky:
                            if (this.impPR.PocetDodatkovanychVSD(stavDilFxp["cis_sd"].ToString().Trim()) == 0)
                            {
                                continue;
                            }
                            zalozit = !existuje;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    zalozit = true;
                }
                ds = this._impR7Common.impHelper.VytvorDefaultniVetu("r_stav_dily");
                this._impR7Common.TraceOutDetail(string.Concat(new object[] { "\t SD: ", stavDilFxp["cis_sd"], " ", stavDilFxp["popis_sd"].ToString().TrimEnd(new char[0]) }));
                Trace.WriteLine(SpecSTR_PodtritkoDlouhe);
                ImportR7Common.ErrWriter.WriteStartElement("SD");
                ImportR7Common.ErrWriter.WriteAttributeString("znacka", stavDilFxp["cis_sd"].ToString().TrimEnd(new char[0]));
                ImportR7Common.ErrWriter.WriteAttributeString("nazev", stavDilFxp["popis_sd"].ToString().TrimEnd(new char[0]));
                radekStavDilu = ds.Tables[0].Rows[0];
                radekStavDilu["znacka"] = stavDilFxp["cis_sd"].ToString().Trim();
                radekStavDilu["nazev"] = stavDilFxp["popis_sd"].ToString().Trim();
                // The building-part catalogue entry is found or created by typ_sd, and k_typ_sr is
                // derived from the same typ_sd through KTypSR.
                radekStavDilu["k_stav_dil"] = this._impR7Common.VytvorNeboVratNavazujici("c_stav_dily", "znacka", stavDilFxp["typ_sd"].ToString(), true);
                radekStavDilu["k_typ_sr"] = this._impR7Common.KTypSR(stavDilFxp["typ_sd"]);
                // A new building part is saved at once to obtain its record code. Its tree row is
                // queued and written after the loop, while the items that name sZal as parent are
                // written earlier, inside StartImportPR.
                if (zalozit)
                {
                    sZal = this._impR7Common.NovyKodRS(1);
                    kodStavDilu = this._impR7Common.impHelper.ZalozNovouVetu(ds, true)[0][0];
                    dsStrom.Tables[0].Rows.Add(new object[] { sZal, k_predch, typUzlu, kodStavDilu, DBNull.Value });
                }
                else
                {
                    DataRow existujiciStavDil = existujici.Rows.Find(stavDilFxp["cis_sd"].ToString().Trim());
                    kodStavDilu = (int) existujiciStavDil["k_vety"];
                    sZal = (int) existujiciStavDil["kod"];
                }
                // sZal, the building part's tree code, becomes the parent of its items.
                this.impPR.StartImportPR(string.Format("{0} AND cis_sd = '{1}'", filterExpression, stavDilFxp["cis_sd"]), sZal);
                ImportR7Common.ErrWriter.WriteEndElement();
            }
            // All building-part tree rows of the budget are written in one call.
            this._impR7Common.impHelper.ZalozNovouVetu(dsStrom, true);
        }

        /// <summary>
        /// Creates a partner from the p.dbf row matching the trimmed code and name, and returns its
        /// new code, or null when no row matches. The bank and the bank account are created or
        /// found first. Because the account needs the partner's code, LateUpdate writes k_partner
        /// into the account after the partner has been saved.
        /// </summary>
        private object ImportPartnera(string znacka, string nazev)
        {
            object vysledek = null;
            string commandText = string.Format("SELECT  * FROM '{0}p.dbf' where RTRIM(LTRIM(cislo)) = '{1}' AND RTRIM(LTRIM(nazev)) = '{2}'", this._impR7Common.KonfigIv7.prefixFXPfiles, znacka, nazev);
            DataTable table = this._impR7Common.SelectTemplOdbcSrvRows(commandText, "partneri", "p");
            if ((table != null) && (table.Rows.Count > 0))
            {
                LateUpdate update;
                DataRow partnerFxp = table.Rows[0];
                DataSet dsPartner = this._impR7Common.impHelper.VytvorDefaultniVetu("c_partneri");
                DataRow novyPartner = dsPartner.Tables[0].Rows[0];
                novyPartner["znacka"] = partnerFxp["cislo"].ToString().Trim();
                novyPartner["ico"] = partnerFxp["ico"].ToString().Trim();
                novyPartner["dic"] = partnerFxp["dic1"].ToString().Trim();
                novyPartner["nazev"] = partnerFxp["nazev"].ToString().Trim();
                novyPartner["nazev_jazyk"] = partnerFxp["anglnazev"].ToString().Trim();
                this._impR7Common.TraceOutMain(StringResource.GetString("strImporting") + novyPartner["znacka"] + " - " + novyPartner["nazev"]);
                string zastupce = partnerFxp["zastupce"].ToString();
                // The representative's text is cut to 30 characters before it is matched or
                // created by surname in c_pracovnici. For example, a 35-character value keeps its
                // first 30 characters.
                if (zastupce.Length > 30)
                {
                    zastupce = zastupce.Substring(0, 30);
                }
                novyPartner["k_zastupce"] = this._impR7Common.VytvorNeboVratNavazujici("c_pracovnici", "prijmeni", zastupce, true);
                novyPartner["ulice"] = partnerFxp["ulice"].ToString().Trim();
                novyPartner["mesto"] = partnerFxp["mesto"].ToString().Trim();
                novyPartner["psc"] = partnerFxp["psc"].ToString().Trim();
                novyPartner["pobox"] = partnerFxp["pobox"].ToString().Trim();
                novyPartner["telefon"] = partnerFxp["telefon"].ToString().Trim();
                novyPartner["telefon_1"] = partnerFxp["telefon_1"].ToString().Trim();
                novyPartner["telefon_2"] = partnerFxp["telefon_2"].ToString().Trim();
                novyPartner["telefon_3"] = partnerFxp["telefon_3"].ToString().Trim();
                novyPartner["fax"] = partnerFxp["fax"].ToString().Trim();
                novyPartner["fax_1"] = partnerFxp["fax_1"].ToString().Trim();
                // The bank is resolved by kod_banky and passed as an extra k_banka value when the
                // account is created or found by account number.
                object kodBanky = this._impR7Common.VytvorNeboVratNavazujici("c_banky", "znacka", partnerFxp["kod_banky"].ToString(), true);
                ArrayList datachList = new ArrayList();
                datachList.Add(new AL_Member("k_banka", kodBanky));
                novyPartner["def_k_bank_ucet"] = this._impR7Common.VytvorNeboVratNavazujici("c_partneri_bu", "znacka", partnerFxp["c_uctu"].ToString(), datachList);
                // Remembers the account row to update later. UpdateWith does nothing when the
                // account code is DBNull.
                update = new LateUpdate(this._impR7Common.impHelper, "c_partneri_bu", novyPartner["def_k_bank_ucet"], "k_partner");
                novyPartner["typ_fyz_pravn"] = partnerFxp["fyz_pravn"];
                novyPartner["pl_dph"] = partnerFxp["pl_dph"];
                int kodPartnera = this._impR7Common.impHelper.ZalozNovouVetu(dsPartner, true)[0][0];
                if (update != null)
                {
                    update.UpdateWith(kodPartnera);
                    update = null;
                }
                vysledek = kodPartnera;
            }
            return vysledek;
        }

        /// <summary>
        /// Builds the unit hierarchy described in the utvary text and returns the code of the
        /// deepest unit. The text is split at carriage returns and the first two lines are skipped.
        /// Each further line 'znacka~nazev' is created or found in c_utvary under the unit of the
        /// previous line, starting from the unit with no parent; the line index is the unit's
        /// level. Example: 'L0\rL1\rA~Alfa\rB~Beta' creates A at level 2 under the root and B at
        /// level 3 under A, and returns B's code. With two lines or fewer the result is DBNull.
        /// </summary>
        private object VytvorStrFirem(string utvary)
        {
            int uroven = -1;
            object vysledek = DBNull.Value;
            object kodPredch = this._impR7Common.impHelper.VratHodnotu("kod", "c_utvary", "k_predch is null");
            string[] radky = utvary.Split(new char[] { '\r' });
            foreach (string radek in radky)
            {
                uroven++;
                if ((uroven != 0) && (uroven != 1))
                {
                    string[] casti = radek.Split(new char[] { '~' });
                    // Trim also removes a line feed left at the start of a piece when the lines
                    // end with CR LF.
                    string znacka = casti[0].Trim();
                    string nazev = casti[1].Trim();
                    ArrayList datachList = new ArrayList();
                    datachList.Add(new AL_Member("k_predch", kodPredch));
                    datachList.Add(new AL_Member("nazev", nazev));
                    // Looks up the level type for this depth. When it is missing,
                    // DoplnZaznamSUrovni creates it and its new code is used.
                    object kodUrovne = this._impR7Common.impHelper.VratHodnotu("kod", "c_typy_utvaru", "uroven = " + uroven.ToString());
                    if ((kodUrovne != null) && (kodUrovne != DBNull.Value))
                    {
                        datachList.Add(new AL_Member("k_uroven", (int) kodUrovne));
                    }
                    else
                    {
                        this._impR7Common.TraceOut(string.Format(StringResource.GetString("strChybiKodSUrovniUtv") + " ", uroven));
                        datachList.Add(new AL_Member("k_uroven", this.DoplnZaznamSUrovni((byte) uroven)));
                        this._impR7Common.TraceOut(string.Format(StringResource.GetString("strChybejiciKodUrovneDoplnen"), uroven));
                    }
                    // Each created or found unit becomes the parent for the next line.
                    kodPredch = this._impR7Common.VytvorNeboVratNavazujici("c_utvary", "znacka", znacka, datachList);
                }
            }
            if (radky.Length > 2)
            {
                vysledek = kodPredch;
            }
            return vysledek;
        }

        /// <summary>
        /// Creates a unit-level type with the given level, the placeholder name '{nezn.}' and icon
        /// 1, and returns its code. When the insert throws an AspeException, the failure is logged
        /// and 1 is returned as the code.
        /// </summary>
        private int DoplnZaznamSUrovni(byte uroven)
        {
            DataSet set = this._impR7Common.impHelper.VytvorDefaultniVetu("c_typy_utvaru");
            set.Tables[0].Rows[0]["uroven"] = uroven;
            set.Tables[0].Rows[0]["nazev"] = "{nezn.}";
            set.Tables[0].Rows[0]["k_ikona"] = 1;
            int kod = 1;
            try
            {
                kod = this._impR7Common.impHelper.ZalozNovouVetu(set, true)[0][0];
                this._impR7Common.TraceOut(string.Format(StringResource.GetString("strImport7TypUtvaruZalozen"), uroven));
            }
            catch (AspeException)
            {
                this._impR7Common.TraceOut(string.Format(StringResource.GetString("strImport7TypUtvaruSeNepodariloZalozit"), uroven));
            }
            return kod;
        }

        /// <summary>
        /// Reads the contract row of z.dbf and prepares unsaved datasets for the new contract
        /// (ds_sql, r_zakazky) and its first variant (ds_sql2, r_zakazky_var). Missing rates, the
        /// currency and other variant defaults come from g_param. It also writes the contract's
        /// znacka and nazev as attributes of the Zakazka element, so it must run right after Start
        /// opens that element and before any child element is written. It returns the contract's
        /// k_provadi value, which Start uses to open the unit the contract is created under.
        /// </summary>
        private object PripravDataZakazkyAVar(int k_kv, int k_sr, out DataSet ds_sql, out DataSet ds_sql2, object KodUtvaru, out object defaultMon)
        {
            object kodPartnera;
            object sazba;
            DataRow radekVarianty;
            string[] poleZakazky = new string[] { "zakazka", "nazev", "angl_nazev", "stav", "investor", "zast_inv", "dodavatel", "dph", "poznamka", "akt_var", "predani", "dobazaruky", "dat_zaruky", "konec_zaruky", "za_zhotov", "za_objedn", "za_zhot_f", "za_obje_f", "za_zhotov2", "za_objedn2", "za_zhot_f2", "za_obje_f2", "koef_uspec", "zaokrou_mn", "utvary", "zahajeni", "dokonceni", "odberatel", "monitoring", "sazba1", "sazba2", "sazba3", "kurz", "mena" };
            // The doubled braces leave a literal {0} placeholder in the command text, where the
            // SELECT list goes.
            string filterExpression = string.Format("SELECT {{0}} from '{0}z.dbf' T1", this._impR7Common.KonfigIv7.prefixFXPfiles);
            DataTable table = this._impR7Common.SelectValidatedOdbcSrvRows(poleZakazky, filterExpression, "zakazky", "z");
            // Only the first row is read.
            DataRow zakazkaFxp = table.Rows[0];
            // A non-empty monitoring value names the monitoring branch to import. defaultMon
            // carries it back to Start, with null meaning no monitoring.
            if (table.Rows[0]["monitoring"].ToString().Length > 0)
            {
                defaultMon = table.Rows[0]["monitoring"].ToString().Trim();
            }
            else
            {
                defaultMon = null;
            }
            ds_sql = this._impR7Common.impHelper.VytvorDefaultniVetu("r_zakazky");
            DataRow radekZakazky = ds_sql.Tables[0].Rows[0];
            // Marker and name come from the import settings, not from the dbf row; the dbf name is
            // only traced.
            radekZakazky["znacka"] = this._impR7Common.KonfigIv7.znacka;
            radekZakazky["nazev"] = this._impR7Common.KonfigIv7.nazev;
            this._impR7Common.TraceOutMain("Stavba: " + radekZakazky["znacka"] + " - " + zakazkaFxp["nazev"]);
            ImportR7Common.ErrWriter.WriteAttributeString("znacka", radekZakazky["znacka"].ToString().TrimEnd(new char[0]));
            ImportR7Common.ErrWriter.WriteAttributeString("nazev", radekZakazky["nazev"].ToString().TrimEnd(new char[0]));
            radekZakazky["nazev_jazyk"] = zakazkaFxp["angl_nazev"];
            // utvary is selected again on its own. If that query throws, k_provadi keeps the
            // default of the r_zakazky row.
            string commandText = string.Format("SELECT utvary FROM '{0}z.dbf' ", this._impR7Common.KonfigIv7.prefixFXPfiles);
            DataTable utvaryZakazky = null;
            try
            {
                utvaryZakazky = this._impR7Common.SelectOdbcSrvRows(commandText, "ZU");
            }
            catch
            {
            }
            if (utvaryZakazky != null)
            {
                // For rbUtvarPridatPodleImportu and rbUtvarNeimportovat the unit chain is built
                // from utvary; any other setting takes KodUtvaru from the settings.
                if ((this._impR7Common.KonfigIv7.opt1 == VolbyUtvary.rbUtvarPridatPodleImportu) || (this._impR7Common.KonfigIv7.opt1 == VolbyUtvary.rbUtvarNeimportovat))
                {
                    radekZakazky["k_provadi"] = this.VytvorStrFirem((string) utvaryZakazky.Rows[0]["utvary"]);
                }
                else
                {
                    radekZakazky["k_provadi"] = KodUtvaru;
                }
            }
            // The contract's investor comes from the odberatel column, not from investor.
            kodPartnera = this._impR7Common.PreCachedSLists.sl_partneri[zakazkaFxp["odberatel"].ToString().Trim()];
            radekZakazky["k_investor"] = (kodPartnera == null) ? DBNull.Value : kodPartnera;
            // The investor's representative is found or created in c_pracovnici by znacka.
            radekZakazky["k_zast_inv"] = this._impR7Common.VytvorNeboVratNavazujici("c_pracovnici", "znacka", zakazkaFxp["zast_inv"].ToString(), true);
            kodPartnera = this._impR7Common.PreCachedSLists.sl_partneri[zakazkaFxp["dodavatel"].ToString().Trim()];
            radekZakazky["k_dodavatel"] = (kodPartnera == null) ? DBNull.Value : kodPartnera;
            radekZakazky["predani"] = this._kontrolaData(zakazkaFxp["predani"]);
            radekZakazky["doba_zaruky"] = zakazkaFxp["dobazaruky"];
            radekZakazky["konec_zaruky"] = this._kontrolaData(zakazkaFxp["dat_zaruky"]);
            radekZakazky["za_zhotov"] = zakazkaFxp["za_zhotov"];
            radekZakazky["za_objedn"] = zakazkaFxp["za_objedn"];
            radekZakazky["za_zhot_f"] = zakazkaFxp["za_zhot_f"];
            radekZakazky["za_obje_f"] = zakazkaFxp["za_obje_f"];
            radekZakazky["za_zhotov2"] = zakazkaFxp["za_zhotov2"];
            radekZakazky["za_objedn2"] = zakazkaFxp["za_objedn2"];
            radekZakazky["za_zhot_f2"] = zakazkaFxp["za_zhot_f2"];
            radekZakazky["za_obje_f2"] = zakazkaFxp["za_obje_f2"];
            // Decimal places for item quantities default to 6 when zaokrou_mn is empty.
            if (zakazkaFxp["zaokrou_mn"] == DBNull.Value)
            {
                radekZakazky["pocet_des_mnoz_pr"] = 6;
            }
            else
            {
                radekZakazky["pocet_des_mnoz_pr"] = zakazkaFxp["zaokrou_mn"];
            }
            radekZakazky["sazba1"] = zakazkaFxp["sazba1"];
            radekZakazky["sazba2"] = zakazkaFxp["sazba2"];
            radekZakazky["sazba3"] = zakazkaFxp["sazba3"];
            // A rate that is not a decimal falls back first to g_param and then to a constant:
            // sazba1 to 0, sazba2 to 5, sazba3 to 19.
            if (!(radekZakazky["sazba1"] is decimal))
            {
                sazba = this._impR7Common.impHelper.VratHodnotu("sazba1", "g_param", "kod>0");
                if (sazba != DBNull.Value)
                {
                    radekZakazky["sazba1"] = (decimal) sazba;
                }
                else
                {
                    radekZakazky["sazba1"] = 0M;
                }
            }
            if (!(radekZakazky["sazba2"] is decimal))
            {
                sazba = this._impR7Common.impHelper.VratHodnotu("sazba2", "g_param", "kod>0");
                if (sazba != DBNull.Value)
                {
                    radekZakazky["sazba2"] = (decimal) sazba;
                }
                else
                {
                    radekZakazky["sazba2"] = 5M;
                }
            }
            if (!(radekZakazky["sazba3"] is decimal))
            {
                sazba = this._impR7Common.impHelper.VratHodnotu("sazba3", "g_param", "kod>0");
                if (sazba != DBNull.Value)
                {
                    radekZakazky["sazba3"] = (decimal) sazba;
                }
                else
                {
                    radekZakazky["sazba3"] = 19M;
                }
            }
            radekZakazky["alt_jazyk"] = 0;
            radekZakazky["k_jazyk"] = 1;
            radekZakazky["zaokrou_jc"] = 2;
            radekZakazky["pocet_des_celk_oc_pr"] = 2;
            radekZakazky["pocet_des_celk_oc_pr_cerp"] = 2;
            radekZakazky["pocet_des_jedn_oc_pr"] = 2;
            radekZakazky["typ_valorizace"] = 0;
            // The first variant is always created as 'V1', 'varianta 1', with an empty English
            // name.
            ds_sql2 = this._impR7Common.impHelper.VytvorDefaultniVetu("r_zakazky_var");
            radekVarianty = ds_sql2.Tables[0].Rows[0];
            radekVarianty["znacka"] = "V1";
            radekVarianty["nazev"] = "varianta 1";
            radekVarianty["nazev_jazyk"] = "";
            // Start and end dates are copied only when the select returned the zahajeni column.
            if (table.Rows[0].Table.Columns.Contains("zahajeni"))
            {
                radekVarianty["zahajeni"] = this._kontrolaData(zakazkaFxp["zahajeni"]);
                radekVarianty["dokonceni"] = this._kontrolaData(zakazkaFxp["dokonceni"]);
            }
            radekVarianty["k_kv"] = k_kv;
            radekVarianty["k_sr"] = k_sr;
            radekVarianty["k_sr_inv"] = this._impR7Common.impHelper.VratHodnotu("k_sr_inv", "g_param", "kod>0");
            radekVarianty["kop_vv_dod"] = this._impR7Common.impHelper.VratHodnotu("kop_vv_dod", "g_param", "kod>0");
            radekVarianty["VKLAD_PR_DZ"] = this._impR7Common.impHelper.VratHodnotu("VKLAD_PR_DZ", "g_param", "kod>0");
            radekVarianty["PRIRAZ_PR_SD"] = this._impR7Common.impHelper.VratHodnotu("PRIRAZ_PR_SD", "g_param", "kod>0");
            radekVarianty["k_dz_def"] = this._impR7Common.impHelper.VratHodnotu("k_dz_def", "g_param", "kod>0");
            radekVarianty["typ_ceny_pr_def"] = this._impR7Common.impHelper.VratHodnotu("typ_ceny_pr_def", "g_param", "kod>0");
            radekVarianty["typ_sazby_def"] = this._impR7Common.impHelper.VratHodnotu("typ_sazby", "g_param", "kod>0");
            radekVarianty["cerp_zapocitatelne"] = this._impR7Common.impHelper.VratHodnotu("cerp_zapocitatelne", "g_param", "kod>0");
            radekVarianty["k_mena"] = this._impR7Common.impHelper.VratHodnotu("k_mena", "g_param", "kod>0");
            // k_mena from g_param is kept only when a c_meny row with that code has a text znacka.
            // Otherwise, or when g_param has no value, the currency 'Kč' is found or created.
            if (radekVarianty["k_mena"] is int)
            {
                if (!(this._impR7Common.impHelper.VratHodnotu("znacka", "c_meny", "kod=" + (int) radekVarianty["k_mena"]) is string))
                {
                    radekVarianty["k_mena"] = this._impR7Common.VytvorNeboVratNavazujici("c_meny", "znacka", "Kč", true);
                }
            }
            else if (radekVarianty["k_mena"] == DBNull.Value)
            {
                radekVarianty["k_mena"] = this._impR7Common.VytvorNeboVratNavazujici("c_meny", "znacka", "Kč", true);
            }
            // Exchange rate and success coefficient start at 1, and the price type comes from the
            // import settings.
            radekVarianty["kurz"] = 1;
            radekVarianty["koef_uspechu"] = 1;
            radekVarianty["typ_ceny"] = this._impR7Common.KonfigIv7.typ_var;
            // k_provadi may be DBNull, for instance when the unit chain had two lines or fewer;
            // Start handles that case.
            return radekZakazky["k_provadi"];
        }

        /// <summary>
        /// Progress in percent, stored on the common object. StartImportPR sets it and caps it at
        /// 99.
        /// </summary>
        public byte Percent
        {
            get
            {
                return this._impR7Common.Percent;
            }
            set
            {
                this._impR7Common.Percent = value;
            }
        }

        /// <summary>
        /// False while Start runs; set to true in Start's finally block whatever the outcome.
        /// </summary>
        public bool Done
        {
            get
            {
                return this._impR7Common.Done;
            }
            set
            {
                this._impR7Common.Done = value;
            }
        }

        /// <summary>
        /// Write-only. The object and budget loops check the common flag and stop.
        /// </summary>
        public bool Interupt
        {
            set
            {
                this._impR7Common.Interupt = value;
            }
        }

        public ImportR7Common impR7Common
        {
            get
            {
                return this._impR7Common;
            }
        }

        /// <summary>
        /// Setting the property also points the common object's K_varianta at the variant, which
        /// new item rows take as k_varianta. Start's last line writes the field directly, without
        /// this setter.
        /// </summary>
        public int kod__zak
        {
            get
            {
                return this._kod__zak;
            }
            set
            {
                this._kod__zak = value;
                this.impR7Common.K_varianta = this._kod__zak;
            }
        }

        public string State
        {
            get
            {
                return this._impR7Common.State;
            }
            set
            {
                this._impR7Common.State = value;
            }
        }

        public string DetailedState
        {
            get
            {
                return this._impR7Common.DetailedState;
            }
            set
            {
                this._impR7Common.DetailedState = value;
            }
        }

        /// <summary>
        /// Fills the shared lookup lists from the four replacement tables in the import settings,
        /// before anything else is imported. KVTypy and Utvary entries map a source key to the
        /// chosen code. For MJ and Partneri a kod_nova of -1 means create: units are found or
        /// created by znacka, and partners are imported from p.dbf through ImportPartnera. A
        /// partner missing there stays unmapped.
        /// </summary>
        private void SLPodleZamen()
        {
            // Cost-type markers map straight to the chosen code; objects and items look them up by
            // marker.
            foreach (DataRow zamenaKvTypu in this._impR7Common.KonfigIv7.DataZamen.Tables["KVTypy"].Rows)
            {
                this._impR7Common.PreCachedSLists.sl_kv_typy[zamenaKvTypu["znacka"].ToString().Trim()] = zamenaKvTypu["kod_nova"];
            }
            foreach (DataRow zamenaMj in this._impR7Common.KonfigIv7.DataZamen.Tables["MJ"].Rows)
            {
                object kodMj;
                if (object.Equals(zamenaMj["kod_nova"], -1))
                {
                    if (zamenaMj["znacka"] != DBNull.Value)
                    {
                        kodMj = this._impR7Common.VytvorNeboVratNavazujici("c_mj", "znacka", (string) zamenaMj["znacka"], true);
                        this._impR7Common.PreCachedSLists.sl_mj.Add(zamenaMj["znacka"].ToString().Trim().ToUpper(), kodMj);
                    }
                    continue;
                }
                this._impR7Common.PreCachedSLists.sl_mj[zamenaMj["znacka"].ToString().Trim().ToUpper()] = zamenaMj["kod_nova"];
            }
            foreach (DataRow zamenaPartnera in this._impR7Common.KonfigIv7.DataZamen.Tables["Partneri"].Rows)
            {
                string znacka = zamenaPartnera["znacka"].ToString().Trim();
                string nazev = zamenaPartnera["nazev"].ToString().Trim();
                if (object.Equals(zamenaPartnera["kod_nova"], -1))
                {
                    if (zamenaPartnera["znacka"] != DBNull.Value)
                    {
                        object kodPartnera = this.ImportPartnera(znacka, nazev);
                        if (kodPartnera != null)
                        {
                            // Both maps receive the new code, because objects look partners up by
                            // code and budgets look them up by name.
                            this._impR7Common.PreCachedSLists.sl_partneri[znacka] = (int) kodPartnera;
                            this._impR7Common.PreCachedSLists.sl_partneri_nazvy[nazev] = (int) kodPartnera;
                        }
                    }
                    continue;
                }
                this._impR7Common.PreCachedSLists.sl_partneri[znacka] = zamenaPartnera["kod_nova"];
                this._impR7Common.PreCachedSLists.sl_partneri_nazvy[nazev] = zamenaPartnera["kod_nova"];
            }
            foreach (DataRow zamenaUtvaru in this._impR7Common.KonfigIv7.DataZamen.Tables["Utvary"].Rows)
            {
                // Unit rows without a checksum are not mapped. The key is the trimmed checksum
                // text, compared with the CRC32 column of the dbf queries.
                if (zamenaUtvaru["crc32"] != DBNull.Value)
                {
                    this._impR7Common.PreCachedSLists.sl_utvaryCRC32[zamenaUtvaru["crc32"].ToString().Trim()] = zamenaUtvaru["kod_nova"];
                }
            }
        }

        /// <summary>
        /// Runs the whole import in a fixed order. Logs are opened and lookup lists filled first.
        /// Then the contract and variant are created, or an existing variant is targeted, and the
        /// classification and monitoring data are loaded. The common object then gets the variant,
        /// ImportPR is built from it, and only after that are objects imported. The finally block
        /// closes the XML error log and the trace log and sets Done even when the import throws.
        /// </summary>
        public void Start(string fltZakazka, bool NejenTyVybrane)
        {
            // Each run writes a new log file, overwriting one that exists at the path, and every
            // Trace write goes into it through the listener.
            logCesta = AspeSdilene.Tools.VratCestuProUkladaniLogu("importAspe7");
            this.impv7LogFile = new StreamWriter(logCesta, false, Encoding.UTF8);
            this._impR7Common.Done = false;
            this._impR7Common.Interupt = false;
            TextWriterTraceListener listener = new TextWriterTraceListener(this.impv7LogFile);
            Trace.Listeners.Add(listener);
            Trace.AutoFlush = true;
            // The XML error log gets a timestamped name in the log folder. It is static on
            // ImportR7Common, so every nested import class writes to the same document.
            ImportR7Common.ErrWriterFilename = AspeSdilene.Tools.CestaProUkladaniLogu + @"\import" + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + "_log.xml";
            ImportR7Common.ErrWriter = new XmlTextWriter(ImportR7Common.ErrWriterFilename, null);
            ImportR7Common.ErrWriter.Formatting = System.Xml.Formatting.Indented;
            AspeServer.Interface.IVarianta var = this._impR7Common.KonfigIv7.varianta;
            // The lookup lists must be complete before PripravDataZakazkyAVar, which reads
            // sl_partneri.
            this.SLPodleZamen();
            // Root element of the XML error log. PripravDataZakazkyAVar adds its attributes and
            // the finally block closes it.
            ImportR7Common.ErrWriter.WriteStartElement("Zakazka");
            object defaultMon = null;
            // rbZakZalozit creates a new contract with one variant. The other mode only points
            // K_varianta at the existing variant from the settings.
            if (this._impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
            {
                DataSet dsZakazka;
                DataSet dsVarianta;
                object kodUtvaru = this.PripravDataZakazkyAVar(this._impR7Common.KonfigIv7.k_kv, this._impR7Common.KonfigIv7.k_sr, out dsZakazka, out dsVarianta, this._impR7Common.KonfigIv7.KodUtvaruNejnizsiUrovne, out defaultMon);
                // When the dbf data gave no unit, the contract goes under the lowest-level unit
                // from the settings if no variant is configured. Otherwise it goes under the unit
                // that owns the configured variant's contract. With neither available, an
                // AspeException is thrown.
                if (kodUtvaru == DBNull.Value)
                {
                    if (this._impR7Common.KonfigIv7.varianta == null)
                    {
                        if (this._impR7Common.KonfigIv7.KodUtvaruNejnizsiUrovne == null)
                        {
                            throw new AspeException(ErrorID.INTERNAL_ERROR, "Mogulo i'ste kumula");
                        }
                        // Writes the unit from the settings into the contract row and keeps it as
                        // kodUtvaru.
                        kodUtvaru = dsZakazka.Tables["r_zakazky"].Rows[0]["k_provadi"] = this._impR7Common.KonfigIv7.KodUtvaruNejnizsiUrovne;
                    }
                    else
                    {
                        // The variant's parent is its contract and the contract's parent is its
                        // unit; that unit's record code is used.
                        kodUtvaru = (((IPrvek) (((IPrvek) var).Parent as IZakazka)).Parent as IUtvar).KodVety;
                        dsZakazka.Tables["r_zakazky"].Rows[0]["k_provadi"] = kodUtvaru;
                    }
                }
                int kod = (int) kodUtvaru;
                IUtvar utvar = GlobalObj.modulAspeI.OtevriUtvar(kod);
                this._impR7Common.TraceOut(StringResource.GetString("STR_Vytvarimnovouzakazkuvcetnevarianty"));
                this._impR7Common.NovyKodRS(1);
                // The unit creates the contract and its variant from the two prepared datasets.
                // The contract's current variant then replaces var for the rest of the run.
                IZakazka zakazka = utvar.NovaZakazka(dsZakazka, dsVarianta);
                var = zakazka.VratAktualniVariantu();
                this._impR7Common.TraceOut(StringResource.GetString("strImpDataMonitoring"));
                // Monitoring data are read from the _kategorie.xml side file, restricted to the
                // branch named by defaultMon, and saved before any item is built so StartImportPR
                // can link items to them. _je__monitoring tells StartImportPR whether to do so.
                if (defaultMon != null)
                {
                    UdajeMonitoringu monitoring = new UdajeMonitoringu(this._impR7Common);
                    monitoring.PripravUdajeMonitoringu(this._impR7Common.KonfigIv7.DataSourceDirectory + this._impR7Common.KonfigIv7.prefixFXPfiles + "_kategorie.xml", defaultMon.ToString(), zakazka.KodVety);
                    monitoring.UlozUdajeMonitoringu();
                    this._impR7Common._je__monitoring = true;
                }
                else
                {
                    this._impR7Common._je__monitoring = false;
                }
                // Goes through the property so that K_varianta follows the new variant.
                this.kod__zak = ((IRstrom) var).KodVety;
                this._impR7Common.TraceOut(StringResource.GetString("STR_Vytvarimnovouzakazkuvcetnevarianty"));
            }
            else
            {
                // Existing variant: items attach to KodExVarianty.
                this._impR7Common.K_varianta = (int) this._impR7Common.KonfigIv7.KodExVarianty;
            }
            this._impR7Common.TraceOut(StringResource.GetString("strImpCategory"));
            // The monitoring branch is passed along so that categories of that branch are not
            // imported as classifications.
            if (!this._impR7Common.KonfigIv7.bezZatrideni)
            {
                UdajeZatrideni zatrideni = new UdajeZatrideni(this._impR7Common);
                string vyjmutaZnackaMonitoringu = defaultMon == null ? string.Empty : defaultMon.ToString();
                this._impR7Common.zatrid_xml_ds = zatrideni.PripravUdaje(this._impR7Common.KonfigIv7.DataSourceDirectory + this._impR7Common.KonfigIv7.prefixFXPfiles, vyjmutaZnackaMonitoringu);
            }
            this._impR7Common.var = var;
            // The flag is set while the classification XML is read, when a 'TYP OBJEKTU'
            // classification occurs. The variant then gets rozdelit_aut_PS_SO = 1.
            if (this._impR7Common._bool_zatrideni_typ_objektu)
            {
                var.ZmenVlastnost("rozdelit_aut_PS_SO", 1);
            }
            // Replacement codes for the variant's k_sr. Without any, the import stops here. This
            // happens before the try block, so the finally block does not run and the writers stay
            // open until End and CloseLogFile are called.
            this._impR7Common.SR7Zameny = var.VratKodyZamenSRTypuImpv7((int) ((IRstrom) var).VratVlastnost("k_sr"));
            if ((this._impR7Common.SR7Zameny == null) || (this._impR7Common.SR7Zameny.Rows.Count == 0))
            {
                this._impR7Common.TraceOut(StringResource.GetString("STR_ChybaChybnamatriceSouhrnnehorozpoctuimportjeprerusen"));
                return;
            }
            // ImportPR reads the variant's calculation formula and price estimator in its
            // constructor, so it can be created only after _impR7Common.var is set.
            this._impR7Common.RezervujFakeUzle();
            this.impPR = new ImportPR(this._impR7Common);
            this._impR7Common.TraceOut(StringResource.GetString("STR_Importujistruktururozpoctu"));
            try
            {
                this.ImportObjektuu(fltZakazka, NejenTyVybrane, ((IRstrom) var).KodRStrom);
                // After an rbIRJenDodatky import, the variant's item quantities are corrected
                // through OpravaMnozstviPR.
                if (this._impR7Common.KonfigIv7.volbyIRozpoctu == VolbyIRozpoctu.rbIRJenDodatky)
                {
                    var.OpravaMnozstviPR();
                }
                // KRSV variants are recalculated and saved through the calculation formula, except
                // when the computer name equals a fixed value.
                if (var.TypCeny == TypCeny_Varianta.KRSV)
                {
                    this._impR7Common.TraceOutMain(StringResource.GetString("STR_ProbihaprepocetpodleKalkulacnhovzorce"));
                    if (SystemInformation.ComputerName.ToLower() != "buildhost3.example")
                    {
                        GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((IPrvek) var);
                    }
                }
            }
            catch (AspeException exception)
            {
                // Errors are logged with their message. User errors are also traced with message
                // and stack, other AspeExceptions with the stack only. Both handlers rethrow, so
                // the caller sees the failure.
                this._impR7Common.TraceOut(string.Format(StringResource.GetString("strError") + ": {0}", exception.Message));
                if (exception.ID == ErrorID.USER_ERROR)
                {
                    Trace.WriteLine(exception.Message);
                    Trace.WriteLine(exception.StackTrace);
                }
                else
                {
                    Trace.WriteLine(exception.StackTrace);
                }
                Trace.Flush();
                throw;
            }
            catch (Exception exception)
            {
                this._impR7Common.TraceOut(string.Format(StringResource.GetString("strError") + ": {0}", exception.Message));
                Trace.WriteLine(exception.StackTrace);
                throw;
            }
            finally
            {
                this._impR7Common.NovyKodRS(1);
                this._impR7Common.Done = true;
                // Closes the Zakazka root element and the file. End checks WriteState, so it does
                // not close the writer a second time.
                ImportR7Common.ErrWriter.WriteEndElement();
                ImportR7Common.ErrWriter.Flush();
                ImportR7Common.ErrWriter.Close();
                this._impR7Common.TraceOut(StringResource.GetString("STR_Importdokoncen"));
                this._impR7Common.FlushEndOutToTraceOut();
                this.impv7LogFile.Close();
            }
            // The stored code is read back from the variant, bypassing the property setter.
            if (var != null)
            {
                this._kod__zak = ((IRstrom) var).KodVety;
            }
        }

        /// <summary>
        /// Deferred write of one field of one row. It is created with table, row code and field
        /// name before the value exists. UpdateWith then reads that row's kod, the field and
        /// razitko, sets the field and saves the row through AktualizujVety.
        /// </summary>
        private class LateUpdate
        {
            private string tabulka;
            private object kod_vety;
            private string pole;
            private IImportHelper impHelper;

            public LateUpdate(IImportHelper impHelper, string tabulka, object kod_vety, string pole)
            {
                this.tabulka = tabulka;
                this.kod_vety = kod_vety;
                this.pole = pole;
                this.impHelper = impHelper;
            }

            public void UpdateWith(object nova_hodnota)
            {
                // With a DBNull row code there is no row to update.
                if (this.kod_vety != DBNull.Value)
                {
                    DataSet set = this.impHelper.VratDataTabulky(this.tabulka, new string[] { "kod", this.pole, "razitko" }, "kod = " + this.kod_vety.ToString());
                    set.Tables[0].Rows[0][this.pole] = nova_hodnota;
                    this.impHelper.AktualizujVety(set, true);
                }
            }
        }

        /// <summary>
        /// Imports budget items (v.dbf) with their subcontract rows, calculation rows (k.dbf) and
        /// cost values (4.dbf). SestaveniDocasnehoDatasetuSPolozkamiVObjektu loads one object's
        /// rows into all_fxp_ds. StartImportPR then builds one building part's items in ds_PR with
        /// temporary negative codes and writes them through ZapisDataPR. The constructor needs
        /// impR7Common.var to be set already.
        /// </summary>
        public class ImportPR
        {
            /// <summary>
            /// Temporary negative codes for calculation rows. They count down from 0 and are reset
            /// by every StartImportPR call.
            /// </summary>
            private int kod_kalk;
            /// <summary>
            /// Items created so far across all calls; together with max_counterPR it drives
            /// Percent.
            /// </summary>
            private int counterPR;
            private int max_counterPR;
            /// <summary>
            /// True when both the item table and the calculation table carry the productivity
            /// columns. It controls how productivity and calculation norms are imported.
            /// </summary>
            private bool KalkCV7;
            /// <summary>
            /// In-memory copy of the current object's source rows: polozky, then kalkulace at index
            /// 1, kv_hodnoty at index 2, and optionally kv_hodnoty_helper. _PridejKalkulace and
            /// Priprav_KV_hodnoty address tables by index, so the load order has to stay as it is.
            /// </summary>
            private DataSet all_fxp_ds;
            /// <summary>
            /// Maps pkv to typ_pkv for cost types of kind 7 or 9 in 3.dbf.
            /// </summary>
            private Hashtable TabPKVTypu7a9;
            /// <summary>
            /// Cost types used by the variant's calculation formula. An item's type that is not
            /// among them is replaced by 'N'.
            /// </summary>
            private SortedList slPouziteTypy;
            private ImportR7Common impR7Common;
            private VVReplaceovac vv_repl;
            private RegexDodavatelSap regexDodavatelSap;
            private IPocitadloOdhadovadloCen odhadovadloCen;
            /// <summary>
            /// Batch of items for one building part, built by VytvorDSPR with relations from
            /// r_polozky.kod to the child tables.
            /// </summary>
            private DataSet ds_PR;
            /// <summary>
            /// Addendum quantities for items that already exist in the database. They are kept
            /// apart from ds_PR because those item codes are not rows of ds_PR and would violate
            /// its relation constraints.
            /// </summary>
            private DataSet ds_DodatkMnozstvi;
            /// <summary>
            /// The last item row built. Addendum rows that follow it in sort order attach to it.
            /// </summary>
            private DataRow dr_sql;

            public ImportPR(ImportR7Common impR7Common)
            {
                this.impR7Common = impR7Common;
                this.all_fxp_ds = new DataSet();
                // One column set is checked in v.dbf and another in k.dbf.
                this.KalkCV7 = this.FXDBObsahujePole(new string[] { "vykon", "prebirat_v" }, "v") && this.FXDBObsahujePole(new string[] { "faktor", "vykon", "pocitat_vy" }, "k");
                int pocet = this.ZjistiPocetImportovanychPR(false);
                // Progress denominator with slack: below 100 items it is twice the count,
                // otherwise 1.2 times the count. For example, 50 items give 100 and 500 give 600.
                // Percent is counterPR * 100 / max_counterPR.
                if (pocet < 100)
                {
                    this.max_counterPR = 2 * pocet;
                }
                else
                {
                    this.max_counterPR = (int) (1.2 * pocet);
                }
                this.impR7Common.TraceOut(string.Format(StringResource.GetString("STR_ImportujiNPolozekRozpoctu"), this.max_counterPR));
                this.ds_PR = this.VytvorDSPR();
                this.ds_DodatkMnozstvi = this.impR7Common.impHelper.VytvorDefaultniVetu("r_polozky_dod");
                this.vv_repl = new VVReplaceovac();
                this.regexDodavatelSap = new RegexDodavatelSap();
                // Reads the code of the variant's calculation formula, so var must be set.
                this.slPouziteTypy = this.impR7Common.impHelper.PouzitePKV((int) this.impR7Common.var.KalkVzorec.k_kv);
                this.TabPKVTypu7a9 = this.VytvorTabPKVTypu7a9();
                this.odhadovadloCen = this.impR7Common.var.VratPocitadloOdhadovadloCen;
            }

            /// <summary>
            /// Counts the loaded addendum rows (rozp_dod = 2) of one building part in the current
            /// object's data.
            /// </summary>
            public int PocetDodatkovanychVSD(string fltSD)
            {
                string filterExpression = string.Format("cis_sd='{0}' and rozp_dod=2", fltSD);
                return this.all_fxp_ds.Tables["polozky"].Select(filterExpression).Length;
            }

            /// <summary>
            /// Replaces all_fxp_ds with the rows of one object, restricted to the selected budgets
            /// through the _TEMP join, and returns the number of item rows loaded. Which item rows
            /// are loaded depends on the import mode, while calculations and cost values are loaded
            /// whole. If 3.dbf exists, the cost types that qualify for cost values go into
            /// kv_hodnoty_helper.
            /// </summary>
            public int SestaveniDocasnehoDatasetuSPolozkamiVObjektu(string filtrObjektRozpocet)
            {
                // Clearing the rows and then the tables drops the previous object's data and
                // schema.
                this.all_fxp_ds.Clear();
                this.all_fxp_ds.Tables.Clear();
                string[] polePolozek = new string[] { "kod", "zakazka", "etapa", "c_rozpoctu", "cis_sd", "typ_sd", "popis_sd", "popis_sd1", "provadi", "provadi2", "k_polozka", "polozka", "popis", "typ", "popis1", "text", "mj", "vyraz", "vyraz2", "typ_subd", "pc_pol", "typ", "typ_ceny", "fix_cena", "typ_sazby", "nakl_cena", "jedn_cena", "jedn_doba", "dat_zakl", "rozp_dod", "c_dodatku", "jedn_hmot", "mj", "mnozstvi", "pol_dod", "mnozstvi_p", "pkv", "utvary", "vykon", "prebirat_v", "specifikac", "ridici", "ridici_mn", "monitoring" };
                string prefix = this.impR7Common.KonfigIv7.prefixFXPfiles;
                switch (this.impR7Common.KonfigIv7.volbyIRozpoctu)
                {
                    case VolbyIRozpoctu.rbIRZakladniRozp:
                    {
                        // Base items only: rows not created by an addendum and not addendum rows
                        // themselves.
                        string filtrZakladni = "pol_dod = 0 and rozp_dod=1";
                        this.impR7Common.AddValidatedOdbcSrvRows(polePolozek, this.all_fxp_ds, string.Format("SELECT {{0}} from '{0}v.dbf' T1 inner join '{0}_TEMP.dbf' T2 on (T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp) where {1} and {2} order by polozka,typ", prefix, filtrObjektRozpocet, filtrZakladni), "polozky", "v");
                        break;
                    }
                    case VolbyIRozpoctu.rbIRVcetneDod:
                        this.impR7Common.AddValidatedOdbcSrvRows(polePolozek, this.all_fxp_ds, string.Format("SELECT {{0}} from '{0}v.dbf' T1 inner join '{0}_TEMP.dbf' T2 on (T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp) where {1} order by polozka,typ", prefix, filtrObjektRozpocet), "polozky", "v");
                        break;

                    case VolbyIRozpoctu.rbIRJenDodatky:
                    {
                        // Only addenda: every row, base or addendum, of an item that has at least
                        // one addendum row with the same polozka and typ.
                        string filtrDodatky = string.Format("(EXISTS  (SELECT   *   FROM     '{0}v.dbf' v1   WHERE      T1.polozka = v1.polozka AND T1.typ = v1.typ AND v1.rozp_dod = 2))", prefix);
                        this.impR7Common.AddValidatedOdbcSrvRows(polePolozek, this.all_fxp_ds, string.Format("SELECT {{0}} from '{0}v.dbf' T1 inner join '{0}_TEMP.dbf' T2 on (T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp) where {1} and {2} order by polozka,typ", prefix, filtrObjektRozpocet, filtrDodatky), "polozky", "v");
                        break;
                    }
                }
                string[] poleKalkulaci = new string[] { "k_a_pol", "k_r_pol", "zakazka", "etapa", "c_rozpoctu", "cis_sd", "pkv", "polozka", "dat_zakl", "popis", "mnozstvi", "mj", "jedn_cena", "jedn_hmot", "kalk_cena", "utvary", "faktor", "vykon", "vyraz", "vyraz2", "pocitat_vy", "provadi", "provadi1" };
                this.impR7Common.AddValidatedOdbcSrvRows(poleKalkulaci, this.all_fxp_ds, string.Format("SELECT {{0}} from '{0}k.dbf' T1 inner join '{0}_TEMP.dbf' T2 on (T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp) where {1}", prefix, filtrObjektRozpocet), "kalkulace", "k");
                string[] poleKvHodnot = new string[] { "k_polozka", "zakazka", "etapa", "c_rozpoctu", "cis_sd", "pkv", "cena", "mnozstvi", "nakl_cena" };
                this.impR7Common.AddValidatedOdbcSrvRows(poleKvHodnot, this.all_fxp_ds, string.Format("SELECT {{0}} from '{0}4.dbf' T1 inner join '{0}_TEMP.dbf' T2 on (T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp) where {1}", prefix, filtrObjektRozpocet), "kv_hodnoty", "4");
                // Qualifying cost types have typ_vypoct 1 and no child rows. When an 'MA' row
                // exists, only types ordered before it (setrid below MA's setrid) qualify. If
                // 3.dbf is missing, no helper table is loaded.
                if (this.impR7Common.KontrolaOdbcSrvTable(prefix + "3.dbf"))
                {
                    string commandText = string.Format("Select setrid from '{0}' where pkv='MA'", prefix + "3.dbf");
                    DataTable table = this.impR7Common.SelectOdbcSrvRows(commandText, "tmp");
                    if ((table != null) && (table.Rows.Count > 0))
                    {
                        object setrid = table.Rows[0][0];
                        commandText = string.Format("select pkv, RTRIM(pkv) from '{0}' T1 WHERE (setrid<{1}) AND (typ_vypoct = 1) AND NOT exist (SELECT kod  FROM '{0}' T2 WHERE T2.kod_PREDCH = T1.kod) ", prefix + "3.dbf", setrid.ToString());
                    }
                    else
                    {
                        commandText = string.Format("select pkv, RTRIM(pkv) from '{0}' T1 WHERE (typ_vypoct = 1) AND NOT exist (SELECT kod  FROM '{0}' T2 WHERE T2.kod_PREDCH = T1.kod) ", prefix + "3.dbf");
                    }
                    this.impR7Common.AddOdbcSrvRows(this.all_fxp_ds, commandText, "kv_hodnoty_helper");
                }
                return this.all_fxp_ds.Tables["polozky"].Rows.Count;
            }

            /// <summary>
            /// Reads the top 1 percent of rows of the table with the given suffix and checks that
            /// every listed column is present. An empty list gives false.
            /// </summary>
            private bool FXDBObsahujePole(string[] pola, string namePostFix)
            {
                bool obsahuje = pola.Length != 0;
                string commandText = string.Format("SELECT TOP 1 PERCENT * FROM '{0}{1}.dbf' order by 1", this.impR7Common.KonfigIv7.prefixFXPfiles, namePostFix);
                DataTable table = this.impR7Common.SelectOdbcSrvRows(commandText, "");
                foreach (string pole in pola)
                {
                    obsahuje = obsahuje && table.Columns.Contains(pole);
                }
                return obsahuje;
            }

            /// <summary>
            /// Trace text for an item: number, then a dot and the variant when typ is set, a tab,
            /// and the description. Example: polozka '123', typ 'A', popis 'Beton' gives '\t\tPR:
            /// 123.A\tBeton'; with an empty typ, '123' stands alone.
            /// </summary>
            private string PopisPolozky(DataRow row)
            {
                string typ = row["typ"].ToString().Trim();
                return string.Format("\t\tPR: {0}{1}\t{2}", row["polozka"], (typ.Length > 0) ? ("." + typ) : "", row["popis"]);
            }

            /// <summary>
            /// Builds and writes the items of one building part. Rows are sorted by polozka, typ
            /// and rozp_dod, so each base row (rozp_dod 1) comes before its addendum rows (rozp_dod
            /// 2). An addendum row is not an item of its own; it is a quantity attached to the last
            /// item through kodPosledni and dr_sql. Each created item gets its item row, a tree row
            /// under k_predch, subcontract rows and, for KRSV variants, cost values or calculation
            /// rows, all keyed by a temporary negative code. ZapisDataPR then writes ds_PR and
            /// ds_DodatkMnozstvi together.
            /// </summary>
            public void StartImportPR(string filter1, object k_predch)
            {
                // Node type for items.
                int typUzlu = 15;
                TypCeny_PR typCenyPR;
                TypCeny_Varianta typCenyVar;
                DataTable existujici = null;
                decimal hodnotaPKV = 0M;
                DataRow[] polozky = this.all_fxp_ds.Tables["polozky"].Select(filter1, "polozka, typ, rozp_dod");
                if (this.impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
                {
                    // Existing items are keyed by the pair (polozka, typ), matching klic below.
                    existujici = this.impR7Common.var.VratTabExistujicichPrvkuRozpoctu(TYP_UZLU.TYP_UZLU_POLOZKA, (int) k_predch);
                }
                // Temporary item codes count down from -1 within one call.
                int kodPolozky = 0;
                bool zalozit = true;
                this.kod_kalk = 0;
                int kodPosledni = 0;
                // True while the current target item already exists. Its addendum quantities then
                // go to ds_DodatkMnozstvi instead of ds_PR.
                bool samotneDodatky = false;
                // Both batches start empty for each building part.
                this.ds_PR.Clear();
                this.ds_DodatkMnozstvi.Clear();
                typCenyVar = this.impR7Common.var.TypCeny;
                for (int index = 0; index < polozky.Length; index++)
                {
                    DataRow row = polozky[index];
                    ImportR7Common.ErrWriter.WriteStartElement("PR");
                    ImportR7Common.ErrWriter.WriteAttributeString("znacka", row["polozka"].ToString());
                    ImportR7Common.ErrWriter.WriteAttributeString("popis", row["popis"].ToString());
                    // Lookup key for existing items, in the same order as the key of existujici.
                    object[] klic = new object[] { row["polozka"].ToString().Trim(), row["typ"].ToString().Trim() };
                    if (this.impR7Common.KonfigIv7.opt2 == VolbyZakazka.rbZakZalozit)
                    {
                        bool existuje = existujici.Rows.Contains(klic);
                        switch (this.impR7Common.KonfigIv7.volbyIRozpoctu)
                        {
                            case VolbyIRozpoctu.rbIRZakladniRozp:
                                // A base-only import skips items created by an addendum and all
                                // addendum rows. rozp_dod is decimal in the source, hence the
                                // comparison with 2.0M.
                                if (object.Equals(row["pol_dod"], true) || object.Equals(row["rozp_dod"], 2.0M))
                                {
                                    continue;
                                }
                                zalozit = true;
                                break;

                            case VolbyIRozpoctu.rbIRVcetneDod:
                                zalozit = true;
                                break;

                            // Only addenda. Rows that are neither addendum-created items nor
                            // addendum rows of an existing item just point kodPosledni at the
                            // existing item, so the addendum rows that follow go to it; without an
                            // existing item the row is skipped. Example: base row 100.A exists
                            // with code 55; its next row, an addendum row, then reaches
                            // Priprav_Hodnoty_r_pol_dod with k_polozka 55 and lands in
                            // ds_DodatkMnozstvi.
                            case VolbyIRozpoctu.rbIRJenDodatky:
                                zalozit = !existuje;
                                if (!(object.Equals(row["pol_dod"], true) || (existuje && object.Equals(row["rozp_dod"], 2.0M))))
                                {
                                    DataRow nalezena = existujici.Rows.Find(klic);
                                    if (nalezena == null)
                                    {
                                        continue;
                                    }
                                    this.impR7Common.TraceOutDetail(this.PopisPolozky(row));
                                    samotneDodatky = true;
                                    kodPosledni = (int) nalezena["k_vety"];
                                    continue;
                                }
                                break;
                        }
                    }
                    else if (this.impR7Common.KonfigIv7.volbyIRozpoctu == VolbyIRozpoctu.rbIRZakladniRozp)
                    {
                        if (object.Equals(row["pol_dod"], true) || object.Equals(row["rozp_dod"], 2.0M))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // New contract with addenda. An item created by an addendum (pol_dod true,
                        // rozp_dod 1) is kept only when its next row is an addendum row whose
                        // addendum was imported into sl_dodatky. If that addendum was not
                        // selected, both rows are skipped by stepping index past the next one. If
                        // the next row is not an addendum row, or there is no next row, the item
                        // is reported as lacking addendum information and skipped.
                        if (object.Equals(row["pol_dod"], true) && object.Equals(row["rozp_dod"], 1.0M))
                        {
                            if (index + 1 < polozky.Length)
                            {
                                DataRow dalsi = polozky[index + 1];
                                if (object.Equals(dalsi["rozp_dod"], 2.0M))
                                {
                                    string znackaDodatku = dalsi["c_dodatku"].ToString().Trim();
                                    if (this.impR7Common.PreCachedSLists.sl_dodatky[znackaDodatku] == null)
                                    {
                                        zalozit = false;
                                        index++;
                                        this.impR7Common.ErrorOut("\t\t" + StringResource.GetString("strPZDneniZvolen"));
                                        ImportR7Common.ErrWriter.WriteEndElement();
                                        continue;
                                    }
                                }
                                else
                                {
                                    this.impR7Common.ErrorOut("\t\t" + StringResource.GetString("strPZDChybiInfoDodat"));
                                    ImportR7Common.ErrWriter.WriteEndElement();
                                    continue;
                                }
                            }
                            else
                            {
                                this.impR7Common.TraceOutDetail(this.PopisPolozky(row));
                                this.impR7Common.TraceOut("\t\t" + StringResource.GetString("strPZDChybiInfoDodat"));
                                ImportR7Common.ErrWriter.WriteEndElement();
                                continue;
                            }
                        }
                        zalozit = true;
                    }
                    // An addendum row attaches a quantity to the last item and creates nothing
                    // else.
                    if (object.Equals(row["rozp_dod"], 2.0M))
                    {
                        this.Priprav_Hodnoty_r_pol_dod(row, kodPosledni, samotneDodatky, this.dr_sql);
                        continue;
                    }
                    this.impR7Common.TraceOutDetail(this.PopisPolozky(row));
                    this.counterPR++;
                    this.dr_sql = this.ds_PR.Tables[0].NewRow();
                    this.dr_sql["typ_ciselniku"] = 1;
                    // Source price types 0 and 1 become HSV, 2 becomes OHSV, 3 becomes KRSV, and
                    // any other value HSV.
                    typCenyPR = this._PrevodTypuCeny(row["typ_ceny"]);
                    this.dr_sql["typ_ceny"] = typCenyPR;
                    object kTypPkv = DBNull.Value;
                    string pkv = row["pkv"].ToString().Trim();
                    // Ce and Ci mark subcontracted items.
                    bool jeSubdodavka = (pkv == "Ce") || (pkv == "Ci");
                    bool overitPkv = false;
                    // HSV items in a KRSV variant always get a cost type. Subcontracts get 'N';
                    // other items get their own pkv, or 'N' when it is empty, and that choice is
                    // checked below against the formula's used types. Outside this case only
                    // subcontracts get a type.
                    if ((typCenyPR == TypCeny_PR.HSV) && (typCenyVar == TypCeny_Varianta.KRSV))
                    {
                        if (jeSubdodavka)
                        {
                            kTypPkv = this.impR7Common.PreCachedSLists.sl_kv_typy["N"];
                        }
                        else
                        {
                            overitPkv = true;
                            if ((row["pkv"] == DBNull.Value) || (row["pkv"].ToString().Trim() == ""))
                            {
                                kTypPkv = this.impR7Common.PreCachedSLists.sl_kv_typy["N"];
                            }
                            else
                            {
                                kTypPkv = this.impR7Common.PreCachedSLists.sl_kv_typy[pkv];
                            }
                        }
                    }
                    else if (jeSubdodavka)
                    {
                        kTypPkv = this.impR7Common.PreCachedSLists.sl_kv_typy[pkv];
                    }
                    else
                    {
                        kTypPkv = DBNull.Value;
                    }
                    // A type that is unknown or not used by the calculation formula is replaced by
                    // 'N'. The trace message is written only for a known type other than 'N'.
                    if (overitPkv && ((kTypPkv == null) || !this.slPouziteTypy.ContainsValue(kTypPkv)))
                    {
                        Trace.WriteLineIf((kTypPkv != null) && (pkv != "N"), string.Format(StringResource.GetString("STR_TypNahrazenN"), pkv));
                        kTypPkv = this.impR7Common.PreCachedSLists.sl_kv_typy["N"];
                    }
                    kTypPkv = (kTypPkv == null) ? DBNull.Value : kTypPkv;
                    this.dr_sql["k_typ_pkv"] = kTypPkv;
                    this.dr_sql["kod"] = DBNull.Value;
                    this.dr_sql["znacka"] = row["polozka"].ToString().Trim();
                    this.dr_sql["nazev"] = row["popis"].ToString().Trim();
                    // The English name is cut to 79 characters and then trimmed, so a
                    // 100-character text keeps at most 79.
                    if (row["popis1"] != DBNull.Value)
                    {
                        string popis1 = row["popis1"].ToString();
                        if (popis1.Length > 79)
                        {
                            this.dr_sql["nazev_jazyk"] = popis1.Substring(0, 79).Trim();
                        }
                        else
                        {
                            this.dr_sql["nazev_jazyk"] = popis1.Trim();
                        }
                    }
                    this.dr_sql["varianta"] = row["typ"];
                    this.dr_sql["por_cislo"] = row["pc_pol"];
                    this.dr_sql["popis"] = row["text"].ToString().Trim();
                    this.dr_sql["popis_jazyk"] = row["popis1"].ToString().Trim();
                    // A base-only import takes the original quantity mnozstvi_p for both quantity
                    // fields; the other modes take mnozstvi. mnozstvi_puv is always mnozstvi_p.
                    if (this.impR7Common.KonfigIv7.volbyIRozpoctu == VolbyIRozpoctu.rbIRZakladniRozp)
                    {
                        this.dr_sql["mnozstvi"] = row["mnozstvi_p"];
                        this.dr_sql["mnozstvi_prov"] = row["mnozstvi_p"];
                    }
                    else
                    {
                        this.dr_sql["mnozstvi"] = row["mnozstvi"];
                        this.dr_sql["mnozstvi_prov"] = row["mnozstvi"];
                    }
                    this.dr_sql["mnozstvi_puv"] = row["mnozstvi_p"];
                    this.dr_sql["pol_dod"] = row["pol_dod"];
                    this.dr_sql["produktivita"] = 0.0M;
                    this.dr_sql["pocet_dnu"] = 0.0M;
                    this.dr_sql["dz"] = row["dat_zakl"].ToString().Trim();
                    this.dr_sql["k_typ_sr"] = this.impR7Common.KTypSR(row["typ_sd"]);
                    this.dr_sql["jhm1"] = row["jedn_hmot"];
                    this.dr_sql["jhm2"] = 0.0M;
                    this.dr_sql["specifikace"] = row["specifikac"];
                    if (row["mj"] != DBNull.Value)
                    {
                        object kodMj = this.impR7Common.PreCachedSLists.sl_mj[row["mj"].ToString().ToUpper().Trim()];
                        this.dr_sql["k_mj"] = (kodMj == null) ? DBNull.Value : kodMj;
                    }
                    // The item price is fixed when the settings force it, when the row says so, or
                    // when the cost-price option is rbNCzImportuFixOC or rbNCCenouPKV.
                    bool fixCena = this.impR7Common.KonfigIv7.FixCeny || (bool) row["fix_cena"];
                    fixCena |= (this.impR7Common.KonfigIv7.NCKalkPol == VolbyNCKalkPol.rbNCzImportuFixOC) || (this.impR7Common.KonfigIv7.NCKalkPol == VolbyNCKalkPol.rbNCCenouPKV);
                    this.dr_sql["fix_cena"] = fixCena;
                    decimal jednCena = (decimal) row["jedn_cena"];
                    decimal naklCena = (decimal) row["nakl_cena"];
                    decimal ncPrime = 0M;
                    // For HSV items in a KRSV variant the cost value is derived by the price
                    // estimator. With rbPKVDleOC it is derived from the unit price, which the call
                    // may adjust, and it also returns the cost price. With rbNCzImportuFixOC it is
                    // derived from the cost price and also returns the unit price. With
                    // rbNCCenouPKV it is taken straight from nakl_cena.
                    if ((this.impR7Common.KonfigIv7.typ_var == TypCeny_Varianta.KRSV) && (typCenyPR == TypCeny_PR.HSV))
                    {
                        switch (this.impR7Common.KonfigIv7.NCKalkPol)
                        {
                            case VolbyNCKalkPol.rbPKVDleOC:
                                hodnotaPKV = this.odhadovadloCen.ZjistiHodnotuPKVNaZakladeOC(kTypPkv, ref jednCena, out naklCena);
                                break;

                            case VolbyNCKalkPol.rbNCzImportuFixOC:
                                hodnotaPKV = this.odhadovadloCen.ZjistiHodnotuPKVNaZakladeNC(kTypPkv, ref naklCena, out jednCena);
                                break;

                            case VolbyNCKalkPol.rbNCCenouPKV:
                                hodnotaPKV = (decimal) row["nakl_cena"];
                                break;
                        }
                    }
                    // NC variants: non-subcontract items get their cost price in direct prices
                    // from the estimator, which may adjust jednCena; subcontract items copy the
                    // source prices. Other variants with a fixed price take the source unit price
                    // and the cost price computed above. Without a fixed price, all three prices
                    // are set to zero.
                    if (this.impR7Common.KonfigIv7.typ_var == TypCeny_Varianta.NC)
                    {
                        if (!jeSubdodavka)
                        {
                            ncPrime = this.odhadovadloCen.VratNCvPrimychCenach(ref jednCena);
                            this.dr_sql["jnc"] = ncPrime;
                            this.dr_sql["joc"] = jednCena;
                            this.dr_sql["joc_mena"] = jednCena;
                        }
                        else
                        {
                            this.dr_sql["jnc"] = row["nakl_cena"];
                            this.dr_sql["joc"] = row["jedn_cena"];
                            this.dr_sql["joc_mena"] = row["jedn_cena"];
                        }
                    }
                    else if (fixCena)
                    {
                        this.dr_sql["joc"] = row["jedn_cena"];
                        this.dr_sql["joc_mena"] = row["jedn_cena"];
                        this.dr_sql["jnc"] = naklCena;
                    }
                    else
                    {
                        this.dr_sql["jnc"] = this.dr_sql["joc"] = this.dr_sql["joc_mena"] = decimal.Zero;
                    }
                    // Productivity is copied only when the source has the columns and a value.
                    // Days = quantity / productivity; for example, 120 / 8 = 15. A zero
                    // productivity, or a value that is not a decimal, gives 0 days.
                    if (this.KalkCV7 && (row["prebirat_v"] != DBNull.Value))
                    {
                        this.dr_sql["prebirat_vykon"] = row["prebirat_v"];
                        this.dr_sql["produktivita"] = row["vykon"];
                        try
                        {
                            this.dr_sql["pocet_dnu"] = decimal.Divide((decimal) this.dr_sql["mnozstvi"], (decimal) this.dr_sql["produktivita"]);
                        }
                        catch (DivideByZeroException)
                        {
                            this.dr_sql["pocet_dnu"] = 0.0M;
                        }
                        catch (InvalidCastException)
                        {
                            this.dr_sql["pocet_dnu"] = 0.0M;
                        }
                    }
                    else
                    {
                        this.dr_sql["prebirat_vykon"] = false;
                        this.dr_sql["pocet_dnu"] = 0.0M;
                    }
                    // Non-zero rate types are shifted down by one: 2 becomes 1, 1 becomes 0, and 0
                    // stays 0.
                    if (object.Equals(row["typ_sazby"], 0))
                    {
                        this.dr_sql["typ_sazby"] = 0;
                    }
                    else
                    {
                        this.dr_sql["typ_sazby"] = ((int) row["typ_sazby"]) - 1;
                    }
                    // Cost types of kind 7 and 9 set typ_mnozstvi instead of a measurement text.
                    // Kind 7 gives 2 when the building-part type is 'H' and 4 otherwise; kind 9
                    // gives 3. Any other item gets its measurement text converted by _KonverzeVV.
                    if (this.TabPKVTypu7a9.ContainsKey(pkv))
                    {
                        object typPkv = this.TabPKVTypu7a9[pkv];
                        if (typPkv != null)
                        {
                            switch ((int) typPkv)
                            {
                                case 7:
                                    if (object.Equals(row["typ_sd"], "H"))
                                    {
                                        this.dr_sql["typ_mnozstvi"] = (byte) 2;
                                    }
                                    else
                                    {
                                        this.dr_sql["typ_mnozstvi"] = (byte) 4;
                                    }
                                    break;

                                case 9:
                                    this.dr_sql["typ_mnozstvi"] = (byte) 3;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        this.dr_sql["vymera"] = this._KonverzeVV(row["vyraz"], row["vyraz2"], row["mnozstvi"]);
                    }
                    // Monitoring links are resolved through sl_odkazy_monitoringu, whose keys are
                    // the path strings built while the monitoring data were imported. An unknown
                    // path leaves DBNull.
                    if (this.impR7Common._je__monitoring)
                    {
                        this.dr_sql["monitoring_ridici"] = row["ridici"];
                        this.dr_sql["monitoring_ridici_mnozstvi"] = row["ridici_mn"];
                        if ((row["monitoring"] != null) && (row["monitoring"].ToString().Length > 0))
                        {
                            object kodMonitoringu = this.impR7Common.PreCachedSLists.sl_odkazy_monitoringu[row["monitoring"].ToString().Trim()];
                            this.dr_sql["k_monitoring_polozka"] = (kodMonitoringu == null) ? DBNull.Value : kodMonitoringu;
                        }
                    }
                    // The row is added before its temporary code is set, and the child rows below
                    // then reference that code.
                    if (zalozit)
                    {
                        this.ds_PR.Tables[0].Rows.Add(this.dr_sql);
                        kodPolozky--;
                        this.dr_sql["kod"] = kodPolozky;
                        kodPosledni = kodPolozky;
                        int kodRS = this.impR7Common.NovyKodRS(1);
                        samotneDodatky = false;
                        this.dr_sql["k_varianta"] = this.impR7Common.K_varianta;
                        // Tree row: new tree code, parent building part, node type 15, temporary
                        // item code, DBNull and 1.
                        this.ds_PR.Tables["r_strom"].Rows.Add(new object[] { kodRS, k_predch, typUzlu, kodPolozky, DBNull.Value, 1 });
                        DataRow subd = this.ds_PR.Tables["r_polozky_subd"].NewRow();
                        string provadi = row["provadi"].ToString().Trim();
                        object kDodavatel = DBNull.Value;
                        bool jeKRSVaHSV = (this.impR7Common.KonfigIv7.typ_var == TypCeny_Varianta.KRSV) && (typCenyPR == TypCeny_PR.HSV);
                        // Subcontract items get two subcontract rows. The first is a zero row with
                        // type 'N', or DBNull outside KRSV with HSV. The second is the 100 % row
                        // carrying the subcontract's type, performer and price. Other items get a
                        // single 100 % row.
                        if (jeSubdodavka)
                        {
                            subd["k_polozka"] = kodPolozky;
                            subd["k_typ_pkv"] = jeKRSVaHSV ? this.impR7Common.PreCachedSLists.sl_kv_typy["N"] : DBNull.Value;
                            subd["k_dodavatel"] = DBNull.Value;
                            subd["jc"] = 0.0M;
                            subd["procento"] = 0.0M;
                            subd["mnozstvi"] = 0.0M;
                            this.ds_PR.Tables["r_polozky_subd"].Rows.Add(subd);
                            subd = this.ds_PR.Tables["r_polozky_subd"].NewRow();
                            object kTypSubd = this.impR7Common.PreCachedSLists.sl_kv_typy[pkv];
                            if (pkv == "Ci")
                            {
                                // Ci performer: a SAP category from provadi2 when SAP handling is
                                // enabled, otherwise a unit matched by checksum for typ_dod 2 or
                                // 3. Any exception in this block is swallowed and leaves
                                // kDodavatel DBNull.
                                try
                                {
                                    string provadi2 = row["provadi2"].ToString();
                                    bool hledatUtvar = true;
                                    if ((provadi2.Length > 0) && this.impR7Common.KonfigIv7.SAPvjecy)
                                    {
                                        string znackaKategorie = this.regexDodavatelSap.KatZnacka(provadi2).ToString().Trim();
                                        if (znackaKategorie.Length > 0)
                                        {
                                            object kodKategorie = this.impR7Common.PreCachedSLists.sl_kategorie[znackaKategorie];
                                            if (kodKategorie != null)
                                            {
                                                subd["k_kategorie"] = (int) kodKategorie;
                                                hledatUtvar = false;
                                            }
                                            else
                                            {
                                                this.impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_KategorieNeexistuje"), znackaKategorie));
                                                hledatUtvar = true;
                                            }
                                            kDodavatel = DBNull.Value;
                                        }
                                    }
                                    if (hledatUtvar && (object.Equals(row["typ_dod"], "2") || object.Equals(row["typ_dod"], "3")))
                                    {
                                        if (row["CRC32"] != DBNull.Value)
                                        {
                                            object kodUtvaru = this.impR7Common.PreCachedSLists.sl_utvaryCRC32[row["CRC32"].ToString().Trim()];
                                            if (kodUtvaru == null)
                                            {
                                                kDodavatel = DBNull.Value;
                                                this.impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_UtvarProCiNebylNalezen"), provadi));
                                            }
                                            else
                                            {
                                                kDodavatel = kodUtvaru;
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else
                            {
                                bool hledatPartnera = true;
                                // Ce performer. With SAP handling on, provadi is taken as a
                                // category when it matches and typ_dod is '5', and typ_dod '1' is
                                // reported through STR_SubdodavkuTypuCeProvadiVlastniUtvar.
                                // Otherwise the partner with code provadi is used, reported when
                                // it is missing or empty.
                                if ((pkv == "Ce") && this.impR7Common.KonfigIv7.SAPvjecy)
                                {
                                    string znackaKategorie = this.regexDodavatelSap.KatZnacka(provadi).ToString().Trim();
                                    if ((znackaKategorie.Length > 0) && (row["typ_dod"].ToString() == "5"))
                                    {
                                        object kodKategorie = this.impR7Common.PreCachedSLists.sl_kategorie[znackaKategorie];
                                        if (kodKategorie != null)
                                        {
                                            subd["k_kategorie"] = (int) kodKategorie;
                                            hledatPartnera = false;
                                        }
                                        else
                                        {
                                            this.impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_KategorieNeexistuje"), znackaKategorie));
                                            hledatPartnera = true;
                                        }
                                        kDodavatel = DBNull.Value;
                                    }
                                    else if (row["typ_dod"].ToString() == "1")
                                    {
                                        this.impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_SubdodavkuTypuCeProvadiVlastniUtvar"), znackaKategorie));
                                    }
                                }
                                if (hledatPartnera)
                                {
                                    if (provadi != "")
                                    {
                                        object kodPartnera = this.impR7Common.PreCachedSLists.sl_partneri[provadi];
                                        if (kodPartnera == null)
                                        {
                                            kDodavatel = DBNull.Value;
                                            this.impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_PartnerProCeNebylNalezen"), row["provadi"]));
                                        }
                                        else
                                        {
                                            kDodavatel = kodPartnera;
                                        }
                                    }
                                    else
                                    {
                                        this.impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_PartnerProCeNebylNalezen"), row["provadi"]));
                                    }
                                }
                            }
                            decimal jednCenaSubd = (decimal) row["jedn_cena"];
                            decimal naklCenaSubd = 0.0M;
                            // Subcontract price: in KRSV variants, unless the option is
                            // rbNCCenouPKV, the estimator derives it from the unit price;
                            // otherwise it is the source cost price.
                            if ((this.impR7Common.KonfigIv7.typ_var == TypCeny_Varianta.KRSV) && (this.impR7Common.KonfigIv7.NCKalkPol != VolbyNCKalkPol.rbNCCenouPKV))
                            {
                                hodnotaPKV = this.odhadovadloCen.ZjistiHodnotuPKVNaZakladeOC(kTypSubd, ref jednCenaSubd, out naklCenaSubd);
                                subd["jc"] = hodnotaPKV;
                            }
                            else
                            {
                                hodnotaPKV = (decimal) row["nakl_cena"];
                                subd["jc"] = row["nakl_cena"];
                            }
                            subd["k_polozka"] = kodPolozky;
                            subd["k_typ_pkv"] = (kTypSubd == null) ? DBNull.Value : kTypSubd;
                            subd["k_dodavatel"] = kDodavatel;
                            subd["procento"] = 100.0M;
                            subd["mnozstvi"] = row["mnozstvi"];
                            this.ds_PR.Tables["r_polozky_subd"].Rows.Add(subd);
                        }
                        else
                        {
                            subd["k_polozka"] = kodPolozky;
                            subd["k_typ_pkv"] = jeKRSVaHSV ? kTypPkv : DBNull.Value;
                            subd["k_dodavatel"] = DBNull.Value;
                            // Price of a non-subcontract row: KRSV uses the cost price only for
                            // fixed prices. Other variants use ncPrime, the cost price in direct
                            // prices, which stays 0 unless the NC branch above set it.
                            if (this.impR7Common.KonfigIv7.typ_var == TypCeny_Varianta.KRSV)
                            {
                                subd["jc"] = fixCena ? row["nakl_cena"] : (object) decimal.Zero;
                            }
                            else
                            {
                                subd["jc"] = ncPrime;
                            }
                            subd["procento"] = 100.0M;
                            subd["mnozstvi"] = this.dr_sql["mnozstvi"];
                            this.ds_PR.Tables["r_polozky_subd"].Rows.Add(subd);
                        }
                        // KRSV variants also get cost values. HSV items get one row for their type
                        // (zero values under 'N' for subcontracts), OHSV items get the rows copied
                        // from kv_hodnoty, and KRSV items get their calculation tree.
                        if (this.impR7Common.KonfigIv7.typ_var == TypCeny_Varianta.KRSV)
                        {
                            // Cost values are linked through the source row's kod, not through
                            // polozka.
                            string filtrKv = string.Format("k_polozka = '{0}'", row["kod"]);
                            switch (typCenyPR)
                            {
                                case TypCeny_PR.HSV:
                                    if (kTypPkv != DBNull.Value)
                                    {
                                        if (jeSubdodavka)
                                        {
                                            this.Priprav_KV_hodnotyUPKV(kodPolozky, this.impR7Common.PreCachedSLists.sl_kv_typy["N"], this.ds_PR.Tables["r_kv_hodnoty"], true, 0.0M, 0.0M);
                                        }
                                        else
                                        {
                                            this.Priprav_KV_hodnotyUPKV(kodPolozky, kTypPkv, this.ds_PR.Tables["r_kv_hodnoty"], true, hodnotaPKV, hodnotaPKV);
                                        }
                                    }
                                    break;

                                case TypCeny_PR.OHSV:
                                    this.Priprav_KV_hodnoty(kodPolozky, filtrKv, this.ds_PR.Tables["r_kv_hodnoty"], true);
                                    break;

                                case TypCeny_PR.KRSV:
                                {
                                    // The calculation tree starts at the rows whose k_a_pol equals
                                    // this item's k_polozka; the parent code is DBNull for the top
                                    // level.
                                    string filtrKalkulace = string.Format("k_a_pol = '{0}'", row["k_polozka"]);
                                    this._PridejKalkulace(filter1, filtrKalkulace, this.ds_PR.Tables["r_polozky_kalk"], DBNull.Value, kodPolozky, 1.0M);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Existing item (rbIRJenDodatky mode): nothing is created, and the
                        // following addendum rows go to its code.
                        samotneDodatky = true;
                        kodPosledni = (int) existujici.Rows.Find(klic)["k_vety"];
                    }
                    // Example: 300 items done out of 600 estimated gives 50. Any value above 100
                    // is shown as 99.
                    int procent = (100 * this.counterPR) / this.max_counterPR;
                    if (procent > 100)
                    {
                        this.impR7Common.Percent = 99;
                    }
                    else
                    {
                        this.impR7Common.Percent = Convert.ToByte(procent);
                    }
                    ImportR7Common.ErrWriter.WriteEndElement();
                }
                this.impR7Common.TraceOutDetail();
                // One write per building part, covering both new items and quantities on existing
                // ones.
                this.impR7Common.impHelper.ZapisDataPR(this.ds_PR, this.ds_DodatkMnozstvi);
            }

            private TypCeny_PR _PrevodTypuCeny(object old)
            {
                switch ((int) old)
                {
                    case 0:
                    case 1:
                        return TypCeny_PR.HSV;

                    case 2:
                        return TypCeny_PR.OHSV;

                    case 3:
                        return TypCeny_PR.KRSV;
                }
                return TypCeny_PR.HSV;
            }

            /// <summary>
            /// DBNull counts as 1, so a missing factor or quantity does not turn a product into
            /// zero.
            /// </summary>
            private decimal FO2D(object obj1)
            {
                if (obj1 == DBNull.Value)
                {
                    return 1.0M;
                }
                return (decimal) obj1;
            }

            /// <summary>
            /// Converts the measurement text. A vyraz2 starting with 'CG' is converted as a PS1
            /// statement; otherwise a text vyraz is converted as a budget statement. With neither,
            /// the result is the empty XML value.
            /// </summary>
            private object _KonverzeVV(object obj, object obj2, object mn)
            {
                if ((obj2 is string) && ((string) obj2).StartsWith("CG"))
                {
                    return Znacky.ImportVvZAspe7((string) obj2, Znacky.TYP_VYKAZU.PS1);
                }
                if (obj is string)
                {
                    return Znacky.ImportVvZAspe7((string) obj, Znacky.TYP_VYKAZU.ROZPOCET);
                }
                return Znacky.XMLEmpty;
            }

            /// <summary>
            /// Counts non-addendum item rows, either in the whole prefix table or only in the
            /// selected budgets of v.dbf. The count arrives as a decimal and is truncated to int;
            /// it is 0 when the query returns nothing.
            /// </summary>
            private int ZjistiPocetImportovanychPR(bool VseNejenVybrane)
            {
                int pocet = 0;
                string commandText;
                if (VseNejenVybrane)
                {
                    commandText = string.Format("SELECT COUNT(*) AS pocet from '{0}.dbf' where NOT(rozp_dod=2)", this.impR7Common.KonfigIv7.prefixFXPfiles);
                }
                else
                {
                    commandText = string.Format("SELECT COUNT(*) AS pocet from '{0}v.dbf' T1 inner join '{0}_TEMP.dbf' T2 on (T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp) where NOT(rozp_dod=2)", this.impR7Common.KonfigIv7.prefixFXPfiles);
                }
                DataTable table = this.impR7Common.SelectOdbcSrvRows(commandText, "");
                if ((table != null) && (table.Rows.Count > 0))
                {
                    object hodnotaPoctu = table.Rows[0]["pocet"];
                    if (hodnotaPoctu != DBNull.Value)
                    {
                        pocet = (int) ((decimal) hodnotaPoctu);
                    }
                }
                return pocet;
            }

            /// <summary>
            /// Builds the item batch: r_polozky plus empty clones of the subcontract, calculation,
            /// cost-value, addendum and tree tables, tied to r_polozky.kod by relations.
            /// Relations.Add creates constraints by default, so every child row must reference a
            /// kod already present in r_polozky. That is why StartImportPR adds the item row and
            /// sets its code before any child row.
            /// </summary>
            private DataSet VytvorDSPR()
            {
                DataSet dsPolozky = this.impR7Common.impHelper.VytvorDefaultniVetu("r_polozky");
                DataSet dsVzor = this.impR7Common.impHelper.VytvorDefaultniVetu("r_polozky_subd");
                dsPolozky.Tables.Add(dsVzor.Tables[0].Clone());
                dsPolozky.Tables[1].TableName = "r_polozky_subd";
                dsVzor = this.impR7Common.impHelper.VytvorDefaultniVetu("r_polozky_kalk");
                dsPolozky.Tables.Add(dsVzor.Tables[0].Clone());
                dsPolozky.Tables[2].TableName = "r_polozky_kalk";
                dsVzor = this.impR7Common.impHelper.VytvorDefaultniVetu("r_kv_hodnoty");
                dsPolozky.Tables.Add(dsVzor.Tables[0].Clone());
                dsPolozky.Tables[3].TableName = "r_kv_hodnoty";
                dsVzor = this.impR7Common.impHelper.VytvorDefaultniVetu("r_polozky_dod");
                dsPolozky.Tables.Add(dsVzor.Tables[0].Clone());
                dsPolozky.Tables[4].TableName = "r_polozky_dod";
                dsVzor = this.impR7Common.impHelper.VytvorDefaultniVetu("r_strom");
                dsPolozky.Tables.Add(dsVzor.Tables[0].Clone());
                dsPolozky.Tables[5].TableName = "r_strom";
                // The table indexes 1 to 5 follow the order of the Add calls above.
                dsPolozky.Relations.Add("Rel_r_polozky__r_polozky_subd", dsPolozky.Tables["r_polozky"].Columns["kod"], dsPolozky.Tables["r_polozky_subd"].Columns["k_polozka"]);
                dsPolozky.Relations.Add("Rel_r_polozky__r_polozky_kalk", dsPolozky.Tables["r_polozky"].Columns["kod"], dsPolozky.Tables["r_polozky_kalk"].Columns["k_polozka"]);
                dsPolozky.Relations.Add("Rel_r_polozky__r_kv_hodnoty", dsPolozky.Tables["r_polozky"].Columns["kod"], dsPolozky.Tables["r_kv_hodnoty"].Columns["k_polozka"]);
                dsPolozky.Relations.Add("Rel_r_polozky__r_polozky_dod", dsPolozky.Tables["r_polozky"].Columns["kod"], dsPolozky.Tables["r_polozky_dod"].Columns["k_polozka"]);
                dsPolozky.Relations.Add("Rel_r_polozky__r_strom", dsPolozky.Tables["r_polozky"].Columns["kod"], dsPolozky.Tables["r_strom"].Columns["k_vety"]);
                // The default r_polozky row from VytvorDefaultniVetu is still in the dataset here;
                // StartImportPR clears the dataset before each use.
                dsPolozky.AcceptChanges();
                return dsPolozky;
            }

            /// <summary>
            /// Records one addendum row's quantity against item k_polozka, and does nothing in
            /// base-only mode. If the addendum was imported, the quantity goes into r_polozky_dod
            /// of ds_PR, or of ds_DodatkMnozstvi when the item already existed, and a second row
            /// for the same item and addendum is merged into the first. If the addendum was not
            /// imported, its quantity is subtracted from the new item and from its subcontract
            /// rows.
            /// </summary>
            private void Priprav_Hodnoty_r_pol_dod(DataRow dr_fxp_dod, int k_polozka, bool zapisSamotnychDodatku, DataRow dr_sql)
            {
                if (this.impR7Common.KonfigIv7.volbyIRozpoctu != VolbyIRozpoctu.rbIRZakladniRozp)
                {
                    DataTable tabDodatku;
                    if (zapisSamotnychDodatku)
                    {
                        tabDodatku = this.ds_DodatkMnozstvi.Tables["r_polozky_dod"];
                        this.impR7Common.TraceOut(string.Format(StringResource.GetString("strZmenaDodMnozstvi"), dr_fxp_dod["c_dodatku"], dr_fxp_dod["mnozstvi"]));
                    }
                    else
                    {
                        tabDodatku = this.ds_PR.Tables["r_polozky_dod"];
                        this.impR7Common.TraceOut(string.Format(StringResource.GetString("strPolozkaZalDodatek"), dr_fxp_dod["c_dodatku"], dr_fxp_dod["mnozstvi"]));
                    }
                    object kodDodatku = this.impR7Common.PreCachedSLists.sl_dodatky[dr_fxp_dod["c_dodatku"].ToString().Trim()];
                    if (kodDodatku != null)
                    {
                        // An item created by an addendum is linked to the addendum it belongs to.
                        if ((dr_sql != null) && object.Equals(dr_fxp_dod["pol_dod"], true))
                        {
                            dr_sql["k_dodatek"] = (int) kodDodatku;
                        }
                        DataRow novyRadek = tabDodatku.NewRow();
                        novyRadek["k_dodatek"] = (int) kodDodatku;
                        novyRadek["k_polozka"] = k_polozka;
                        novyRadek["vymera"] = this._KonverzeVV(dr_fxp_dod["vyraz"], dr_fxp_dod["vyraz2"], dr_fxp_dod["mnozstvi"]);
                        string vymera = novyRadek["vymera"].ToString();
                        novyRadek["mnozstvi"] = dr_fxp_dod["mnozstvi"];
                        novyRadek["mnozstvi_prov"] = dr_fxp_dod["mnozstvi"];
                        try
                        {
                            // Merge example: an existing 10 with text 'A' plus a new 5 with text
                            // 'B' gives 15 and '<vv><r><t>A\nB</t></r></vv>'. Two empty texts give
                            // '<vv />'. Exceptions in this block are ignored.
                            DataRow[] nalezene = tabDodatku.Select("k_polozka =" + k_polozka.ToString() + " AND k_dodatek = " + ((int) kodDodatku).ToString());
                            if (nalezene.Length != 0)
                            {
                                DataRow existujiciRadek = nalezene[0];
                                existujiciRadek["mnozstvi"] = ((decimal) existujiciRadek["mnozstvi"]) + ((decimal) dr_fxp_dod["mnozstvi"]);
                                existujiciRadek["mnozstvi_prov"] = ((decimal) existujiciRadek["mnozstvi_prov"]) + ((decimal) dr_fxp_dod["mnozstvi"]);
                                Znacky znackyPuvodni = new Znacky();
                                Znacky znackyNove = new Znacky();
                                string textPuvodni = znackyPuvodni.XMLVratText(existujiciRadek["vymera"].ToString());
                                string textNovy = znackyNove.XMLVratText(vymera);
                                string oddelovac = "";
                                if (textNovy.Trim() != "")
                                {
                                    oddelovac = "\n";
                                }
                                if ((textPuvodni.Trim() == "") && (textNovy.Trim() == ""))
                                {
                                    existujiciRadek["vymera"] = "<vv />";
                                }
                                else
                                {
                                    existujiciRadek["vymera"] = "<vv><r><t>" + textPuvodni + oddelovac + textNovy + "</t></r></vv>";
                                }
                            }
                            else
                            {
                                tabDodatku.Rows.Add(novyRadek);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // Subtraction example: an item of 100 with an addendum of 20 becomes 80,
                        // and a 50 % subcontract row of 40 becomes 40 - 20 * 50 / 100 = 30.
                        // Nothing happens when the item is not in ds_PR, which is the case for
                        // items that already existed.
                        DataRow[] nalezenePolozky = this.ds_PR.Tables["r_polozky"].Select(string.Format("kod = {0}", k_polozka));
                        decimal mnozstviDodatku = (decimal) dr_fxp_dod["mnozstvi"];
                        if (nalezenePolozky.Length != 0)
                        {
                            decimal mnozstvi = (decimal) nalezenePolozky[0]["mnozstvi"];
                            decimal mnozstviProv = (decimal) nalezenePolozky[0]["mnozstvi_prov"];
                            nalezenePolozky[0]["mnozstvi"] = mnozstvi - mnozstviDodatku;
                            nalezenePolozky[0]["mnozstvi_prov"] = mnozstviProv - mnozstviDodatku;
                            foreach (DataRow subd in this.ds_PR.Tables["r_polozky_subd"].Select(string.Format("k_polozka = {0}", k_polozka)))
                            {
                                decimal procento = (decimal) subd["procento"];
                                decimal mnozstviSubd = (decimal) subd["mnozstvi"];
                                if (procento == 100M)
                                {
                                    subd["mnozstvi"] = mnozstviSubd - mnozstviDodatku;
                                }
                                else
                                {
                                    subd["mnozstvi"] = mnozstviSubd - ((mnozstviDodatku * procento) / 100M);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Adds the calculation rows of one level and recurses into their children. Rows come
            /// from the kalkulace table (index 1) when they match both the building-part filter and
            /// filter2. Each gets the next negative kod_kalk, k_predch set to the parent's
            /// temporary code (DBNull at the top), and the item's code. A row's children are those
            /// whose k_a_pol equals its k_r_pol, so the source must contain no cycles in these
            /// links.
            /// </summary>
            private void _PridejKalkulace(string filter1, string filter2, DataTable dt, object obj_k_predch, int k_r_pol, decimal mn_nadr)
            {
                // filter1 limits the rows to the building part, because kalkulace carries the same
                // zakazka, etapa, c_rozpoctu and cis_sd columns.
                foreach (DataRow kalkulaceFxp in this.all_fxp_ds.Tables[1].Select(filter1 + " AND " + filter2))
                {
                    DataRow novaKalkulace = dt.NewRow();
                    this.kod_kalk--;
                    novaKalkulace["kod"] = this.kod_kalk;
                    novaKalkulace["k_predch"] = obj_k_predch;
                    novaKalkulace["znacka"] = kalkulaceFxp["polozka"].ToString().Trim();
                    novaKalkulace["nazev"] = kalkulaceFxp["popis"].ToString().Trim();
                    novaKalkulace["k_polozka"] = k_r_pol;
                    if (kalkulaceFxp["mj"] != DBNull.Value)
                    {
                        object kodMj = this.impR7Common.PreCachedSLists.sl_mj[kalkulaceFxp["mj"].ToString().ToUpper().Trim()];
                        novaKalkulace["k_mj"] = (kodMj == null) ? DBNull.Value : kodMj;
                    }
                    novaKalkulace["jhm1"] = kalkulaceFxp["jedn_hmot"];
                    novaKalkulace["jhm2"] = 0.0M;
                    string pkv = kalkulaceFxp["pkv"].ToString().Trim();
                    // An unknown cost type is reported and leaves k_typ_pkv at its default.
                    if (pkv.Length > 0)
                    {
                        object kTypPkv = this.impR7Common.PreCachedSLists.sl_kv_typy[pkv];
                        if (kTypPkv != null)
                        {
                            novaKalkulace["k_typ_pkv"] = kTypPkv;
                        }
                        else
                        {
                            this.impR7Common.ErrorOut(StringResource.GetString("STR_TProkalkulovanepolozkychybiodpovidajicipkvnt") + pkv);
                        }
                    }
                    novaKalkulace["jc"] = kalkulaceFxp["jedn_cena"];
                    novaKalkulace["dz"] = kalkulaceFxp["dat_zakl"].ToString().Trim();
                    // With the productivity columns present, pocitat_vy false stores the quantity
                    // as norm with factor 1. Otherwise the productivity becomes the norm with the
                    // row's own factor, typ_vykon 1, and the measurement text converted into
                    // vymera_faktor.
                    if (this.KalkCV7)
                    {
                        if (object.Equals(kalkulaceFxp["pocitat_vy"], false))
                        {
                            novaKalkulace["norma"] = kalkulaceFxp["mnozstvi"];
                            novaKalkulace["faktor"] = 1.0M;
                            novaKalkulace["typ_vykon"] = (byte) 0;
                            novaKalkulace["vymera"] = this._KonverzeVV(kalkulaceFxp["vyraz"], kalkulaceFxp["vyraz2"], kalkulaceFxp["mnozstvi"]);
                        }
                        else
                        {
                            novaKalkulace["norma"] = kalkulaceFxp["vykon"];
                            novaKalkulace["faktor"] = kalkulaceFxp["faktor"];
                            novaKalkulace["typ_vykon"] = (byte) 1;
                            novaKalkulace["vymera_faktor"] = this._KonverzeVV(kalkulaceFxp["vyraz"], kalkulaceFxp["vyraz2"], kalkulaceFxp["faktor"]);
                        }
                    }
                    else
                    {
                        novaKalkulace["norma"] = kalkulaceFxp["mnozstvi"];
                        novaKalkulace["faktor"] = 1.0M;
                        novaKalkulace["typ_vykon"] = 0;
                        novaKalkulace["vymera"] = this._KonverzeVV(kalkulaceFxp["vyraz"], kalkulaceFxp["vyraz2"], kalkulaceFxp["mnozstvi"]);
                    }
                    // Supplier: Ce rows with typ_dod '5' and SAP handling on take a category, Ci
                    // rows with provadi1 and SAP handling on take a category, and any other
                    // typ_dod '5' row takes a partner from its utvary text without the
                    // 'TYP_DODAVATELE=5' line.
                    if ((pkv == "Ce") && (this.impR7Common.KonfigIv7.SAPvjecy && object.Equals(kalkulaceFxp["typ_dod"], "5")))
                    {
                        string provadi = kalkulaceFxp["provadi"].ToString();
                        string znackaKategorie = this.regexDodavatelSap.KatZnacka(provadi.ToString().Trim());
                        if (znackaKategorie.Length > 0)
                        {
                            object kodKategorie = this.impR7Common.PreCachedSLists.sl_kategorie[znackaKategorie];
                            if (kodKategorie != null)
                            {
                                novaKalkulace["k_kategorie"] = (int) kodKategorie;
                            }
                            else
                            {
                                this.impR7Common.ErrorOut(string.Format("!!! " + StringResource.GetString("strNoCategory"), znackaKategorie, kalkulaceFxp["polozka"]));
                            }
                        }
                    }
                    else if (((pkv == "Ci") && (kalkulaceFxp["provadi1"] != DBNull.Value)) && this.impR7Common.KonfigIv7.SAPvjecy)
                    {
                        string znackaKategorie = this.regexDodavatelSap.KatZnacka(kalkulaceFxp["provadi1"].ToString().Trim());
                        if (znackaKategorie.Length > 0)
                        {
                            object kodKategorie = this.impR7Common.PreCachedSLists.sl_kategorie[znackaKategorie];
                            if (kodKategorie != null)
                            {
                                novaKalkulace["k_kategorie"] = (int) kodKategorie;
                            }
                            else
                            {
                                this.impR7Common.ErrorOut(string.Format("!!! " + StringResource.GetString("strNoCategory"), znackaKategorie, kalkulaceFxp["polozka"]));
                            }
                        }
                    }
                    else if (object.Equals(kalkulaceFxp["typ_dod"], "5"))
                    {
                        string znackaDodavatele = kalkulaceFxp["utvary"].ToString().Replace("TYP_DODAVATELE=5\r", "").Trim();
                        if (znackaDodavatele != "")
                        {
                            object kodPartnera = this.impR7Common.PreCachedSLists.sl_partneri[znackaDodavatele];
                            if (kodPartnera == null)
                            {
                                novaKalkulace["k_dodavatel"] = DBNull.Value;
                                this.impR7Common.ErrorOut(string.Format(StringResource.GetString("STR_PartnerProCeNebylNalezen"), znackaDodavatele));
                            }
                            else
                            {
                                novaKalkulace["k_dodavatel"] = kodPartnera;
                            }
                        }
                    }
                    dt.Rows.Add(novaKalkulace);
                    string filter = string.Format("k_a_pol = '{0}'", kalkulaceFxp["k_r_pol"]);
                    // FO2D turns a missing quantity into 1 for the child call.
                    this._PridejKalkulace(filter1, filter, dt, this.kod_kalk, k_r_pol, this.FO2D(novaKalkulace["mnozstvi"]));
                }
            }

            /// <summary>
            /// Computes a calculation row's quantity from its norm, rounded to 6 places. typ_vykon
            /// 0 gives factor * norm * mn_agr, with a missing factor counted as 1; typ_vykon 1
            /// gives factor / norm * mn_agr. A zero norm gives 0, and a missing norm leaves the
            /// quantity unchanged. Example: factor 2, norm 0.5 and mn_agr 10 give 10 for type 0 and
            /// 40 for type 1.
            /// </summary>
            private void DopoctiSloupecMnozstvi(DataRow dr_akt, decimal mn_agr)
            {
                int pocetDesMist = 6;
                byte typVykonu;
                if (dr_akt["typ_vykon"] != DBNull.Value)
                {
                    typVykonu = (byte) dr_akt["typ_vykon"];
                }
                else
                {
                    typVykonu = 0;
                }
                if (dr_akt["norma"] != DBNull.Value)
                {
                    if (object.Equals(dr_akt["norma"], 0.0M))
                    {
                        dr_akt["mnozstvi"] = 0.0M;
                    }
                    else if (typVykonu == 0)
                    {
                        dr_akt["mnozstvi"] = Matika.Round((this.FO2D(dr_akt["faktor"]) * ((decimal) dr_akt["norma"])) * mn_agr, pocetDesMist);
                    }
                    else if (typVykonu == 1)
                    {
                        dr_akt["mnozstvi"] = Matika.Round((((decimal) dr_akt["faktor"]) / this.FO2D(dr_akt["norma"])) * mn_agr, pocetDesMist);
                    }
                }
            }

            /// <summary>
            /// Saves the dataset that owns dt, then maps the temporary parent codes of its first
            /// table to the new codes through OpravAZapisSpravneKPredch.
            /// </summary>
            private bool UlozRozpady(DataTable dt, bool NovaTransakce)
            {
                bool vysledek = false;
                DataSet dataSet = dt.DataSet;
                if (dt != null)
                {
                    int[] kody = this.impR7Common.impHelper.ZalozNovouVetu(dataSet, NovaTransakce)[0];
                    this.OpravAZapisSpravneKPredch(dataSet.Tables[0], kody);
                }
                return vysledek;
            }

            /// <summary>
            /// Adds one cost-value row holding jc and pc for the given item and type.
            /// </summary>
            private void Priprav_KV_hodnotyUPKV(int k_r_pol, object obj_k_typ_pkv, DataTable dt, bool NovaTransakce, object obj_jc, object obj_pc)
            {
                DataRow row = dt.NewRow();
                row["k_polozka"] = k_r_pol;
                row["k_typ_pkv"] = obj_k_typ_pkv;
                row["jc"] = obj_jc;
                row["pc"] = obj_pc;
                dt.Rows.Add(row);
            }

            /// <summary>
            /// Copies source cost values (table index 2) that match the filter into dt. It keeps
            /// only types listed in kv_hodnoty_helper that map to a target type and have a non-zero
            /// price.
            /// </summary>
            private void Priprav_KV_hodnoty(int k_r_pol, string filter, DataTable dt, bool NovaTransakce)
            {
                foreach (DataRow kvHodnotaFxp in this.all_fxp_ds.Tables[2].Select(filter))
                {
                    string filterExpression = string.Format(" pkv = '{0}'", kvHodnotaFxp["pkv"]);
                    if (this.all_fxp_ds.Tables["kv_hodnoty_helper"].Select(filterExpression).Length != 0)
                    {
                        object kTypPkv = this.impR7Common.PreCachedSLists.sl_kv_typy[kvHodnotaFxp["pkv"].ToString().Trim()];
                        if ((kTypPkv != null) && !object.Equals(kvHodnotaFxp["cena"], 0.0M))
                        {
                            DataRow novaHodnota = dt.NewRow();
                            novaHodnota["jc"] = kvHodnotaFxp["cena"];
                            novaHodnota["pc"] = kvHodnotaFxp["nakl_cena"];
                            novaHodnota["k_typ_pkv"] = kTypPkv;
                            novaHodnota["k_polozka"] = k_r_pol;
                            dt.Rows.Add(novaHodnota);
                        }
                    }
                }
            }

            /// <summary>
            /// After a save, replaces the temporary codes with the new ones in row order and fixes
            /// the parents. newOne must hold the new codes in the same order as dt's rows. Every
            /// negative k_predch is looked up among the temporary codes and written back both with
            /// an UPDATE and in memory. Example: rows -1 and -2, where -2 has parent -1, saved as
            /// 501 and 502, leave row 502 with k_predch 501.
            /// </summary>
            private void OpravAZapisSpravneKPredch(DataTable dt, int[] newOne)
            {
                SortedList noveKody = new SortedList();
                int poradi = 0;
                // BeginLoadData turns off constraints and notifications while the codes change.
                dt.BeginLoadData();
                foreach (DataRow radek in dt.Rows)
                {
                    noveKody.Add((int) radek["kod"], newOne[poradi]);
                    radek["kod"] = newOne[poradi];
                    poradi++;
                }
                foreach (DataRow radek in dt.Rows)
                {
                    if ((radek["k_predch"] != DBNull.Value) && (((int) radek["k_predch"]) < 0))
                    {
                        int staryKodPredch = (int) radek["k_predch"];
                        // The UPDATE uses dt's TableName, so dt must be named after the target
                        // table.
                        string cmdText = string.Format("UPDATE {0} SET k_predch={1} from {0} where kod ='{2}'", dt.TableName, noveKody[staryKodPredch], radek["kod"]);
                        this.impR7Common.impHelper.ProvedObecnyPrikaz(cmdText, dt.TableName);
                        radek["k_predch"] = noveKody[staryKodPredch];
                    }
                }
                dt.EndLoadData();
            }

            /// <summary>
            /// Reads cost types of kind 7 or 9 from 3.dbf when that table exists; otherwise the
            /// result is empty. A pkv that appears twice makes Hashtable.Add throw.
            /// </summary>
            private Hashtable VytvorTabPKVTypu7a9()
            {
                string souborPkv = this.impR7Common.KonfigIv7.prefixFXPfiles + "3.dbf";
                DataTable table = null;
                if (this.impR7Common.KontrolaOdbcSrvTable(souborPkv))
                {
                    table = this.impR7Common.SelectOdbcSrvRows(string.Format("SELECT pkv, typ_pkv FROM '{0}' WHERE (typ_pkv IN (7, 9))", souborPkv), "kv_seznam");
                }
                Hashtable typyPkv = new Hashtable();
                if ((table != null) && (table.Rows.Count > 0))
                {
                    foreach (DataRow row in table.Rows)
                    {
                        typyPkv.Add(row["pkv"].ToString().Trim(), row["typ_pkv"]);
                    }
                }
                return typyPkv;
            }

            /// <summary>
            /// Wraps each non-empty line of a text in a radek/text element. The pattern takes the
            /// longest run that ends in a character other than CR or LF, so 'ab\r\ncd' becomes two
            /// radek elements for 'ab' and 'cd', with the original line break between them. Empty
            /// lines are left alone.
            /// </summary>
            private class VVReplaceovac
            {
                private Regex r;
                private MatchEvaluator myEvaluator;

                public VVReplaceovac()
                {
                    this.r = new Regex(@"(.*)[^\r\n]", RegexOptions.Multiline | RegexOptions.Compiled);
                    this.myEvaluator = new MatchEvaluator(this.ReplaceDelegate);
                }

                public string ReplaceDelegate(Match m)
                {
                    return string.Format("<radek>\r\n   <text>{0}</text>\r\n</radek>", m.Value);
                }

                public string Replacovac(string sInput)
                {
                    return this.r.Replace(sInput, this.myEvaluator);
                }
            }
        }

        /// <summary>
        /// Recognises SAP category codes. KatZnacka returns the input unchanged when it starts with
        /// 'F' followed by three digits, otherwise an empty string. Example: 'F123 X' is returned
        /// as it is, while 'f123' and 'XF123' give ''. The match is case-sensitive and anchored
        /// only at the start.
        /// </summary>
        public class RegexDodavatelSap
        {
            private Regex r;

            public RegexDodavatelSap()
            {
                this.r = new Regex(@"^F\d{3}", RegexOptions.Compiled);
            }

            public string KatZnacka(string sInput)
            {
                if (this.r.IsMatch(sInput))
                {
                    return sInput;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads monitoring data from the _kategorie.xml file. The first constructor prepares
        /// m_monitoring and m_monitoring_polozky for a full import, followed by
        /// PripravUdajeMonitoringu and then UlozUdajeMonitoringu. The second constructor only
        /// collects units into a given table through PripravUdajeMonitoringuProCteniMJ. Each path
        /// uses only the fields its own constructor sets.
        /// </summary>
        public class UdajeMonitoringu
        {
            private ImportR7Common impR7Common;
            /// <summary>
            /// Temporary negative codes for monitoring rows and item rows count down per instance,
            /// and the relation ties items to their monitoring through these codes.
            /// </summary>
            private DataSet mon_ds;
            private DataRow dr_m_monitoring;
            private int k_m_monitoring;
            private DataRow dr_m_monitoring_polozky;
            private int kod_m_monitoring_polozky;
            private DataTable dtMJ;
            private SortedList sl_MerJed;

            public UdajeMonitoringu(ImportR7Common impR7Common)
            {
                this.impR7Common = impR7Common;
                this.mon_ds = new DataSet();
                DataSet set = GlobalObj.modulAspeI.VytvorDefaultniVetu("m_monitoring");
                set.Tables[0].Rows.Clear();
                set.AcceptChanges();
                this.mon_ds.Tables.Add(set.Tables[0].Copy());
                set = GlobalObj.modulAspeI.VytvorDefaultniVetu("m_monitoring_polozky");
                set.Tables[0].Rows.Clear();
                set.AcceptChanges();
                this.mon_ds.Tables.Add(set.Tables[0].Copy());
                this.mon_ds.Relations.Add("Rel_m_monitoring__m_monitoring_polozky", this.mon_ds.Tables["m_monitoring"].Columns["kod"], this.mon_ds.Tables["m_monitoring_polozky"].Columns["k_monitoring"]);
                // Extra column holding each item's path. It becomes the key stored in
                // sl_odkazy_monitoringu and is removed before saving.
                this.mon_ds.Tables[1].Columns.Add("monitoring", typeof(string));
            }

            /// <summary>
            /// Seeds the list of known units with the upper-cased, trimmed znacka of every row in
            /// dt, so units already present are not added again.
            /// </summary>
            public UdajeMonitoringu(DataTable dt)
            {
                this.dtMJ = dt;
                this.sl_MerJed = new SortedList();
                foreach (DataRow row in dt.Rows)
                {
                    this.sl_MerJed.Add(row["znacka"].ToString().Trim().ToUpper(), null);
                }
            }

            /// <summary>
            /// Reads the file in code page 1250 (0x4e2) when it exists. Each top-level STAVDATA
            /// element is parsed by _importMonitoring and other elements are skipped; only the
            /// branch whose CISLO equals vetev_mon is kept.
            /// </summary>
            public void PripravUdajeMonitoringu(string fName, string vetev_mon, int KodZakazky)
            {
                if (File.Exists(fName))
                {
                    XmlTextReader xRead = new XmlTextReader(new StreamReader(fName, Encoding.GetEncoding(0x4e2)));
                    try
                    {
                        while (xRead.IsStartElement() || this._nactiDalsi(xRead, xRead.Depth))
                        {
                            if (xRead.Name == "STAVDATA")
                            {
                                this._importMonitoring(xRead, "", 0, vetev_mon, KodZakazky);
                            }
                            else
                            {
                                xRead.Skip();
                            }
                        }
                    }
                    finally
                    {
                        xRead.Close();
                    }
                }
            }

            public void PripravUdajeMonitoringuProCteniMJ(string fName, string vetev_mon)
            {
                if (File.Exists(fName))
                {
                    XmlTextReader xRead = new XmlTextReader(new StreamReader(fName, Encoding.GetEncoding(0x4e2)));
                    try
                    {
                        while (xRead.IsStartElement() || this._nactiDalsi(xRead, xRead.Depth))
                        {
                            if (xRead.Name == "STAVDATA")
                            {
                                this._importMonitoringCteniMJ(xRead, vetev_mon);
                            }
                            else
                            {
                                xRead.Skip();
                            }
                        }
                    }
                    finally
                    {
                        xRead.Close();
                    }
                }
            }

            /// <summary>
            /// Parses one STAVDATA element. CISLO starts a monitoring row, stored only when it is
            /// the wanted branch; POPIS names it; non-empty VETA elements of the wanted branch are
            /// read as items, and those of other branches are skipped whole. The returned code is
            /// the last item code read.
            /// </summary>
            private object _importMonitoring(XmlTextReader xRead, string typ, int k_ref, string vetev_mon, int KodZakazky)
            {
                object kodPolozky = null;
                int depth = xRead.Depth;
                string znacka;
                while (this._nactiDalsi(xRead, depth))
                {
                    switch (xRead.Name)
                    {
                        case "CISLO":
                            znacka = xRead.ReadString();
                            this.dr_m_monitoring = this.mon_ds.Tables["m_monitoring"].NewRow();
                            this.k_m_monitoring--;
                            this.dr_m_monitoring["kod"] = this.k_m_monitoring;
                            this.dr_m_monitoring["znacka"] = znacka;
                            this.dr_m_monitoring["k_zakazka"] = KodZakazky;
                            this.dr_m_monitoring["sablona"] = false;
                            // A row is created for every CISLO but stored only for the wanted
                            // branch; POPIS of another branch writes into an unstored row.
                            if (this.dr_m_monitoring["znacka"].ToString().Trim() == vetev_mon)
                            {
                                this.mon_ds.Tables["m_monitoring"].Rows.Add(this.dr_m_monitoring);
                            }
                            break;

                        case "POPIS":
                            this.dr_m_monitoring["nazev"] = xRead.ReadString();
                            break;

                        case "VETA":
                            if ((xRead.Depth != 1) && !xRead.IsEmptyElement)
                            {
                                if (this.dr_m_monitoring["znacka"].ToString().Trim() == vetev_mon)
                                {
                                    kodPolozky = this._importMonitoringPolozky(xRead, xRead.Name, this.k_m_monitoring, DBNull.Value, this.dr_m_monitoring["znacka"].ToString());
                                    break;
                                }
                                xRead.Skip();
                            }
                            break;

                        case "IKONA":
                        case "SETRID":
                        case "I_REF":
                        case "STROM":
                        case "PRENESENO":
                            xRead.ReadString();
                            break;

                        case "MJ":
                            xRead.ReadString();
                            break;

                        default:
                            xRead.ReadString();
                            break;
                    }
                }
                return kodPolozky;
            }

            /// <summary>
            /// Reads one level of monitoring items and recurses for nested VETA elements, with the
            /// current item as parent. Each item's path is the parent's path, CR LF and its CISLO:
            /// branch 'M' with item 'A' containing 'B' gives 'M\r\nA' and 'M\r\nA\r\nB'. POPIS and
            /// MJ apply to the item last started, so CISLO has to come before them.
            /// </summary>
            private object _importMonitoringPolozky(XmlTextReader xRead, string typ, int k_ref, object k_predch, string Id_predka)
            {
                object kodPolozky = null;
                int depth = xRead.Depth;
                string strText;
                string idPolozky = string.Empty;
                while (this._nactiDalsi(xRead, depth))
                {
                    switch (xRead.Name)
                    {
                        case "CISLO":
                            strText = xRead.ReadString();
                            this.kod_m_monitoring_polozky--;
                            this.dr_m_monitoring_polozky = this.mon_ds.Tables["m_monitoring_polozky"].NewRow();
                            kodPolozky = this.dr_m_monitoring_polozky["kod"] = this.kod_m_monitoring_polozky;
                            this.dr_m_monitoring_polozky["znacka"] = strText;
                            this.dr_m_monitoring_polozky["k_predch"] = k_predch;
                            this.dr_m_monitoring_polozky["k_monitoring"] = k_ref;
                            this.dr_m_monitoring_polozky["monitoring"] = idPolozky = Id_predka + "\r\n" + this.dr_m_monitoring_polozky["znacka"].ToString();
                            this.mon_ds.Tables["m_monitoring_polozky"].Rows.Add(this.dr_m_monitoring_polozky);
                            break;

                        case "POPIS":
                            strText = xRead.ReadString();
                            this.dr_m_monitoring_polozky["nazev"] = strText;
                            break;

                        case "MJ":
                            strText = xRead.ReadString();
                            if (strText.Length > 0)
                            {
                                // The unit is looked up upper-cased but untrimmed, and an unknown
                                // unit gives DBNull.
                                this.dr_m_monitoring_polozky["k_mj"] = this._nullSafe(this.impR7Common.PreCachedSLists.sl_mj[strText.ToUpper()]);
                            }
                            break;

                        case "IKONA":
                        case "SETRID":
                        case "I_REF":
                        case "STROM":
                        case "PRENESENO":
                            strText = xRead.ReadString();
                            break;

                        case "VETA":
                            if (xRead.IsStartElement() && (xRead.Depth > depth))
                            {
                                this._importMonitoringPolozky(xRead, "PolozkyMonitoring", k_ref, kodPolozky, idPolozky);
                            }
                            break;

                        default:
                            strText = xRead.ReadString();
                            break;
                    }
                }
                return kodPolozky;
            }

            /// <summary>
            /// Saves a copy without the path column, then maps each item path to its new code.
            /// kody[1] must list the item codes in the row order of the second table; for example,
            /// the third item row gets kody[1][2].
            /// </summary>
            public void UlozUdajeMonitoringu()
            {
                DataSet dataSet = this.mon_ds.Copy();
                dataSet.Tables[1].Columns.Remove("monitoring");
                int[][] kody = this.impR7Common.impHelper.ZalozNoveVetySRelaci(dataSet, true);
                int index = 0;
                foreach (DataRow row in this.mon_ds.Tables[1].Rows)
                {
                    this.impR7Common.PreCachedSLists.sl_odkazy_monitoringu[row["monitoring"]] = kody[1][index];
                    index++;
                }
            }

            /// <summary>
            /// Moves the reader to the next non-empty start element inside the element at depth
            /// hloubka. It returns false once the reader gets back to that depth (the element's
            /// end), and false at EOF. When positioned on a start element it first steps into it.
            /// Trace: on &lt;VETA&gt; at depth 1 holding &lt;CISLO&gt;5&lt;/CISLO&gt;, a call with
            /// 1 returns true on CISLO. After ReadString leaves the reader on &lt;/CISLO&gt;, the
            /// next call reads on to &lt;/VETA&gt; at depth 1 and returns false. Empty elements
            /// such as &lt;MJ/&gt; are passed over and never returned.
            /// </summary>
            private bool _nactiDalsi(XmlTextReader xRead, int hloubka)
            {
                if (xRead.IsStartElement())
                {
                    xRead.Read();
                }
                while (!xRead.EOF && (xRead.IsEmptyElement || !xRead.IsStartElement()))
                {
                    if (xRead.Depth == hloubka)
                    {
                        return false;
                    }
                    xRead.Read();
                }
                return !xRead.EOF;
            }

            /// <summary>
            /// Turns null from a lookup list into DBNull for a DataRow field.
            /// </summary>
            private object _nullSafe(object obj1)
            {
                if (obj1 == null)
                {
                    return DBNull.Value;
                }
                return obj1;
            }

            /// <summary>
            /// Unit-collecting variant of _importMonitoring. It remembers the branch's CISLO and
            /// descends only into that branch's VETA elements.
            /// </summary>
            private void _importMonitoringCteniMJ(XmlTextReader xRead, string vetev_mon)
            {
                int depth = xRead.Depth;
                string znacka = string.Empty;
                while (this._nactiDalsi(xRead, depth))
                {
                    switch (xRead.Name)
                    {
                        case "CISLO":
                            znacka = xRead.ReadString();
                            break;

                        case "VETA":
                            if ((xRead.Depth != 1) && !xRead.IsEmptyElement)
                            {
                                if (znacka.Trim() == vetev_mon)
                                {
                                    this._importMonitoringPolozkyCteniMJ(xRead);
                                    break;
                                }
                                xRead.Skip();
                            }
                            break;

                        case "MJ":
                            xRead.ReadString();
                            break;

                        case "POPIS":
                        case "IKONA":
                        case "SETRID":
                        case "I_REF":
                        case "STROM":
                        case "PRENESENO":
                            break;

                        default:
                            xRead.ReadString();
                            break;
                    }
                }
            }

            /// <summary>
            /// Adds every new unit found in MJ elements at any depth, upper-cased, to sl_MerJed and
            /// as a one-column row to dtMJ. Units already known are ignored.
            /// </summary>
            private void _importMonitoringPolozkyCteniMJ(XmlTextReader xRead)
            {
                int depth = xRead.Depth;
                while (this._nactiDalsi(xRead, depth))
                {
                    switch (xRead.Name)
                    {
                        case "MJ":
                        {
                            string znackaMj = xRead.ReadString();
                            if ((znackaMj.Length > 0) && !this.sl_MerJed.ContainsKey(znackaMj.ToUpper()))
                            {
                                this.sl_MerJed.Add(znackaMj.ToUpper(), null);
                                this.dtMJ.Rows.Add(new object[] { znackaMj.ToUpper() });
                            }
                            break;
                        }
                        case "VETA":
                            if (xRead.IsStartElement() && (xRead.Depth > depth))
                            {
                                this._importMonitoringPolozkyCteniMJ(xRead);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Loads classification data from three XML files that share the prefix: _zatrideni.xml,
        /// _typy_zatrideni.xml and _kategorie.xml. New categories and classification types are
        /// saved to the database during preparation. The classification rows themselves are
        /// returned and saved later by ZapisDataVsechZatrideni, once objects and partners have
        /// their codes.
        /// </summary>
        private class UdajeZatrideni
        {
            private ImportR7Common impR7Common;
            private DataSet zatrid_ds;
            private DataRow dr_c_kategorie;
            /// <summary>
            /// Temporary negative codes for new rows, counting down per instance.
            /// </summary>
            private int k_c_kategorie;
            public static bool _bool_zatrideni;
            private DataRow dr_c_typy_zatrideni;
            private int k_c_typy_zatrideni;
            private DataRow dr_c_zatrideni;
            private int k_c_zatrideni;
            /// <summary>
            /// Temporary code of the root category being read; every category row stores it as
            /// kod_root.
            /// </summary>
            private int kod_root;
            /// <summary>
            /// Root codes whose whole subtree is not imported.
            /// </summary>
            private ArrayList kod_root_ignoruj = new ArrayList();
            /// <summary>
            /// Root category markers referenced by a used classification type, filled in the search
            /// pass of PripravUdajeTypuZatrideni.
            /// </summary>
            private ArrayList pouziteRootKategorieZnacky = new ArrayList();
            private const string STR_BudouciMO = "BUDOUCÍ MAJITEL OBJEKTU";
            /// <summary>
            /// Names of the classification types that occur in _zatrideni.xml; only these types are
            /// imported.
            /// </summary>
            private SortedList sl_pouzite_typy_zatrideni = new SortedList();
            /// <summary>
            /// Marker of the monitoring branch, whose categories are left out.
            /// </summary>
            private string vetev_mon;

            public UdajeZatrideni(ImportR7Common impR7Common)
            {
                this.impR7Common = impR7Common;
            }

            /// <summary>
            /// Runs the passes in a fixed order. It first finds which types are used, then which
            /// root categories those types need, then reads the categories themselves, then the
            /// types with links to the saved categories, and finally the classifications, which
            /// need the codes of both. The returned copy holds the prepared tables without
            /// c_kategorie and c_typy_zatrideni.
            /// </summary>
            public DataSet PripravUdaje(string pathwithprefix, string VyjmutaZnackaMonitoringu)
            {
                this.zatrid_ds = this.impR7Common.impHelper.VratDataProImportZatrideni();
                this.PripravUdajeZatrideniHledaniTypu(pathwithprefix + "_zatrideni.xml");
                this.PripravUdajeTypuZatrideni(pathwithprefix + "_typy_zatrideni.xml", true);
                this.PripravUdajeKategorie(pathwithprefix + "_kategorie.xml", VyjmutaZnackaMonitoringu);
                this.PripravUdajeTypuZatrideni(pathwithprefix + "_typy_zatrideni.xml", false);
                this.PripravUdajeZatrideni(pathwithprefix + "_zatrideni.xml");
                DataSet set = this.zatrid_ds.Copy();
                set.Tables["c_kategorie"].Clear();
                set.Tables["c_typy_zatrideni"].Clear();
                set.Tables.Remove("c_kategorie");
                set.Tables.Remove("c_typy_zatrideni");
                return set;
            }

            /// <summary>
            /// Reads the categories, leaving out the monitoring branch, and saves the new ones. It
            /// returns false without any change when the file is missing.
            /// </summary>
            private bool PripravUdajeKategorie(string fName, string vetev_mon)
            {
                this.vetev_mon = vetev_mon;
                if (!File.Exists(fName))
                {
                    return false;
                }
                XmlTextReader xRead = new XmlTextReader(new StreamReader(fName, Encoding.GetEncoding(0x4e2)));
                // Marker column used by NajdiShodneKategorie; rows with any value in it are
                // dropped.
                this.zatrid_ds.Tables["c_kategorie"].Columns.Add("neimportovat", typeof(bool));
                try
                {
                    while (xRead.IsStartElement() || this._nactiDalsi(xRead, xRead.Depth))
                    {
                        if (xRead.Name == "STAVDATA")
                        {
                            this._importKategorieZ(xRead, "", DBNull.Value, "");
                        }
                        else
                        {
                            xRead.Skip();
                        }
                    }
                }
                finally
                {
                    xRead.Close();
                }
                this.impR7Common.TraceOut(StringResource.GetString("strImportCategorys"));
                this.ZpracujKategorie();
                return true;
            }

            /// <summary>
            /// Drops duplicate category trees, then saves the remaining new categories (negative
            /// codes) and writes the returned codes back. The write-back assumes that every row
            /// from the first new one to the end is new, because codes are assigned by position
            /// from that row onward.
            /// </summary>
            private void ZpracujKategorie()
            {
                this.NajdiShodneKategorie();
                DataSet dsNove = new DataSet();
                dsNove.Tables.Add(this.zatrid_ds.Tables["c_kategorie"].Clone());
                int prvniNovy = this.zatrid_ds.Tables["c_kategorie"].Rows.Count;
                int pocet = prvniNovy;
                int poradi = 0;
                // prvniNovy starts at the row count, meaning none found, and takes the index of
                // the first negative code.
                foreach (DataRow current in this.zatrid_ds.Tables["c_kategorie"].Rows)
                {
                    if (((int) current["kod"]) < 0)
                    {
                        if (prvniNovy == pocet)
                        {
                            prvniNovy = poradi;
                        }
                        dsNove.Tables[0].ImportRow(current);
                    }
                    poradi++;
                }
                // The helper columns are dropped only from the copy; the working table keeps cesta
                // and kod_root for later lookups.
                dsNove.Tables["c_kategorie"].Columns.Remove("cesta");
                dsNove.Tables["c_kategorie"].Columns.Remove("kod_root");
                dsNove.Tables["c_kategorie"].Columns.Remove("neimportovat");
                int[][] kody = this.impR7Common.impHelper.ZalozNoveVetySRelaci(dsNove, true);
                for (int i = prvniNovy; i != this.zatrid_ds.Tables["c_kategorie"].Rows.Count; i++)
                {
                    this.zatrid_ds.Tables["c_kategorie"].Rows[i]["kod"] = kody[0][i - prvniNovy];
                }
            }

            /// <summary>
            /// Marks new root categories whose subtree adds nothing. A new root whose marker a used
            /// type needs is compared with the existing root of the same marker; if every path
            /// (cesta) under the new root already exists there, the whole new subtree is dropped,
            /// and lookups by path then find the existing rows. New roots that no used type needs
            /// are dropped as well. Example: existing 'R' has 'R' and 'R~A'; a new 'R' with 'R' and
            /// 'R~A' is dropped, while one that also has 'R~B' is kept in full. The dropped rows
            /// were only added, so Delete removes them from the table.
            /// </summary>
            private void NajdiShodneKategorie()
            {
                DataView view = new DataView(this.zatrid_ds.Tables["c_kategorie"]) {
                    RowFilter = "kod < 0 and k_predch is null"
                };
                SortedList noveKoreny = new SortedList();
                foreach (DataRowView radek in view)
                {
                    noveKoreny.Add(radek["znacka"], radek["kod"]);
                }
                foreach (DictionaryEntry entry in noveKoreny)
                {
                    if (this.pouziteRootKategorieZnacky.Contains(entry.Key))
                    {
                        DataRow[] existujici = this.zatrid_ds.Tables["c_kategorie"].Select("kod > 0 and k_predch is null and znacka = '" + entry.Key.ToString() + "'");
                        if (existujici.Length != 0)
                        {
                            int kodExistujicihoKorene = (int) existujici[0]["kod"];
                            int kodNovehoKorene = (int) entry.Value;
                            view.RowFilter = "kod_root= " + kodExistujicihoKorene;
                            SortedList cestyExistujicich = new SortedList();
                            foreach (DataRowView radek in view)
                            {
                                cestyExistujicich[radek["cesta"]] = radek["kod"];
                            }
                            view.RowFilter = "kod_root= " + kodNovehoKorene;
                            bool vseShodne = true;
                            foreach (DataRowView radek in view)
                            {
                                if (!cestyExistujicich.ContainsKey(radek["cesta"]))
                                {
                                    vseShodne = false;
                                    break;
                                }
                            }
                            if (vseShodne)
                            {
                                foreach (DataRowView radek in view)
                                {
                                    radek["neimportovat"] = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        view.RowFilter = "kod_root= " + (int) entry.Value;
                        foreach (DataRowView radek in view)
                        {
                            radek["neimportovat"] = true;
                        }
                    }
                }
                DataView neimportovane = new DataView(this.zatrid_ds.Tables["c_kategorie"]) {
                    RowFilter = "neimportovat is not null",
                    AllowDelete = true
                };
                for (int i = neimportovane.Count - 1; i >= 0; i--)
                {
                    neimportovane[i].Delete();
                }
            }

            /// <summary>
            /// Reads classification types. In search mode (the first call) it adds the helper
            /// columns and only collects the root category markers of used types. In normal mode it
            /// adds the new type rows, linked to categories by marker, then reconciles and saves
            /// them.
            /// </summary>
            private bool PripravUdajeTypuZatrideni(string fName, bool rezim_hledani_kategorie)
            {
                if (!File.Exists(fName))
                {
                    return false;
                }
                this.impR7Common.TraceOut("Import typů zatřídění");
                if (rezim_hledani_kategorie)
                {
                    this.zatrid_ds.Tables["c_typy_zatrideni"].Columns.Add("zn_kategorie", typeof(string));
                    this.zatrid_ds.Tables["c_typy_zatrideni"].Columns.Add("neimportovat", typeof(bool));
                }
                XmlTextReader xRead = new XmlTextReader(new StreamReader(fName, Encoding.GetEncoding(0x4e2)));
                try
                {
                    while (xRead.IsStartElement() || this._nactiDalsi(xRead, xRead.Depth))
                    {
                        if (xRead.Name == "STAVDATA")
                        {
                            this._importTypuZ(xRead, rezim_hledani_kategorie);
                        }
                        else
                        {
                            xRead.Skip();
                        }
                    }
                }
                finally
                {
                    xRead.Close();
                }
                if (rezim_hledani_kategorie)
                {
                    return true;
                }
                // Only one existing system type of kind 14 is considered. A new system type of
                // kind 14 renames it and is then dropped itself.
                DataView view = new DataView(this.zatrid_ds.Tables["c_typy_zatrideni"]) {
                    RowFilter = "kod > 0 and typ_zatrideni = 14 and system = 1"
                };
                DataRow row = null;
                if (view.Count > 0)
                {
                    row = view[0].Row;
                }
                view.RowFilter = "kod < 0";
                foreach (DataRowView novyTyp in view)
                {
                    if (object.Equals(novyTyp["system"], true) && object.Equals(novyTyp["typ_zatrideni"], (byte) 14))
                    {
                        if (row != null)
                        {
                            row["znacka"] = novyTyp["znacka"];
                            row["nazev"] = novyTyp["nazev"];
                            // AcceptChanges on the existing row marks the rename as unchanged in
                            // the dataset.
                            row.AcceptChanges();
                            novyTyp["neimportovat"] = true;
                        }
                    }
                    else if ((novyTyp["znacka"].ToString().Length > 0) && (novyTyp["tabulka1"].ToString().Length > 0) && (novyTyp["k_kategorie"] != DBNull.Value))
                    {
                        // Other new types need a marker, a table and a category, and they are
                        // dropped when an existing type has the same three.
                        string filterExpression = string.Format("kod > 0 and znacka = '{0}' and tabulka1 = '{1}' and k_kategorie = {2}", novyTyp["znacka"], novyTyp["tabulka1"], novyTyp["k_kategorie"]);
                        if (this.zatrid_ds.Tables["c_typy_zatrideni"].Select(filterExpression).Length != 0)
                        {
                            novyTyp["neimportovat"] = true;
                        }
                    }
                    else
                    {
                        novyTyp["neimportovat"] = true;
                    }
                }
                view.RowFilter = "neimportovat = true";
                view.AllowDelete = true;
                for (int i = view.Count - 1; i >= 0; i--)
                {
                    view[i].Delete();
                }
                // The whole table, existing rows included, is copied for saving. The codes are
                // then written back by position, so kody[0] must hold one code for each row, in
                // table order.
                DataSet set = new DataSet();
                set.Tables.Add(this.zatrid_ds.Tables["c_typy_zatrideni"].Copy());
                set.Tables["c_typy_zatrideni"].Columns.Remove("zn_kategorie");
                set.Tables["c_typy_zatrideni"].Columns.Remove("neimportovat");
                int[][] kody = this.impR7Common.impHelper.ZalozNoveVetySRelaci(set, true);
                int index = 0;
                while (index != this.zatrid_ds.Tables["c_typy_zatrideni"].Rows.Count)
                {
                    this.zatrid_ds.Tables["c_typy_zatrideni"].Rows[index]["kod"] = kody[0][index];
                    index++;
                }
                return true;
            }

            /// <summary>
            /// First pass over _zatrideni.xml: collects the names of the classification types it
            /// uses.
            /// </summary>
            private bool PripravUdajeZatrideniHledaniTypu(string fName)
            {
                if (!File.Exists(fName))
                {
                    return false;
                }
                XmlTextReader xRead = new XmlTextReader(new StreamReader(fName, Encoding.GetEncoding(0x4e2)));
                try
                {
                    while (xRead.IsStartElement() || this._nactiDalsi(xRead, xRead.Depth))
                    {
                        if (xRead.Name == "STAVDATA")
                        {
                            this._importZatrideniJenTypy(xRead, "");
                        }
                        else
                        {
                            xRead.Skip();
                        }
                    }
                }
                finally
                {
                    xRead.Close();
                }
                return true;
            }

            /// <summary>
            /// Reads classification rows into c_zatrideni with the helper columns TYP, ZATRIDENI,
            /// CISLO, POUZITO, znacka and znacka_kategorie, then resolves codes. The columns are
            /// added before the file check, so later filters on them work even without the file.
            /// 'BUDOUCÍ MAJITEL OBJEKTU' rows link to a partner found or created by the second part
            /// of the category path. 'TYP OBJEKTU' rows only set the flag. All others link the
            /// category found by path and the type found by name.
            /// </summary>
            private bool PripravUdajeZatrideni(string fName)
            {
                string[] casti;
                DataRow[] nalezene;
                this.impR7Common.TraceOut(StringResource.GetString("strImportSort"));
                this.zatrid_ds.Tables["c_zatrideni"].Rows.Clear();
                this.zatrid_ds.Tables["c_zatrideni"].Columns.Add("TYP", typeof(string));
                this.zatrid_ds.Tables["c_zatrideni"].Columns.Add("ZATRIDENI", typeof(string));
                this.zatrid_ds.Tables["c_zatrideni"].Columns.Add("CISLO", typeof(string));
                // POUZITO defaults to false. ImportObjektuu and ZapisDataVsechZatrideni set it,
                // and rows still false are dropped before saving.
                DataColumn column = this.zatrid_ds.Tables["c_zatrideni"].Columns.Add("POUZITO", typeof(string));
                column.AllowDBNull = false;
                column.DefaultValue = false;
                this.zatrid_ds.Tables["c_zatrideni"].Columns.Add("znacka", typeof(string));
                this.zatrid_ds.Tables["c_zatrideni"].Columns.Add("znacka_kategorie", typeof(string));
                if (!File.Exists(fName))
                {
                    return false;
                }
                XmlTextReader xRead = new XmlTextReader(new StreamReader(fName, Encoding.GetEncoding(0x4e2)));
                try
                {
                    while (xRead.IsStartElement() || this._nactiDalsi(xRead, xRead.Depth))
                    {
                        if (xRead.Name == "STAVDATA")
                        {
                            this._importZatrideni(xRead, "");
                        }
                        else
                        {
                            xRead.Skip();
                        }
                    }
                }
                finally
                {
                    xRead.Close();
                }
                foreach (DataRow current in this.zatrid_ds.Tables["c_zatrideni"].Rows)
                {
                    switch (current["ZATRIDENI"].ToString().ToUpper())
                    {
                        case STR_BudouciMO:
                        {
                            // Example: a category path 'X~P100' gives the partner code 'P100',
                            // named after the category at that path.
                            casti = current["znacka_kategorie"].ToString().Split(new char[] { '~' });
                            nalezene = this.zatrid_ds.Tables["c_typy_zatrideni"].Select("typ_vazby = 1 and znacka ='" + current["ZATRIDENI"] + "'");
                            if (nalezene.Length != 0)
                            {
                                current["k_typ_zatrideni"] = nalezene[0]["kod"];
                            }
                            if (casti.Length == 2)
                            {
                                ArrayList datachList = new ArrayList();
                                nalezene = this.zatrid_ds.Tables["c_kategorie"].Select("cesta='" + current["znacka_kategorie"] + "'");
                                string nazevKategorie = "";
                                if (nalezene.Length != 0)
                                {
                                    nazevKategorie = nalezene[0]["nazev"].ToString();
                                }
                                datachList.Add(new AL_Member("nazev", nazevKategorie));
                                current["k_veta2"] = this._nullSafe(this.impR7Common.VytvorNeboVratNavazujici("c_partneri", "znacka", casti[1], datachList));
                            }
                            break;
                        }
                        case "TYP OBJEKTU":
                            this.impR7Common._bool_zatrideni_typ_objektu = true;
                            break;

                        default:
                            nalezene = this.zatrid_ds.Tables["c_kategorie"].Select("cesta='" + current["znacka_kategorie"] + "'");
                            if (nalezene.Length != 0)
                            {
                                current["k_veta2"] = nalezene[0]["kod"];
                            }
                            nalezene = this.zatrid_ds.Tables["c_typy_zatrideni"].Select("typ_vazby = 0 and znacka ='" + current["ZATRIDENI"] + "'");
                            if (nalezene.Length != 0)
                            {
                                current["k_typ_zatrideni"] = nalezene[0]["kod"];
                            }
                            break;
                    }
                }
                return true;
            }

            /// <summary>
            /// Reads one level of categories recursively. Each row gets a temporary code, its
            /// parent and a path: 'A' for a root and 'A~B' for its child. A root that is the
            /// monitoring branch, 'TYP OBJEKTU' or 'BUDOUCÍ MAJITEL OBJEKTU', or that no used type
            /// needs, puts its code on the ignore list, and no row under an ignored root is added.
            /// </summary>
            private object _importKategorieZ(XmlTextReader xRead, string typ, object obj_k_predch, string Id_predka)
            {
                object odp = null;
                int depth = xRead.Depth;
                string znacka;
                string cesta = string.Empty;
                while (this._nactiDalsi(xRead, depth))
                {
                    // When the parent path equals the monitoring marker, every element at this
                    // level is skipped.
                    if ((this.vetev_mon.Length > 0) && (Id_predka == this.vetev_mon))
                    {
                        xRead.Skip();
                        continue;
                    }
                    switch (xRead.Name)
                    {
                        case "CISLO":
                            znacka = xRead.ReadString();
                            this.k_c_kategorie--;
                            this.dr_c_kategorie = this.zatrid_ds.Tables["c_kategorie"].NewRow();
                            odp = this.dr_c_kategorie["kod"] = this.k_c_kategorie;
                            this.dr_c_kategorie["k_predch"] = obj_k_predch;
                            this.dr_c_kategorie["znacka"] = znacka;
                            this.dr_c_kategorie["system"] = false;
                            this.dr_c_kategorie["k_ikona"] = 1;
                            if (Id_predka == string.Empty)
                            {
                                this.dr_c_kategorie["cesta"] = cesta = znacka;
                                this.kod_root = (int) odp;
                            }
                            else
                            {
                                this.dr_c_kategorie["cesta"] = cesta = Id_predka + "~" + znacka;
                            }
                            this.dr_c_kategorie["kod_root"] = this.kod_root;
                            // Checked only in the outermost call, where the entry depth is 0.
                            if ((depth == 0) && ((this.dr_c_kategorie["znacka"].ToString() == this.vetev_mon) || (this.dr_c_kategorie["znacka"].ToString().ToUpper() == "TYP OBJEKTU") || (this.dr_c_kategorie["znacka"].ToString().ToUpper() == STR_BudouciMO) || !this.pouziteRootKategorieZnacky.Contains(this.dr_c_kategorie["znacka"].ToString())))
                            {
                                this.kod_root_ignoruj.Add(this.kod_root);
                            }
                            if (!this.kod_root_ignoruj.Contains(this.kod_root))
                            {
                                this.zatrid_ds.Tables["c_kategorie"].Rows.Add(this.dr_c_kategorie);
                            }
                            break;

                        case "POPIS":
                            this.dr_c_kategorie["nazev"] = xRead.ReadString();
                            break;

                        case "VETA":
                            if ((xRead.Depth != 1) && !xRead.IsEmptyElement)
                            {
                                this._importKategorieZ(xRead, xRead.Name, odp, cesta);
                            }
                            break;

                        case "IKONA":
                        case "SETRID":
                        case "I_REF":
                        case "STROM":
                        case "PRENESENO":
                            xRead.ReadString();
                            break;

                        case "MJ":
                            xRead.ReadString();
                            break;

                        default:
                            xRead.ReadString();
                            break;
                    }
                }
                return odp;
            }

            /// <summary>
            /// Reads classification types recursively. NAZEV must come before TABULKA, which starts
            /// the row and consumes the name. The row is added at CISLO, the category marker, and
            /// only for a mapped table, a non-empty marker other than the monitoring branch and
            /// 'TYP OBJEKTU', and a type name used in _zatrideni.xml.
            /// </summary>
            private object _importTypuZ(XmlTextReader xRead, bool rezim_hledani_kategorie)
            {
                object odp = null;
                int depth = xRead.Depth;
                string strText = string.Empty;
                string nazevTypu = string.Empty;
                while (this._nactiDalsi(xRead, depth))
                {
                    switch (xRead.Name)
                    {
                        case "VETA":
                            if ((xRead.Depth != 1) && !xRead.IsEmptyElement)
                            {
                                this._importTypuZ(xRead, rezim_hledani_kategorie);
                            }
                            break;

                        case "NAZEV":
                            nazevTypu = xRead.ReadString();
                            break;

                        case "TABULKA":
                        {
                            string tabulka = xRead.ReadString();
                            this.dr_c_typy_zatrideni = this.zatrid_ds.Tables["c_typy_zatrideni"].NewRow();
                            // Source table names map to target tables. An unknown name leaves
                            // tabulka1 empty, so the row is never added.
                            switch (tabulka)
                            {
                                case "C_ETAPY":
                                    this.dr_c_typy_zatrideni["tabulka1"] = "r_etapy_var";
                                    break;

                                case "C_ZAKAZKY":
                                    this.dr_c_typy_zatrideni["tabulka1"] = "r_zakazky";
                                    break;

                                case "C_PARTNERI":
                                    this.dr_c_typy_zatrideni["tabulka1"] = "c_partneri";
                                    break;

                                case "C_UTVARY":
                                    this.dr_c_typy_zatrideni["tabulka1"] = "c_utvary";
                                    break;
                            }
                            this.k_c_typy_zatrideni--;
                            this.dr_c_typy_zatrideni["kod"] = this.k_c_typy_zatrideni;
                            this.dr_c_typy_zatrideni["nazev"] = this.dr_c_typy_zatrideni["znacka"] = nazevTypu;
                            // 'BUDOUCÍ MAJITEL OBJEKTU' becomes system type 14 linking to partners
                            // with typ_vazby 1; every other type gets typ_vazby 0 and
                            // typ_zatrideni 0.
                            if (this.dr_c_typy_zatrideni["nazev"].ToString().ToUpper() == STR_BudouciMO)
                            {
                                this.dr_c_typy_zatrideni["typ_zatrideni"] = 14;
                                this.dr_c_typy_zatrideni["system"] = true;
                                this.dr_c_typy_zatrideni["tabulka2"] = "c_partneri";
                                this.dr_c_typy_zatrideni["typ_vazby"] = 1;
                            }
                            else
                            {
                                this.dr_c_typy_zatrideni["typ_vazby"] = 0;
                                this.dr_c_typy_zatrideni["typ_zatrideni"] = 0;
                                this.dr_c_typy_zatrideni["system"] = false;
                            }
                            nazevTypu = string.Empty;
                            break;
                        }
                        case "POVINNE":
                            strText = xRead.ReadString();
                            if (strText == "ANO")
                            {
                                this.dr_c_typy_zatrideni["povinne"] = true;
                            }
                            else
                            {
                                this.dr_c_typy_zatrideni["povinne"] = false;
                            }
                            break;

                        case "MULTIVYBER":
                            strText = xRead.ReadString();
                            if (strText == "ANO")
                            {
                                this.dr_c_typy_zatrideni["multivyber"] = true;
                            }
                            else
                            {
                                this.dr_c_typy_zatrideni["multivyber"] = false;
                            }
                            break;

                        case "ODKAZ":
                            this._importTypuZ(xRead, rezim_hledani_kategorie);
                            break;

                        case "CISLO":
                            strText = xRead.ReadString();
                            this.dr_c_typy_zatrideni["zn_kategorie"] = strText;
                            if ((this.dr_c_typy_zatrideni["tabulka1"] != DBNull.Value) && (strText.Length > 0) && (strText != this.vetev_mon) && (strText.ToUpper() != "TYP OBJEKTU") && this.sl_pouzite_typy_zatrideni.ContainsKey(this.dr_c_typy_zatrideni["nazev"].ToString()))
                            {
                                if (rezim_hledani_kategorie)
                                {
                                    this.pouziteRootKategorieZnacky.Add(strText);
                                    break;
                                }
                                this.zatrid_ds.Tables["c_typy_zatrideni"].Rows.Add(this.dr_c_typy_zatrideni);
                                // The category is linked by marker among the categories not
                                // flagged for dropping, and the first match wins.
                                string filterExpression = "neimportovat is null and znacka = '" + strText + "'";
                                DataRow[] nalezene = this.zatrid_ds.Tables["c_kategorie"].Select(filterExpression);
                                if (nalezene.Length != 0)
                                {
                                    this.dr_c_typy_zatrideni["k_kategorie"] = nalezene[0]["kod"];
                                }
                            }
                            break;

                        case "RELNAME":
                            break;

                        default:
                            xRead.ReadString();
                            break;
                    }
                }
                return odp;
            }

            /// <summary>
            /// Reads classification rows recursively. An ODKAZ with TYP C_TYPY_ZATRIDENI starts a
            /// new row, and references of other types fill the current row, so C_TYPY_ZATRIDENI has
            /// to come first. The recursion passes the reference type, so a CISLO inside a
            /// C_KATEGORIE reference becomes znacka_kategorie, and any other CISLO becomes znacka.
            /// </summary>
            private object _importZatrideni(XmlTextReader xRead, string typ)
            {
                object odp = null;
                int depth = xRead.Depth;
                while (this._nactiDalsi(xRead, depth))
                {
                    switch (xRead.Name)
                    {
                        case "VETA":
                            if ((xRead.Depth != 1) && !xRead.IsEmptyElement)
                            {
                                this._importZatrideni(xRead, "");
                            }
                            break;

                        case "ODKAZ":
                            if (xRead.HasAttributes)
                            {
                                while (xRead.MoveToNextAttribute())
                                {
                                    if (xRead.Name == "TYP")
                                    {
                                        switch (xRead.Value)
                                        {
                                            case "C_TYPY_ZATRIDENI":
                                                this.dr_c_zatrideni = this.zatrid_ds.Tables["c_zatrideni"].NewRow();
                                                this.k_c_zatrideni--;
                                                this.dr_c_zatrideni["kod"] = this.k_c_zatrideni;
                                                this.zatrid_ds.Tables["c_zatrideni"].Rows.Add(this.dr_c_zatrideni);
                                                break;

                                            case "C_ETAPY":
                                                this.dr_c_zatrideni["TYP"] = "R_ETAPY_VAR";
                                                break;

                                            case "C_PARTNERI":
                                                this.dr_c_zatrideni["TYP"] = "C_PARTNERI";
                                                break;

                                            case "C_UTVARY":
                                                this.dr_c_zatrideni["TYP"] = "C_UTVARY";
                                                break;
                                        }
                                        this._importZatrideni(xRead, xRead.Value);
                                    }
                                }
                            }
                            break;

                        case "CISLO":
                            if (typ == "C_KATEGORIE")
                            {
                                this.dr_c_zatrideni["znacka_kategorie"] = xRead.ReadString();
                            }
                            else
                            {
                                this.dr_c_zatrideni["znacka"] = xRead.ReadString();
                            }
                            break;

                        case "ETAPA":
                            this.dr_c_zatrideni["znacka"] = xRead.ReadString();
                            break;

                        case "NAZEV":
                            this.dr_c_zatrideni["ZATRIDENI"] = xRead.ReadString();
                            break;

                        case "NUM_1":
                            this.dr_c_zatrideni["N1"] = xRead.ReadString();
                            break;

                        default:
                            xRead.ReadString();
                            break;
                    }
                }
                return odp;
            }

            /// <summary>
            /// Collects every distinct NAZEV value in the file, at any depth and inside references.
            /// </summary>
            private object _importZatrideniJenTypy(XmlTextReader xRead, string typ)
            {
                object odp = null;
                int depth = xRead.Depth;
                while (this._nactiDalsi(xRead, depth))
                {
                    switch (xRead.Name)
                    {
                        case "VETA":
                            if ((xRead.Depth != 1) && !xRead.IsEmptyElement)
                            {
                                this._importZatrideniJenTypy(xRead, "");
                            }
                            break;

                        case "ODKAZ":
                            if (xRead.HasAttributes)
                            {
                                while (xRead.MoveToNextAttribute())
                                {
                                    if (xRead.Name == "TYP")
                                    {
                                        this._importZatrideniJenTypy(xRead, xRead.Value);
                                    }
                                }
                            }
                            break;

                        case "NAZEV":
                        {
                            string nazev = xRead.ReadString();
                            if (!this.sl_pouzite_typy_zatrideni.ContainsKey(nazev))
                            {
                                this.sl_pouzite_typy_zatrideni.Add(nazev, null);
                            }
                            break;
                        }
                        default:
                            xRead.ReadString();
                            break;
                    }
                }
                return odp;
            }

            /// <summary>
            /// Same reader stepping as UdajeMonitoringu._nactiDalsi: true on the next non-empty
            /// start element inside depth hloubka, false at that element's end or at EOF.
            /// </summary>
            private bool _nactiDalsi(XmlTextReader xRead, int hloubka)
            {
                if (xRead.IsStartElement())
                {
                    xRead.Read();
                }
                while (!xRead.EOF && (xRead.IsEmptyElement || !xRead.IsStartElement()))
                {
                    if (xRead.Depth == hloubka)
                    {
                        return false;
                    }
                    xRead.Read();
                }
                return !xRead.EOF;
            }

            private object _nullSafe(object obj1)
            {
                if (obj1 == null)
                {
                    return DBNull.Value;
                }
                return obj1;
            }
        }
    }
}
