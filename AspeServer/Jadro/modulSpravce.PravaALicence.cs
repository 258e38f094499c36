/*
 * This part of the class works out which rights a user has on a record and on organisational
 * units, forwards reference and licence calls, and creates the server modules on demand.
 * VratPravaPracovnika and JeUzivakSpravce both widen the user code with the group accounts
 * returned by VratKodyWinSkupinKamUzivakPartri. That method asks ZjistiZdaJeVDomene about
 * directory membership, and ZjistiZdaJeVDomene caches each answer in dsDomenaUzivaci.
 * NastavPravaNaUtvary builds a unit-to-leaf map with vytvorSeznamUtvaru and fills the empty
 * DataSet from pripravDataSetProNastaveniPrav. It then inserts everything in one transaction. Each
 * module accessor creates its module once under lock(this), then passes it to
 * PrihlasUzivateleDoModulu on every read.
 */
using System;
using System.Linq;
using System.Text;
using AspeServer;
using AspeSdilene;
using AspeServer.Interface;
using System.Collections;
using System.Runtime.Remoting;
using AspeSdilene.Enums;
using System.Data;
using System.Data.SqlClient;
using ADHelper;
using AspeServer.Jadro.WF;
using static AspeServer.SdileneObjekty;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Modul sloužící jako reprezentant Aspe serveru a poskytuje
    /// metody pro práci s ostatními moduly
    /// </summary>
    public partial class modulSpravce : Modul, AspeServer.Interface.ImodulSpravce, AspeServer.Interface.ISecurity, AspeServer.Interface.ILicence
    {
        #region Identifikatory
        #endregion
        #region ImodulSpravce Members

        /// <summary>
        /// Returns the rights of worker kodPrac on record kod of table type typ. When JeToSingl is
        /// set, only the order state counts. Otherwise the rows for kodPrac and his group accounts
        /// are read from s__uzivtab_prava_uziv. A matching row with bez_omezeni returns the full
        /// set at once. Without it, cteni and zapis are collected from the rows. When there is no
        /// matching row at all, the record's own bez_omezeni decides between the full set and the
        /// initial one-element array.
        /// </summary>
        public PRAVA_VARIANTY[] VratPravaPracovnika(int kod, TYP_UZLU typ, int kodPrac, bool pravoNaUtvar)
        {
            // Default result: one element holding the zero value of PRAVA_VARIANTY. It is returned
            // unchanged when the record is restricted and has no row for this user.
            PRAVA_VARIANTY[] prava = new PRAVA_VARIANTY[1];

            PRAVA_VARIANTY[] prava_sr = new PRAVA_VARIANTY[2]
                {
                    PRAVA_VARIANTY.cteni,
                    PRAVA_VARIANTY.zapis
                };

            PRAVA_VARIANTY[] prava_uzavrena = new PRAVA_VARIANTY[2]
                {
                    PRAVA_VARIANTY.cteni,
                    PRAVA_VARIANTY.zmenaUzavreneZakazky
                };

            // Stays 0 for every node type other than ZAKAZKA. Values 2 and 3 select
            // prava_uzavrena, with zmenaUzavreneZakazky in place of zapis.
            int stav_zakazky = 0;
            #region Hledani stavu zakazky, evivalent sql uf_VratStavZakazky
            if(typ == TYP_UZLU.ZAKAZKA)
            {
                // Reads typ_stav of the r_zakazky row whose k_var_zakl equals kod. If there is no
                // such row, stav_zakazky keeps 0.
                DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky
                    .ProvedPrikazVracejiciData("select typ_stav " +
                    "from r_zakazky " +
                    "where k_var_zakl = " + kod.ToString());
                if (ds2.Tables[0].Rows.Count > 0)
                    stav_zakazky = Convert.ToInt32(ds2.Tables[0].Rows[0][0]);
            }
            #endregion

            // With JeToSingl, no rights tables are read, so every caller gets read access plus
            // either zapis or zmenaUzavreneZakazky.
            if (JeToSingl)
            {
                if ((stav_zakazky == 2) || (stav_zakazky == 3))
                    prava = prava_uzavrena;
                else
                    prava = prava_sr;
            }
            else
            {
                string cmd;
                string oddTemp = "";
                DataSet ds = null;
                string jmeno_tabulky = VratJmenoTabulky(typ);

                Hashtable honzovi_domeny;

                // Keys and values are the kod and UcetInfo of the group accounts that stand for
                // kodPrac. The hashtable is empty for non-group users or when none match.
                honzovi_domeny = VratKodyWinSkupinKamUzivakPartri(kodPrac);

                #region Vytvoreni seznamu uzivaku pro ktere se muze vracet pravo
                // Widens the user filter so that rights granted to a group apply to its members.
                // With kodPrac 5 and groups 12 and 17 the text becomes "AND ( supu.k_uzivatel = 5
                // OR supu.k_uzivatel = 12 OR supu.k_uzivatel = 17)".
                if (honzovi_domeny.Count > 0)
                {
                    foreach (int k in honzovi_domeny.Keys)
                    {
                        SpravceUzivatelu.UcetInfo temp = (SpravceUzivatelu.UcetInfo)honzovi_domeny[k];
                        oddTemp += " OR supu.k_uzivatel = " + temp.kod;
                    }

                    oddTemp = "AND ( supu.k_uzivatel = " + kodPrac + oddTemp + ")";
                }
                else
                {
                    oddTemp = " AND ( supu.k_uzivatel = " + kodPrac + ")";
                }
                #endregion

                // Joins the user rows to the rights header of record kod. The header's k_uzivtab
                // is the first s__uzivtab row whose tabulka equals the table name for typ.
                cmd = " select * " +
                    " from s__uzivtab_prava_uziv supu " +
                    " inner join s__uzivtab_prava sup on sup.kod = supu.k_uzivtab_prava " +
                    " where sup.k_uzivtab = (select top 1 kod from s__uzivtab su where su.tabulka = '" + jmeno_tabulky + "') " +
                    "AND sup.k_vety = " + kod + oddTemp;

                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmd);
                // A null result, no table or no rows all fall through to the header-only check
                // below.
                if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    bool jeCteni = false;
                    bool jeZapis = false;
                    ArrayList temp = new ArrayList();

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // One unrestricted header is enough. The method returns from inside the
                        // loop and drops any cteni or zapis already collected from earlier rows.
                        if (Object.Equals(dr["bez_omezeni"], true))
                        {
                            // When the caller asks about unit rights, a single
                            // SR_napojeni_na_utvary replaces the read and write set.
                            if (pravoNaUtvar)
                            {
                                prava = new PRAVA_VARIANTY[1]
                                {
                                    PRAVA_VARIANTY.SR_napojeni_na_utvary
                                };
                            }
                            else if ((stav_zakazky == 2) || (stav_zakazky == 3))
                                prava = prava_uzavrena;
                            else
                                prava = prava_sr;

                            return prava;
                        }

                        // The two flags keep cteni and zapis from appearing twice when, for
                        // example, both the user's own row and a group row grant reading.
                        if (Object.Equals(dr["cteni"], true) && (!jeCteni))
                        {
                            jeCteni = true;
                            temp.Add(PRAVA_VARIANTY.cteni);
                        }
                        if (Object.Equals(dr["zapis"], true) && (!jeZapis))
                        {
                            jeZapis = true;
                            temp.Add(PRAVA_VARIANTY.zapis);
                        }

                        if ((stav_zakazky == 2) || (stav_zakazky == 3))
                            temp.Add(PRAVA_VARIANTY.zmenaUzavreneZakazky);
                    }
                    prava = new PRAVA_VARIANTY[temp.Count];
                    // Builds the typed result from the collected values. Rows with neither flag
                    // set, in a state other than 2 or 3, give an empty array.
                    prava = (PRAVA_VARIANTY[]) temp.ToArray(typeof(PRAVA_VARIANTY));
                }
                else
                {
                    // The user has no row of his own. The record's header alone decides whether
                    // the record is open to everyone.
                    cmd = " select sup.bez_omezeni " +
                        " from s__uzivtab_prava sup " +
                        " where sup.k_uzivtab = (select top 1 kod from s__uzivtab su where su.tabulka = '" + jmeno_tabulky + "') " +
                        "AND sup.k_vety = " + kod;

                    // A null result, as when the header is missing, is handled like bez_omezeni =
                    // true. So a record without a rights header grants the full set.
                    object result = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(cmd);
                    if ((result == null) || ((bool)result))
                    {
                        if (pravoNaUtvar)
                        {
                            prava = new PRAVA_VARIANTY[1]
                            {
                                PRAVA_VARIANTY.SR_napojeni_na_utvary
                            };
                        }
                        else if ((stav_zakazky == 2) || (stav_zakazky == 3))
                            prava = prava_uzavrena;
                        else
                            prava = prava_sr;
                    }

                }
            }
            return prava;
        }

        /// <summary>
        /// Returns the administrators of record kod. When JeToSingl is set, the result is a one-row
        /// table with kod -1 and an empty jmeno. Otherwise the query returns the user code, typ,
        /// bez_omezeni, display name and unit for every header whose k_spravce points at a user.
        /// </summary>
        public DataSet VratSpravce(int kod, TYP_UZLU typ)
        {
            DataSet ds;

            // The single-mode table has only the kod and jmeno columns. Code that reads the unit
            // columns must check for them.
            if (JeToSingl)
            {
                ds = new DataSet();
                ds.Tables.Add();

                ds.Tables[0].Columns.Add("kod", typeof(int));
                ds.Tables[0].Columns.Add("jmeno", typeof(string));

                DataRow dr = ds.Tables[0].NewRow();
                dr["kod"] = -1;
                dr["jmeno"] = "";

                ds.Tables[0].Rows.Add(dr);
            }
            else
            {
                string cmd;
                string jmeno_tabulky = VratJmenoTabulky(typ);

                // For a worker, the name comes from uf_JmenoPracovnika and the unit from the
                // worker's k_utvar; otherwise from c_uzivatele. The inner join on ut1 drops users
                // whose own k_utvar has no c_utvary row.
                cmd = " select cu.kod,cu.typ,sup.bez_omezeni, " +
                    "        case when cp.kod is null then cu.jmeno else dbo.uf_JmenoPracovnika(cp.kod) end as jmeno, " +
                    "        case when cp.k_utvar is null then ut1.znacka else ut2.znacka end as c_utvary_znacka, " +
                    "        case when cp.k_utvar is null then ut1.nazev else ut2.nazev end as c_utvary_nazev " +
                    " from c_uzivatele cu " +
                    " inner join s__uzivtab_prava sup on sup.k_spravce = cu.kod " +
                    " left join c_pracovnici cp on cp.k_uzivatel = cu.kod " +
                    "  inner join c_utvary ut1 on ut1.kod = cu.k_utvar " +
                    " left join c_utvary ut2 on ut2.kod = cp.k_utvar " +
                    " where sup.k_uzivtab = (select top 1 kod from s__uzivtab su where su.tabulka = '" + jmeno_tabulky + "') " +
                    "AND sup.k_vety = " + kod;

                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmd);

                // Only the jmeno of the first row is passed through DekodujJakoRetezec. Any
                // further rows keep the stored text.
                if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    dr["jmeno"] = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(dr["jmeno"].ToString());
                }
            }

            return ds;
        }

        /// <summary>
        /// Answers whether uziv_jmeno is a member of the group named in inf_domena.jmeno. The name
        /// must split into exactly two parts at separator, the first used as the domain and the
        /// second as the group; any other count returns false. Results are cached per domain in
        /// dsDomenaUzivaci, so adh.IsMember runs once per user and group pair.
        /// </summary>
        public bool ZjistiZdaJeVDomene(ADHelper.ADHelper adh, SpravceUzivatelu.UcetInfo inf_domena, string uziv_jmeno)
        {
            DataRow[] drs;

            string[] temp = inf_domena.jmeno.Trim().Split(separator);
            if (temp.Length == 2)
            {
                string domena = temp[0];
                string skupina = temp[1];
                // Trimmed before it is used as a cache key, so that "name " and "name" share one
                // cached answer.
                uziv_jmeno = uziv_jmeno.Trim();

                // The cache DataSet and its per-domain tables are created on first use. Each table
                // has the columns skupina, uzivatel and the cached answer pouzit.
                if (dsDomenaUzivaci == null)
                    dsDomenaUzivaci = new DataSet("domeny");
                if (!dsDomenaUzivaci.Tables.Contains(domena))
                {
                    DataTable dt = new DataTable(domena);
                    dt.Columns.Add("skupina", typeof(string));
                    dt.Columns.Add("uzivatel", typeof(string));
                    dt.Columns.Add("pouzit", typeof(bool));
                    dsDomenaUzivaci.Tables.Add(dt);
                }

                // Single quotes are doubled because the values go into a DataTable.Select filter
                // expression. A name such as O'Brien would otherwise break the expression.
                drs = dsDomenaUzivaci.Tables[domena].Select("uzivatel = '" + uziv_jmeno.Replace("'", "''") + "' AND skupina = '" + skupina.Replace("'", "''") + "'");
                if (drs.Length > 0)
                {
                    // Cache hit: the stored answer is returned without a directory query.
                    return (bool)drs[0]["pouzit"];
                }
                else
                {
                    #region ZjistovaniDzaUzivakSpada
                    DataRow dr = dsDomenaUzivaci.Tables[domena].NewRow();
                    dr["skupina"] = skupina;
                    dr["uzivatel"] = uziv_jmeno;
                    // Cache miss: the directory is asked through adh, and the answer is stored
                    // before it is returned. A later call for the same pair reads the row.
                    bool spada = adh.IsMember(skupina, uziv_jmeno);
                    dr["pouzit"] = spada;
                    dsDomenaUzivaci.Tables[domena].Rows.Add(dr);
                    #endregion

                    return spada;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns, keyed by account code, the group accounts that stand for user kod. Only users
        /// whose typ is 2 are handled; others get an empty hashtable. An account named exactly like
        /// the user, case-insensitively, is returned alone. Otherwise every two-part account whose
        /// group contains the user, according to ZjistiZdaJeVDomene, is returned.
        /// </summary>
        private Hashtable VratKodyWinSkupinKamUzivakPartri(int kod)
        {
            string cmd;
            Hashtable honza_domeny = new Hashtable();
            Hashtable final = new Hashtable();


            #region ZjistovaniJestJestliUzNazevDomenovySkupinyNebojakymiSkupinamiSe Adhelper jmenuje VRATKODYWINSKUPIN
            cmd = " select * from c_uzivatele where kod = " + kod;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmd);
            // A missing row or any other typ ends here. The cast to byte requires that typ comes
            // back as a tinyint value.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || (byte)ds.Tables[0].Rows[0]["typ"] != 2)
                return final;

            string honza = AspeKodovani.DekodujJakoRetezec(ds.Tables[0].Rows[0]["jmeno"].ToString().Trim());
            #endregion

            // usp_VratADUcty is read as kod, jmeno and k_utvar, in columns 0 to 2. Names are
            // decoded the same way as the user's own name so that the comparisons below work.
            SqlDataReader dr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciReader("usp_VratADUcty");
            try
            {
                while (dr.Read())
                {
                    SpravceUzivatelu.UcetInfo temp = default(SpravceUzivatelu.UcetInfo);
                    temp.kod = dr.GetInt32(0);
                    temp.jmeno = AspeKodovani.DekodujJakoRetezec(dr.GetString(1));
                    temp.k_utvar = dr.GetInt32(2);

                    // Hashtable.Add throws on a duplicate key, so the procedure must return each
                    // kod once.
                    honza_domeny.Add(dr.GetInt32(0), temp);
                }
            }
            finally
            {
                // The finally block closes the reader even when Read, a getter or Add throws.
                dr.Close();
            }

            foreach (int klic in honza_domeny.Keys)
            {
                SpravceUzivatelu.UcetInfo temp = (SpravceUzivatelu.UcetInfo)honza_domeny[klic];
                // Exact match, ignoring case. The method returns at once, and no directory lookups
                // are made for this user.
                if (string.Compare(temp.jmeno, honza, true) == 0)
                {
                    final.Add(temp.kod, temp);
                    return final;
                }
            }

            #region KouknuChceliToPlatitVsechny
            // The user's own name is split too: the first part picks the directory domain for
            // ADHelper and the second is the login checked against each group. A name without
            // exactly one separator ends with an empty result.
            string[] rozdel = honza.Split(separator);
            if (rozdel.Length == 2)
            {
                ADHelper.ADHelper adh = new ADHelper.ADHelper(rozdel[0]);
                foreach (int klic in honza_domeny.Keys)
                {
                    SpravceUzivatelu.UcetInfo temp = (SpravceUzivatelu.UcetInfo)honza_domeny[klic];
                    // The two-part test is repeated here so that accounts with other names are
                    // skipped before ZjistiZdaJeVDomene is called.
                    if (temp.jmeno.Split(separator).Length == 2 && ZjistiZdaJeVDomene(adh, temp, rozdel[1]))
                        final.Add(temp.kod, temp);
                }
            }
            #endregion

            return final;
        }
        
        /// <summary>
        /// Zkoumá, zda-li je uživatel s kodem kodUzivaka správcem vety kod
        /// </summary>
        public bool JeUzivakSpravce(int kodUzivaka, int kod, TYP_UZLU typ)
        {
            // With JeToSingl, every user counts as administrator of every record.
            bool jeSpravce = false;
            if (JeToSingl)
                jeSpravce = true;
            else
            {
                string oddTemp = "";
                string cmd;
                string jmeno_tabulky = VratJmenoTabulky(typ);
                DataSet ds = null;
                Hashtable honzovi_domeny;

                // Rights held through a group also make the user an administrator. With user 5 and
                // groups 12 and 17 the filter becomes " k_spravce = 5 OR k_spravce = 12 OR
                // k_spravce = 17".
                honzovi_domeny = VratKodyWinSkupinKamUzivakPartri(kodUzivaka);
                foreach (int k in honzovi_domeny.Keys)
                {
                    SpravceUzivatelu.UcetInfo temp = (SpravceUzivatelu.UcetInfo)honzovi_domeny[k];
                    oddTemp += " OR k_spravce = " + temp.kod;
                }
                oddTemp = " k_spravce = " + kodUzivaka + oddTemp;

                cmd = " select cu.kod " +
                " from c_uzivatele cu " +
                " inner join s__uzivtab_prava sup on sup.k_spravce = cu.kod " +
                " where sup.k_uzivtab = (select top 1 kod from s__uzivtab su where su.tabulka = '" + jmeno_tabulky + "') " +
                "AND sup.k_vety = " + kod +
                "            AND ("+ oddTemp +")";

                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmd);
                // A single matching header is enough; the number of rows does not matter.
                if (ds.Tables[0].Rows.Count > 0)
                    jeSpravce = true;
            }

            return jeSpravce;
        }
        #endregion

        /// <summary>
        /// The getter returns only the cached field. The setter stores the value and also writes it
        /// to prava_utvary of the first g_param row through AktualizujVety. If g_param has no rows,
        /// only the field changes.
        /// </summary>
        public bool PouzivatPravaNaUtvary
        {
            get
            {
                return _pouzivatPravaNaUtvary;
            }
            set
            {
                _pouzivatPravaNaUtvary = value;

                DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select kod,razitko,prava_utvary from g_param");
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The query result is renamed g_param before the DataSet is handed to
                    // AktualizujVety, so the update is addressed under that table name.
                    ds.Tables[0].TableName = "g_param";
                    ds.Tables[0].Rows[0]["prava_utvary"] = value;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
                }
            }
        }

        /// <summary>
        /// Reads prava_utvary from the DataSet returned by VratGParam. It yields true only when the
        /// value is a byte equal to 1. DBNull or any other type gives false.
        /// </summary>
        private bool pravaNaUtvary()
        {
            bool pravaNaUtvary = false;
            DataSet ds = VratGParam();
            if (ds != null && ds.Tables.Count > 0 && ds.Tables["g_param"].Rows.Count > 0 && ds.Tables["g_param"].Rows[0]["prava_utvary"] is byte)
                pravaNaUtvary = (byte)ds.Tables["g_param"].Rows[0]["prava_utvary"] == 1;
            return pravaNaUtvary;
        }

        /// <summary>
        /// True as soon as any rights header exists for the c_utvary table. Individual user rows
        /// are not checked.
        /// </summary>
        public bool ExistujiPravaNaUtvary()
        {
            bool ret = false;
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select kod from s__uzivtab_prava where k_uzivtab in (select kod from s__uzivtab where tabulka = 'c_utvary')");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
               ret = true;
            return ret;
        }

        #region Aplikace pravidla, založená na strukture utvaru
        /// <summary>
        /// vytvori seznam utvaru
        /// </summary>
        /// <returns>hashtable, key = kód utvaru, value = ArrayList nejnižších potomků</returns>
        private Hashtable vytvorSeznamUtvaru()
        {
            Hashtable seznamUtvaru = new Hashtable();
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select kod,k_predch from c_utvary");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ArrayList nejnizsi = new ArrayList();
                    // A separate recursive walk runs for each unit, all over the same loaded
                    // table. No database queries are made after the first one.
                    vratNejnizsiUtvary((int)dr["kod"], ds, ref nejnizsi);
                    // Hashtable.Add throws if c_utvary returns the same kod twice.
                    seznamUtvaru.Add((int)dr["kod"], nejnizsi);
                }
            }
            return seznamUtvaru;
        }
        /// <summary>
        /// Depth-first search through the rows whose k_predch equals kodU. A unit with no children
        /// is itself a leaf and is appended. Leaves come in the order that Select returns them.
        /// </summary>
        private void vratNejnizsiUtvary(int kodU, DataSet ds_utvary, ref ArrayList al)
        {
            DataRow[] drs = ds_utvary.Tables[0].Select(String.Format("k_predch = {0}",kodU));
            if (drs.Length > 0)
                foreach (DataRow dr in drs)
                    vratNejnizsiUtvary((int)dr["kod"], ds_utvary, ref al);
            else
                al.Add(kodU);
        }
        /// <summary>
        /// Returns an empty DataSet with the schemas of s__uzivtab_prava (table 0) and
        /// s__uzivtab_prava_uziv (table 1). Both kod columns count down from -1. New rows get -1,
        /// -2, -3 and so on, which lets child rows point at their parent header before anything is
        /// saved.
        /// </summary>
        private DataSet pripravDataSetProNastaveniPrav()
        {
            DataSet ds = new DataSet();

            DataSet ds_temp = AspeTabulky.VytvorDefaultniVetu("s__uzivtab_prava");
            // Clone copies only the columns of the default-row table and none of its rows, so the
            // new table starts empty.
            ds.Tables.Add(ds_temp.Tables[0].Clone());

            ds_temp = AspeTabulky.VytvorDefaultniVetu("s__uzivtab_prava_uziv");
            ds.Tables.Add(ds_temp.Tables[0].Clone());

            ds.Tables[0].TableName = "s__uzivtab_prava";
            ds.Tables[1].TableName = "s__uzivtab_prava_uziv";

            ds.Tables[0].Columns["kod"].AutoIncrement = true;
            ds.Tables[0].Columns["kod"].AutoIncrementSeed = -1;
            ds.Tables[0].Columns["kod"].AutoIncrementStep = -1;
            ds.Tables[1].Columns["kod"].AutoIncrement = true;
            ds.Tables[1].Columns["kod"].AutoIncrementSeed = -1;
            ds.Tables[1].Columns["kod"].AutoIncrementStep = -1;

            return ds;
        }

        /// <summary>
        /// Creates a rights header on c_utvary for every unit, with the current user as
        /// administrator. Headers of units with children are unrestricted; leaf headers are
        /// restricted. Every user whose unit is X then gets read and write rows on the headers of
        /// all leaves under X. All rows are inserted together in one transaction. Nothing happens
        /// when there are no units, no users or no s__uzivtab row for c_utvary.
        /// </summary>
        public void NastavPravaNaUtvary()
        {
            Hashtable seznamUtvaru = vytvorSeznamUtvaru();
            if (seznamUtvaru.Count > 0)
            {
                // A user of typ 0 takes the unit of his c_pracovnici row; other users take their
                // own k_utvar. A typ 0 user without a worker row gets a null unit and matches no
                // unit in the loop below.
                DataSet dsUzivatele = AspeTabulky
                    .ProvedPrikazVracejiciData("select u.kod, case when u.typ = 0 then p.k_utvar else u.k_utvar end as k_utvar " +
                    "from c_uzivatele u left outer join c_pracovnici p on p.k_uzivatel = u.kod");
                if (dsUzivatele != null && dsUzivatele.Tables.Count > 0 && dsUzivatele.Tables[0].Rows.Count > 0)
                {
                    // Only an int result continues. A missing s__uzivtab row for c_utvary ends the
                    // method without creating anything.
                    object result = AspeTabulky.ProvedPrikazVracejiciHodnotu("select kod from s__uzivtab where tabulka = 'c_utvary'");
                    if (result is int)
                    {
                        int kodTabulkyUtvary = (int)result;
                        DataSet ds = pripravDataSetProNastaveniPrav();
                        #region tvorba prav nad c_utvary
                        DataRow drTemp;
                        foreach (int kodU in seznamUtvaru.Keys)
                        {
                            drTemp = ds.Tables[0].NewRow();
                            drTemp["k_uzivtab"] = kodTabulkyUtvary;
                            drTemp["k_vety"] = kodU;
                            drTemp["k_spravce"] = KodAktualnihoUzivatele;
                            // A leaf's list holds only the leaf itself, so the comparison decides
                            // the flag. Unit 4 with list [4] gets bez_omezeni false. Unit 1 with
                            // list [2,4] gets true, because its first leaf is another unit.
                            drTemp["bez_omezeni"] = !(((int)((ArrayList)seznamUtvaru[kodU])[0] == kodU));
                            ds.Tables[0].Rows.Add(drTemp);
                        }
                        #endregion
                        #region tvorba prav nad uzivateli/pracovniky
                        foreach (int kodU in seznamUtvaru.Keys)
                        {
                            DataRow[] drs = dsUzivatele.Tables[0].Select(String.Format("k_utvar = {0}",kodU));
                            if (drs.Length > 0)
                            {
                                // For a user in unit 1, with leaves [2,4], rows go onto the
                                // headers of units 2 and 4. A user in leaf unit 2 gets a row only
                                // on header 2.
                                foreach (int ctiKUtvarU in (ArrayList)seznamUtvaru[kodU])
                                {
                                    foreach (DataRow dr in drs)
                                    {
                                        // Finds the header created above for the leaf. Its kod is
                                        // still the temporary negative value, and it becomes the
                                        // child's k_uzivtab_prava.
                                        DataRow[] drs2 = ds.Tables[0].Select(String.Format("k_vety = {0}", ctiKUtvarU));
                                        if (drs2.Length > 0)
                                        {
                                            drTemp = ds.Tables[1].NewRow();
                                            drTemp["k_uzivtab_prava"] = drs2[0]["kod"];
                                            drTemp["k_uzivatel"] = dr["kod"];
                                            drTemp["cteni"] = 1;
                                            drTemp["zapis"] = 1;
                                            ds.Tables[1].Rows.Add(drTemp);
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The relation links each header's temporary kod to its child rows.
                            // ZalozNoveVetySRelaci receives the headers and user rows as one
                            // related set.
                            ds.Relations.Add("rel_s__uzivtab_prava__s__uzivtab_prava_uziv",
                                ds.Tables["s__uzivtab_prava"].Columns["kod"], ds.Tables["s__uzivtab_prava_uziv"].Columns["k_uzivtab_prava"]);

                            AspeTabulky.ZacniTransakci();
                            try
                            {
                                AspeTabulky.ZalozNoveVetySRelaci(ds,false);
                                AspeTabulky.PotvrdTransakci();
                            }
                            catch (Exception e)
                            {
                                // Any failure rolls back the whole insert, so no headers are saved
                                // without their user rows. The exception is then thrown again to
                                // the caller.
                                AspeTabulky.ZrusTransakci();
                                throw e;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// zjistí zda byla uživateli uděleno práva na útvary
        /// </summary>
        public bool Uzivatel_PravaNaUtvary(int kodUzivatele)
        {
            if (kodUzivatele != -1)
            {
                string cmd = string.Format("select * from s__uzivtab_prava_uziv u " +
                    " join s__uzivtab_prava p on u.k_uzivtab_prava = p.kod " +
                    " where u.k_uzivatel = {0} and p.k_uzivtab in (select kod from s__uzivtab where tabulka = 'c_utvary') "
                ,kodUzivatele.ToString());
                DataSet ds = AspeTabulky.ProvedPrikazVracejiciData(cmd);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    return true;
            }
            return false;            
        }

        #region Prace s referenci
        public AspeSdilene.Enums.ZMENA_PRVKU REF_JeZmena(int kod, TYP_UZLU typ)
        {
            // The reference calls in this region pass on the current user code and idFirmy, so
            // callers supply only the record and its type.
            return licence.REF_JeZmena(kod, typ, KodAktualnihoUzivatele, idFirmy);
        }
        /// <summary>
        /// zaznamená, že uživatel mění záznam
        /// </summary>
        public void REF_NastavUzivateleJakoMenice(int kod, TYP_UZLU typ, ZMENA_PRVKU akce)
        {
            // The action is passed through unchanged with the record, the current user and the
            // firm.
            licence.REF_NastavUzivateleJakoMenice(kod, typ, KodAktualnihoUzivatele, idFirmy, akce);
        }
        /// <summary>
        /// metoda sloužící k situacím, kdy je nutné řešit přihlášení uživatele ve smyslu non-urgentního přidání reference
        /// 
        /// jde - li čistě jen o editaci varianty jde o ref editace , pokud čistě o prvek rozpočtu jde pak o ref rozsireni a pokud o editaci prvku
        /// rozpočtu jde pak o ref editace
        /// 
        /// </summary>
        public void REF_PrihlasUzivaka(int kod, TYP_UZLU typ)
        {            
            // Same parameters as REF_OdhlasUzivaka, which must be called with the same record and
            // type to undo this registration.
            licence.REF_PrihlasUzivaka(kod, typ, KodAktualnihoUzivatele, idFirmy);
        }
        /// <summary>
        /// metoda sloužící k odhlášení uživatele z režimu reference, odebere uživatele ze seznamu uživatelů, kteří editují prvek
        /// a pokud se jedná o typ zakázky také uživatele ze seznamu kterí editují prvek rozpočtu
        /// </summary>
        /// <param name="kod">kód editovaného záznamu</param>
        /// <param name="typ">typ editovaného záznamu reference jsou jen pro variatni nebo existující prvky rozpoctu</param>
        public void REF_OdhlasUzivaka(int kod, TYP_UZLU typ)
        {
            licence.REF_OdhlasUzivaka(kod, typ, KodAktualnihoUzivatele, idFirmy);
        }
        #endregion

        #region Kalendar
        /// <summary>
        /// Vraci kalendar firmy
        /// </summary>
        public Kalendar Kalendar
        {
            get
            {
                if (_Kalendar == null)
                    _Kalendar = new Kalendar();
                return _Kalendar;
            }
        }
        #endregion

        #region licence
        public DataTable ModulyHWKlice() { return licence.ModulyHWKlice(); }
        /// <summary>
        /// Licences are booked under "firm name - login name". If no licence is free, the method
        /// looks for a holder from a firm in Seznam_Nekdy_bezicich_firem whose client is no longer
        /// connected, or who is unknown. It frees all of that holder's modules, retries once, logs
        /// the steps through Tools.Publish and returns the retry result. Only the first such holder
        /// is handled.
        /// </summary>
        public bool PrihlasLicenciModulu(ModulyHWKlice modul)
        {
            string uziv = modulAspeServer.JmenoFirmy(_id_firmy) + " - " + PrihlasovaciJmenoAktualnihoUzivatele;
            licence.KodyPrihlasenychUzivatelu((int)modul);
            bool uspech = licence.PrihlasDoModulu(modul, uziv, KodAktualnihoUzivatele);

            if (!uspech)
            {
                Hashtable logedUsers = licence.KodyPrihlasenychUzivatelu((int)modul);
                foreach (string logedUserName in logedUsers.Keys)
                {
                    // "Firm - login" splits into ["Firm", "login"]. A firm or login that itself
                    // contains " - " gives more than two parts, and that entry is skipped.
                    string[] logedUserNameDomainLove = logedUserName.Split(new string[] { " - " }, StringSplitOptions.None);
         
                    if (logedUserNameDomainLove.Length == 2 && logedUserNameDomainLove[0].Length > 0 && logedUserNameDomainLove[1].Length > 0 && modulAspeServer.Seznam_Nekdy_bezicich_firem.Contains(logedUserNameDomainLove[0]))
                    {
                        bool max_response = true;
                        string exLogSupremo = "LicenceException;" + Environment.NewLine;

                        // The hashtable value is used as the user code, and the firm list's value
                        // as the firm code. Both are cast to int for the connection check.
                        try { max_response = _uzivatele.JeKlientskaAplikacePripojena((int)logedUsers[logedUserName], (int)modulAspeServer.Seznam_Nekdy_bezicich_firem[logedUserNameDomainLove[0]]); }
                        catch (AspeException ex)
                        {
                            // Only the unknown-user error is treated as a stale session; every
                            // other AspeException is thrown again.
                            if (ex.ID != ErrorID.NeznamyUzivatel)
                            {
                                throw ex;
                            }

                            max_response = false;
                            exLogSupremo += "NeznamyUzivatelException=true;" + Environment.NewLine;
                        }

                        if (!max_response)
                        {
                            exLogSupremo += "Modul=" + modul.ToString() + ";" + Environment.NewLine;
                            exLogSupremo += "Logout=" + logedUserName + ";" + Environment.NewLine;
                            // The stale holder is logged out of every module, not only this one,
                            // before the retry.
                            licence.OdhlasZeVsechModulu(logedUserName);
                            exLogSupremo += "Login=" + uziv + ";" + Environment.NewLine;
                            uspech = licence.PrihlasDoModulu(modul, uziv, KodAktualnihoUzivatele);
                            if (!uspech)
                            {
                                exLogSupremo += "Logged=";
                                foreach(string alsoLofFromTest in licence.KodyPrihlasenychUzivatelu((int)modul).Keys)
                                    exLogSupremo += alsoLofFromTest + ",";

                                exLogSupremo += ";" + Environment.NewLine;
                            }
                            exLogSupremo += Environment.NewLine;
                            AspeSdilene.Tools.Publish(new Exception(exLogSupremo), "AspeServer.log");
                            // Returns after the first stale holder, whether or not the retry
                            // succeeded; remaining entries are not examined.
                            return uspech;
                        }
                    }
                }
            }
            return uspech;
        }
        public void OdhlasLicenciModulu(ModulyHWKlice modul)
        {
            // The identity string is built exactly as at login, so the licence booked under that
            // name is the one released.
            licence.OdhlasZModulu(modul, modulAspeServer.JmenoFirmy(_id_firmy)+ " - " + PrihlasovaciJmenoAktualnihoUzivatele);
        }
        public void OdhlasLicenciVsechModulu()
        {
            // Releases every module booked under the current firm and login string.
            licence.OdhlasZeVsechModulu(modulAspeServer.JmenoFirmy(_id_firmy) + " - " + PrihlasovaciJmenoAktualnihoUzivatele);
        }
        public void ClearTabulky()
        {
            _tabulky.ClearTabulky();
        }
        /// <summary>
        /// Licence codes are read from and saved to HWklic, not to the licence object.
        /// </summary>
        public DataTable VratKodyLicenci()
        {
            return HWklic.VratKodyLicenci();
        }
        public void UlozKodyLicenci(DataTable table)
        {
            HWklic.UlozKodyLicenci(table);
        }
        public int NactiPocetLicenciModulu(int modul, string protikod) { return HWklic.NactiPocetLicenciModulu(modul); }
        public int NactiPocetLicenciModulu(int modul) { return NactiPocetLicenciModulu(modul, string.Empty); }
        /// <summary>
        /// Forwards to licence with the module number as it was given.
        /// </summary>
        public System.Collections.ArrayList PrihlaseniUzivatele(int modul) { return licence.PrihlaseniUzivatele(modul); }
        public int NastavLicenciDleProtikodu(ModulyHWKlice modul, string protikod ) { return licence.NastavLicenciDleProtikodu(modul, protikod); }
        #endregion

        #region myAccesoryveModuly
        /// <summary>
        /// Logs the current user into module m once, then calls ZvetsReferenci on every access,
        /// including repeated ones. Locking on m keeps two threads from both seeing the user as not
        /// logged in and logging in twice.
        /// </summary>
        void PrihlasUzivateleDoModulu(Modul m)
        {
            lock (m)
            {
                if (!m.JeAktualniUzivatelPrihlasen)
                {
                    m.PrihlasAktualnihoUzivatele();
                }

                m.ZvetsReferenci();
            }
        }

        /// <summary>
        /// Creation runs under lock(this) so that concurrent first reads share one instance. The
        /// login step runs outside that lock, under the module's own lock.
        /// </summary>
        public modulHarmonogram AspeHarmonogram
        {
            get
            {
                lock (this)
                {
                    if (_harmonogram == null)
                        _harmonogram = new modulHarmonogram();
                }

                PrihlasUzivateleDoModulu(_harmonogram);

                return _harmonogram;
            }
        }
        public modulDMS AspeDMS
        {
            get
            {
                lock (this)
                {
                    if (_dms == null)
                        _dms = new modulDMS();
                }
                // Each read of this property, not only the first, passes through
                // PrihlasUzivateleDoModulu and so calls ZvetsReferenci again.
                PrihlasUzivateleDoModulu(_dms);

                return _dms;
            }
        }
        public modulWorkflow AspeWF
        {
            get
            {
                lock (this)
                {
                    if (_wf == null)
                        _wf = new modulWorkflow();
                }

                PrihlasUzivateleDoModulu(_wf);

                return _wf;
            }
        }
        public modulRozpocet AspeRozpocet
        {
            get
            {
                lock (this)
                {
                    if (_rozpocet == null)
                        _rozpocet = new modulRozpocet();
                }

                PrihlasUzivateleDoModulu(_rozpocet);

                return _rozpocet;
            }
        }

        public modulNabidky AspeNabidky
        {
            get
            {
                lock (this)
                {
                    if (_nabidky == null)
                        _nabidky = new modulNabidky();
                }

                PrihlasUzivateleDoModulu(_nabidky);

                return _nabidky;
            }
        }

        public modulSR AspeSR
        {
            get
            {
                lock (this)
                {
                    if (_sr == null)
                        _sr = new modulSR();
                }

                PrihlasUzivateleDoModulu(_sr);

                return _sr;
            }
        }

        /// <summary>
        /// Same pattern as the other accessors: one instance per modulSpravce, created on the first
        /// read.
        /// </summary>
        public modulAspe AspeAspe
        {
            get
            {
                lock (this)
                {
                    if (_aspe == null)
                        _aspe = new modulAspe();
                }

                PrihlasUzivateleDoModulu(_aspe);

                return _aspe;
            }
        }

        public modulDatoveZakladny AspeDatoveZakladny
        {
            get
            {
                lock (this)
                {
                    if (_modulDZ == null)
                        _modulDZ = new modulDatoveZakladny();
                }

                PrihlasUzivateleDoModulu(_modulDZ);

                return _modulDZ;
            }
        }

        public modulCiselnikNelinearnyRozp AspeNelinearniRozp
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikNelinearniRozp == null)
                        _CiselnikNelinearniRozp = new modulCiselnikNelinearnyRozp();
                }

                PrihlasUzivateleDoModulu(_CiselnikNelinearniRozp);

                return _CiselnikNelinearniRozp;
            }
        }

        public modulCiselnikPracovnici AspeCiselnikPracovnici
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikPracovnici == null)
                        _CiselnikPracovnici = new modulCiselnikPracovnici();
                }

                PrihlasUzivateleDoModulu(_CiselnikPracovnici);

                return _CiselnikPracovnici;
            }
        }

        public modulCiselnikUtvary AspeCiselnikUtvary
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikUtvary == null)
                        _CiselnikUtvary = new modulCiselnikUtvary();
                }

                PrihlasUzivateleDoModulu(_CiselnikUtvary);

                return _CiselnikUtvary;
            }
        }

        public modulCiselnikDokumenty AspeCiselnikDokumenty
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikDokumenty == null)
                        _CiselnikDokumenty = new modulCiselnikDokumenty();
                }

                PrihlasUzivateleDoModulu(_CiselnikDokumenty);

                return _CiselnikDokumenty;
            }
        }

        public modulCiselnikBanky AspeCiselnikBanky
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikBanky == null)
                        _CiselnikBanky = new modulCiselnikBanky();
                }

                PrihlasUzivateleDoModulu(_CiselnikBanky);

                return _CiselnikBanky;
            }
        }

        public modulCiselnikKontOsoby AspeCiselnikKontOsoby
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikKontOsoby == null)
                        _CiselnikKontOsoby = new modulCiselnikKontOsoby();
                }

                PrihlasUzivateleDoModulu(_CiselnikKontOsoby);

                return _CiselnikKontOsoby;
            }
        }

        public modulCiselnikStavDily AspeCiselnikStavDily
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikStavDily == null)
                        _CiselnikStavDily = new modulCiselnikStavDily();
                }

                PrihlasUzivateleDoModulu(_CiselnikStavDily);

                return _CiselnikStavDily;
            }
        }

        public modulCiselnikTypyZatrideni AspeCiselnikTypyZatrideni
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikTypyZatrideni == null)
                        _CiselnikTypyZatrideni = new modulCiselnikTypyZatrideni();
                }

                PrihlasUzivateleDoModulu(_CiselnikTypyZatrideni);

                return _CiselnikTypyZatrideni;
            }
        }

        public modulCiselnikCPV AspeCiselnikCPV
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikCPV == null)
                        _CiselnikCPV = new modulCiselnikCPV();
                }

                PrihlasUzivateleDoModulu(_CiselnikCPV);

                return _CiselnikCPV;
            }
        }

        /// <summary>
        /// The field and property are named CZ_CPA, while the created type is
        /// modulCiselnikCZ_CPA_as.
        /// </summary>
        public modulCiselnikCZ_CPA_as AspeCiselnikCZ_CPA
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikCZ_CPA == null)
                        _CiselnikCZ_CPA = new modulCiselnikCZ_CPA_as();
                }

                PrihlasUzivateleDoModulu(_CiselnikCZ_CPA);

                return _CiselnikCZ_CPA;
            }
        }

        public modulCiselnikIkony AspeCiselnikIkony
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikIkony == null)
                        _CiselnikIkony = new modulCiselnikIkony();
                }

                PrihlasUzivateleDoModulu(_CiselnikIkony);

                return _CiselnikIkony;
            }
        }

        public modulCiselnikKategorie AspeCiselnikKategorie
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikKategorie == null)
                        _CiselnikKategorie = new modulCiselnikKategorie();
                }

                PrihlasUzivateleDoModulu(_CiselnikKategorie);

                return _CiselnikKategorie;
            }
        }

        public modulCiselnikKriteria AspeCiselnikKriteria
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikKriteria == null)
                        _CiselnikKriteria = new modulCiselnikKriteria();
                }

                PrihlasUzivateleDoModulu(_CiselnikKriteria);

                return _CiselnikKriteria;
            }
        }

        public modulCiselnikSvatky AspeCiselnikSvatky
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikSvatky == null)
                        _CiselnikSvatky = new modulCiselnikSvatky();
                }

                PrihlasUzivateleDoModulu(_CiselnikSvatky);

                return _CiselnikSvatky;
            }
        }

        /// <summary>
        /// Last accessor of the group; it follows the same create-then-log-in order as those above.
        /// </summary>
        public modulCiselnikTypySubd AspeCiselnikTypySubd
        {
            get
            {
                lock (this)
                {
                    if (_CiselnikTypySubd == null)
                        _CiselnikTypySubd = new modulCiselnikTypySubd();
                }

                PrihlasUzivateleDoModulu(_CiselnikTypySubd);

                return _CiselnikTypySubd;
            }
        }
        #endregion
    }
}
