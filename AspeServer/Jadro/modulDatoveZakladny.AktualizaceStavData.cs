/*
 * Implements part of the data-base module. It imports spreadsheet rows as materials into a new or
 * existing data base inside one transaction. It copies aggregation items between data bases,
 * answers occurrence-history, attribute and material-tree queries, and exchanges status-data
 * change packages with the database. On the status-data path, VratDotazProAktualizaciStavdata
 * builds the XML request from the database. ProvedAktualizaciStavData or
 * ProvedAktualizaciStavDataOffline take a zipped answer, extract its XML text and pass it to
 * USP_STAVDATA_APPLY_CHANGES with a 10800-second timeout. A failure while building the request
 * clears the synchronization flag read by GetIsStavdataSynchronized, so a later call can ask for a
 * reset first. Database work goes through the AspeTabulky helper, mostly with SQL text assembled
 * in code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ADHelper;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeShared;
using Aldemex.Dms.Shared;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace AspeServer.Jadro
{
    #region modulDatoveZakladny
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        #region Metody pouzi aspe.exe
        #region Metody pro import z XLS
        
        /// <summary>
        /// Metoda slouzi k naimportovani polozky z XLS souboru do ciselniku materialu
        /// </summary>
        /// <param name="kodDZ">kod datove zakladny, pokud je mensi nebo rovno nule, zalozi se nova</param>
        /// <param name="dsXLS">dataset nactenych dat z XLS souboru</param>
        /// <param name="znackaDZ">nazev nove DZ</param>
        /// <param name="var">Parametrv (objekt datove zakladny) jaka varianta katalogu se ma zalozit</param>
        /// <param name="znackaCU">znacka cenove urovne</param>
        /// <param name="nazevCU">nazev cenove urovne</param>
        /// <returns>true - import probehl, pri chybe se vyhodi vyjimka</returns>

        public bool ImportNabidekMaterialuzXLS(int kodDZ, DataSet dsXLS, string znackaDZ, IVarianta var, string znackaCU, string nazevCU)
        {
            // _ds is reused for several unrelated datasets in turn, while _ds2 ends up holding the
            // material rows of the data base.
            DataSet _ds, _ds2;
            int _ind_k_kv = -1;

            // These two columns are added to the caller's first table, so the passed dataset is
            // changed by this call.
            dsXLS.Tables[0].Columns.Add("kod", typeof(int));
            dsXLS.Tables[0].Columns.Add("pozice", typeof(int));
            try
            {
                // Every write below, including the new header and the price-level row, belongs to
                // this transaction: the catch block rolls all of it back, and only the last step
                // of the try commits it.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                // The variant's calculation formula decides which formula key the new header gets
                // and which PKV types are valid for the lookup further down.
                object k_kv = var.KalkVzorec.k_kv;
                //pokud neni katalogovy vzorec definovan pak pouzij defaultni kalkulacni vzorec z nastaveni
                if (k_kv != DBNull.Value && k_kv != null)
                {
                    _ind_k_kv = (int)k_kv;
                }
                else
                {
                    // The fallback value is read from g_param column k_kv_rozvinuty and cast
                    // straight to int, so a missing or null value there ends in the catch block
                    // and a rollback.
                    _ind_k_kv = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_kv_rozvinuty", "g_param");
                }

                // Units are loaded once as (kod, znacka) pairs and matched in memory for each
                // spreadsheet row instead of querying per row.
                DataSet dsMJ = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_mj", new string[] {"kod", "znacka"});
                // Only PKV types linked to the chosen formula through c_kv_pkv are loaded, so a
                // spreadsheet PKV mark outside that formula finds no match and leaves k_typ_pkv
                // unset.
                DataSet dsPKV = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(" select ckt.kod,ckt.znacka from c_kv_pkv " +
                    " inner join c_kv_typy ckt on ckt.kod = k_typ_pkv where k_kv = " + _ind_k_kv);

                // A non-positive kodDZ creates a new data base with its header and materials. A
                // positive one only loads the existing materials of that base.
                if (kodDZ <= 0)
                {
                    //zalozi se hlavicka
                    _ds = new DataSet();
                    // The new header row supplies the key kodDZ that every material row below is
                    // linked to through k_dz.
                    DataRow _dr = VratNovyRadekTabulky("d_str_dz", ref _ds, -1);
                    kodDZ = (int)_dr["kod"];
                    _dr["znacka"] = ((IRstrom)var).VratVlastnost("znacka").ToString().Trim();
                    _dr["nazev"] = znackaDZ.Trim();
                    _dr["k_kv"] = _ind_k_kv;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(_ds, false);

                    // The default row is fetched only for its table schema: Clone copies the
                    // structure without rows, giving an empty d_hmoty table to fill.
                    _ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_hmoty");

                    _ds2 = _ds.Clone();
                    _ds2.Tables[0].TableName = "d_hmoty";

                    // Each spreadsheet row must have the columns cena, znacka, nazev, mj and pkv.
                    // A missing column throws, which rolls back the whole import.
                    foreach (DataRow _drXLS in dsXLS.Tables[0].Rows)
                    {
                        _dr = _ds2.Tables[0].NewRow();
                        _dr["k_dz"] = kodDZ;
                        // A null or blank price becomes 0, and the same value is used for both jc
                        // and pc. For example, a cell "  " gives 0, while "12.5" is stored as
                        // given.
                        _dr["jc"] = (_drXLS["cena"] == DBNull.Value) || (_drXLS["cena"].ToString().Trim() == "") ? 0 : _drXLS["cena"];
                        _dr["pc"] = (_drXLS["cena"] == DBNull.Value) || (_drXLS["cena"].ToString().Trim() == "") ? 0 : _drXLS["cena"];
                        _dr["jhm1"] = 0;
                        _dr["jhm2"] = 0;
                        _dr["znacka"] = _drXLS["znacka"];
                        _dr["nazev"] = _drXLS["nazev"];

                        if ((_drXLS["mj"] != DBNull.Value) && (_drXLS["mj"] != null) && (_drXLS["mj"].ToString().Trim() != ""))
                        {
                            string _znackaMJ = _drXLS["mj"].ToString().Trim();
                            // The unit mark is trimmed and its single quotes are doubled so the
                            // DataTable filter expression stays valid. If several units share the
                            // mark, the first one wins.
                            DataRow[] drsMJ = dsMJ.Tables[0].Select("znacka = '" + _znackaMJ.Replace("'", "''") + "'");

                            if (drsMJ.Length > 0)
                                _dr["k_mj"] = (int)drsMJ[0]["kod"];
                        }

                        if ((_drXLS["pkv"] != DBNull.Value) && (_drXLS["pkv"] != null) && (_drXLS["pkv"].ToString().Trim() != ""))
                        {
                            string _znackaPKV = _drXLS["pkv"].ToString().Trim();
                            DataRow[] drsPKV = dsPKV.Tables[0].Select("znacka = '" + _znackaPKV.Replace("'", "''") + "'");
                            if (drsPKV.Length > 0)
                                _dr["k_typ_pkv"] = (int)drsPKV[0]["kod"];
                        }
                        // Percentage and rate type start at zero for every imported material,
                        // whatever the spreadsheet holds.
                        _dr["procento"] = 0;
                        _dr["typ_sazby"] = 0;

                        _ds2.Tables[0].Rows.Add(_dr);

                    } //foreach

                    // Rows are inserted in one call only when the spreadsheet gave at least one
                    // row, so an empty sheet still leaves a header with no materials.
                    if (_ds2.Tables[0].Rows.Count > 0)
                    {
                        int[][] _indKodyVlozenychVet = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(_ds2, false);

                        // The returned key array is taken to follow row order:
                        // _indKodyVlozenychVet[0][i] is written back as the key of row i.
                        for (int i = 0; i < _ds2.Tables[0].Rows.Count; i++)
                            _ds2.Tables[0].Rows[i]["kod"] = _indKodyVlozenychVet[0][i];
                    }
                    
                }
                else
                {
                    _ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_hmoty", new string[] { "*" }, "k_dz =" + kodDZ);
                }


                // The price level is built from the d_cu default row, but its table is renamed to
                // d_hmoty_cu so the insert below targets that table.
                _ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_cu");
                _ds.Tables[0].TableName = "d_hmoty_cu";
                _ds.Tables[0].Rows[0]["znacka"] = znackaCU;
                _ds.Tables[0].Rows[0]["nazev"] = nazevCU;
                int[][] _indKodyVlozenychVet2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(_ds);
                // The first key of the first table is the key of the price-level row just
                // inserted.
                int _kodHmotCU = _indKodyVlozenychVet2[0][0];

                _ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_hmoty_cu");
                DataSet _dsDHcu = _ds.Clone();
                _dsDHcu.Tables[0].TableName = "d_hmoty_cu";
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                return true;
            }
            catch (Exception ex)
            {
                // The rollback undoes the header, the materials and the price level. The new
                // exception carries the full text of the original, including its stack trace, as
                // its message.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new Exception(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Builds an occurrence query over d_agregace of one data base, with optional PKV and mark
        /// filters, and returns the result or null on any error.
        /// </summary>
        public DataSet HistorieVyskytu(int iKod, string iZnacka, int iDz, int k_pkv, bool _boolFiltrPodlePKV, bool _boolFiltrPodlePolozky, bool _boolFiltrPresne_ProPodlePolozky)
        {
            DataSet _ds = null;
            string _strDotaz = "";
            _strDotaz = "select a.kod,a.znacka,a.varianta,a.nazev,k.znacka as pkv,m.znacka as mj,a.jnc as nakl_cena,a.procento,a.joc as jedn_cena,a.specifikace as popis from d_agregace a " +
            "left join c_kv_typy k on a.k_typ_pkv = k.kod left join c_mj m on a.k_mj = m.kod";

            _strDotaz = _strDotaz + String.Format(" where k_dz = {0}", iDz);
            if (_boolFiltrPodlePKV)
            {
                // A k_pkv of -1 asks for items with no PKV type, matched with "is null" because "=
                // -1" would find nothing.
                if (k_pkv == -1)
                    _strDotaz = _strDotaz + String.Format(" and k_typ_pkv is null");
                else
                    _strDotaz = _strDotaz + String.Format(" and k_typ_pkv = {0}", k_pkv);
            }

            if (_boolFiltrPodlePolozky)
            {
                // The exact flag picks "=" on the trimmed mark. Otherwise a prefix match is used,
                // so iZnacka "AB" also finds "AB1" and "ABC".
                if (_boolFiltrPresne_ProPodlePolozky)
                    _strDotaz = _strDotaz + String.Format(" and a.znacka = '{0}'", iZnacka.Trim().Replace("'", "''"));
                else
                    _strDotaz = _strDotaz + String.Format(" and a.znacka like '{0}%'", iZnacka.Trim().Replace("'", "''"));
            }

            try
            {
                _ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(_strDotaz);
            }
            catch (Exception ex)
            {
                // Any query error is swallowed and reported to the caller only as a null dataset.
                ex.ToString();
                _ds = null;
            }
            return _ds;
        }

        #region KopirujP_DoJinych
        /// <summary>
        /// Copies the properties of aggregation item KodOd into item KodDo and saves them, and
        /// replaces the target's price-level rows and, when all data are taken, its language rows.
        /// The return value is true whether or not both items were found.
        /// </summary>
        public bool KopirujP_DoJinych(int KodOd, int KodDo, bool _boolPrevzitVsechnyUdaje, bool _boolPrevzitRozpady)
        {
            DataSet _dsKopirovany, _dsNovy;
            IDatoveZakladny DatZaklOd = null;
            IDatoveZakladny DatZaklDo = null;

            // Both items are loaded as aggregation nodes. If either one is missing, nothing is
            // changed.
            DatZaklOd = VratDatovouZakladnu(TYP_UZLU.agregace_typu, KodOd);
            DatZaklDo = VratDatovouZakladnu(TYP_UZLU.agregace_typu, KodDo);

            if ((DatZaklOd != null) && (DatZaklDo != null))
            {
                _dsKopirovany = DatZaklOd.VratVlastnosti();
                _dsNovy = DatZaklDo.VratVlastnosti();

                foreach (DataRow drKopirovany in _dsKopirovany.Tables["d_agregace"].Rows)
                {
                    // Columns are copied by position, so the source and target d_agregace tables
                    // must have the same column order. Each source row writes into the target's
                    // first row.
                    for (int j = 0; j < _dsKopirovany.Tables["d_agregace"].Columns.Count; j++)
                    {
                        // With the flag off, only the price, percentage, weight and VAT columns
                        // (typ_ceny, jnc, joc, procento, jhm1, jhm2, dph) are copied. With it on,
                        // everything except the key, the structure and base links and the
                        // row-version stamp is copied.
                        if (!_boolPrevzitVsechnyUdaje)
                        {
                            if (_dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName == "typ_ceny" ||
                                _dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName == "jnc" ||
                                _dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName == "joc" ||
                                _dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName == "procento" ||
                                _dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName == "jhm1" ||
                                _dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName == "jhm2" ||
                                _dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName == "dph")
                            {
                                _dsNovy.Tables["d_agregace"].Rows[0][j] = drKopirovany[j];
                            }
                        }
                        else
                        {
                            if (_dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName != "kod" &&
                                _dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName != "k_str_dz" &&
                                _dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName != "razitko" &&
                                _dsKopirovany.Tables["d_agregace"].Columns[j].ColumnName != "k_dz")
                            {
                                _dsNovy.Tables["d_agregace"].Rows[0][j] = drKopirovany[j];
                            }
                        }
                    }
                    // Looks for another item in the target's data base with the same mark,
                    // excluding the target itself, to detect that the copy created a duplicate
                    // mark.
                    String sql = String.Format("select * from d_agregace where k_dz = {0} and znacka = '{1}' and not(kod = {2})",
                            _dsNovy.Tables["d_agregace"].Rows[0]["k_dz"],
                            _dsNovy.Tables["d_agregace"].Rows[0]["znacka"].ToString().Replace("'", "''"),
                            _dsNovy.Tables["d_agregace"].Rows[0]["kod"]);
                    DataSet _dsTmp = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                    // A duplicate only matters when all data, including the mark, were taken over.
                    // The found rows go to GenerujVariantu under the table name ne_porovnej
                    // together with the target row.
                    if ((_boolPrevzitVsechnyUdaje) && (_dsTmp != null) && (_dsTmp.Tables.Count > 0) && (_dsTmp.Tables[0].Rows.Count > 0))
                    {
                        _dsTmp.Tables[0].TableName = "ne_porovnej";
                        GenerujVariantu(_dsTmp, _dsNovy.Tables["d_agregace"].Rows[0]);
                    }
                }

                //smaz stranky cu a jazyku
                String sp = "usp_SmazVetu";
                // The parameter array is fetched once and refilled for every deleted row: table
                // name, filter and row-version stamp.
                SqlParameter[] sqlPaSmazVetu = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp);

                // Existing price-level rows of the target are deleted in the database one by one,
                // whatever the value of _boolPrevzitVsechnyUdaje.
                if (_dsNovy.Tables.Contains("d_agregace_cu"))
                {
                    foreach (DataRow drNovy in _dsNovy.Tables["d_agregace_cu"].Rows)
                    {
                        sqlPaSmazVetu[0].Value = "d_agregace_cu";
                        sqlPaSmazVetu[1].Value = String.Format("kod = {0}", drNovy["kod"]);

                        StringBuilder _sa = new StringBuilder();
                        _sa.Append("0x");
                        // The row-version stamp is passed as a hex literal. For example, the bytes
                        // 00 00 07 D1 give "0x000007D1".
                        foreach (byte drRazitko in (byte[])drNovy["razitko"])
                        {
                            _sa.AppendFormat("{0:X2}", drRazitko);
                        }

                        sqlPaSmazVetu[2].Value = _sa.ToString();
                        _sa = null;

                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp, sqlPaSmazVetu);
                    }

                    // After the database deletes, the local table is emptied and its primary key
                    // removed so copied rows with a null kod can be added.
                    _dsNovy.Tables["d_agregace_cu"].Clear();
                    _dsNovy.Tables["d_agregace_cu"].PrimaryKey = null;

                    if (_dsKopirovany.Tables.Contains("d_agregace_cu"))
                    {
                        // The source rows are changed in place: key and stamp are cleared so they
                        // count as new rows, and k_agregace is pointed at the target item.
                        foreach (DataRow drCU in _dsKopirovany.Tables["d_agregace_cu"].Rows)
                        {
                            drCU["kod"] = DBNull.Value;
                            drCU["razitko"] = DBNull.Value;
                            drCU["k_agregace"] = _dsNovy.Tables["d_agregace"].Rows[0]["kod"];
                            _dsNovy.Tables["d_agregace_cu"].Rows.Add(drCU.ItemArray);
                        }

                    }
                }

                // Language rows are replaced only when all data are taken over, by the same
                // delete-then-copy steps as the price-level rows.
                if (_boolPrevzitVsechnyUdaje)
                {
                    if (_dsNovy.Tables.Contains("d_agregace_jazyk"))
                    {
                        foreach (DataRow drNovy in _dsNovy.Tables["d_agregace_jazyk"].Rows)
                        {
                            sqlPaSmazVetu[0].Value = "d_agregace_jazyk";
                            sqlPaSmazVetu[1].Value = String.Format("kod = {0}", drNovy["kod"]);
                            
                            StringBuilder _sa = new StringBuilder();
                            _sa.Append("0x");
                            foreach (byte drRazitko in (byte[])drNovy["razitko"])
                            {
                                _sa.AppendFormat("{0:X2}", drRazitko);
                            }

                            sqlPaSmazVetu[2].Value = _sa.ToString();
                            _sa = null;

                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp, sqlPaSmazVetu);
                        }

                        _dsNovy.Tables["d_agregace_jazyk"].Clear();
                        _dsNovy.Tables["d_agregace_jazyk"].PrimaryKey = null;
                        if (_dsKopirovany.Tables.Contains("d_agregace_jazyk"))
                        {
                            foreach (DataRow drJazyk in _dsKopirovany.Tables["d_agregace_jazyk"].Rows)
                            {
                                drJazyk["kod"] = DBNull.Value;
                                drJazyk["razitko"] = DBNull.Value;
                                drJazyk["k_agregace"] = _dsNovy.Tables["d_agregace"].Rows[0]["kod"];
                                _dsNovy.Tables["d_agregace_jazyk"].Rows.Add(drJazyk.ItemArray);
                            }
                        }

                    }
                }


                // All changes to the target, including the newly added price-level and language
                // rows, reach the database through this single save.
                DatZaklDo.UlozVlastnosti(_dsNovy);
            }
            return true;
        }
        #endregion

        #region Ostatni
        /// <summary>
        /// Returns the enumerated attribute values assigned to aggregation item kod, together with
        /// the attribute list entries they belong to.
        /// </summary>
        public DataSet VratVyctoveTypy(int kod)
        {
            // One batch stores the item's values in temp table #hodnoty, returns the matching
            // attribute list first and the values second, then drops the temp table.
            string sql = String.Format("select * into #hodnoty from d_atributy_hodnoty " +
                        "where kod in (select k_atribut_hodnota from d_agregace_atributy where k_agregace = {0}) order by znacka,nazev " +
                        "select * from d_atributy_seznam where kod in (select k_atribut from #hodnoty)  order by znacka,nazev" +
                        "\r\n select * from #hodnoty " +
                        "\r\n drop table #hodnoty", kod);
            DataSet ds = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            // The tables are renamed only when at least two came back. Otherwise the dataset is
            // returned with its default table names.
            if (ds != null && ds.Tables.Count > 1)
            {
                ds.Tables[0].TableName = "d_atributy_seznam";
                ds.Tables[1].TableName = "d_atributy_hodnoty";
            }
            return ds;
        }

        /// <summary>
        /// Returns one level of the material tree of data base kDZ: the roots when k_predch is
        /// null, otherwise the children of k_predch. With ZobrazovatCelyStromHmot false, only
        /// branches that lead to a linked material are kept.
        /// </summary>
        public DataSet VratUzlyStromuHmot(int kDZ, int? k_predch, bool ZobrazovatCelyStromHmot)
        {
            DataSet _ds = null;

            if (k_predch == null)
            {
                if (ZobrazovatCelyStromHmot)
                {
                    _ds = VratVlastnostiZTabulky("d_hmoty_strom", new string[] { "kod", "k_predch", "znacka", "nazev", "index_pozice" },
                            "k_predch is null and k_dz = " + kDZ);
                }
                else
                {
                    // A root is kept only if some node below it, found by its index_pozice
                    // starting with the root's index_pozice followed by a dot, is linked to a
                    // material through d_hmoty_strom_vazby.
                    _ds = ProvedPrikazVracejiciData(
                    @"
									select st.kod,st.k_predch,st.znacka,st.nazev,st.index_pozice from d_hmoty_strom st 
										where exists (select s.kod from d_hmoty_strom s
														inner join d_hmoty_strom_vazby v on v.k_hmoty_strom = s.kod
														inner join d_hmoty h on h.kod = v.k_hmoty
														where index_pozice like RTRIM(LTRIM(st.index_pozice)) + '.%')  
									and k_predch is null and k_dz = " + kDZ);
                }
            }
            else
            {
                if (ZobrazovatCelyStromHmot)
                {
                    _ds = VratVlastnostiZTabulky("d_hmoty_strom", new string[] { "kod", "k_predch", "znacka", "nazev", "index_pozice" },
                           "k_predch = " + k_predch.ToString() + " and k_dz = " + kDZ);
                }
                else
                {
                    // The recursive query starts from linked nodes under the parent's index_pozice
                    // and climbs their k_predch chains. For example, a linked node "2.1.4" under
                    // parent "2" adds "2.1" and "2", so child "2.1" is returned.
                    _ds = ProvedPrikazVracejiciData(
                    @"with strom (kod,k_predch, index_pozice)
													as
													(select t.kod,t.k_predch, t.index_pozice
													from d_hmoty_strom t where t.kod in 
														(select distinct s.kod from d_hmoty_strom s 
														where k_dz = " + kDZ + @" and (select count(*) FROM d_hmoty_strom_vazby vv WHERE s.kod = vv.k_hmoty_strom) > 0
														and index_pozice like (select index_pozice from d_hmoty_strom where kod = " + k_predch.ToString() + @") + '.%'
														)
													union all
													select s.kod,s.k_predch,s.index_pozice from d_hmoty_strom s 
													inner join strom s2 on (s.kod = s2.k_predch)
													)
													select kod,k_predch,znacka,nazev,index_pozice from d_hmoty_strom where k_predch = " + k_predch.ToString() + @"
													and index_pozice in (select index_pozice from strom)");
                }
            }
            return _ds;
        }

        /// <summary>
        /// Counts the direct children of k_predch in data base kDZ as a one-row, one-column
        /// dataset.
        /// </summary>
        public DataSet VratPocetPodUzluStromuHmot(int kDZ, int k_predch)
        {
            return VratVlastnostiZTabulky("d_hmoty_strom", new string[] { "count(kod)" },
                   "k_predch = " + k_predch.ToString() + " and k_dz = " + kDZ);
        }

        /// <summary>
        /// Returns the attributes found on materials in the selected tree branches: a first table
        /// with one row per attribute and a second with enumeration items. It returns null when the
        /// list is null or empty.
        /// </summary>
        public DataSet VratAtributyVyberuStromuHmot(int kDZ, ArrayList al)
        {
            DataSet _ds = null;
            if (al != null && al.Count > 0)
            {
                string sql = @"
					select distinct a.kod,a.znacka,a.nazev,a.typ_atributu,va.kod as k_hmoty_VTA into #tab from d_hmoty_atributy a
					inner join d_hmoty_VTA va on va.k_hmoty_atribut = a.kod
					inner join d_hmoty_tridy t on t.kod = va.k_hmoty_trida
					inner join d_hmoty h on h.k_hmoty_trida = t.kod
					inner join d_hmoty_strom_vazby v on v.k_hmoty = h.kod
					inner join d_hmoty_strom s on s.kod = v.k_hmoty_strom
					where (";
                for (int i = 0; i < al.Count; i++)
                {
                    // Each selected index matches its own node exactly and all descendants by the
                    // "index." prefix. The terms are joined with "or" inside one parenthesis.
                    sql = sql + "s.index_pozice like '" + al[i].ToString().Trim().Replace("'", "''") + ".%' or s.index_pozice = '" + al[i].ToString().Trim().Replace("'", "''") + "'";
                    if (i < (al.Count - 1))
                    {
                        sql = sql + " or ";
                    }
                }
                // Attributes with typ_atributu 3 are excluded, and only type 2 attributes get
                // enumeration rows in the second result.
                sql = sql + ") and s.k_dz = " + kDZ.ToString() + " and a.typ_atributu <> 3";

                sql = sql + @"
						 select * from #tab order by znacka,nazev,kod
 						 select kod,k_hmoty_atribut,nazev from d_hmoty_atributy_vycet where k_hmoty_atribut in (select kod from #tab where typ_atributu = 2)
						drop table #tab ";
                DataSet ds = ProvedPrikazVracejiciData(sql);
                _ds = new DataSet();
                _ds.Tables.Add("Table0");
                _ds.Tables[0].Columns.Add("kod", typeof(int));
                _ds.Tables[0].Columns.Add("znacka", typeof(string));
                _ds.Tables[0].Columns.Add("nazev", typeof(string));
                _ds.Tables[0].Columns.Add("typ_atributu", typeof(Byte));
                _ds.Tables[0].Columns.Add("k_hmoty_VTA_str", typeof(string));
                // Rows of the same attribute come out next to each other because the sort is by
                // znacka, nazev and kod. Their k_hmoty_VTA keys are joined into one row. For
                // example, kod 5 with keys 11 and 12 gives "11,12".
                int km_last = -1;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (km_last == (int)dr["kod"])
                    {
                        DataRow _dr = _ds.Tables[0].Rows[_ds.Tables[0].Rows.Count - 1];
                        _dr["k_hmoty_VTA_str"] = _dr["k_hmoty_VTA_str"] + "," + dr["k_hmoty_VTA"].ToString().Trim();
                    }
                    else
                    {
                        DataRow _dr = _ds.Tables[0].NewRow();
                        _dr["kod"] = dr["kod"];
                        _dr["znacka"] = dr["znacka"];
                        _dr["nazev"] = dr["nazev"];
                        _dr["typ_atributu"] = dr["typ_atributu"];
                        _dr["k_hmoty_VTA_str"] = dr["k_hmoty_VTA"].ToString().Trim();
                        _ds.Tables[0].Rows.Add(_dr);
                        km_last = (int)dr["kod"];
                    }
                }
                // The enumeration table is copied so it can belong to the new dataset.
                _ds.Tables.Add(ds.Tables[1].Copy());
            }

            return _ds;
        }

        /// <summary>
        /// Returns the index_pozice of nodes under indexp in data base kDZ whose name contains
        /// znacka, keeping only the topmost hits. A hit is dropped when another hit's index_pozice
        /// is its leading text. For example, "1.2" and "1.2.5" both match, but only "1.2" is
        /// returned.
        /// </summary>
        public ArrayList VratIndexProOznaceniStromu(string znacka, string indexp, int kDZ)
        {
            ArrayList _al = new ArrayList();
            DataSet _ds = ProvedPrikazVracejiciData(String.Format(@"select index_pozice from d_hmoty_strom d1
																	where nazev like '%{0}%' and index_pozice like '{1}.%' and k_dz = {2}
				                                                    and not exists( select kod
							                                                        from d_hmoty_strom d2
								                                                               where ltrim(rtrim(d2.index_pozice)) + '.'  = left(ltrim(d1.index_pozice), len(ltrim(rtrim(d2.index_pozice)))) + '.'
                                                                                         and d2.nazev like '%{0}%' and d2.index_pozice like '{1}.%'
                                                                                         and d2.kod <> d1.kod and d2.k_dz = {2})
																									order by index_pozice", (znacka ?? "").Replace("'", "''"), (indexp ?? "").Replace("'", "''"), kDZ));
            if (_ds != null && _ds.Tables.Count > 0)
            {
                foreach (DataRow dr in _ds.Tables[0].Rows)
                {
                    _al.Add(dr[0]);
                }
            }
            return _al;
        }
        #endregion

        #region CompleteReplication

        #region Private

        

        /// <summary>
        /// The argument is ignored. A new dataset is returned holding one row in table "resul" with
        /// code 600, which is above the 100 threshold that the offline update treats as an error.
        /// </summary>
        private static DataSet VratChybu(DataSet ret)
        {
            ret = new DataSet();

            var rootTable = ret.Tables.Add("resul");

            rootTable.Columns.Add("code", typeof(int));
            rootTable.Columns.Add("result", typeof(string));
            rootTable.Columns.Add("txt", typeof(string));
            var row = rootTable.NewRow();

            row["code"] = 600;
            row["result"] = "Chybný zdrojový soubor, nelze pokračovat.";
            rootTable.Rows.Add(row);
            return ret;
        }

        /// <summary>
        /// Reads one zip entry fully into memory in 2048-byte chunks and decodes it as text. Any
        /// read error yields an empty string.
        /// </summary>
        private string GetDataFromZip(ref ZipFile zf, ref ZipEntry ge)
        {
            string _dataFromZip = "";
            Stream zis = null;
            MemoryStream ms = new MemoryStream();
            StreamReader sr = null;

            try
            {
                zis = zf.GetInputStream(ge);
                int size = 2048;
                byte[] buffer = new byte[2048];

                while (true)
                {
                    size = zis.Read(buffer, 0, buffer.Length);

                    if (size > 0)
                    {
                        ms.Write(buffer, 0, size);
                        continue;
                    }
                    break;
                }

                // The memory stream is rewound so the reader decodes from the first byte.
                ms.Position = 0;

                sr = new StreamReader(ms);
                _dataFromZip = sr.ReadToEnd();
            }
            catch
            {
                //v zalohovaci xml name jsme jeste z dostali, to ale neni dulezite, zpracovani musi pokracovat
            }
            finally
            {
                if (zis != null)
                {
                    zis.Close();
                }

                if (sr != null)
                {
                    sr.Close();
                }

                if (ms != null)
                {
                    ms.Close();
                }
            }

            return _dataFromZip;
        }

        /// <summary>
        /// Reads the list of XML entry names from the "index" entry, one name per line. It returns
        /// null when the entry is missing, not encrypted, or cannot be read.
        /// </summary>
        private string[] VartJmenaSouboruAktStavdata(ZipFile zf)
        {
            string[] xmlSouubory = null;
            ZipEntry ge = zf.GetEntry("index");

            if (ge != null && ge.IsCrypted)
            {
                Stream zis = null;
                MemoryStream ms = new MemoryStream();
                StreamReader sr = null;

                try
                {
                    zis = zf.GetInputStream(ge);
                    int size = 2048;
                    byte[] buffer = new byte[2048];

                    while (true)
                    {
                        size = zis.Read(buffer, 0, buffer.Length);

                        if (size > 0)
                        {
                            ms.Write(buffer, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }

                    ms.Position = 0;

                    sr = new StreamReader(ms);
                    // Splitting keeps empty entries, such as one after a trailing newline, so
                    // callers must skip blank names.
                    xmlSouubory = sr.ReadToEnd().Split(new string[] {Environment.NewLine},
                            StringSplitOptions.None);
                }
                catch
                {
                    //v zalohovaci xml name jsme jeste z dostali, to ale neni dulezite, zpracovani musi pokracovat
                }
                finally
                {
                    if (zis != null)
                    {
                        zis.Close();
                    }

                    if (sr != null)
                    {
                        sr.Close();
                    }

                    if (ms != null)
                    {
                        ms.Close();
                    }
                }
            }

            return xmlSouubory;
        }


        #endregion
        #endregion

        #region Aktualizace stav dat Aspe-KA
        /// <summary>
        /// Calls UF_STAVDATA_GET_REQ with the two flags as 0 or 1 and returns the XML it produces,
        /// one outer element per line.
        /// </summary>
        public string VratDotazProAktualizaciStavdata(bool list_changed, bool list_deleted)
        {
            string strRet = string.Empty;
            try
            {
                string sqlout = String.Format("select dbo.UF_STAVDATA_GET_REQ({0},{1})", list_changed ? 1 : 0, list_deleted ? 1 : 0);
                // The first call's result is discarded, and only the second call is read.
                threadSpravce.AspeTabulky.ProvedPrikazVracejiciXML(sqlout);//pro rychlost testovano na pripojeni
                using (XmlReader _rdr = threadSpravce.AspeTabulky.ProvedPrikazVracejiciXML(sqlout))
                {
                    if (_rdr != null) //nemuze nastat
                    {
                        StringBuilder strOUTb = new StringBuilder();
                        while (_rdr.Read())
                        {
                            strOUTb.AppendLine(_rdr.ReadOuterXml());
                        }
                        strRet = strOUTb.ToString();
                    }
                }
            }
            catch  
            {
                //nastavit priznak zpracovani do false
                //at se provede resynchronizace
                SetIsStavdataSynchronized(false);
                // Before rethrowing, the synchronization flag is cleared so the next request can
                // reset status data first.
                throw;
            }
            
            return strRet;
        }

        /// <summary>
        /// Lets the caller reset status data before building the request. A failure in either step
        /// clears the synchronization flag and rethrows.
        /// </summary>
        public string VratDotazProAktualizaciStavdata(bool list_changed, bool list_deleted, bool reset_needed)
        {
            string strRet = string.Empty;
            try
            {
                if (reset_needed)
                    this.ResetStavdata();
                strRet = this.VratDotazProAktualizaciStavdata(list_changed, list_deleted);
           }
            catch 
            {
                //nastavit priznak zpracovani do false
                //at se provede resynchronizace - pomoci ResetStavDat
                SetIsStavdataSynchronized(false);
                throw;
            }

            return strRet;
        }


        public void ResetStavdata()
        {
            // Runs USP_STAVDATA_RESET with no parameters.
            this.threadSpravce.AspeTabulky.ProvedProceduruVracejiciData("USP_STAVDATA_RESET", null);
        }

        public string VratUrlStavDataService()
        {
            // A null or non-string value from g_param gives an empty string rather than an error.
            object ret = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 UrlStavDataService from g_param");

            if (ret is string)
            {
                return ret.ToString();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Online path: the incoming stream is unzipped with the license password, and the first
        /// entry's text is passed in one call to USP_STAVDATA_APPLY_CHANGES. The procedure's result
        /// is returned.
        /// </summary>
        public DataSet ProvedAktualizaciStavData(MemoryStream stream)
        {
            DataSet ret = null;
            try
            {
                MemoryStream msDest = new MemoryStream();

                // odzipuj rewinds the source itself. The destination is rewound here so the reader
                // starts at the extracted data.
                this.odzipuj(stream, msDest);
                msDest.Seek(0, SeekOrigin.Begin);

                SqlParameter[] sqlPa = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("USP_STAVDATA_APPLY_CHANGES");
                
                StreamReader srSource = new StreamReader(msDest);

                sqlPa[0].Value = srSource.ReadToEnd();

                msDest.Close();
                msDest = null;
                srSource.Close();
                srSource = null;
                // The command timeout is raised to 10800 seconds only for this procedure call and
                // restored to its default right after.
                modulAspeServer.modulAspeSpravce.TimeOutNastav(10800); //3 hodiny
                DataSet _ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("USP_STAVDATA_APPLY_CHANGES", sqlPa);
                modulAspeServer.modulAspeSpravce.TimeOutNastav();
                ret = _ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Offline path: applies each XML file named in the package's index in listed order and
        /// returns the dataset of the last call. It stops at the first result whose code exceeds
        /// 100.
        /// </summary>
        public DataSet ProvedAktualizaciStavDataOffline(MemoryStream stream)
        {
            DataSet retVal = null;
            ZipFile zf = null;
            try
            {
                zf = new ZipFile(stream);
                zf.Password = "ZIP_PASSWORD_PLACEHOLDER"; //heslo definovane na Aspe CL stav dat export DO ZIPu!!
                string[] xmlSouubory = VartJmenaSouboruAktStavdata(zf);
                // A package without a readable, encrypted index is answered with the code 600
                // error dataset and nothing is applied.
                if (xmlSouubory == null || xmlSouubory.Length == 0)
                {
                    //nemame co vykonat vysledek je error
                    retVal = VratChybu(retVal);
                    return retVal;
                }
                foreach (var xmlSoubor in xmlSouubory)
                {
                    if (xmlSoubor.Trim() != string.Empty)
                    {
                        ZipEntry ge = zf.GetEntry(xmlSoubor.Trim());
                        if (ge != null)
                        {
                            SqlParameter[] sqlPa = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("USP_STAVDATA_APPLY_CHANGES");
                            // Each file's text is read separately and applied in its own procedure
                            // call with the same 10800-second timeout.
                            sqlPa[0].Value = GetDataFromZip(ref zf, ref ge);
                            modulAspeServer.modulAspeSpravce.TimeOutNastav(10800); //3 hodiny
                            DataSet _ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("USP_STAVDATA_APPLY_CHANGES", sqlPa);
                            modulAspeServer.modulAspeSpravce.TimeOutNastav();
                            ge = null;
                            retVal = _ds;
                            if (_ds == null )
                                continue;
                            int errorCode = -1;
                            int code = 0;
                            // code keeps the value from the last table that had a code column. For
                            // example, tables with codes 0 and then 600 stop processing of the
                            // remaining files.
                            foreach (System.Data.DataTable dt in _ds.Tables)
                            {
                                if (dt.Columns.Contains("code") && dt.Rows.Count > 0)
                                {
                                    code = (int)dt.Rows[0]["code"];
                                }
                                if (code > 100)
                                {
                                    errorCode = code;
                                    break;
                                }
                            }
                            if (errorCode > 100)
                            {
                                break;
                            }

                        }
                        else
                        {
                            //chybny xml file
                            retVal = VratChybu(retVal);
                            return retVal;
                        }
                    }
                }

            }
            finally
            {
                if (zf != null)
                {
                    // Setting IsStreamOwner makes Close also close the stream passed in by the
                    // caller.
                    zf.IsStreamOwner = true;
                    zf.Close();
                }
            }


            return retVal;
        }


        /// <summary>
        /// Returns "mark - name" of the top-level unit, the one without a parent, or an empty
        /// string when no value comes back.
        /// </summary>
        public string VratFirmuProLog()
        {
            object ret = threadSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 LTRIM(RTRIM(znacka)) + ' - ' + LTRIM(RTRIM(nazev)) from c_utvary where k_predch is null");
            if (ret is string)
            {
                return ret.ToString();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Exposes the synchronization flag shared by this module instance. The request builders
        /// clear it on failure.
        /// </summary>
        public bool GetIsStavdataSynchronized()
        {
            return _isStavDataSynchronized;
        }

        public void SetIsStavdataSynchronized(bool value)
        {
            _isStavDataSynchronized = value;
        }
        #endregion

        #region HelpFunctions
        /// <summary>
        /// Reads the pwd_lic value from the license key list, or returns null when the key is
        /// absent.
        /// </summary>
        private string GetPwdLic()
        {
            SortedList _sl = AspeServer.LicenseStatusVN.KeyValueList();
            if (_sl.ContainsKey("pwd_lic"))
            {
                return _sl["pwd_lic"].ToString();
            }
            return null;
        }


        /// <summary>
        /// Hashes the license password with MD5 through the MD5hash helper. It returns null when no
        /// password is present.
        /// </summary>
        private string LicenseHash()
        {
            string _strPwdLic = GetPwdLic();
            if (_strPwdLic != null)
            {
                using (MD5 md5Hash = MD5.Create())
                {
                    return MD5hash.GetMd5Hash(md5Hash, _strPwdLic);
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Copies only the first entry of the zip in ms1 into ms2, using the license password. The
        /// result is true whenever no exception is thrown.
        /// </summary>
        private bool odzipuj(MemoryStream ms1, Stream ms2)
        {
            ms1.Seek(0, SeekOrigin.Begin);
            using (ZipInputStream zis = new ZipInputStream(ms1))
            {
                int size = 2048;
                byte[] buffer = new byte[2048];
                zis.Password = GetPwdLic();

                ZipEntry ge;
                // Reading from the zip stream after GetNextEntry returns that entry's data. No
                // further entries are read.
                ge = zis.GetNextEntry();
                while (true)
                {
                    size = zis.Read(buffer, 0, buffer.Length);
                    if (size > 0)
                    {
                        ms2.Write(buffer, 0, size);
                    }
                    else
                    {
                        break;
                    }
                }
                return true;
            }
        }

        #endregion
        #endregion
    }
    #endregion
}
