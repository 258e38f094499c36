/*
 * Holds the release methods, the login handling and a set of database helpers of a module built on
 * the MODULY.ASPE_SPRAVCE base. The module owns the user manager and the table manager that its
 * constructor creates. Each Uvolni method hands one cached module to UvolniModul and clears the
 * cached field only when that call has nulled it out. PrihlasUzivatele logs a user in, signs the
 * same firm-and-name out of other modules through the licence, and stores the user's code and
 * client GUID in call-context storage. The other methods read settings, icons, enum lists, tree
 * elements and variant flags through AspeTabulky, and the limitky methods stage rows in temporary
 * tables inside transactions before running a procedure or a pricing query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AspeSdilene.Struct;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using AspeServer.Interface.SharedDTO;
using System.Security.Principal;
using System.Windows.Forms;

namespace AspeServer.Jadro
{
    public partial class modulSpravce : Modul, AspeServer.Interface.ImodulSpravce, AspeServer.Interface.ISecurity, AspeServer.Interface.ILicence
    {
        private char[] separator = { '\\' };

        #region Uvolni jednotlive moduly

        #region Ciselniky
        /// <summary>
        /// Every Uvolni method follows one pattern. The field is copied into a local because a
        /// field reached through a property cannot always be passed by ref. UvolniModul may set the
        /// local to null, and only then is the cached field cleared. If UvolniModul leaves the
        /// reference in place, the field keeps the module and a later call can try again.
        /// </summary>
        public void UvolniModulCiselnikTypySubd()
        {
            Modul m = _CiselnikTypySubd;
            UvolniModul(ref m);
            // Clearing the field on a null local keeps the cache in step with UvolniModul's
            // decision. Without this line, a released module would stay referenced here.
            if (m == null) _CiselnikTypySubd = null;
        }


        public void UvolniModulCiselnikTypyUtvaru()
        {
            Modul m = _CiselnikTypyUtvaru;
            UvolniModul(ref m);
            if (m == null) _CiselnikTypyUtvaru = null;
        }

        public void UvolniModulCiselnikSrPol()
        {
            Modul m = _CiselnikSrPol;
            UvolniModul(ref m);
            if (m == null) _CiselnikSrPol = null;
        }

        public void UvolniModulCiselnikSrSeznam()
        {
            Modul m = _CiselnikSrSeznam;
            UvolniModul(ref m);
            if (m == null) _CiselnikSrSeznam = null;
        }

        public void UvolniModulCiselnikKVPKV()
        {
            Modul m = _CiselnikKVPKV;
            UvolniModul(ref m);
            if (m == null) _CiselnikKVPKV = null;
        }

        public void UvolniModulCiselnikKVTypy()
        {
            Modul m = _CiselnikKVTypy;
            UvolniModul(ref m);
            if (m == null) _CiselnikKVTypy = null;
        }

        public void UvolniModulCiselnikKVSeznam()
        {
            Modul m = _CiselnikKVSeznam;
            UvolniModul(ref m);
            if (m == null) _CiselnikKVSeznam = null;
        }

        public void UvolniModulCiselnikSRTypy()
        {
            Modul m = _CiselnikSRTypy;
            UvolniModul(ref m);
            if (m == null) _CiselnikSRTypy = null;
        }

        public void UvolniModulCiselnikInflace()
        {
            Modul m = _CiselnikInflace;
            UvolniModul(ref m);
            if (m == null) _CiselnikInflace = null;
        }

        public void UvolniModulCiselnikFazeOPD()
        {
            Modul m = _CiselnikFazeOPD;
            UvolniModul(ref m);
            if (m == null) _CiselnikFazeOPD = null;
        }

        public void UvolniModulCiselnikFinZdroje()
        {
            Modul m = _CiselnikFinZdroje;
            UvolniModul(ref m);
            if (m == null) _CiselnikFinZdroje = null;
        }

        public void UvolniModulCiselnikIsprofond()
        {
            Modul m = _CiselnikIsprofond;
            UvolniModul(ref m);
            if (m == null) _CiselnikIsprofond = null;
        }

        public void UvolniModulCiselnikPreruseni()
        {
            Modul m = _CiselnikPreruseni;
            UvolniModul(ref m);
            if (m == null) _CiselnikPreruseni = null;
        }

        public void UvolniModulCiselnikVyrobniPlan()
        {
            Modul m = _CiselnikVyrobniPlan;
            UvolniModul(ref m);
            if (m == null) _CiselnikVyrobniPlan = null;
        }

        public void UvolniModulCiselnikVzorcu()
        {
            Modul m = _CiselnikVzorcu;
            UvolniModul(ref m);
            if (m == null) _CiselnikVzorcu = null;
        }

        public void UvolniModulCiselnikOdpady()
        {
            Modul m = _CiselnikOdpady;
            UvolniModul(ref m);
            if (m == null) _CiselnikOdpady = null;
        }

        public void UvolniModulCiselnikSpecifikace()
        {
            Modul m = _CiselnikSpecifikace;
            UvolniModul(ref m);
            if (m == null) _CiselnikSpecifikace = null;
        }

        public void UvolniModulCiselnikMonitoring()
        {
            Modul m = _CiselnikMonitoring;
            UvolniModul(ref m);
            if (m == null) _CiselnikMonitoring = null;
        }

        public void UvolniModulCiselnikSPP()
        {
            Modul m = _CiselnikSPP;
            UvolniModul(ref m);
            if (m == null) _CiselnikSPP = null;
        }

        public void UvolniModulCiselnikRabatSkup()
        {
            Modul m = _CiselnikRabatSkup;
            UvolniModul(ref m);
            if (m == null) _CiselnikRabatSkup = null;
        }

        /// <summary>
        /// The method name says NelinearnyRozp but the field it clears is _CiselnikNelinearniRozp.
        /// Callers must use this spelling of the method name.
        /// </summary>
        public void UvolniModulNelinearnyRozp()
        {
            Modul m = _CiselnikNelinearniRozp;
            UvolniModul(ref m);
            if (m == null) _CiselnikNelinearniRozp = null;
        }

        public void UvolniModulCiselnikCZCC()
        {
            Modul m = _CiselnikCZCC;
            UvolniModul(ref m);
            if (m == null) _CiselnikCZCC = null;
        }

        #endregion

        public void UvolniModulNabidky()
        {
            // The same copy-release-clear pattern is used for the non-codebook modules, for
            // example _nabidky and _sr.
            Modul m = _nabidky;
            UvolniModul(ref m);
            if (m == null) _nabidky = null;
        }

        public void UvolniModulSR()
        {
            Modul m = _sr;
            UvolniModul(ref m);
            if (m == null) _sr = null;
        }

        public void UvolniModulCiselnikKZP()
        {
            Modul m = _CiselnikKZP;
            UvolniModul(ref m);
            if (m == null) _CiselnikKZP = null;
        }
        public void UvolniModulCiselnikKategDod()
        {
            Modul m = _CiselnikKategDod;
            UvolniModul(ref m);
            if (m == null) _CiselnikKategDod = null;
        }
        public void UvolniModulCiselnikJKSO()
        {
            Modul m = _CiselnikJKSO;
            UvolniModul(ref m);
            if (m == null) _CiselnikJKSO = null;
        }
        public void UvolniModulCiselnikSkupinyZBV()
        {
            Modul m = _CiselnikSkupinyZBV;
            UvolniModul(ref m);
            if (m == null) _CiselnikSkupinyZBV = null;
        }
        public void UvolniModulCiselnikSkupinyZBVSZ()
        {
            Modul m = _CiselnikSkupinyZBVSZ;
            UvolniModul(ref m);
            if (m == null) _CiselnikSkupinyZBVSZ = null;
        }
        public void UvolniModulCiselnikSKP()
        {
            Modul m = _CiselnikSKP;
            UvolniModul(ref m);
            if (m == null) _CiselnikSKP = null;
        }
        public void UvolniModulCiselnikSKPSeznam()
        {
            Modul m = _CiselnikSKPSeznam;
            UvolniModul(ref m);
            if (m == null) _CiselnikSKPSeznam = null;
        }

        #endregion

        /// <summary>
        /// The base is fixed to MODULY.ASPE_SPRAVCE. The SQL connection parameters go straight to a
        /// new SpravceTabulek, so every query this module runs uses that server, database and
        /// security setting.
        /// </summary>
        public modulSpravce(string sql_server, string database, string usr, string pwd, string security, int id_firmy, Licence licence) : base(MODULY.ASPE_SPRAVCE)
        {
            this.licence = licence;
            // A fresh SpravceUzivatelu is created for each instance. Users logged in through this
            // module are tracked only in this object.
            _uzivatele = new SpravceUzivatelu();
            _tabulky = new AspeServer.SpravceTabulek(sql_server, database, usr, pwd, security);

            _id_firmy = id_firmy;
            // pravaNaUtvary() is evaluated once, after _tabulky and _id_firmy are assigned, and
            // its result is cached for the life of the module.
            _pouzivatPravaNaUtvary = pravaNaUtvary();

        }

        /// <summary>
        /// The three timeout methods only forward to the table manager, so a changed timeout
        /// affects every later command sent through AspeTabulky.
        /// </summary>
        public void TimeOutNastav()
        {
            _tabulky.TimeOutNastav();
        }

        public void TimeOutNastav(int timeout)
        {
            _tabulky.TimeOutNastav(timeout);
        }

        public void TimeOutReset()
        {
            _tabulky.TimeOutReset();
        }

        public SpravceUzivatelu AspeUzivatele
        {
            get { return _uzivatele; }
        }

        public AspeServer.SpravceTabulek AspeTabulky
        {
            get { return _tabulky; }
        }

        /// <summary>
        /// The count and codes come from this module's own user manager, not from
        /// modulAspeServer.Bezici_uzivatele.
        /// </summary>
        public int PocetPrihlasenychUzivatelu
        {
            get { return this.AspeUzivatele.PocetPrihlasenychUzivatelu; }
        }

        public System.Collections.SortedList VratKodyPrihlasenychUzivatelu
        {
            get { return this.AspeUzivatele.VratKodyPrihlasenychUzivatelu(); }
        }

        /// <summary>
        /// The order of steps matters here. The login must return the user's code before it can be
        /// stored, before others can be signed out and before the call context can be updated. The
        /// client object is registered last.
        /// </summary>
        public void PrihlasUzivatele(LoginInfo info, RemoteClient.RemoteClient client_objekt, int kod_firmy)
        {
            // The returned code becomes _id_uzivatele and is written into the call-context storage
            // below.
            int KodUzivatele = this.AspeUzivatele.PrihlasAktualnihoUzivateleKModuluSpravce(info, this, kod_firmy);
            this._id_uzivatele = KodUzivatele;

            //odhlaseni uzivatele + na aspe z jinych modulu...
            string name = modulAspeServer.JmenoFirmy(this._id_firmy) + " - " + info.Jmeno;
            // Passes a key made of the firm name, " - " and the login name, for example "A - B"
            // for firm A and user B. OdhlasZeVsechModulu receives that composed string, so the
            // same firm and name logged in elsewhere is matched by this text.
            licence.OdhlasZeVsechModulu(name);

            AspeStorage astorage;
            // Archive mode and normal mode keep separate storage slots, "AASPE" and "ASPE". The
            // same flag picks the slot for reading here and for writing back below.
            if (SdileneObjekty.IsArchiv) astorage = (AspeStorage)(CallContext.GetData("AASPE"));
            else astorage = (AspeStorage)(CallContext.GetData("ASPE"));

            // A new AspeStorage is created only when the slot is empty. Only then is ID_firmy set
            // from this module. An existing storage keeps its firm id.
            if (astorage == null)
            {
                astorage = new AspeStorage();
                astorage.ID_firmy = this._id_firmy;
                astorage.ClientGuid = info.ClientGuid;
            }
            // Kod and ClientGuid are overwritten on every login, whether the storage is new or
            // reused.
            astorage.Kod = KodUzivatele;
            astorage.ClientGuid = info.ClientGuid;

            // CallContext.SetData stores the object for the current logical call, so later code on
            // that call can read the logged-in user's code from the same slot.
            if (SdileneObjekty.IsArchiv) CallContext.SetData("AASPE", astorage);
            else CallContext.SetData("ASPE", astorage);

            this.AspeUzivatele.RegistrujKlientskouAplikaciProAktualniUzivatele(client_objekt, kod_firmy);
        }

        public string PrihlasovaciJmenoAktualnihoUzivatele
        {
            get { return this.AspeUzivatele.PrihlasovaciJmenoAktualnihoUzivatele; }
        }

        public string JmenoAktualnihoUzivatele
        {
            get { return this.AspeUzivatele.JmenoAktualnihoUzivatele; }
        }

        public int KodUtvaruAktualnihoUzivatele
        {
            get { return this.AspeUzivatele.UtvarAktualnihoUzivatele; }
        }

        public int JazykClientaAktualnihoUzivatele
        {
            get
            {
                return this.AspeUzivatele.JazykClienta();
            }
        }

        public System.Collections.ArrayList PrihlaseniUzivateleDetail
        {
            get
            {
                return this.AspeUzivatele.DetailniInfoOPrihlasenychUzivatelelich;
            }
        }

        /// <summary>
        /// Reads the server-wide running-users table, not this module's user manager. It returns
        /// one object[] row { name, module name, login time in that module, user code } per user
        /// per logged-in module. A user logged into three modules yields three rows. An empty table
        /// yields an empty list.
        /// </summary>
        public System.Collections.ArrayList VsichniPrihlaseniUzivateleDetail()
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            SpravceUzivatelu.Uzivatel u;
            foreach (string key in modulAspeServer.Bezici_uzivatele.Keys)
            {
                u = (SpravceUzivatelu.Uzivatel)modulAspeServer.Bezici_uzivatele[key];
                foreach (MODULY modul in u.PrihlaseneModuly)
                {
                    object[] pole = { u.Jmeno, MODULY_NAZEV.NazevModulu(modul), u.CasPrihlaseniDoModulu(modul), u.Kod };
                    result.Add(pole);
                }
            }
            return result;
        }

        public void RefreshRoleUzivatele(int k_uzivatel)
        {
            this._uzivatele.RefreshRoleUzivatele(k_uzivatel);
        }

        /// <summary>
        /// The global variants call the same AspeSettings methods as the default-configuration
        /// methods, but pass "g_confuser" as an extra argument.
        /// </summary>
        public string VratGlobalniNastaveni(string nazev)
        {
            return AspeSettings.VratKonfiguraci(nazev, "g_confuser");
        }

        public void UlozGlobalniNastaveni(string nazev, string xml_konfigurace, bool komprese)
        {
            AspeSettings.ZapisVychoziKonfiguraci(nazev, xml_konfigurace, komprese, "g_confuser");
        }

        public string VratVychoziKonfiguraci(string nazev)
        {
            return AspeSettings.VratKonfiguraci(nazev);
        }

        public byte[] VratVychoziKonfiguraciB(string nazev)
        {
            return AspeSettings.VratKonfiguraciB(nazev);
        }

        public void ZapisVychoziKonfiguraci(string nazev, string xml_konfigurace, bool komprese)
        {
            AspeSettings.ZapisVychoziKonfiguraci(nazev, xml_konfigurace, komprese);
        }

        /// <summary>
        /// The kod is an int, so it is formatted into the condition directly. The result is null
        /// when VratHodnotu returns something that is not a byte array.
        /// </summary>
        public byte[] VratImage(int kod)
        {
            string condition = String.Format("kod = {0}", kod);
            return AspeTabulky.VratHodnotu("bitmapa", "c_ikony", condition) as byte[];
        }

        /// <summary>
        /// First resolves the icon code by znacka, then loads the bitmap through VratImage(int). A
        /// null znacka is treated as an empty string, and single quotes are doubled so the value
        /// stays inside the SQL literal. It returns null when no code is found or the code is
        /// DBNull. The (int) cast requires the kod column to come back as an int.
        /// </summary>
        public byte[] VratImage(string znacka)
        {
            object kod = AspeTabulky.VratHodnotu("kod", "c_ikony", String.Format("znacka = '{0}'", (znacka ?? String.Empty).Replace("'", "''")));
            if (kod != null && kod != DBNull.Value)
            {
                return VratImage((int)kod);
            }
            else return null;
        }

        /// <summary>
        /// Builds the list of enum values for one table column. The description is taken from
        /// s__vyctove_typy_jazyk for the current user's client language, with isnull falling back
        /// to the base popis when no translation row exists. Rows are ordered by poradi.
        /// </summary>
        public System.Data.DataTable VratSeznamVyctovychTypu(string tabulka, string sloupec)
        {
            var kJazyk = JazykClientaAktualnihoUzivatele;
            string nazev = String.Format("{0}.{1}", tabulka, sloupec);
            System.Data.DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
            " select v.kod, v.hodnota, isnull(j.popis, v.popis) as popis, v.k_ikona, v.poradi "
            + "from s__vyctove_typy v "
            + "left outer join s__vyctove_typy_jazyk j on j.k_s__vyctovy_typ = v.kod and j.k_jazyk = " + kJazyk + " "
            + "where v.tabulka = '" + (tabulka ?? String.Empty).Replace("'", "''") + " ' and v.sloupec = '" + (sloupec ?? String.Empty).Replace("'", "''") + " '"
            + "order by v.poradi ");
            System.Data.DataTable result;
            // When the command returns no DataSet, an empty DataTable is returned instead of null,
            // so callers always get a table.
            if (ds != null) result = ds.Tables[0];
            else result = new System.Data.DataTable();
            // The table is always named "tabulka.sloupec", for example "r_dodatky.stav". This
            // holds even for the empty fallback table.
            result.TableName = nazev;
            return result;
        }

        /// <summary>
        /// The tree-element getters all go through AspeVratInterface.VratIPrvek with a TYP_UZLU
        /// value. They cast the result with "as", so a result of another type comes back as null
        /// rather than throwing.
        /// </summary>
        public IUtvar VratUtvar(int kod)
        {
            return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.UTVAR, kod) as IUtvar;
        }

        public IZakazka VratZakazku(int kod)
        {
            return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.ZAKAZKA, kod) as IZakazka;
        }

        /// <summary>
        /// Returns a variant built from any single row of r_zakazky_var. TOP 1 has no ORDER BY, so
        /// which row is chosen is not fixed. It returns null when the table is empty.
        /// </summary>
        public IVarianta VratExistujiciVariantu()
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT TOP 1 kod FROM r_zakazky_var");
            if (ds.Tables[0].Rows.Count == 0) return null;
            return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.VARIANTA, (int)ds.Tables[0].Rows[0]["kod"]) as IVarianta;
        }

        public IVarianta VratVariantu(int kod)
        {
            return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.VARIANTA, kod) as IVarianta;
        }

        /// <summary>
        /// The two-argument overloads identify an element by its r_strom code together with the
        /// r_strom code of its predecessor.
        /// </summary>
        public IVarianta VratVariantu(int kod_r_strom, int kod_predchudce_r_strom)
        {
            return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.VARIANTA, kod_r_strom, kod_predchudce_r_strom) as IVarianta;
        }

        public IEtapa VratEtapu(int kod_r_strom, int kod_predchudce_r_strom)
        {
            return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.ETAPA, kod_r_strom, kod_predchudce_r_strom) as IEtapa;
        }

        public IStavebniDil VratStavebniDil(int kod_r_strom, int kod_predchudce_r_strom)
        {
            return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.STAVEBNI_DIL, kod_r_strom, kod_predchudce_r_strom) as IStavebniDil;
        }

        public IPolozkaRozpoctu VratPolozkuRozpoctu(int kod_r_strom, int kod_predchudce_r_strom)
        {
            return AspeVratInterface.VratIPrvek(AspeSdilene.Enums.TYP_UZLU.POLOZKA_ROZPOCTU, kod_r_strom, kod_predchudce_r_strom) as IPolozkaRozpoctu;
        }

        public AspeServer.Interface.ImodulDatoveZakladny VratModulDatoveZakladny()
        {
            return AspeDatoveZakladny;
        }

        /// <summary>
        /// The first table is renamed "g_param", so callers can look it up by that name regardless
        /// of the view name.
        /// </summary>
        public System.Data.DataSet VratGParam()
        {
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select * from uv_VratHodnotyGParam");
            ds.Tables[0].TableName = "g_param";
            return ds;
        }

        public List<GanttNastaveni> VratGanttBarvy()
        {
            return AspeHarmonogram.GetGanttSetting(-1);
        }

        public void UlozHGMNastaveniProUzivatele(GanttNastaveni nastaveni)
        {
            // Saves the Gantt settings under the code of the user who is currently logged in.
            AspeHarmonogram.UlozHGMNastaveni(nastaveni, KodAktualnihoUzivatele);
        }

        /// <summary>
        /// Returns every firm from the configuration database except the one whose kod equals
        /// podminka.
        /// </summary>
        public System.Data.DataSet VratiFirmy(int podminka)
        {
            return AspeServer.AspeSettings.AspeConfigTabulky.ProvedPrikazVracejiciData("select kod, popis from c_firmy where kod != " + podminka);
        }

        /// <summary>
        /// Loads the addenda found by uf_Nasledniky for the given tree code and the argument 17.
        /// Each approved addendum (schvaleno not NULL) whose stav is NULL or false gets stav set to
        /// 1. Each such row is updated by its own UPDATE statement, outside any explicit
        /// transaction. Rows that are not approved or already set are left alone.
        /// </summary>
        public void povolSledovaniStavuDod(int kodRStrom)
        {
            System.Data.DataTable data_dodatky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT a.kod, a.stav, a.schvaleno FROM r_dodatky a INNER JOIN uf_Nasledniky(" + kodRStrom + ", 17) b ON (a.kod = b.k_vety)"
                ).Tables[0];

            foreach (System.Data.DataRow dodatek in data_dodatky.Rows)
            {
                if (dodatek["schvaleno"] != DBNull.Value)
                {
                    // A NULL stav is tested first, so the bool cast only runs on a non-NULL value.
                    if (dodatek["stav"] == DBNull.Value || (bool)dodatek["stav"] == false)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                            "UPDATE r_dodatky SET stav = 1 WHERE kod = " + (int)dodatek["kod"], "r_dodatky"
                        );
                    }
                }
            }
        }

        /// <summary>
        /// The procedure's parameters are filled by position. Index 0 takes the tree code and index
        /// 1 takes the pouzeDedeni flag, so this order must match the parameter order
        /// VratStoredParams returns for the procedure.
        /// </summary>
        public void pregenerujPorCisloPodpolozek(int kodRStrom, bool pouzeDedeni)
        {
            var ps = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AutomatickeDedeniPorCiselPodpolozek");
            ps[0].Value = kodRStrom;
            ps[1].Value = pouzeDedeni;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_AutomatickeDedeniPorCiselPodpolozek", ps);
        }

        /// <summary>
        /// Returns false when the variant row does not exist. Otherwise it returns the
        /// sledovat_stav_dodatku bit of that variant.
        /// </summary>
        public bool sledovatStavDodatku(int kodVar)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT sledovat_stav_dodatku FROM r_zakazky_var WHERE kod = " + kodVar
            );

            if (ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            if ((bool)ds.Tables[0].Rows[0]["sledovat_stav_dodatku"])
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true only when the variant exists and dedit_por_cis is a non-NULL true bit. A
        /// missing row or a NULL value yields false.
        /// </summary>
        public bool navazujiciPolozkaDediPorCislo(int kodVar)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT dedit_por_cis FROM r_zakazky_var WHERE kod = " + kodVar
            );

            if (ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            if(ds.Tables[0].Rows[0]["dedit_por_cis"] == DBNull.Value)
            {
                return false;
            }

            if((bool)ds.Tables[0].Rows[0]["dedit_por_cis"])
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the limitky update as one transaction. It creates the two temp tables, inserts the
        /// caller's rows and then executes usp_AktualizujLimitky. The insert text is built from
        /// ds_hodnoty before any command runs, but it is executed only after both temp tables
        /// exist.
        /// </summary>
        public void ProvedZmenuLimitky(DataSet ds_hodnoty)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

            try
            {
                // The char and varchar columns use COLLATE database_default so that comparisons
                // with the database's own columns use the database collation rather than the
                // tempdb default.
                var sql_temptabulky = @"CREATE TABLE #limitky_kalk (k_limitka int, stav int, dz char(15) COLLATE database_default NULL, k_typ_pkv int NULL, znacka_potreby char(15) COLLATE database_default NULL, nazev_potreby varchar(160) COLLATE database_default NULL, k_dodavatel int NULL, k_mj_potreby int NULL, jc_potreby money NULL, varianta char(3) COLLATE database_default NULL, jhm1 numeric(19,6) NOT NULL, jhm2 numeric(19,6) NOT NULL)";
                var sql_temptabulka_pr = @"CREATE TABLE #limitky_pr (k_vety INT, k_polozka_kalk INT, k_limitka INT)";

                var sql_vstupni = modulAspeServer.modulAspeSpravce.AspeTabulky.SestavInsertNovychVet(ds_hodnoty);

                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql_temptabulky);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql_temptabulka_pr);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql_vstupni);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("EXEC usp_AktualizujLimitky");
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (System.Data.SqlClient.SqlException)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>
        /// Works in two transactions. The first loads the caller's limitky codes into #pkv_koceneni
        /// and reads the price-lookup keys (codebook type, znacka, unit, supplier) from
        /// r_polozky_kalk. The second copies those rows into #pkv_oceneni and joins them to the
        /// price tables for kodDZ. It returns a table of jc and rozlis, or null when either step
        /// yields nothing.
        /// </summary>
        public System.Data.DataTable VratDataKOceneniLimitky(System.Data.DataTable dtPKVkOceneni, int kodDZ, bool rozlisDodavatele, bool zArchivu)
        {
            System.Data.DataSet ds = null;
            System.Data.DataSet ds1 = null;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

            try
            {
                // The table is renamed to match the temp table #pkv_koceneni before
                // SestavInsertNovychVet builds the inserts from it.
                dtPKVkOceneni.TableName = "pkv_koceneni";
                System.Data.DataSet dsPKVkOceneni = new System.Data.DataSet();
                // A DataTable can belong to only one DataSet, so Tables.Add throws if the caller's
                // table is already in another DataSet.
                dsPKVkOceneni.Tables.Add(dtPKVkOceneni);

                var sql_temptabulky = @"CREATE TABLE #pkv_koceneni (k_limitka INT, rozlis INT)";
                var slq_vstupni = modulAspeServer.modulAspeSpravce.AspeTabulky.SestavInsertNovychVet(dsPKVkOceneni);

                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql_temptabulky);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(slq_vstupni);

                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT ckt.typ_ciselniku, rpk.znacka, pkv.rozlis, mj.znacka AS mj, CASE WHEN ckt.typ_pkv = 4 THEN cu.znacka ELSE cp.znacka END AS dodavatel, "
                    + "CASE WHEN ckt.typ_pkv = 4 THEN 1 ELSE 2 END AS typ_dodavatele "
                    + "FROM #pkv_koceneni pkv "
                    + "INNER JOIN r_polozky_kalk rpk ON rpk.kod = pkv.k_limitka "
                    + "LEFT JOIN c_mj mj ON mj.kod = rpk.k_mj "
                    + "LEFT JOIN c_kv_typy ckt ON ckt.kod = rpk.k_typ_pkv "
                    + "LEFT JOIN c_utvary cu ON cu.kod = rpk.k_dodavatel "
                    + "LEFT JOIN c_partneri cp ON cp.kod = rpk.k_dodavatel"
                    );

                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (System.Data.SqlClient.SqlException)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
            }

            // If the first step produced no rows there is nothing to price, so the second
            // transaction is skipped entirely.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            // SdileneObjekty.IsArchiv is switched on only around the second transaction when
            // zArchivu is true. It is switched back off after the catch below.
            if (zArchivu)
            {
                AspeServer.SdileneObjekty.IsArchiv = true;
            }

            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

            try
            {
                // This rename matches the temp table #pkv_oceneni. The columns created below
                // mirror the six columns returned by the first query.
                ds.Tables[0].TableName = "pkv_oceneni";
                
                var sql_temptabulky = @"CREATE TABLE #pkv_oceneni (typ_ciselniku int, znacka char(15) COLLATE database_default, " +
                    "rozlis INT, mj char(10) COLLATE database_default, dodavatel varchar(50) COLLATE database_default, typ_dodavatele INT)";

                var slq_vstupni = modulAspeServer.modulAspeSpravce.AspeTabulky.SestavInsertNovychVet(ds);

                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql_temptabulky);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(slq_vstupni);

                // When suppliers are not distinguished, each price table is matched on znacka and
                // unit only. Wrapping both sides in ISNULL with the same replacement value lets a
                // NULL on the limitky row match a NULL on the price row. typ_ciselniku 1 to 5 then
                // picks the column from d_agregace (joc), d_hmoty, d_profese, d_stroje or
                // d_ostatni (jc).
                if (!rozlisDodavatele)
                {
                    ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT CASE WHEN pkv.typ_ciselniku = 1 THEN ag.joc "
                    + "WHEN pkv.typ_ciselniku = 2 THEN h.jc "
                    + "WHEN pkv.typ_ciselniku = 3 THEN m.jc "
                    + "WHEN pkv.typ_ciselniku = 4 THEN s.jc "
                    + "WHEN pkv.typ_ciselniku = 5 THEN o.jc END AS jc, pkv.rozlis "
                    + "FROM #pkv_oceneni pkv "
                    + "LEFT JOIN (SELECT ags.znacka, ags.joc, c_mj.znacka mj FROM d_agregace ags "
                    + "LEFT JOIN c_mj ON c_mj.kod = ags.k_mj WHERE ags.k_dz = " + kodDZ + ") ag "
                    + "ON ISNULL(ag.znacka, 88888888) = ISNULL(pkv.znacka, 88888888) and ISNULL(ag.mj, 88888888) = ISNULL(pkv.mj, 88888888) "
                    + "LEFT JOIN (SELECT hs.znacka, hs.jc, c_mj.znacka mj FROM d_hmoty hs "
                    + "LEFT JOIN c_mj ON c_mj.kod = hs.k_mj WHERE hs.k_dz = " + kodDZ + ") h "
                    + "ON ISNULL(h.znacka, 88888888) = ISNULL(pkv.znacka, 88888888) and ISNULL(h.mj, 88888888) = ISNULL(pkv.mj, 88888888) "
                    + "LEFT JOIN (SELECT ms.znacka, ms.jc, c_mj.znacka mj FROM d_profese ms "
                    + "LEFT JOIN c_mj ON c_mj.kod = ms.k_mj WHERE ms.k_dz = " + kodDZ + ") m "
                    + "ON ISNULL(m.znacka, 88888888) = ISNULL(pkv.znacka, 88888888) and ISNULL(m.mj, 88888888) = ISNULL(pkv.mj, 88888888) "
                    + "LEFT JOIN (SELECT ss.znacka, ss.jc, c_mj.znacka mj FROM d_stroje ss "
                    + "LEFT JOIN c_mj ON c_mj.kod = ss.k_mj WHERE ss.k_dz = " + kodDZ + ") s "
                    + "ON ISNULL(s.znacka, 88888888) = ISNULL(pkv.znacka, 88888888) and ISNULL(s.mj, 88888888) = ISNULL(pkv.mj, 88888888) "
                    + "LEFT JOIN (SELECT os.znacka, os.jc, c_mj.znacka mj FROM d_ostatni os "
                    + "LEFT JOIN c_mj ON c_mj.kod = os.k_mj WHERE os.k_dz = " + kodDZ + ") o "
                    + "ON ISNULL(o.znacka, 88888888) = ISNULL(pkv.znacka, 88888888) and ISNULL(o.mj, 88888888) = ISNULL(pkv.mj, 88888888)"
                    );
                }
                else
                {
                    // With supplier distinction, the supplier znacka from c_partneri is added to
                    // the match for d_agregace, d_hmoty, d_profese and d_ostatni. d_stroje is
                    // still matched on znacka and unit only.
                    ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT CASE WHEN pkv.typ_ciselniku = 1 THEN ag.joc "
                    + "WHEN pkv.typ_ciselniku = 2 THEN h.jc "
                    + "WHEN pkv.typ_ciselniku = 3 THEN m.jc "
                    + "WHEN pkv.typ_ciselniku = 4 THEN s.jc "
                    + "WHEN pkv.typ_ciselniku = 5 THEN o.jc END AS jc, pkv.rozlis "
                    + "FROM #pkv_oceneni pkv "
                    + "LEFT JOIN (SELECT ags.znacka, ags.joc, c_mj.znacka mj, ags.typ_dodavatele, c_partneri.znacka AS dodavatel FROM d_agregace ags "
                    + "LEFT JOIN c_mj ON c_mj.kod = ags.k_mj LEFT JOIN c_partneri ON c_partneri.kod = ags.k_dodavatel "
                    + "WHERE ags.k_dz = " + kodDZ + ") ag "
                    + "ON ISNULL(ag.znacka, 88888888) = ISNULL(pkv.znacka, 88888888) AND ISNULL(ag.mj, 88888888) = ISNULL(pkv.mj, 88888888) AND ISNULL(ag.dodavatel, 88888888) = ISNULL(pkv.dodavatel, 88888888) "
                    + "LEFT JOIN (SELECT hs.znacka, hs.jc, c_mj.znacka mj, hs.typ_dodavatele, c_partneri.znacka AS dodavatel FROM d_hmoty hs "
                    + "LEFT JOIN c_mj ON c_mj.kod = hs.k_mj LEFT JOIN c_partneri ON c_partneri.kod = hs.k_dodavatel "
                    + "WHERE hs.k_dz = " + kodDZ + ") h "
                    + "ON ISNULL(h.znacka, 88888888) = ISNULL(pkv.znacka, 88888888) AND ISNULL(h.mj, 88888888) = ISNULL(pkv.mj, 88888888) AND ISNULL(h.dodavatel, 88888888) = ISNULL(pkv.dodavatel, 88888888) "
                    + "LEFT JOIN (SELECT ms.znacka, ms.jc, c_mj.znacka mj, ms.typ_dodavatele, c_partneri.znacka AS dodavatel FROM d_profese ms "
                    + "LEFT JOIN c_mj ON c_mj.kod = ms.k_mj LEFT JOIN c_partneri ON c_partneri.kod = ms.k_dodavatel "
                    + "WHERE ms.k_dz = " + kodDZ + ") m "
                    + "ON ISNULL(m.znacka, 88888888) = ISNULL(pkv.znacka, 88888888) AND ISNULL(m.mj, 88888888) = ISNULL(pkv.mj, 88888888) AND ISNULL(m.dodavatel, 88888888) = ISNULL(pkv.dodavatel, 88888888) "
                    + "LEFT JOIN (SELECT ss.znacka, ss.jc, c_mj.znacka mj FROM d_stroje ss LEFT JOIN c_mj ON c_mj.kod = ss.k_mj "
                    + "WHERE ss.k_dz = " + kodDZ + ") s "
                    + "ON ISNULL(s.znacka, 88888888) = ISNULL(pkv.znacka, 88888888) AND ISNULL(s.mj, 88888888) = ISNULL(pkv.mj, 88888888) "
                    + "LEFT JOIN (SELECT os.znacka, os.jc, c_mj.znacka mj, os.typ_dodavatele, c_partneri.znacka AS dodavatel FROM d_ostatni os "
                    + "LEFT JOIN c_mj ON c_mj.kod = os.k_mj LEFT JOIN c_partneri ON c_partneri.kod = os.k_dodavatel "
                    + "WHERE os.k_dz = " + kodDZ + ") o "
                    + "ON ISNULL(o.znacka, 88888888) = ISNULL(pkv.znacka, 88888888) AND ISNULL(o.mj, 88888888) = ISNULL(pkv.mj, 88888888) AND ISNULL(o.dodavatel, 88888888) = ISNULL(pkv.dodavatel, 88888888)"
                    );
                }

                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (System.Data.SqlClient.SqlException)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
            }

            if (zArchivu)
            {
                AspeServer.SdileneObjekty.IsArchiv = false;
            }

            // Returns the first result table even when it has no rows. It returns null only when
            // no DataSet or no table came back.
            if (ds1 != null && ds1.Tables.Count != 0)
            {
                return ds1.Tables[0];
            }

            return null;
        }


        /// <summary>
        /// Returns true only when the variant exists and vyssi_agregace is a non-NULL true bit. A
        /// missing row or a NULL value yields false.
        /// </summary>
        public bool povolVyssiAgregace(int kodVar)
        {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT vyssi_agregace FROM r_zakazky_var WHERE kod = " + kodVar
            );

            if (ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            if (ds.Tables[0].Rows[0]["vyssi_agregace"] == DBNull.Value)
            {
                return false;
            }

            if ((bool)ds.Tables[0].Rows[0]["vyssi_agregace"])
            {
                return true;
            }

            return false;
        }

    }
}
