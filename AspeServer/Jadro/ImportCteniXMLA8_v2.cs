/*
 * Reads a building-data XML export with a forward-only XmlTextReader and fills in-memory DataSets.
 * A8_ds receives the tree (r_strom), items, links (r_vazby) and CEF history rows, while kv_ds,
 * sr_ds and srInv_ds hold price-related lookup tables prepared before reading. Run2 runs the full
 * import: it reads options from dsVoleb, prepares the DataSets, hands each top-level StavData
 * element to _import, then calls DohledaniVazeb to resolve link targets against the finished tree.
 * RunCteniUtvaru reads the same format through _import_JenSekceUtvary and then copies type tables
 * and unclassified entries into A8_ds. Most fields are parser cursors shared by the reading
 * methods, one current row and one key counter per table, so calls on one instance must not
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Collections;
using System.Globalization;
using System.DirectoryServices;

namespace AspeServer.Jadro 
{
    public partial class ImportCteniXMLA8_v2
    {
        #region public & defined variables

        public StreamWriter logWriter;

        public DataSet kv_ds = new DataSet();
        public DataSet sr_ds = new DataSet();
        public DataSet srInv_ds = new DataSet();
        public DataSet mon_ds = new DataSet();
        /// <summary>
        /// Its first table lists link endpoints gathered while reading; DohledaniVazeb fills kod2,
        /// k_predch2 and final2 on these rows and matches them to r_vazby rows.
        /// </summary>
        public DataSet vazbyHGM_ds = new DataSet();

        public DataSet dsVoleb;
        public string provadena_cinnost;
        public byte _typ_ceny;
        private bool ImportStavby;
        public bool ImportMMR;
        public SortedLists_Ciselniku sls;
        public SortedList zvoleneObjekty;
        public SortedList zvoleneJRBU;

        /// <summary>
        /// Collects the import result: r_strom, r_polozky, r_zmeny_stavby, r_vazby and
        /// r_polozky_historie_cef, plus, after RunCteniUtvaru, copied type tables and unclassified
        /// lists.
        /// </summary>
        public DataSet A8_ds = new DataSet();

        public string Provadi_v_XML;
        public string Provadi_v_XML_cesta = string.Empty;
        private bool _kv_zalozen = false;

        private bool _sr_zalozen = false;
        
        /// <summary>
        /// Fixed Czech culture with user overrides turned off, so formatting does not depend on the
        /// settings of the machine's account.
        /// </summary>
        private CultureInfo CI = new CultureInfo("cs-CZ", false);

        public bool RemFixCen = false;

        private bool pouzivatVyssiAgregace = false;

        private bool doplnKalkulaci = false;

        private bool _JenKategDod = false;
        private bool _JenSkupinyDod = false;

        private bool JenDodatky = false;
       
        public bool BylaChybaTELDAREL = false;
        private bool _ImportovatZmenyStavby = true;
        private bool isSkip;
        private bool PrepsatFinancovaniCEF = false;
        private bool ImportAktivit;
        private bool BylXC4;
        private bool cerpatZApocitatelne = false;
        private bool importovatJenDodatky = false;
        private bool cerpatZApocitatelneCilVar = false;
        /// <summary>
        /// Defaults to true and is replaced in Run2 only when the VolbyImportu column holds a real
        /// bool, so DBNull keeps true.
        /// </summary>
        private bool ImportovatZapocitatelne = true;
        
        public event BeforeStavbaReadEventHandler OnBeforeStavbaRead;
        public event AfterTypCenyStavbyReadEventHandler OnAfterTypCenyStavbyRead;
        public event AfterStavbaReadEventHandler OnAfterStavbaRead;

        public bool KV_zalozen
        {
            get
            {
                return _kv_zalozen;
            }
            set
            {
                _kv_zalozen = value;
            }
        }
        public bool SR_zalozen
        {
            get
            {
                return _sr_zalozen;
            }
            set
            {
                _sr_zalozen = value;
            }
        }

        /// <summary>
        /// Stays -1 until Run2 stores the variant key passed to it.
        /// </summary>
        int _kod_var = -1;

        /// <summary>
        /// Decremented before each new CEF history row, so every row gets a key one below the
        /// previous one.
        /// </summary>
        int k_kod_HistorieAkt_CEF;

        /// <summary>
        /// The history row being filled; every element after datum_platnost_od writes into it.
        /// </summary>
        DataRow dr_r_polozky_akt_CEF;

        /// <summary>
        /// Label for amendments; Run2 resets it to "ZBV" and may replace it from g_param.
        /// </summary>
        string NazevDodatku = string.Empty;

        public bool ZdrojEstiCon;

        /// <summary>
        /// When cleared, _importPRHistorieCEF stops at its next element and returns DBNull.Value.
        /// </summary>
        private bool threadBezi = true;
        private bool ImportBezHistorieCEF = true;

        #endregion

        #region Stav importu

        private int pocetMistMnCerp;
        private int pocetMistMnRozp;
        private int pocetMistOCJOC;
        private bool ImportBezZatrideni;
        private bool ImportBezKategDod;
        private bool ImportBezKategDod2;
        private bool ImportBezSkupinDod;
        private bool Zaokrouhli;
        private bool ByloNacitaniCiselniku;
        private int k_p_preruseni;
        private DataRow dr_p_pr;
        private int k_p_pr;
        private bool NacitamOBD;
        private bool preRead;
        private DataRow NewDrSplatky;
        private bool JinyFormatDatumu;
        private int kod_c_kv_pkv;
        private int kod_c_kv_typy;
        private DataRow dr_c_kv_typy;
        private DataRow dr_c_kv_pkv;
        private DataRow dr_c_kv_koef;
        private DataRow dr_c_kv_seznam;
        private DataRow dr_r_polozky_kalk_rozpis;
        private DataRow dr_r_polozky_kalk;
        private int kod_r_polozky_kalk;
        private DataRow dr_r_polozky_dod_kateg;
        private int k_r_polozky_dod_kateg;
        private DataRow dr_r_polozky_dod_skupiny;
        private int k_r_polozky_dod_skupiny;
        private DataRow dr_r_polozky_dod_skupiny_SZ;
        private int k_r_polozky_dod_skupiny_SZ;
        private DataRow dr_r_polozky_dod_skupiny_vazba;
        private int k_r_polozky_dod_skupiny_vazba;
        private DataRow dr_r_polozky_dod;
        private int k_r_polozky_dod;
        private DataRow dr_r_polozky_atributy;
        private int k_r_polozky_atributy;
        private DataRow dr_r_polozky_rozpis_cinnosti;
        private int k_r_polozky_rozpis_cinnosti;
        private DataRow dr_r_kv_hodnoty;
        private int k_r_kv_hodnoty;
        private DataRow dr_r_polozky_odpady;
        private int k_r_polozky_odpady;
        private DataRow dr_r_polozky_subd;
        private int k_r_polozky_subd;
        private DataRow dr_r_polozky;
        private int k_r_polozky;
        private int rs_kod_predch_pr;
        private int ObjektNadZP;
        private bool spatny_vykaz;
        private DataRow dr_r_stav_dily;
        private int k_r_stav_dily;
        private bool importStavDiluPovolen;
        private int cache_rs_k_predch;
        private int k_pvazba;
        private int finPlanKod;
        private int finPlanKodV;
        /// <summary>
        /// Rows carry a kv flag; VytvorDSNezaradene builds the "kv" table when any row is true and
        /// the "sr" table when any is false.
        /// </summary>
        private DataTable dtNezaradene;
        /// <summary>
        /// Added to A8_ds as the same instance, so it must not already belong to another DataSet.
        /// </summary>
        private DataTable dtKategDod;
        private DataRow dr_c_kategorie;
        private int kod_c_kategorie;
        private int kod_root;
        private DataRow dr_c_utvary;
        private int kod_c_utvary;
        private DataRow dr_m_monitoring;
        private int k_m_monitoring;
        private DataRow dr_m_monitoring_polozky;
        private int kod_m_monitoring_polozky;
        private DataRow dr_c_partneri;
        private int kod_c_partneri;
        private DataRow dr_c_kateg_Dod;
        private DataRow dr_c_kateg_Dod2;
        private DataRow dr_c_skupiny_Dod;
        private int k_c_kategDodJRBU;
        private DataRow dr_PR_JRBU;
        private DataRow dr_c_mj;
        private int k_c_mj;
        private int k_c_kategDod;
        private int k_c_skupinyDod;
        private DataRow dr_c_typy_zatrideni;
        private int k_c_typy_zatrideni;
        private DataRow dr_c_zatrideni;
        private int k_c_zatrideni;
        private byte _typ_vazby;
        private DataRow[] drs_typy;
        private DataRow dr_c_zatrideni_p;
        private DataSet ds_tmp_Zatr;
        private DataRow dr_c_odpady;
        private int k_c_odpady;
        private DataRow dr_r_popisy;
        private int rs_kod;
        private DataRow dr_r_milniky;
        private int rs_kod_predch_cin;
        private DataRow dr_hgm_cinnosti;
        private DataRow dr_r_vazby;
        private DataRow rowVazba;
        private int vazbaMyID;
        private DataRow dr_r_sr_hodnoty;
        private int k_r_sr_hodnoty;
        private DataRow dr_r_sr_koef;
        private bool zvolDodatek;
        private DataRow dr_r_dodatky;
        private int k_r_dodatky;
        private DataRow dr_r_dodatky_jrbu;
        private DataRow dr_r_dodatky_jrbuKat;
        private DataRow drPopisSkupinDod;
        private int k_zmena;
        private DataRow dr_r_zmeny_stavby;
        private DataRow dr_r_etapy_var;
        private int k_r_etapy_var;
        private int rs_kod_predch_etapy;
        private bool zvolObjekt;
        private bool BylDPH;
        private int k_r_strom;
        private DataRow dr_zakazky_var;
        private DataRow dr_zakazky;
        private bool PouzivatKategDodIM;
        private bool PouzivatSkupinyDodIM;
        private bool TELDAREL_EU_fondy;
        private DataRow drSdruzeni;
        private bool sdruzeni;
        private DataRow drBankSpoj;
        private int kodDatVerze;
        private ArrayList objetyNejUrovni;
        private int kodVerze;
        private DataSet dsExistujiciNO;
        private int provadipocet;
        private DataRow dr_r_kv_koef;
        private int kod_c_sr_pol;
        private int kod_c_sr_typy;
        private DataRow dr_c_sr_typy;
        private DataRow dr_c_sr_pol;
        private DataRow dr_c_sr_koef;
        private DataRow dr_c_sr_seznam;
        public DataSet ds_SuperSR;
        public DataSet Hodnoty;
        private DataRow dr_c_sr_typy_Inv;
        private DataRow dr_c_sr_pol_Inv;
        private DataRow dr_c_sr_koef_Inv;
        private DataRow dr_c_sr_seznam_Inv;
        private DataRow dr_r_sr_hodnota_rozpis;
        private DataRow dr_r_sr_hodnota_rozpis_eta;
        private bool TELDAREL_Priprava;
        private DataRow dr_r_sr_koef_inv;

        private DataSet dskategorie = new DataSet();
        private int k = -1;
        private object kod_odkazu_mon = DBNull.Value;
        private string cache_seq = string.Empty;
        private int max_uroven = -1;
        private string cestaZatrideni = string.Empty;
        private Hashtable htFA = new Hashtable();
        private Hashtable htFAV = new Hashtable();
        private int staryImportSdruzeni = -1;
        private DateTime MinDatumZahajeniObj = DateTime.Today;
        private DateTime MaxDatumDokonceniObj = DateTime.Today;
        private int k_r_kv_koef = -1000;
        public bool nactenoSR = true;
        private Stack STUrovne = new Stack();
        private object znackaINV = DBNull.Value;
        private object typ_PSR = DBNull.Value;
        private bool PrvniPolozka = true;

        #endregion

        #region Defined Constructors

        public ImportCteniXMLA8_v2():base()
        {

        }

        /// <summary>
        /// _ImportStavby sets the import mode; _typ_ceny later decides typ_kv and typ_sr in Run2.
        /// The parameterless constructor leaves _typ_ceny at 0.
        /// </summary>
        public ImportCteniXMLA8_v2(bool _ImportStavby,byte _typ_ceny)   
        {
            ImportStavby = _ImportStavby; this._typ_ceny = _typ_ceny;         
        }
        #endregion
       
        /// <summary>
        /// Requires dsVoleb with a VolbyImportu table whose first row holds the options. k_varianta
        /// becomes the default variant key of new item and change rows; the two lists restrict
        /// which objects and JRBU entries are taken.
        /// </summary>
        public void Run2(FileStream fs,SortedList zvoleneObjekty,SortedList zvoleneJRBU, bool doplnKalk,int k_varianta, bool JenKategorieDod,bool ImportZmenStavby, bool JenSkupinyDod,bool JeXC4,bool _cerpatZapocitatlneCilVAr)
        {
            doplnKalkulaci = doplnKalk;
            _JenKategDod = JenKategorieDod;
            _JenSkupinyDod = JenSkupinyDod;
            BylXC4 = JeXC4;
            // Both overrides are reset on every run, so nothing carries over from an earlier
            // import on this instance.
            cerpatZApocitatelne = false;
            cerpatZApocitatelneCilVar = _cerpatZapocitatlneCilVAr;
            // Any non-bool value, such as DBNull, leaves the flag at true.
            ImportovatZapocitatelne = dsVoleb.Tables["VolbyImportu"].Rows[0]["ImportovatZapocitatelne"] is bool ? Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["ImportovatZapocitatelne"]) : true;

            PrepsatFinancovaniCEF = false;
            // Convert.ToBoolean throws InvalidCastException on DBNull, so ImportovatAktivity and
            // jen_dodatky must be filled.
            ImportAktivit = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["ImportovatAktivity"]);
            
            JenDodatky = Convert.ToBoolean(dsVoleb.Tables["VolbyImportu"].Rows[0]["jen_dodatky"]);
		
            try
            {
                XmlTextReader xRead = new XmlTextReader(fs);
               
                this.zvoleneObjekty = zvoleneObjekty;
                this.zvoleneJRBU = zvoleneJRBU;

                _ImportovatZmenyStavby = ImportZmenStavby;

                // The label comes from g_param.zmena_nazev3 when building changes are imported and
                // that value is not blank; otherwise it stays "ZBV".
                NazevDodatku = "ZBV";
                if (ImportZmenStavby)
                {
                    object zaloha = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 zmena_nazev3 from g_param");
                    NazevDodatku =  zaloha.ToString().Trim() == "" ? NazevDodatku : zaloha.ToString().Trim();
                }


                VytvorDSKV();
                VytvorDSSR();
                VytvorDSSRInv();

                _kod_var = k_varianta;

                // Price type 3 marks the KV list as typ_kv 0, any other as 1; e.g. _typ_ceny 2
                // gives typ_kv 1.
                if (_typ_ceny == 3)
                {
                    kv_ds.Tables["c_kv_seznam"].Rows[0]["typ_kv"] = 0;
                }
                else
                {
                    kv_ds.Tables["c_kv_seznam"].Rows[0]["typ_kv"] = 1;
                }

                // Price types 0 and 1 give typ_sr 1, others 0; with 3, both the KV and SR lists
                // end up at 0. These writes expect row 0 to exist in each c_*_seznam table.
                if (_typ_ceny == 0 || _typ_ceny == 1)
                {
                    sr_ds.Tables["c_sr_seznam"].Rows[0]["typ_sr"] = 1;
                }
                else
                {
                    sr_ds.Tables["c_sr_seznam"].Rows[0]["typ_sr"] = 0;
                }

                srInv_ds.Tables["c_sr_seznam"].Rows[0]["typ_inv_dod"] = 1;

                // Turns the setup edits into Unchanged rows, so only rows created while reading
                // appear as Added.
                kv_ds.AcceptChanges();
                sr_ds.AcceptChanges();
                srInv_ds.AcceptChanges();

                VytvorDSStruktur(false);
                VytvorDSvazbyHGM_ds();

                // New item and change rows pick up the variant key by default, so the reading code
                // need not set it on each row.
                A8_ds.Tables["r_polozky"].Columns["k_varianta"].DefaultValue = k_varianta;
                A8_ds.Tables["r_zmeny_stavby"].Columns["k_varianta"].DefaultValue = k_varianta;

                try
                {
                    // IsStartElement moves past whitespace and comments to the next tag; when the
                    // reader is not on a start element, _nactiDalsi advances at the current depth.
                    // Only StavData elements reach _import; other top-level elements are skipped
                    // together with their content.
                    while(xRead.IsStartElement() || _nactiDalsi(xRead, xRead.Depth))
                    {                        
                        String name = xRead.Name;
                        if (name == "StavData")
                        {                           
                            _import(xRead, "", -1);                         
                        }                        
                        else
                        {
                            xRead.Skip();
                        }
                    }
                }
                catch (XmlException) {throw;}
                catch (Exception) {throw;}
                finally {xRead.Close();}

                // Runs only after the whole document is read, so every r_strom node is present
                // when link targets are looked up.
                DohledaniVazeb();
            }
            finally
            {
                // Reset even when reading fails, so the calculation option does not carry over
                // into a later run.
                doplnKalkulaci = false;
            }
        }

        /// <summary>
        /// Reads the children of one CEF history element under depth iDepth into new
        /// r_polozky_historie_cef rows linked to item k_ref. Each datum_platnost_od opens a new
        /// row, and the following elements fill that row, so the date must come first in each
        /// entry. Returns DBNull.Value when threadBezi is cleared; otherwise the result stays null.
        /// </summary>
        private object _importPRHistorieCEF(XmlTextReader xRead,string typ, int k_ref)
        {
            int iDepth = xRead.Depth;
            object result = null;
            while (_nactiDalsi(xRead, iDepth))
            {
                if (!threadBezi) { return System.DBNull.Value; }

                string name = xRead.Name;
                switch (name)
                {
                    case "datum_platnost_od":
                        --k_kod_HistorieAkt_CEF;

                        // kod and kod_novy start equal.
                        dr_r_polozky_akt_CEF = A8_ds.Tables["r_polozky_historie_cef"].NewRow();
                        dr_r_polozky_akt_CEF["kod"] = this.k_kod_HistorieAkt_CEF;
                        dr_r_polozky_akt_CEF["kod_novy"] = this.k_kod_HistorieAkt_CEF;
                                               
                        dr_r_polozky_akt_CEF["k_polozka"] = k_ref;

                        // The row joins the table before its values are read, so the later cases
                        // fill a row that is already stored.
                        A8_ds.Tables["r_polozky_historie_cef"].Rows.Add(dr_r_polozky_akt_CEF);

                        string platnostOd = xRead.ReadString();
                        
                        dr_r_polozky_akt_CEF["datum_platnost_od"] = Str2DateTime(platnostOd);

                        break;
                    // Like the other fields, this writes into the row opened by the last
                    // datum_platnost_od.
                    case "datum_zmeny":
                        dr_r_polozky_akt_CEF["datum_zmeny"] = Str2DateTime(xRead.ReadString());
                        break;

                    case "vypracoval":
                        dr_r_polozky_akt_CEF["vypracoval"] = xRead.ReadString();
                        break;
                    case "zduvodneni":
                        dr_r_polozky_akt_CEF["zduvodneni"] = xRead.ReadString();
                        break;
                    // Both change types are parsed as integers only when text is present.
                    case "typ_zmena_z":
                        object typ_zmena_z = (object)xRead.ReadString();
                        if (typ_zmena_z == string.Empty) break;
                        dr_r_polozky_akt_CEF["typ_zmena_z"] = Convert.ToInt32(typ_zmena_z);
                        break;
                    case "typ_zmena_na":
                        object typ_zmena_na = (object)xRead.ReadString();
                        if (typ_zmena_na != string.Empty)
                        {
                            dr_r_polozky_akt_CEF["typ_zmena_na"] = Convert.ToInt32(typ_zmena_na);
                        }
                        break;

                }
            }
            return result;
        }

        #region Declaration for objektu
        private int k_r_popisy = -3000;
        private int k_r_milniky = -20000;
        private int k_hgm_cinnosti = -70000;
        private int k_r_vazby = -50000;

        private object kod_odkazu_vazeb = DBNull.Value;
       
        private int k_r_sr_koef = -1000;
        private int k_jrbu = -1;
        private int k_jrbuK = -1;

        private int kodPopis = -1;
        #endregion


        /// <summary>
        /// Resolves link targets in two passes. The first maps each endpoint row of vazbyHGM_ds to
        /// an r_strom node and walks chains of rows sharing a MyID, searching each step under the
        /// node found in the step before it. The second gives every r_vazby row the target of its
        /// last unused matching chain and marks that chain as used.
        /// </summary>
        public void DohledaniVazeb()
        {
            object kv = -1;
            int MyIDold = -1;

            foreach (DataRow _dr_v in vazbyHGM_ds.Tables[0].Rows)
            {
                // The rows of one MyID form a path; kv holds the node found for the previous step
                // and restarts at -1 when a new MyID begins.
                int typUzlu = (int)_dr_v["typ_uzlu"];
                if (MyIDold != (int)_dr_v["MyID"])
                {
                    kv = -1;
                    MyIDold = (int)_dr_v["MyID"];
                }

                // Doubled quotes keep a mark containing ' from breaking the DataTable.Select
                // string literal.
                string znacka = _dr_v["znacka"].ToString().Replace("'", "''");

                DataRow[] drsInStrom = null;
                // For types 12 and others, the search first looks under the parent found in the
                // previous step, then anywhere in the tree; e.g. with kv = -1 at the start of a
                // chain, the first try usually finds nothing and the fallback matches by Id and
                // type alone.
                if (typUzlu == 12)
                {
                    drsInStrom = A8_ds.Tables["r_strom"].Select(string.Format("Id='{0}' and  k_typ_uzlu = {1} and k_predch={2}",
                                znacka, typUzlu, kv));

                    if (drsInStrom == null || drsInStrom.Length == 0)
                    {
                        drsInStrom = A8_ds.Tables["r_strom"].Select(string.Format("Id='{0}' and  k_typ_uzlu = {1}",
                            znacka, typUzlu));
                    }
                }
                else if (typUzlu == 15)
                {
                    // Type 15 matches by the end of the seq path after the × separator and only
                    // under the current parent, with no fallback.
                    drsInStrom = A8_ds.Tables["r_strom"].Select(string.Format("seq like '%×{0}' and  k_typ_uzlu = {1} and k_predch={2}",
                            znacka, typUzlu, kv));
                }
                else
                {
                    drsInStrom = A8_ds.Tables["r_strom"].Select(string.Format("Id='{0}' and  k_typ_uzlu = {1} and k_predch={2}",
                            znacka, typUzlu, kv));

                    if (drsInStrom == null || drsInStrom.Length == 0)
                    {
                        drsInStrom = A8_ds.Tables["r_strom"].Select(string.Format("Id='{0}' and  k_typ_uzlu = {1}",
                            znacka, typUzlu));
                    }
                }

                // When nothing matches, kod2 stays unset and kv keeps the last node found, so the
                // next step is still searched under it.
                if (drsInStrom.Length > 0)
                {
                    _dr_v["kod2"] = drsInStrom[0]["kod"];
                    _dr_v["k_predch2"] = drsInStrom[0]["k_predch"];

                    kv = _dr_v["kod2"];
                }


            }

            // Each r_vazby row looks for endpoint rows with its source node, parent, link type and
            // offset whose chains are not yet used.
            foreach (DataRow _drVazby in A8_ds.Tables["r_vazby"].Rows)
            {
                DataRow[] ds = vazbyHGM_ds.Tables[0].Select(string.Format("kod={0} and  k_predch = {1} and final2 is null and typ = {2} and odstup = {3}",
                    _drVazby["k_strom_od"], _drVazby["k_strom_predch_od"], _drVazby["typ_vazby"], _drVazby["odstup"]));

                if (ds.Length > 0)
                {
                    // The last match supplies the target; a chain whose last node was not found
                    // leaves the target empty.
                    _drVazby["k_strom_do"] = ds[ds.Length - 1]["kod2"];
                    _drVazby["k_strom_predch_do"] = ds[ds.Length - 1]["k_predch2"];

                    // Every row of the chosen MyID gets final2, so a later link with the same
                    // source takes a different chain.
                    foreach (DataRow _dr in ds)
                    {
                        if ((int)_dr["MyID"] == (int)ds[ds.Length - 1]["MyID"]) { _dr["final2"] = true; }
                    }

                }
            }
        }

        private bool BylDatumZahajeniObj = false;
        private bool BylDatumDokonceniObj = false;

        private string cestaProvadi = string.Empty;
        private string cestaDodavatele = string.Empty;


        #region Import utvaru

        /// <summary>
        /// Stores the import mode first, then reads like the one-argument overload.
        /// </summary>
        public void RunCteniUtvaru(FileStream fs, bool ImportVarianty)
        {
            this.ImportStavby = ImportVarianty;
            RunCteniUtvaru(fs);
        }
        /// <summary>
        /// Builds the lookup DataSets and structure tables, reads only the unit section of every
        /// StavData element, then adds copies of the KV and SR type tables and any unclassified and
        /// delivery-category tables to A8_ds. Calling it twice on one instance tries to add
        /// same-named tables to A8_ds again.
        /// </summary>
        public void RunCteniUtvaru(FileStream fs)            
        {
            XmlTextReader xRead = new XmlTextReader(fs);
        
            VytvorDSKV();
            VytvorDSSR();
            VytvorDSSRInv();

            kv_ds.AcceptChanges();
            sr_ds.AcceptChanges();
            srInv_ds.AcceptChanges();
            VytvorDSStruktur(true);
                 
            try
            {
                while(xRead.IsStartElement() || _nactiDalsi(xRead, xRead.Depth))
                {
                    String name = xRead.Name;
                    if (name == "StavData")
                    {
                        _import_JenSekceUtvary(xRead, "", -1);
                    }
                    else
                    {
                        xRead.Skip();
                    }
                }
            }
            catch (XmlException) {}
            catch (Exception) {throw;}
            finally {xRead.Close();}

            // Copies are needed because a DataTable can belong to only one DataSet at a time.
            A8_ds.Tables.Add(kv_ds.Tables["c_kv_typy"].Copy());
            A8_ds.Tables.Add(sr_ds.Tables["c_sr_typy"].Copy());
            

            if (dtNezaradene != null && dtNezaradene.Rows.Count > 0)
            {
                VytvorDSNezaradene();
            }

            // Added only when something created it during reading.
            if (dtKategDod != null) { A8_ds.Tables.Add(dtKategDod); }         
        }

        /// <summary>
        /// Moves the unclassified list into A8_ds and, depending on its kv flags, adds flat "kv"
        /// and "sr" tables that combine item rows with fields from their type rows.
        /// </summary>
        private void VytvorDSNezaradene()
        {
            // dtNezaradene must not already belong to another DataSet, or Add throws.
            A8_ds.Tables.Add(dtNezaradene);

            #region kv

            // Only items with typ_vypoctu 0 are taken, ordered by setrid, together with every
            // ancestor they need.
            if (dtNezaradene.Select("kv = true").Length > 0)
            {
                DataTable _dtKV = new DataTable("kv");
                _dtKV.Columns.Add("k_typ_pkv", typeof(int));
                _dtKV.Columns.Add("kod", typeof(int));
                _dtKV.Columns.Add("k_predch", typeof(int));
                _dtKV.Columns.Add("znacka", typeof(string));
                _dtKV.Columns.Add("nazev", typeof(string));
                _dtKV.Columns.Add("typ_ciselniku", typeof(int));
                _dtKV.Columns.Add("typ_vypoctu", typeof(byte));
                _dtKV.Columns.Add("k_kv", typeof(int));
                _dtKV.Columns.Add("vzorec", typeof(string));
                _dtKV.Columns.Add("k_ikona", typeof(int));
                _dtKV.Columns.Add("pouzivat", typeof(bool));

                DataRow[] drsODstavce = kv_ds.Tables["c_kv_pkv"].Select("typ_vypoctu  = 0", "setrid");

                // Clone copies the schema without rows and gets its own name, so it can sit in
                // kv_ds next to c_kv_pkv.
                DataTable dtTmp = kv_ds.Tables["c_kv_pkv"].Clone();
                dtTmp.TableName = "c_kv_pkv_temp";

                foreach (DataRow _dr in drsODstavce)
                {
                    // LoadDataRow with false adds the values as new rows; with a primary key on
                    // the clone, a row with the same key would be overwritten instead.
                    dtTmp.LoadDataRow(_dr.ItemArray, false);
                }

                foreach (DataRow drPKV in drsODstavce)
                {
                    object oK_predch = drPKV["k_predch"];
                    // Missing ancestors are pulled in so every selected item keeps its full parent
                    // chain. If a parent code is not found in c_kv_pkv, the chain stops there.
                    while (oK_predch != DBNull.Value && dtTmp.Select(string.Format("kod = {0}", oK_predch)).Length == 0)
                    {
                        DataRow[] dr_ms_P = kv_ds.Tables["c_kv_pkv"].Select(string.Format("kod = {0}", oK_predch));
                        if (dr_ms_P.Length > 0)
                        {
                            dtTmp.LoadDataRow(dr_ms_P[0].ItemArray, false);
                            oK_predch = dr_ms_P[0]["k_predch"];
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                kv_ds.Tables.Add(dtTmp);
                // Creating the relation adds its constraints, so each k_typ_pkv in the temp table
                // must exist as a kod in c_kv_typy, or this throws.
                kv_ds.Relations.Add("Rel_c_kv_pkv_temp__c_kv_typy", kv_ds.Tables["c_kv_typy"].Columns["kod"], kv_ds.Tables["c_kv_pkv_temp"].Columns["k_typ_pkv"]);

                // Sorting again by setrid places the added ancestors where they belong; e.g. items
                // 30 and 50 whose parent 10 was pulled in come out as 10, 30, 50.
                drsODstavce = dtTmp.Select("", "setrid");

                foreach (DataRow drPKV in drsODstavce)
                {
                    // Type fields such as znacka, nazev, typ_ciselniku, k_ikona and pouzivat come
                    // from the parent c_kv_typy row; the computation fields stay from the item.
                    DataRow drT = drPKV.GetParentRow("Rel_c_kv_pkv_temp__c_kv_typy");
                    DataRow drK = _dtKV.NewRow();

                    drK["k_typ_pkv"] = drPKV["k_typ_pkv"];
                    drK["kod"] = drPKV["kod"];
                    drK["k_predch"] = drPKV["k_predch"];
                    drK["znacka"] = drT["znacka"];
                    drK["nazev"] = drT["nazev"];
                    drK["typ_ciselniku"] = drT["typ_ciselniku"];

                    drK["typ_vypoctu"] = drPKV["typ_vypoctu"];
                    drK["k_kv"] = drPKV["k_kv"];
                    drK["vzorec"] = drPKV["vzorec"];
                    drK["k_ikona"] = drT["k_ikona"];
                    drK["pouzivat"] = drT["pouzivat"];

                    _dtKV.Rows.Add(drK);
                }

                A8_ds.Tables.Add(_dtKV);

                // The constraint, then the relation, must go before the table, since a table still
                // used in a relation cannot be removed; afterwards kv_ds matches its earlier
                // state.
                dtTmp.Constraints.Remove("Rel_c_kv_pkv_temp__c_kv_typy");
                kv_ds.Relations.Remove("Rel_c_kv_pkv_temp__c_kv_typy");
                kv_ds.Tables.Remove(dtTmp);
            }


            #endregion kv

            #region sr

            // Unlike the KV branch, every c_sr_pol row is taken, with no typ_vypoctu filter and no
            // ancestor walk, and the table has no typ_ciselniku column.
            if (dtNezaradene.Select("kv = false").Length > 0)
            {
                DataTable _dtSR = new DataTable("sr");
                _dtSR.Columns.Add("k_typ_sr", typeof(int));
                _dtSR.Columns.Add("kod", typeof(int));
                _dtSR.Columns.Add("k_predch", typeof(int));
                _dtSR.Columns.Add("znacka", typeof(string));
                _dtSR.Columns.Add("nazev", typeof(string));
                _dtSR.Columns.Add("typ_vypoctu", typeof(byte));
                _dtSR.Columns.Add("k_sr", typeof(int));
                _dtSR.Columns.Add("vzorec", typeof(string));
                _dtSR.Columns.Add("k_ikona", typeof(int));
                _dtSR.Columns.Add("pouzivat", typeof(bool));

                foreach (DataRow drPSR in sr_ds.Tables["c_sr_pol"].Rows)
                {
                    // Relies on the Rel_c_sr_pol__c_sr_typy relation already existing in sr_ds to
                    // reach each item's type row.
                    DataRow drT = drPSR.GetParentRow("Rel_c_sr_pol__c_sr_typy");
                    DataRow drK = _dtSR.NewRow();

                    drK["k_typ_sr"] = drPSR["k_typ_sr"];
                    drK["kod"] = drPSR["kod"];
                    drK["k_predch"] = drPSR["k_predch"];
                    drK["znacka"] = drT["znacka"];
                    drK["nazev"] = drT["nazev"];
                    drK["typ_vypoctu"] = drPSR["typ_vypoctu"];
                    drK["k_sr"] = drPSR["k_sr"];
                    drK["vzorec"] = drPSR["vzorec"];
                    drK["k_ikona"] = drT["k_ikona"];
                    drK["pouzivat"] = drT["pouzivat"];

                    _dtSR.Rows.Add(drK);
                }

                A8_ds.Tables.Add(_dtSR);
            }

            #endregion sr

        }

        #endregion


    }
}
