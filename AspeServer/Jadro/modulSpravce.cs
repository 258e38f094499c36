/*
 * Acts as the server core module: it holds references to the other modules and code lists, and
 * exposes company settings, facts about the calling user, replacement of a contract's monitoring,
 * and per-record user rights. Settings come from two places. One is the first row of the g_param
 * table, read through VratGParam, direct queries or _aspe. The other is string switches under a
 * 32-bit local-machine registry key, read by ReadDralaraRegs. Rights use three linked tables:
 * s__uzivtab maps a table name to a code, s__uzivtab_prava holds one row per record (k_vety), and
 * s__uzivtab_prava_uziv holds read and write flags per user under that row. Database work goes
 * through modulAspeServer.modulAspeSpravce.AspeTabulky, and node types become table names through
 * VratJmenoTabulky before any rights query.
 */
namespace AspeServer.Jadro
{
    using AspeServer.Interface;
    using AspeSdilene;
    using AspeServer.Jadro.WF;
    using AspeSdilene.Enums;
    using Microsoft.Win32;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.InteropServices;
    using System.Runtime.Remoting.Channels;
    using AspeSdilene.Kodovani;

    [Serializable]
    public partial class modulSpravce : Modul, ImodulSpravce, ISecurity, ILicence
    {
        private const MODULY _modul = MODULY._Jadro;
        private bool _pouzivatPravaNaUtvary;
        private SpravceUzivatelu _uzivatele;
        private AspeServer.SpravceTabulek _tabulky;
        private int _id_firmy;
        private int _id_uzivatele;
        private DataSet dsDomenaUzivaci;
        private bool jeToSingl;
        private AspeSdilene.Kalendar _Kalendar;
        private Licence licence;
        private modulRozpocet _rozpocet;
        private modulAspe _aspe;
        private modulHarmonogram _harmonogram;
        private modulDMS _dms;
        private modulWorkflow _wf;
        private modulCiselnikPracovnici _CiselnikPracovnici;
        private modulCiselnikNelinearnyRozp _CiselnikNelinearniRozp;
        private modulCiselnikBanky _CiselnikBanky;
        private modulCiselnikUtvary _CiselnikUtvary;
        private modulCiselnikDokumenty _CiselnikDokumenty;
        private modulCiselnikStavDily _CiselnikStavDily;
        private modulCiselnikTypyZatrideni _CiselnikTypyZatrideni;
        private modulCiselnikKontOsoby _CiselnikKontOsoby;
        private modulCiselnikCPV _CiselnikCPV;
        private modulCiselnikCZ_CPA_as _CiselnikCZ_CPA;
        private modulCiselnikIkony _CiselnikIkony;
        private modulCiselnikKategorie _CiselnikKategorie;
        private modulCiselnikKriteria _CiselnikKriteria;
        private modulCiselnikSvatky _CiselnikSvatky;
        private modulCiselnikTypySubd _CiselnikTypySubd;
        private modulCiselnikTypyUtvaru _CiselnikTypyUtvaru;
        private modulCiselnikTypyUzlu _CiselnikTypyUzlu;
        private modulCiselnikSrPol _CiselnikSrPol;
        private modulCiselnikKVPKV _CiselnikKVPKV;
        private modulCiselnikKVTypy _CiselnikKVTypy;
        private modulCiselnikSrSeznam _CiselnikSrSeznam;
        private modulCiselnikKVSeznam _CiselnikKVSeznam;
        private modulCiselnikBU _CiselnikBU;
        private modulAspeSFDIutvar _AspeVELNEVIOUtvar;
        private modulCiselnikKurzy _CiselnikKurzy;
        private modulCiselnikMeny _CiselnikMeny;
        private modulCiselnikPartneriBU _CiselnikPartneri_BU;
        private modulCiselnikMJ _CiselnikMJ;
        private modulCiselnikPartneri _CiselnikPartneri;
        private modulCiselnikZeme _CiselnikZeme;
        private modulCiselnikZmenyAktivit _CiselnikZmenyAktivit;
        private modulCiselnikSRTypy _CiselnikSRTypy;
        private modulCiselnikInflace _CiselnikInflace;
        private modulCiselnikFazeOPD _CiselnikFazeOPD;
        private modulCiselnikFinZdroje _CiselnikFinZdroje;
        private Copy_of_SR.AS.modulCiselnikPreruseni _CiselnikPreruseni;
        private modulCiselnikVyrobniPlan _CiselnikVyrobniPlan;
        private modulCiselnikVzorce _CiselnikVzorcu;
        private modulCiselnikOdpady _CiselnikOdpady;
        private modulCiselnikSpecifikace _CiselnikSpecifikace;
        private modulCiselnikMonitoring _CiselnikMonitoring;
        private modulCiselnikSPP _CiselnikSPP;
        private Copy_of_SR.AS.modulCiselnikCZCC _CiselnikCZCC;
        private modulCiselnikRabatSkup _CiselnikRabatSkup;
        private modulInvesticniZamer _modulIZ;
        private modulDatoveZakladny _modulDZ;
        private modulRealizace _modulRealizace;
        private modulControling _modulControling;
        private modulMonitoring _modulMonitoring;
        private modulNabidky _nabidky;
        private modulSR _sr;
        private modulCiselnikKZP _CiselnikKZP;
        private modulCiselnikJKSO _CiselnikJKSO;
        private modulCiselnikKategDod _CiselnikKategDod;
        private modulVyrobniPlan _modulVyrobniPlan;
        private modulCiselnikSkupinyZBV _CiselnikSkupinyZBV;
        private modulCiselnikSkupinyZBVSZ _CiselnikSkupinyZBVSZ;
        private modulCiselnikIsprofond _CiselnikIsprofond;
        private Copy_of_SR.AS.modulCiselnikIBRSKP _CiselnikSKP;
        private Copy_of_SR.AS.modulCiselnikSKPSeznam _CiselnikSKPSeznam;
        private Dokumenty _Dokumenty;
        private Kodovani kodovani;
        /// <summary>
        /// Imports the ANSI Win32 GetDriveTypeA call, which takes the root path as a byte array
        /// rather than a string.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="GetDriveTypeA")]
        private static extern int GetDriveTypeA(byte[] lpRootPathName);
        private const int DRIVE_FIXED = 3;
        private string m_nazev;
        private string m_popis;
        private string m_server;
        private string m_db_dir;
        private bool m_win_overeni;
        private string m_usr;
        private string m_pwd;
        private bool m_bCreateFirmThreadExited;
        private int m_kod;
        private string m_strBottomVersion;
        private bool m_bUpdateFirmThreadExited;
        
        public System.Int32 idFirmy
        {
            get { return this._id_firmy; }
        }
        
        public System.Int32 idUzivatele
        {
            get { return this._id_uzivatele; }
        }
        
        /// <summary>
        /// Fills the stored procedure's parameters by position (year, then isprofin, then
        /// k_isprofond), so the order returned by VratStoredParams must match the procedure's
        /// declaration.
        /// </summary>
        public System.Data.DataSet dataVELNEVIOPlanSkutecnost(System.Int32 rok, System.String isprofin, System.Int32 k_isprofond)
        {
            System.Data.SqlClient.SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_dataVELNEVIOPlanSkutecnost");
            param[0].Value = rok;
            param[1].Value = isprofin;
            param[2].Value = k_isprofond;
            DataSet usp_dataVELNEVIOPlanSkutecnost = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_dataVELNEVIOPlanSkutecnost", param);
            return usp_dataVELNEVIOPlanSkutecnost;
        }
        
        /// <summary>
        /// Maps the stored company type: 0, a null value, an unknown number or missing parameters
        /// all give MIROTRA, 1 gives GARROLIX and 2 gives RALDETRA. Only the first row of g_param
        /// is read.
        /// </summary>
        public AspeSdilene.Enums.TYP_FIRMY TypFirmy
        {
            get
            {
                DataSet param = this.VratGParam();
                if ((param != null) && (param.Tables.Count > 0))
                {
                    // Besides the checks above, the g_param table must have at least one row,
                    // because Rows[0] is read without a row count check.
                    if (param.Tables["g_param"].Rows[0]["typ_firmy"] != DBNull.Value)
                    {
                        switch (Convert.ToInt32(param.Tables["g_param"].Rows[0]["typ_firmy"]))
                        {
                            case 0:
                                return AspeSdilene.Enums.TYP_FIRMY.MIROTRA;
                            case 1:
                                return AspeSdilene.Enums.TYP_FIRMY.GARROLIX;
                            case 2:
                                return AspeSdilene.Enums.TYP_FIRMY.RALDETRA;
                            default:
                                return AspeSdilene.Enums.TYP_FIRMY.MIROTRA;
                        }
                    }
                    return AspeSdilene.Enums.TYP_FIRMY.MIROTRA;
                }
                return AspeSdilene.Enums.TYP_FIRMY.MIROTRA;
            }
        }
        
        /// <summary>
        /// The partner counts as used only when the procedure returns an int greater than zero. A
        /// null, DBNull or non-int result is treated as 0 and gives false.
        /// </summary>
        public bool PouzitoNaFA(int kod_partnera)
        {
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("[dbo].[usp_MoznoMenitTypPlatce]"); 
            param[0].Value = kod_partnera;
            object res = modulAspeServer.modulAspeSpravce._tabulky.ProvedProceduruVracejiciHodnotu("[dbo].[usp_MoznoMenitTypPlatce]", param);
            return (res is int ? (int)res : 0) > 0;
        }

        public bool Platce_DPH
        {
            get { DataSet param = this.VratGParam();
                // Gives false when there is no data set, no table or a null pl_dph, and otherwise
                // converts the stored value to bool. The table must still have a first row.
                return ((param != null) && (param.Tables.Count > 0) && 
                    param.Tables["g_param"].Rows[0]["pl_dph"] != DBNull.Value && Convert.ToBoolean(param.Tables["g_param"].Rows[0]["pl_dph"])
                    );
            }
        }
        
        public System.Data.DataSet VratMonitoringKeStavbe(int k_zak)
        {
            // Returns every monitoring row tied to the contract. NahradMonitoringVeStavbe reads
            // only the first of them.
            string strSQL = string.Format(@"select * from m_monitoring where k_zakazka = {0}", k_zak);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
        }
       
        public System.Data.DataSet VratUdajeMonitoringu(int k_mon)
        {
            string strSQL = string.Format(@"select * from m_monitoring where kod = {0}", k_mon);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
        }

        /// <summary>
        /// Swaps the contract's monitoring in four ordered steps. The old monitoring is detached, a
        /// copy of k_mon_new is attached, budget items are optionally repointed from the old
        /// measurement items to the copy's, and the old monitoring is deleted. Repointing comes
        /// before the delete, so r_polozky no longer references the old items when
        /// usp_SmazMonitoring runs.
        /// </summary>
        public void NahradMonitoringVeStavbe(int k_zak, int k_mon_new, bool zachovat)
        {
            // Stays 0 when the contract had no monitoring. In that case the keep step queries
            // k_monitoring = 0 and the final delete is skipped.
            int k_mon = 0;
            System.Data.DataSet dsMerZaznamy = null;

            //nalezeni puvodniho MON a jeho odpojeni od stavby
            System.Data.DataSet dsPuvodniMon = this.VratMonitoringKeStavbe(k_zak);
            if (dsPuvodniMon != null && dsPuvodniMon.Tables.Count > 0 && dsPuvodniMon.Tables[0].Rows.Count > 0)
            {
                // Only the first attached monitoring is detached and later deleted. Any further
                // rows returned for the contract stay attached.
                k_mon = (int)dsPuvodniMon.Tables[0].Rows[0]["kod"];

                string strSQL = string.Format(@"update m_monitoring set k_zakazka = null where kod = {0}", k_mon);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
            }

            // res holds the code of the new copy. When k_mon_new is below 0,
            // kopirujMonitoringKeStavbe returns it unchanged, so a -1 skips the keep step
            // entirely.
            int res = this.kopirujMonitoringKeStavbe(k_zak, k_mon_new);
            if (res > 0)
            {
                //obsluha zachovani zaznamu o mereni z puvodniho MON
                if (zachovat)
                {
                    // Selects the old monitoring's leaf items, meaning items that no other item of
                    // the same monitoring names as its k_predch. These are the items that budget
                    // rows are moved away from.
                    string strSQL = string.Format(@"select kod, znacka, k_mj from m_monitoring_polozky m where k_monitoring = {0} and not exists(select * from m_monitoring_polozky where k_monitoring = {0} and k_predch = m.kod)", k_mon);
                    dsMerZaznamy = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
                    if (dsMerZaznamy != null && dsMerZaznamy.Tables.Count > 0 && dsMerZaznamy.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow mer in dsMerZaznamy.Tables[0].Rows)
                        { 
                            int kod_mer = (int)mer["kod"];

                            // Apostrophes are doubled so the mark can sit inside the quoted SQL
                            // literal below.
                            string znacka = mer["znacka"].ToString().Replace("'", "''");
                            // A null unit needs "is null", because "k_mj = null" never matches in
                            // SQL. A unit of 3 gives the condition "k_mj = 3".
                            string k_mj = mer["k_mj"] == DBNull.Value ? "k_mj is null" : "k_mj = " + mer["k_mj"].ToString();
                            // Looks for a leaf item in the new copy with the same mark and unit,
                            // and only the first match is used. For example, old item 15 with mark
                            // A1 and unit 3 finds new leaf 42. Every r_polozky row that pointed at
                            // 15 then points at 42.
                            strSQL = string.Format(@"select kod from m_monitoring_polozky m where k_monitoring = {0} and znacka = '{1}' and {2} and not exists(select * from m_monitoring_polozky where k_monitoring = {0} and k_predch = m.kod)", res, znacka, k_mj);
                            System.Data.DataSet dsMerZaznamyNove = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
                            if (dsMerZaznamyNove != null && dsMerZaznamyNove.Tables.Count > 0 && dsMerZaznamyNove.Tables[0].Rows.Count > 0)
                            {
                                int kod_mer_new = (int)dsMerZaznamyNove.Tables[0].Rows[0]["kod"];
                                strSQL = string.Format(@"update r_polozky set k_monitoring_polozka = {0} where k_monitoring_polozka = {1}", kod_mer_new, kod_mer);
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
                            }
                        }
                    }
                }
            }

            //nakonec smazani puvodniho MON, uz by na nem neměly nikde být záznamy vymeru
            if (k_mon > 0)
            {
                SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SmazMonitoring");
                param[0].Value = k_mon;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_SmazMonitoring", param);
            }
        }

        /// <summary>
        /// Calls usp_KopieMonitoring with the source monitoring and the contract, and reads the new
        /// code from the third parameter after the call. That parameter must come back holding an
        /// int for the cast to succeed. A code of 0 is still copied, because only values below 0
        /// skip the copy.
        /// </summary>
        private int kopirujMonitoringKeStavbe(int k_zak, int k_mon_new)
        {
            if (k_mon_new > -1)
            {
                SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KopieMonitoring");
                param[0].Value = k_mon_new;
                param[1].Value = k_zak;
                param[2].Value = null;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_KopieMonitoring", param);
                k_mon_new = (int)param[2].Value;
            }
            return k_mon_new;
        }

        public bool JeToSingl
        {
            get { return jeToSingl; }
            set { jeToSingl = value; }
        }

        public int KodAktualnihoUzivatele
        {
            get
            {
                // Taken from the caller's shared context rather than from this instance's
                // _id_uzivatele.
                return AspeServer.SdileneObjekty.KodVolajicihoUzivatele;
            }
        }

        /// <summary>
        /// Returns the code of whichever c_pracovnici row linked to the calling user the database
        /// returns first (no ordering is given), or -1 when no worker is linked or the code is
        /// null.
        /// </summary>
        public int KodAktualnihoPracovnika
        {
            get
            {
                int k_uziv = this.KodAktualnihoUzivatele;
                string strSQL = " select top 1 kod from c_pracovnici where k_uzivatel = " + k_uziv;
                object o_kodPracovnika = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strSQL);
                if (o_kodPracovnika != null && o_kodPracovnika != DBNull.Value)
                {
                    return (int)o_kodPracovnika;
                }
                return -1;
            }
        }

        /// <summary>
        /// Joins the front title, first name, surname and back title, trimming each part and then
        /// the whole. For example, an empty front title, first name A, surname B and an empty back
        /// title give " A B " and then "A B". Inner double spaces stay when a middle part is empty.
        /// </summary>
        public string JmenoAktualnihoPracovnika
        {
            get
            {
                string ret = "";
                
                int k_prac = KodAktualnihoPracovnika;
                // The -1 from KodAktualnihoPracovnika fails this test, so a user with no linked
                // worker gets an empty string.
                if (k_prac > 0)
                {
                    string strSQL = " select * from c_pracovnici where kod = " + k_prac;
                    DataSet ds_prac = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
                    if (ds_prac.Tables[0].Rows.Count > 0)
                    {
                        DataRow drPrac = ds_prac.Tables[0].Rows[0];
                        ret = string.Concat(drPrac["titul_pred"].ToString().TrimEnd(), " ", drPrac["jmeno"].ToString().TrimEnd(),
                                            " ", drPrac["prijmeni"].ToString().TrimEnd(), " ", drPrac["titul_za"].ToString().TrimEnd());
                        ret = ret.Trim();
                    }
                }

                return ret;
            }
        }

        public bool NDSZAK {
            get 
            {
                // Reads the column from g_param. Convert.ToBoolean turns a null result from an
                // empty table into false, and DBNull is mapped to false explicitly.
                object ndsz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("SELECT teldarel_parametry FROM g_param");
                return ndsz == DBNull.Value ? false : Convert.ToBoolean(ndsz);
            }
        }

        /// <summary>
        /// Converts the mark of the first worker linked to the calling user into a number. It gives
        /// 0 when no worker is linked, the mark is null, or the text does not convert, so "A12"
        /// gives 0 and "0042" gives 42.
        /// </summary>
        public int CisloZamestnanceHelios
        {
            get
            {
                int k_uziv = this.KodAktualnihoUzivatele;
                string strSQL = " select top 1 znacka from c_pracovnici where k_uzivatel = " + k_uziv;
                object o_znacka = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strSQL);
                if (o_znacka != null && o_znacka != DBNull.Value)
                {
                    try
                    {
                        return Convert.ToInt32(o_znacka);
                    }
                    catch
                    {
                        return 0;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// DMS_DALSI_ZKOUMANA maps straight to d_str_dz without a lookup. Every other type is
        /// looked up in c_typy_uzlu by its enum number and trimmed of padding. A missing row gives
        /// an empty string, and so does DBNull, since DBNull.ToString() is empty.
        /// </summary>
        public string VratJmenoTabulky(TYP_UZLU typ)
        {
            if (typ == TYP_UZLU.DMS_DALSI_ZKOUMANA)
            {
                return "d_str_dz";
            }
            object tabulka = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("tabulka", "c_typy_uzlu", "kod =" + ((int)typ).ToString());
            return tabulka != null ? tabulka.ToString().Trim() : "";
        }

        public AspeSdilene.Enums.TYP_IS TypIS
        {
            get
            {
                // Unlike TypFirmy, the first table is read by index and no null or empty check is
                // made, so g_param must return at least one row. The stored byte is cast directly
                // onto the enum.
                DataSet param = this.VratGParam();
                if ((param.Tables[0].Rows[0]["typ_is"] != DBNull.Value))
                {
                    return (AspeSdilene.Enums.TYP_IS)Convert.ToByte(param.Tables[0].Rows[0]["typ_is"]);
                }
                else
                {
                    return AspeSdilene.Enums.TYP_IS.ASPE;
                }
            }
        }

        /// <summary>
        /// Opens the key read-only in the 32-bit registry view. It returns true only when the named
        /// value is the string "1", so a DWORD value of 1 (a boxed int) or "true" gives false. A
        /// missing key, a missing value or a SecurityException also gives false. Other exceptions
        /// are not caught.
        /// </summary>
        private static bool ReadDralaraRegs(string rkValue)
        {
            try
            {
                using (RegistryKey rk = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"Software\Contoso\ASPE", false))
                {
                    if (rk != null)
                    {
                        return (object.Equals(rk.GetValue(rkValue),"1"));
                    }
                }
            }
            catch (System.Security.SecurityException)
            {
            }
            return false;
        }

        public bool Sap
        {
            get
            {
                // Reads the same switch as GARROLIX.
                return ReadDralaraRegs("GARROLIX");
            }
        }

        public bool MIROTRA
        {
            get
            {
                return ReadDralaraRegs("MIROTRA");
            }
        }

        public bool Renvevo
        {
            get
            {
                return ReadDralaraRegs("Renvevo");
            }
        }

        public bool GARROLIX
        {
            get
            {
                return ReadDralaraRegs("GARROLIX");
            }
        }

        public bool LANTABEX
        {
            get
            {
                return ReadDralaraRegs("LANTABEX");
            }
        }

        public bool TORLADOR
        {
            get
            {
                return ReadDralaraRegs("TORLADOR");
            }
        }

        public bool TELDAREL 
        {
            get
            {
                return ReadDralaraRegs("TELDAREL");
            }
        }

        public bool CD 
        {
            get
            {
                return ReadDralaraRegs("CD");
            }
        }

        public bool LORRATIX 
        {
            get
            {
                return ReadDralaraRegs("LORRATIX");
            }
        }

        public bool developer
        {
            get
            {
                return ReadDralaraRegs("DEVELOPER");
            }
        }

        /// <summary>
        /// Reads DEVELOPER_DIR from a different key in the default registry view, not the forced
        /// 32-bit view. It falls back to the user's temp path when the key or value is missing or
        /// empty, or when a SecurityException occurs.
        /// </summary>
        public string developer_dir
        {
            get
            {
                string dir_developer = System.IO.Path.GetTempPath();
                try
                {
                    RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
                    rk = rk.OpenSubKey(@"Software\ASPE 9");
                    if (rk != null)
                    {
                        object dir = rk.GetValue("DEVELOPER_DIR");
                        if (dir != null && dir.ToString() != "")
                        {
                            dir_developer = dir.ToString();
                            return dir_developer;
                        }
                    }
                }
                catch (System.Security.SecurityException)
                {
                }
                return dir_developer;
            }
        }

        public bool podpora
        {
            get
            {
                return ReadDralaraRegs("PODPORA");
            }
        }

        public bool ZBVskupiny
        {
            get
            {
                return ReadDralaraRegs("ZBVSKUPINY");
            }
        }

        public bool EVROVIA
        {
            get
            {
                return ReadDralaraRegs("EVROVIA");
            }
        }

        public bool KATEGORIZACE
        {
            get
            {
                return ReadDralaraRegs("KATEGORIZACE");
            }
        }

        public bool SELDARO
        {
            get
            {
                return ReadDralaraRegs("SELDARO");
            }
        }

        public bool FENMEREN
        {
            get
            {
                return ReadDralaraRegs("FENMEREN");
            }
        }

        public bool TALTANOR
        {
            get
            {
                return ReadDralaraRegs("TALTANOR");
            }
        }

        public bool PRISATRA
        {
            get
            {
                return ReadDralaraRegs("PRISATRA");
            }
        }

        public bool MIDELOR
        {
            get
            {
                return ReadDralaraRegs("MIDELOR");
            }
        }

        public bool DORTEVIO
        {
            get
            {
                return ReadDralaraRegs("DORTEVIO");
            }
        }
        /// <summary>
        /// Reads the pouzivat_jrbu flag of g_param through the _aspe module. Only a
        /// SecurityException falls through to false, so the value must come back as a boxed bool
        /// for the cast.
        /// </summary>
        public bool JRBU
        {
            get
            {
                try
                {
                    object val = _aspe.VratHodnotu("pouzivat_jrbu", "g_param");
                    return (bool)val;
                }
                catch (System.Security.SecurityException)
                {
                }
                return false;
            }
        }
        /// <summary>
        /// Follows the same pattern as JRBU but reads the pouzivat_zmeny_stavby flag.
        /// </summary>
        public bool ZmenyStavbyGParam
        {
            get
            {
                try
                {
                    object val = _aspe.VratHodnotu("pouzivat_zmeny_stavby", "g_param");
                    return (bool)val;
                }
                catch (System.Security.SecurityException)
                {
                }
                return false;
            }
        }

        public bool DRALARA 
        {
            get
            {
                return ReadDralaraRegs("DRALARA");
            }
        }

        /// <summary>
        /// Without the Renvevo switch every user gets external addenda. With it, the user starts
        /// with none: the investor role gives external addenda and returns at once, while the
        /// internal role gives internal addenda unless an investor role also appears.
        /// </summary>
        public TYP_DODATKU UrovenDodatkuAktUzivaka
        {
            get
            {
                TYP_DODATKU uroven = TYP_DODATKU.TDO_EXTERNI_DODATEK;
                if (Renvevo)
                {
                    uroven = TYP_DODATKU.TDO_ZADNY;
                    // The roles are those of the calling user in the caller's company, checked in
                    // the order returned. For example, with roles ZAK_DOD_INTERNI then
                    // ZAK_DOD_INVESTOR, the first sets internal and the second returns external.
                    foreach (string role in AspeUzivatele.RoleUzivatele(AspeServer.SdileneObjekty.KodVolajicihoUzivatele, AspeServer.SdileneObjekty.IDfirmyVolajicihoUzivatele))
                    {
                        if (role.CompareTo("ZAK_DOD_INVESTOR") == 0)
                        {
                            return TYP_DODATKU.TDO_EXTERNI_DODATEK;
                        }
                        if (role.CompareTo("ZAK_DOD_INTERNI") == 0)
                        {
                            uroven = TYP_DODATKU.TDO_INTERNI_DODATEK;
                        }
                    }
                }
                return uroven;
            }
        }

        /// <summary>
        /// Asks usp_SeznamPravUzivatelu for the users of one record in the table behind the node
        /// type. When the result has a k_utvar column and the table is r_zakazky_var, the rows are
        /// narrowed, either by each user's rights or by the record's predecessor structure. For any
        /// table with that column, the column is then dropped. Finally the table is renamed Seznam
        /// and every jmeno is decoded.
        /// </summary>
        public DataSet VratSeznamUzivatelu(int kod, AspeSdilene.Enums.TYP_UZLU typ)
        {
            string tabulka = VratJmenoTabulky(typ);
            string strSQL = @"usp_SeznamPravUzivatelu";
            SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(strSQL);
            param[0].Value = tabulka;
            param[1].Value = kod;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(strSQL, param);
            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Columns.Contains("k_utvar"))
                {
                    if (tabulka == "r_zakazky_var")
                    {
                        // pro useky (pocty v seznamu uzivatelu). Usek vidi pouze stavby na ktere ma prava
                        if (PouzivatPravaNaUtvary)
                        {
                            // Clone copies only the schema, so dsNew starts empty and receives
                            // just the rows that pass the rights check below.
                            DataSet dsNew = ds.Clone();

                            // Finds the performing company of the contract that owns variant kod.
                            // The (int) cast below requires this query to return an int.
                            var aktualni_firma = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_provadi from r_zakazky where kod = (select k_zakazka from r_zakazky_var where kod = " + kod + ")");
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Keeps a user row as soon as any right returned for that user
                                // (the row's kod) is VZ_CTENI. The break stops the row from being
                                // added twice.
                                foreach (PRAVA_VARIANTY prava in this.VratPravaPracovnika((int)aktualni_firma, TYP_UZLU.R_ZAKAZKY_VAR, (int)dr["kod"], true))
                                {
                                    if (prava == PRAVA_VARIANTY.VZ_CTENI)
                                    {
                                        dsNew.Tables[0].Rows.Add(dr.ItemArray);
                                        break;
                                    }
                                }
                            }
                            ds = dsNew.Copy();
                        }
                        else
                        {
                            // mnozina uzivatelu se omezuje na predky vybraneho k_utvar
                            DataSet dsPredchudci = null; // Struktura predchudcu
                            // Gets the predecessor structure of record kod, with 1 as the second
                            // argument. Any failure is swallowed, which leaves dsPredchudci null
                            // and the list unfiltered.
                            strSQL = @"usp_VratStrukturuPredchudcu";
                            SqlParameter[] p = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(strSQL);
                            try
                            {
                                p[0].Value = kod;
                                p[1].Value = 1;
                                dsPredchudci = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(strSQL, p);
                            }
                            catch
                            {
                            }

                            if (dsPredchudci != null)
                            {
                                // Used as a set of predecessor codes. Hashtable.Add throws if the
                                // structure returns the same kod twice.
                                Hashtable hashPredchudci = new Hashtable();
                                foreach (DataRow dr in dsPredchudci.Tables[0].Rows)
                                {
                                    int p_kod = (int)(dr["kod"]);
                                    hashPredchudci.Add(p_kod, p_kod);
                                }
                                // Walks backwards so that removing a row does not shift rows that
                                // have not been checked yet. A user whose k_utvar is not among the
                                // predecessors is removed, because a missing Hashtable key reads
                                // as null.
                                for (int i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
                                {
                                    DataRow dr = ds.Tables[0].Rows[i];
                                    if (hashPredchudci[(int)dr["k_utvar"]] == null)
                                    {
                                        ds.Tables[0].Rows.Remove(dr);
                                    }
                                }
                            }
                        }
                    }
                    // Dropped for every table that returns the column, not only r_zakazky_var, so
                    // callers never receive k_utvar.
                    ds.Tables[0].Columns.Remove("k_utvar");
                }
                ds.Tables[0].TableName = "Seznam";
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The names are stored encoded and are decoded in place through the shared
                    // coding object before the set is returned.
                    dr["jmeno"] = AspeServer.SdileneObjekty.AspeKodovani.DekodujJakoRetezec(dr["jmeno"].ToString());
                }
            }
            return ds;
        }

        /// <summary>
        /// Deletes the s__uzivtab_prava rows of one record. The "top 1" picks one s__uzivtab code
        /// when several rows share the table name. Quotes in the table name are doubled to keep the
        /// literal valid.
        /// </summary>
        public void smazZUzivTabPrava(int kod, AspeSdilene.Enums.TYP_UZLU typ)
        {
            string tabulka = VratJmenoTabulky(typ);
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                @"DELETE FROM s__uzivtab_prava WHERE k_uzivtab = (select top 1 kod from s__uzivtab where tabulka = '"
                + tabulka.Replace("'", "''") + "') AND k_vety = " + kod, "s__uzivtab_prava");
        }

        /// <summary>
        /// Sets the record's manager by updating the existing s__uzivtab_prava row or inserting a
        /// new one. The row is saved before the rights call, because NastavPracovnikoviPrava looks
        /// up that row's kod when it creates the manager's per-user row. The manager always ends up
        /// with read and write rights.
        /// </summary>
        public bool NastavSpravce(int kod, AspeSdilene.Enums.TYP_UZLU typ, int kodPrac)
        {
            DataSet ds = null;
            string tabulka = VratJmenoTabulky(typ);
            string strSQL =
                " select * " +
                " from s__uzivtab_prava sup " +
                " where sup.k_uzivtab = (select top 1 kod from s__uzivtab su where su.tabulka = '" + tabulka.Replace("'", "''") + "')" +
                " AND sup.k_vety = " + kod;
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].TableName = "s__uzivtab_prava";
                ds.Tables[0].Rows[0]["k_spravce"] = kodPrac;
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);
            }
            else
            {
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("s__uzivtab_prava");
                ds.Tables[0].TableName = "s__uzivtab_prava";
                // A new row takes its k_uzivtab from s__uzivtab by table name. The cast requires
                // that the table is registered there.
                ds.Tables[0].Rows[0]["k_uzivtab"] = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "s__uzivtab", "tabulka = '" + tabulka.Replace("'", "''") + "'");
                ds.Tables[0].Rows[0]["k_vety"] = kod;
                ds.Tables[0].Rows[0]["k_spravce"] = kodPrac;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, true);
            }
            PRAVA_VARIANTY[] prava = { PRAVA_VARIANTY.VZ_CTENI, PRAVA_VARIANTY.VZ_ZAPIS };
             NastavPracovnikoviPrava(kod, typ, kodPrac, prava);
            return true;
        }

        /// <summary>
        /// Changes bez_omezeni only when the record already has an s__uzivtab_prava row. Otherwise
        /// nothing is written, and the method still returns true.
        /// </summary>
        public bool NastavOmezeniPrav(int kod, AspeSdilene.Enums.TYP_UZLU typ, bool bez_omezeni)
        {
            DataSet ds = null;
            string tabulka = VratJmenoTabulky(typ);
            string strSQL =
                " select * " +
                " from s__uzivtab_prava sup " +
                " where sup.k_uzivtab = (select top 1 kod from s__uzivtab su where su.tabulka = '" + tabulka.Replace("'", "''") + "')" +
                " AND sup.k_vety = " + kod;
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].TableName = "s__uzivtab_prava";
                ds.Tables[0].Rows[0]["bez_omezeni"] = bez_omezeni;
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);
            }
            return true;
        }

        /// <summary>
        /// Turns each row's cteni and zapis flags into a rights array for the user whose code is in
        /// the row's kod column. Equals(true) treats DBNull and false alike as unset. A row with
        /// neither flag gives an empty array, which makes the other overload delete that user's
        /// rights row.
        /// </summary>
        public bool NastavPracovnikoviPrava(int kod, AspeSdilene.Enums.TYP_UZLU typ, DataSet ds)
        {
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ArrayList aListPrava = new ArrayList();
                    if (dr["cteni"].Equals(true))
                    {
                        aListPrava.Add(PRAVA_VARIANTY.VZ_CTENI);
                    }
                    if (dr["zapis"].Equals(true))
                    {
                        aListPrava.Add(PRAVA_VARIANTY.VZ_ZAPIS);
                    }
                    // The array allocated here is replaced straight away by the one that ToArray
                    // builds.
                    PRAVA_VARIANTY[] prava = new PRAVA_VARIANTY[aListPrava.Count];
                    prava = (PRAVA_VARIANTY[])aListPrava.ToArray(typeof(PRAVA_VARIANTY));
                    NastavPracovnikoviPrava(kod, typ, (int)dr["kod"], prava);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes one user's read and write flags for a record. The flags are reset to false and
        /// then set from the array, so [VZ_ZAPIS] gives read false and write true. An empty array,
        /// or a first element whose numeric value is 0, deletes the user's row instead and returns.
        /// </summary>
        public bool NastavPracovnikoviPrava(int kod, AspeSdilene.Enums.TYP_UZLU typ, int kodPrac, PRAVA_VARIANTY[] prava)
        {
            DataSet ds = null;
            string tabulka = this.VratJmenoTabulky(typ);
            string strSQL;
            // For contract variants, the record's s__uzivtab_prava row is created or updated so
            // that bez_omezeni is false. Giving per-user rights thus switches the variant to
            // restricted access. Rows[0] below requires the table to be registered in s__uzivtab.
            if (typ == AspeSdilene.Enums.TYP_UZLU.R_ZAKAZKY_VAR)
            {
                strSQL = "select kod from s__uzivtab where tabulka = '" + tabulka.Replace("'", "''") + "'";
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
                int k_uzivatab = (int)ds.Tables[0].Rows[0]["kod"];
                //nastavenii bez omezeni -> false
                strSQL =
                " select * " +
                " from s__uzivtab_prava " +
                " where k_uzivtab = " + k_uzivatab + " AND k_vety = " + kod;
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    if ((bool)ds.Tables[0].Rows[0]["bez_omezeni"])
                    {
                        ds.Tables[0].Rows[0]["bez_omezeni"] = false;
                        ds.Tables[0].TableName = "s__uzivtab_prava";
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, false);
                    }
                }
                else
                {
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("s__uzivtab_prava");
                    ds.Tables[0].TableName = "s__uzivtab_prava";
                    ds.Tables[0].Rows[0]["k_uzivtab"] = k_uzivatab;
                    ds.Tables[0].Rows[0]["k_vety"] = kod;
                    ds.Tables[0].Rows[0]["bez_omezeni"] = 0;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false);
                }
            }
            // Looks up the user's existing row through its parent s__uzivtab_prava row for this
            // table and record.
            strSQL =
                " select supu.* " +
                " from s__uzivtab_prava_uziv supu " +
                " inner join s__uzivtab_prava sup on sup.kod = supu.k_uzivtab_prava " +
                " where sup.k_uzivtab = (select top 1 kod from s__uzivtab su where su.tabulka = '" + tabulka.Replace("'", "''") + "')" +
                " AND sup.k_vety = " + kod +
                " AND supu.k_uzivatel = " + kodPrac;
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strSQL);
            bool novy = false;
            if (prava.Length == 0 || (int)prava[0] == 0)
            {
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    ds.Tables[0].TableName = "s__uzivtab_prava_uziv";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds, true);
                }
                return true;
            }
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("s__uzivtab_prava_uziv");
                // For node types other than R_ZAKAZKY_VAR, the parent s__uzivtab_prava row must
                // already exist, for example from NastavSpravce, since the cast needs an int from
                // this lookup.
                ds.Tables[0].Rows[0]["k_uzivtab_prava"] = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "s__uzivtab_prava",
                    "k_uzivtab = (select top 1 kod from s__uzivtab su where su.tabulka = '" + tabulka.Replace("'", "''") + "') AND k_vety = " + kod);
                ds.Tables[0].Rows[0]["k_uzivatel"] = kodPrac;
                novy = true;
            }
            ds.Tables[0].TableName = "s__uzivtab_prava_uziv";
            ds.Tables[0].Rows[0]["cteni"] = false;
            ds.Tables[0].Rows[0]["zapis"] = false;
            foreach (PRAVA_VARIANTY prav in prava)
            {
                if (prav == PRAVA_VARIANTY.VZ_CTENI)
                {
                    ds.Tables[0].Rows[0]["cteni"] = true;
                }
                if (prav == PRAVA_VARIANTY.VZ_ZAPIS)
                {
                    ds.Tables[0].Rows[0]["zapis"] = true;
                }
            }
            // New rows are inserted and existing ones updated, both with true as the second
            // argument, unlike the variant-row writes above, which pass false.
            if (novy)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, true);
            }
            else
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true);
            }
            return true;
        }

        /// <summary>
        /// Forwards to the four-argument overload with false as the last flag. VratSeznamUzivatelu
        /// calls that overload with true instead.
        /// </summary>
        public AspeServer.Interface.PRAVA_VARIANTY[] VratPravaPracovnika(int kod, TYP_UZLU typ, int kodPrac)
        {
            return this.VratPravaPracovnika(kod, typ, kodPrac, false);
        }
    }
}
