using System; //	Contains fundamental classes for data type conversions, mathematical calculations, and so on.
using System.Collections;
using System.Collections.Generic;
//	Defines a collection of key/value pairs that are sorted by key based on the IComparer implementation used either when the SortedList is created or at the time of addition to the SortedList object.
using System.Text;
//	Encoding-related topics, including the Encoding class and its derived classes.
using System.Data.SqlClient;
//	The .NET Framework Data Provider for SQL Server.
using System.Data;
//	ADO.NET
using System.Security.Principal;
//	Principal and Identity classes for .NET role-based security.
using System.Net.Sockets;
// for SocketException
using AspeSdilene;
using AspeSdilene.Struct;
using ADHelper;
using NLog;
using AspeServer;
using RemoteClient;
using static AspeServer.Switches;

namespace AspeServer.Jadro
{

    public class SpravceUzivatelu
    {

        /// <summary>
        /// Представляет информацию об учетной записи для доменных проверок.
        /// Cодержит ID, Windows-логин и ID отдела.
        /// </summary>
        public struct UcetInfo
        {
            /// <summary>
            /// Value type: every read from the Hashtable yields a copy, so changing that copy does
            /// not change the stored entry.
            /// </summary>
            public int kod;
            public string jmeno;
            public int k_utvar;
        }


        /// <summary>
        /// This manager's local list, keyed by Kod alone. The shared lists in modulAspeServer are
        /// keyed "Kod-firma"; for example, kod 12 and firm 3 give "12-3". A second Add with the
        /// same Kod throws ArgumentException, even for another firm.
        /// </summary>
        private SortedList _slUzivatele = new SortedList();

        ///<summary>
        ///Konstruktor spravce uživatelů.
        ///</summary>
        public SpravceUzivatelu()
        {

        }

        /// <summary>
        /// Возвращает список Id пользователей, доступ которых разрешен.
        /// </summary>
        /// <returns></returns>
        public SortedList VratKodyPrihlasenychUzivatelu()
        {
            // Returns the live list, not a copy.
            return _slUzivatele;
        }


        /// <summary>
        /// Проверка login/пароль пользователя и в случае успеха возвращает объект "пользователь".
        /// <seealso cref="modulSpravce.ZjistiZdaJeVDomene"/>
        /// </summary>
        /// <param name="info"></param>
        /// <param name="spravce"></param>
        /// <param name="kod"></param>
        /// <param name="k_pracovnik"></param>
        /// <param name="k_utvar"></param>
        /// <param name="jmeno"></param>
        /// <param name="role"></param>
        private void OverLoginUzivatele(LoginInfo info, modulSpravce spravce, out int kod, out int k_pracovnik, out int k_utvar, out string jmeno, out string[] role)
        {

            bool jeIdentifikovan = false;
            bool uzivatel_zablokovan = false;

            // Defaults for every out parameter. An AuthType not handled below leaves them as set
            // here and ends in UZIVATEL_NENI_IDENTIFIKOVAN. role starts as an array holding one
            // empty string, not as an empty array.
            kod = -1;                   //	Krok 1. Identifikace uživatele
            k_pracovnik = -1;
            k_utvar = 0;
            jmeno = String.Empty;
            role = new String[] { String.Empty };

            switch (info.AuthType)
            {
                case Enums.AuthenticationType.ASPE://	Проверка по логину и паролю в БД
                    string query;
                    SqlDataReader dr;
                    SqlParameter[] pars = spravce.AspeTabulky.VratStoredParams("usp_OverUzivateleJmenemHeslem");
                    pars[0].Value = SdileneObjekty.AspeKodovani.KodujJakoRetezec(info.Jmeno);
                    pars[1].Value = SdileneObjekty.AspeKodovani.KodujJakoRetezec(info.Heslo);
                    dr = spravce.AspeTabulky.ProvedProceduruVracejiciReader("usp_OverUzivateleJmenemHeslem", pars);

                    //Проверяем, не заблокированвам ли этот пользователь
                    query = "select * from c_Uzivatele where typ = '0' and jmeno = '"
                            + (SdileneObjekty.AspeKodovani.KodujJakoRetezec(info.Jmeno) ?? String.Empty).Replace("'", "''") + "'";

                    // The query above encodes the name the same way as the procedure parameters
                    // and doubles single quotes, so the name stays a single SQL string literal.
                    DataSet ds_tmp = spravce.AspeTabulky.ProvedPrikazVracejiciData(query);

                    // A blokovan value above 4 on the first type '0' row with this name marks the
                    // user as blocked. A value of 4 still passes, and NULL or no row at all means
                    // not blocked.
                    if ((ds_tmp != null)
                        && (ds_tmp.Tables.Count > 0)
                        && (ds_tmp.Tables[0].Rows.Count > 0)
                        && (ds_tmp.Tables[0].Rows[0]["blokovan"] != DBNull.Value)
                        && (Convert.ToInt32(ds_tmp.Tables[0].Rows[0]["blokovan"]) > 4))
                    {
                        uzivatel_zablokovan = true;
                    }

                    try
                    {
                        // A blocked user is never identified, even with a matching password, and
                        // the outputs keep their defaults.
                        if (dr.Read() && !uzivatel_zablokovan)
                        {
                            kod = dr.GetInt32(0);
                            if (dr[1] != DBNull.Value)
                            {
                                k_pracovnik = dr.GetInt32(1);
                            }
                            if (dr[2] != DBNull.Value)
                            {
                                jmeno = dr.GetString(2);
                            }
                            if (dr[3] != DBNull.Value)
                            {
                                k_utvar = dr.GetInt32(3);
                            }
                            jeIdentifikovan = true;
                        }
                    }
                    finally
                    {
                        // Closed in finally so the reader is released even when reading a column
                        // throws.
                        dr.Close();
                    }

                    //role uživatele
                    role = NactiRole(kod);
                    break;

                case Enums.AuthenticationType.WINDOWS://	Проверка по логину и домену

                    // Приведенный ниже кусок кода проверяет, создана ли учетная запись на основании входа
                    // пользователя с помощью корпоративной учетной записи Windows

                    bool flag_ok = false;

                    // считываем ВСЕ учетные записи
                    SqlDataReader rdr;
                    rdr = spravce.AspeTabulky.ProvedProceduruVracejiciReader("usp_VratADUcty");
                    // Здесь мы будем запоминать все учетные записи
                    Hashtable ht = new Hashtable();
                    // ht[X] = Y // X - id учетной записи, Y - логин и отдел учетной записи
                    try // сначала вытащить ВСЕ учетные записи и запомнить их логины (ht)...
                    {
                        while (rdr.Read())
                        {
                            UcetInfo ui = new UcetInfo();
                            // Stored names are decoded here, while info.Jmeno is compared exactly
                            // as received.
                            ui.jmeno = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(rdr.GetString(1));
                            ui.k_utvar = rdr.GetInt32(2);
                            // Hashtable.Add throws ArgumentException if the procedure returns the
                            // same account id twice.
                            ht.Add(rdr.GetInt32(0), ui);
                        }
                    }
                    finally
                    {
                        rdr.Close();
                    }

                    // есть ли в базе уже такой аккаунт? Искать-искать в ht
                    foreach (int i in ht.Keys)
                    {
                        UcetInfo Y = (UcetInfo)ht[i];
                        // The comparison ignores case. Hashtable order is unspecified, so if two
                        // accounts differ only in case, either one may be matched.
                        if (String.Compare(Y.jmeno, info.Jmeno, true) == 0) // такой yчет уже есть в базе
                        {
                            kod = i; // ID пользователя
                            k_utvar = Y.k_utvar;
                            jmeno = info.Jmeno;
                            flag_ok = true;

                            role = NactiRole(kod);
                            jeIdentifikovan = true;
                            break;
                        }
                    }
                    // учетной записи нет - ищем пользователя в доменах учетных записей
                    if (!flag_ok)
                    {
                        ArrayList role_ad = new ArrayList();

                        //	Krok 2. Identifikace v Aktivním adresáři pokud uživatel v tabulce všech uživatelů
                        // domain/user
                        string[] jmeno_arr;
                        char[] splitter = { '\\' };
                        // Only a name with exactly one backslash goes on to the domain check; for
                        // example "DOM\jan" gives {"DOM", "jan"}. Any other shape stays
                        // unidentified.
                        jmeno_arr = info.Jmeno.Split(splitter);
                        if (jmeno_arr.Length == 2)
                        {
                            //		Jmeno domény.	jmeno_arr[0]	doména
                            //		Jmeno uživatele.	jmeno_arr[1]	uzivatel
                            ADHelper.ADHelper adh = new ADHelper.ADHelper(jmeno_arr[0]);
                            // Проверяются только те учетные записи, у которых логин имеет вид домен\пользователь
                            // Это позволит сократить количество попыток доступа к контроллеру домена MS AD
                            foreach (int i in ht.Keys) // которые есть в базе ::ASPE::
                            {
                                UcetInfo Y = (UcetInfo)ht[i];
                                // Stored accounts without exactly one backslash are skipped, so
                                // directory queries are made only for domain accounts.
                                if (Y.jmeno.Split(splitter).Length == 2)
                                {
                                    if (spravce.ZjistiZdaJeVDomene(adh, Y, jmeno_arr[1]))
                                    {
                                        jeIdentifikovan = true;
                                        // Every matching account is visited. k_utvar ends up as
                                        // the last match in Hashtable order, while roles from all
                                        // matches are merged without duplicates.
                                        k_utvar = Y.k_utvar;

                                        string[] id_user_roles = NactiRole(i);
                                        foreach (string xx in id_user_roles)
                                        {
                                            if (!role_ad.Contains(xx)) role_ad.Add(xx);
                                        }
                                    }
                                }
                            }
                            // If no match yields a role, role keeps its default of one empty
                            // string.
                            if (role_ad.Count > 0)
                            {
                                role = new String[role_ad.Count];
                                role_ad.CopyTo(role);
                                role_ad.Clear();
                            }
                        }
                        if (jeIdentifikovan)
                        {
                            //	Má smysl přidávat účty gauzerů, když není gauzer v AD.
                            SqlParameter[] parsAD = spravce.AspeTabulky.VratStoredParams("usp_KodWinUctu");
                            parsAD[0].Value = info.Jmeno;
                            parsAD[1].Value = k_utvar;
                            // Returns the user code for this Windows name and unit. The cast
                            // throws InvalidCastException if the result is not an int. k_pracovnik
                            // stays -1 on this path.
                            kod = (int)spravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_KodWinUctu", parsAD);
                            jmeno = info.Jmeno;
                        }
                    }
                    break;
                case Enums.AuthenticationType.ASPE_GUEST:
                    // A guest login is accepted only while this manager's local list is empty.
                    if (PocetPrihlasenychUzivatelu == 0)
                    {
                        SqlParameter[] parsAD = spravce.AspeTabulky.VratStoredParams("usp_KodWinUctu");
                        // The guest code is looked up under the fixed name "ASPE". The second
                        // parameter is left as VratStoredParams returned it.
                        parsAD[0].Value = "ASPE";
                        kod = (int)spravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_KodWinUctu", parsAD);
                        jmeno = info.Jmeno;
                        role = NactiRole(kod);
                        jeIdentifikovan = true;
                    }
                    else jeIdentifikovan = false;
                    break;
            }

            // The blocked check takes precedence over the identity check, so a blocked user always
            // gets PRIHLASENI_UZIVATELE_ZABLOKOVAN.
            if (uzivatel_zablokovan)
            {
                throw new AspeException(ErrorID.PRIHLASENI_UZIVATELE_ZABLOKOVAN, SdileneObjekty.ChyboveHlaseni(ErrorID.PRIHLASENI_UZIVATELE_ZABLOKOVAN));
            }
            else if (!jeIdentifikovan)
            {
                throw new AspeException(ErrorID.UZIVATEL_NENI_IDENTIFIKOVAN, SdileneObjekty.ChyboveHlaseni(ErrorID.UZIVATEL_NENI_IDENTIFIKOVAN));
            }
        }


        /// <summary>
        /// Чтение ролей пользователя из БД.
        /// </summary>
        /// <param name="k_uzivatel">ID пользователя</param>
        /// <returns>Массив ID ролей</returns>
        private string[] NactiRole(int k_uzivatel)
        {
            // Roles are joined with '¤', the trailing separator is trimmed, and the string is
            // split again. Rows "A" and "B" give "A¤B¤", then "A¤B", then {"A", "B"}. No rows give
            // {""}. A role that itself contains '¤' comes back as several roles.
            char SPLIT_KARAKTER = '¤';
            StringBuilder sb = new StringBuilder();
            SqlDataReader dr;
            // Roles are always read through modulAspeServer.modulAspeSpravce, never through the
            // manager passed to OverLoginUzivatele.
            SqlParameter[] pars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratRoleUzivatele");
            pars[0].Value = k_uzivatel;
            dr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciReader("usp_VratRoleUzivatele", pars);
            try
            {
                while (dr.Read())
                {
                    sb.Append(dr.GetString(0));
                    sb.Append(SPLIT_KARAKTER);
                }
            }
            finally
            {
                dr.Close();
            }
            Tools.StringBuilderTrimEnd(ref sb, SPLIT_KARAKTER);
            return sb.ToString().Split(SPLIT_KARAKTER);
        }

        /// <summary>
        /// Kolik uživatelů je přihlášeno k aplikačnímu serveru.
        /// </summary>
        public int PocetPrihlasenychUzivatelu
        {
            get
            {
                return _slUzivatele.Count;
            }
        }

        /// <summary>
        /// Kolik uživatelů je přihlášeno k jednomu modulu
        /// </summary>
        /// <param name="modul">Modul pro, který statistiku zjišťujeme</param>
        /// <returns>Počet přihlášených uživatelů</returns>
        public int PocetPrihlasenychUzivateluKModulu(MODULY modul, int id_firmy)
        {
            int tmp = 0;
            foreach (int pom in _slUzivatele.Keys)
            {
                // Each local user is looked up in the global list under id_firmy. A user missing
                // there throws UZIVATEL_NENI_IDENTIFIKOVAN and ends the count.
                if (VratUzivatelePodleKlice(pom, id_firmy).JeModulPrihlasen(modul))
                {
                    tmp++;
                }
            }
            return tmp;
        }

        ///<summary>
        ///Kontrola zda je uživatel přihlášen.
        ///</summary>
        ///<param name="k_uzivatel">kód uživatele</param>
        private bool JeUzivatelPrihlasen(int k_uzivatel)
        {
            return _slUzivatele.ContainsKey(k_uzivatel);
        }

        private bool JeUzivatelVGlobaluPrihlasen(int k_uzivatel, int kod_firmy)
        {

            // All global lookups build this key format, and IsArchiv decides which dictionary is
            // searched.
            string id_user = k_uzivatel.ToString() + "-" + kod_firmy.ToString();

            if (SdileneObjekty.IsArchiv)
            {

                return modulAspeServer.Bezici_uzivatele_Archiv.ContainsKey(id_user);
            }
            else
            {

                return modulAspeServer.Bezici_uzivatele.ContainsKey(id_user);
            }
        }

        private Uzivatel VratUzivateleZGlobaluPodleKlice(int k_uzivatel, int kod_firmy)
        {
            string id_user = k_uzivatel.ToString() + "-" + kod_firmy.ToString();
            if (JeUzivatelVGlobaluPrihlasen(k_uzivatel, kod_firmy))
            {
                if (SdileneObjekty.IsArchiv)
                {
                    return (Uzivatel)modulAspeServer.Bezici_uzivatele_Archiv[id_user];
                }
                else
                {
                    return (Uzivatel)modulAspeServer.Bezici_uzivatele[id_user];
                }
            }
            else
            {
                // PrihlasAktualnihoUzivateleKModuluSpravce relies on this exact error ID to tell a
                // new user apart from other failures.
                throw new AspeException(ErrorID.UZIVATEL_NENI_IDENTIFIKOVAN, SdileneObjekty.ChyboveHlaseni(ErrorID.UZIVATEL_NENI_IDENTIFIKOVAN));
            }
        }

        private Uzivatel VratUzivatelePodleKlice(int k_uzivatel, int kod_firmy)
        {
            if (JeUzivatelVGlobaluPrihlasen(k_uzivatel, kod_firmy))
            {
                if (SdileneObjekty.IsArchiv)
                {
                    return (Uzivatel)modulAspeServer.Bezici_uzivatele_Archiv[k_uzivatel.ToString() + "-" + kod_firmy.ToString()];
                }
                else
                {
                    return (Uzivatel)modulAspeServer.Bezici_uzivatele[k_uzivatel.ToString() + "-" + kod_firmy.ToString()];
                }
            }
            else
            {
                throw new AspeException(ErrorID.UZIVATEL_NENI_IDENTIFIKOVAN, SdileneObjekty.ChyboveHlaseni(ErrorID.UZIVATEL_NENI_IDENTIFIKOVAN));
            }
        }

        private Uzivatel VratUzivatelePodleIndexu(int idx)
        {
            if (idx < _slUzivatele.Count && idx >= 0)
            {
                // Indexes follow ascending Kod, because SortedList keeps its keys sorted.
                return (Uzivatel)_slUzivatele.GetByIndex(idx);
            }
            else
            {
                throw new AspeException(ErrorID.PRISTUP_MIMO_ROZSAH, SdileneObjekty.ChyboveHlaseni(ErrorID.PRISTUP_MIMO_ROZSAH));
            }
        }

        ///<summary>
        ///Odstranění uživatele ze seznamu přihlášených uživatelů.
        ///</summary>
        ///<param name="u">Odstraňovaný uživatel.</param>
        public void OdstranUzivatele(Uzivatel u)
        {
            // теперь надо ВЫДЕРНУТЬ его из списка пользователей

            // удалить пользователя из локала и из Глобала
            if (_slUzivatele.Contains(u.Kod))
            {
                // The local entry is removed first, whatever the global lists hold.
                _slUzivatele.Remove(u.Kod);
            }

            string ownerAspeGUID = "";

            if (u!=null && u.LoginInfo!=null && u.LoginInfo.ClientGuid!=null)
            {
                ownerAspeGUID = u.LoginInfo.ClientGuid;

                int k_firmy = 0;

                // The global lists are touched only when the client GUID maps to a firm code in
                // Bezici_firmy. Otherwise only the local list changes.
                if (modulAspeServer.Bezici_firmy.Contains(ownerAspeGUID))
                {
                    k_firmy = (int)modulAspeServer.Bezici_firmy[ownerAspeGUID];

                    if (SdileneObjekty.IsArchiv)
                    {
                        // On the archive server the firm part of the key comes from the calling
                        // user's firm, not from k_firmy.
                        string id_user = u.Kod.ToString() + "-" + SdileneObjekty.IDfirmyVolajicihoUzivatele.ToString(); // ID пользователя строится как Код пользователя -  дефис - код фирмы
                        // нашли и удалили запись о ЭТОМ юзере из списка "активных" юзеров
                        if (modulAspeServer.Bezici_uzivatele_Archiv.Contains(id_user))
                        {
                            modulAspeServer.Bezici_uzivatele_Archiv.Remove(id_user);
                        }
                    }
                    else
                    {
                        string id_user = u.Kod.ToString() + "-" + k_firmy.ToString(); // ID пользователя строится как Код пользователя -  дефис - код фирмы
                        if (modulAspeServer.Bezici_uzivatele.Contains(id_user))
                        {
                            // + отключаем ПАРАЛЛЕЛЬНЫЙ ARCHIVE, ПРИВЯЗАННЫЙ К ЛОГИНУ

                            if (modulAspeServer.Bezici_spravci.Contains(ownerAspeGUID))
                            {
                                modulSpravce modAspeManager = modulAspeServer.Bezici_spravci[ownerAspeGUID] as modulSpravce;
                                modulSpravce modAspeManagerArchiv = modulAspeServer.Bezici_spravci_Archiv[ownerAspeGUID] as modulSpravce;
                                Uzivatel userClient = modulAspeServer.Bezici_uzivatele[id_user] as Uzivatel;
                                
                                // Archive cleanup runs only when this client GUID has both a main
                                // and an archive manager and a user entry exists under id_user.
                                if (modAspeManager != null && modAspeManagerArchiv != null && userClient != null)
                                {
                                    // из него надо прочитать id в архиве и удалить из списка user-ов
                                    int n_kod_opb_agent = -1, n_k_pracovnik_agent, n_k_utvar_agent;
                                    string s_jmeno_agent;
                                    string[] v_role_agent;
                                    try
                                    {
                                        // Runs the login check again against the archive manager,
                                        // only to learn the user's code in the archive database.
                                        // If that check fails, the exception is swallowed and
                                        // n_kod_opb_agent stays -1, so the three removals below
                                        // are skipped.
                                        modAspeManagerArchiv.AspeUzivatele.OverLoginUzivatele(userClient.LoginInfo, modAspeManagerArchiv, out  n_kod_opb_agent, out n_k_pracovnik_agent, out n_k_utvar_agent, out s_jmeno_agent, out v_role_agent);

                                    }
                                    catch (Exception)
                                    {
                                        // тихо выпали из-за неправильно залогиненного пользователя... 
                                    }
                                    // Each int among archiv_db, kontrolni_db and archiv_CS in the
                                    // first g_param row is used as a firm code, and the matching
                                    // "kod-firma" archive entry is removed. For example, agent
                                    // code 7 with archiv_db 2 removes "7-2".
                                    DataSet dxx = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT archiv_db, kontrolni_db, archiv_CS FROM g_param");
                                    if (n_kod_opb_agent >= 0 && dxx != null && dxx.Tables.Count > 0 && dxx.Tables[0].Rows.Count > 0 && dxx.Tables[0].Rows[0][0] is int)
                                    {
                                        // из таб. g_param читаем ID и удаляем на сервере
                                        if (modulAspeServer.Bezici_uzivatele_Archiv.Contains(n_kod_opb_agent.ToString() + "-" + ((int)dxx.Tables[0].Rows[0][0]).ToString()))
                                        {
                                            modulAspeServer.Bezici_uzivatele_Archiv.Remove(n_kod_opb_agent.ToString() + "-" + ((int)dxx.Tables[0].Rows[0][0]).ToString());
                                        }
                                    }
                                    if (n_kod_opb_agent >= 0 && dxx != null && dxx.Tables.Count > 0 && dxx.Tables[0].Rows.Count > 0 && dxx.Tables[0].Rows[0][1] is int)
                                    {
                                        // из таб. g_param читаем ID и удаляем на сервере
                                        if (modulAspeServer.Bezici_uzivatele_Archiv.Contains(n_kod_opb_agent.ToString() + "-" + ((int)dxx.Tables[0].Rows[0][1]).ToString()))
                                        {
                                            modulAspeServer.Bezici_uzivatele_Archiv.Remove(n_kod_opb_agent.ToString() + "-" + ((int)dxx.Tables[0].Rows[0][1]).ToString());
                                        }

                                    }
                                    if (n_kod_opb_agent >= 0 && dxx != null && dxx.Tables.Count > 0 && dxx.Tables[0].Rows.Count > 0 && dxx.Tables[0].Rows[0][2] is int)
                                    {
                                        // из таб. g_param читаем ID и удаляем на сервере
                                        if (modulAspeServer.Bezici_uzivatele_Archiv.Contains(n_kod_opb_agent.ToString() + "-" + ((int)dxx.Tables[0].Rows[0][2]).ToString()))
                                        {
                                            modulAspeServer.Bezici_uzivatele_Archiv.Remove(n_kod_opb_agent.ToString() + "-" + ((int)dxx.Tables[0].Rows[0][2]).ToString());
                                        }

                                    }

                                }
                            }

                            // The main entry is removed last because userClient above is read from
                            // it.
                            modulAspeServer.Bezici_uzivatele.Remove(id_user);
                        }
                    }
                }

            }

        }

        ///<summary>
        ///Znovunačtení rolí uživatele.
        ///</summary>
        public void RefreshRoleUzivatele(int k_uzivatele)
        {
            VratUzivatelePodleKlice(k_uzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele).Role = NactiRole(k_uzivatele);
        }

        /// <summary>
        /// Metoda pro odstranění uživatele ze seznamu přihlášených uživatelů.
        /// </summary>
        /// <param name="k_uzivatel">Kód uživatele do table uživatelé.</param>
        /// <remarks>
        /// Odstranění uživatele podle kodu
        /// </remarks>
        private void OdstranUzivatelePodleKlice(int k_uzivatel)
        {
            Uzivatel u = VratUzivatelePodleKlice(k_uzivatel, SdileneObjekty.IDfirmyVolajicihoUzivatele);
            OdstranUzivatele(u);
        }

        /// <summary>
        /// Metoda pro odstranění uživatele ze seznamu přihlášených uživatelů.
        /// </summary>
        /// <param name="idx">Index uživatele v seznamu.</param>
        /// <remarks>
        /// Odstranění uživatele podle indexu v seznamu.
        /// </remarks>
        private void OdstranUzivatelePodleIndexu(int idx)
        {
            Uzivatel u = VratUzivatelePodleIndexu(idx);
            OdstranUzivatele(u);
        }

        /// <summary>
        /// Добавляет пользователя в список пользователей
        /// </summary>
        /// <param name="u">Добавляемый пользователь</param>
        private void PridejUzivateleDoSeznamu(Uzivatel u, int kod_firmy)
        {
            // The lock covers only this manager's list, with the global check and both adds done
            // under it. The local Add comes first, so a duplicate local Kod throws before the
            // global list changes.
            lock (_slUzivatele.SyncRoot)
            {
                if (JeUzivatelVGlobaluPrihlasen(u.Kod, kod_firmy))
                {
                    throw new AspeException(ErrorID.UZIVATEL_JIZ_EXISTUJE, SdileneObjekty.ChyboveHlaseni(ErrorID.UZIVATEL_JIZ_EXISTUJE));
                }
                _slUzivatele.Add(u.Kod, u);
                string user_id = u.Kod.ToString() + "-" + kod_firmy.ToString();
                if (SdileneObjekty.IsArchiv)
                {
                    modulAspeServer.Bezici_uzivatele_Archiv.Add(user_id, u);
                }
                else
                {
                    modulAspeServer.Bezici_uzivatele.Add(user_id, u);
                }
            }
        }

        ///<summary>
        ///Metoda přihlásí uživatele k Aspe modulu.
        ///</summary>
        ///<param name="modul">ModulAspe, ke kterému je uživatel přihlašován.</param>
        public void PrihlasAktualnihoUzivateleKModulu(MODULY modul)
        {
            VratUzivateleZGlobaluPodleKlice(SdileneObjekty.KodVolajicihoUzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele).PrihlasModul(modul);
        }

        ///<summary>
        ///Metoda přihlásí uživatele k ASPE side modulu.
        ///</summary>
        /// <returns>Returns the login id of logged in user.</returns>
        ///<param name="modul">ModulSpravce, ke kterému je uživatel přihlášován.</param>
        public int PrihlasAktualnihoUzivateleKModuluSpravce(LoginInfo info, modulSpravce spravce, int kod_firmy)
        {
            Uzivatel u;

            bool jeUzivatelIdentifikovan = false;

            int kod, k_pracovnik, k_utvar;
            string jmeno;
            string[] role;
            // Credentials are checked before any lookup. A failed or blocked login throws here,
            // and nothing is registered.
            OverLoginUzivatele(info, spravce, out kod, out k_pracovnik, out k_utvar, out jmeno, out role);

            try
            {
                u = VratUzivateleZGlobaluPodleKlice(kod, kod_firmy);
                jeUzivatelIdentifikovan = true;
            }
            catch (AspeException ey)
            {
                if (ey.ID == ErrorID.UZIVATEL_NENI_IDENTIFIKOVAN)
                {
                    // A new user starts with HLAVNI_MENU as its only module.
                    u = new Uzivatel(kod, k_pracovnik, k_utvar, jmeno, info, role);
                    u.PrihlasModul(MODULY.HLAVNI_MENU);
                    // вставляем его в Локал И Global
                    PridejUzivateleDoSeznamu(u, kod_firmy);
                }
                else
                {
                    throw;
                }
            }

            if (jeUzivatelIdentifikovan)
            {
                // A returning user whose client still answers is refused. Otherwise all modules
                // are dropped and HLAVNI_MENU is reopened. The roles and LoginInfo read above are
                // not applied to an existing user.
                if (u.JeSpojeniNaKlientaAktivni)
                {
                    throw new AspeException(ErrorID.MODUL_JIZ_PRIHLASEN, SdileneObjekty.ChyboveHlaseni(ErrorID.MODUL_JIZ_PRIHLASEN));
                }
                else
                {   
                    u.OdhlasVsechnyModuly();
                    u.PrihlasModul(MODULY.HLAVNI_MENU);
                }
            }
            return u.Kod;
        }

        ///<summary>
        ///Metoda odhlásí uživatele z modulu na straně serveru.
        ///</summary>
        ///<param name="modul">ModulAspe, ke kterému bude uživatel odhlášen.</param>
        ///<param name="k_uzivatel">ID uživatele, který bude odhlášen.</param>
        public void OdhlasUzivateleZModulu(int kod_uzivatele, MODULY modul)
        {
            Uzivatel u = VratUzivatelePodleKlice(kod_uzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele);
            if (u.JeModulPrihlasen(modul))
            {
                // Logging out of HLAVNI_MENU logs out every module.
                if (modul == MODULY.HLAVNI_MENU)
                {
                    u.OdhlasVsechnyModuly();
                }
                else
                {
                    u.OdhlasModul(modul);
                }

                // Once no module is left, the user is removed from both the local and the global
                // lists.
                if (u.PocetPrihlasenychModulu <= 0)
                {
                    OdstranUzivatelePodleKlice(kod_uzivatele);
                }
            }
            else
            {
                throw new AspeException(ErrorID.MODUL_NEPRIHLASEN, SdileneObjekty.ChyboveHlaseni(ErrorID.MODUL_NEPRIHLASEN, modul));
            }
        }

        ///<summary>
        ///Metoda odhlásí aktuálního uživatele z modulu na straně serveru.
        ///</summary>
        ///<param name="modul">ModulAspe, ke kterému bude uživatel odhlášen.</param>
        public void OdhlasAktualnihoUzivateleZModulu(MODULY modul)
        {
            OdhlasUzivateleZModulu(SdileneObjekty.KodVolajicihoUzivatele, modul);
        }

        ///<summary>
        ///Metoda slouží ke kontrole, zda je uživatel přihlášen k určitému Aspe modulu.
        ///</summary>
        ///<param name="k_uzivatel">Kód uživatele.</param>
        ///<param name="modul">Aspe modul, u něhož se kontroluje přihlášení.</param>
        public bool JeUzivatelPrihlasenKModulu(int k_uzivatel, MODULY modul)
        {
            return VratUzivateleZGlobaluPodleKlice(k_uzivatel, SdileneObjekty.IDfirmyVolajicihoUzivatele).JeModulPrihlasen(modul);
        }

        ///<summary>
        ///Metoda slouží ke kontrole, zda je aktuální uživatel přihlášen k určitému Aspe modulu.
        ///</summary>
        ///<param name="modul">Aspe modul, u něhož se kontroluje přihlášení.</param>
        public bool JeAktualniUzivatelPrihlasenKModulu(MODULY modul)
        {
            return JeUzivatelPrihlasenKModulu(SdileneObjekty.KodVolajicihoUzivatele, modul);
        }

        ///<param name="k_uzivatel">Kód uživatele.</param>
        public GenericPrincipal VratAspePrincipalUzivatele(int k_uzivatel, int kod_firmy)
        {
            return VratUzivateleZGlobaluPodleKlice(k_uzivatel, kod_firmy).AspePrincipal;
        }

        ///<summary>
        ///Metoda vrací instanci uživatele.
        ///</summary>
        ///<param name="k_uzivatel">Kód uživatele.</param>
        public Uzivatel VratUzivatele(int k_uzivatel, int kod_firmy)
        {
            return VratUzivateleZGlobaluPodleKlice(k_uzivatel, kod_firmy);
        }

        ///<summary>
        ///Metoda pro čtení kódu uživatele podle indexu v seznamu.
        ///</summary>
        ///<param name="idx">Index uživatele.</param>
        public int KodPrihlasenehoUzivatelePodleIndexu(int idx)
        {
            return VratUzivatelePodleIndexu(idx).Kod;
        }

        /// <summary>
        /// Metoda pro provedení dotazu o login jméno na uživatele.
        /// </summary>
        /// <param name="kod_uzivatele">Kód uživatele.</param>
        public string PrihlasovaciJmenoUzivatele(int kod_uzivatele, int kod_firmy)
        {
            return VratUzivateleZGlobaluPodleKlice(kod_uzivatele, kod_firmy).LoginInfo.Jmeno;
        }

        /// <summary>
        /// Metoda pro provedení dotazu o login jméno aktuálního uživatele.
        /// </summary>
        public string PrihlasovaciJmenoAktualnihoUzivatele
        {
            get
            {
                return PrihlasovaciJmenoUzivatele(SdileneObjekty.KodVolajicihoUzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele);
            }
        }

        ///<summary>
        ///Metoda pro provedení dotazu na jméno uživatele.
        ///</summary>
        ///<param name="k_uzivatele">Kód uživatele.</param>
        public string JmenoUzivatele(int kod_uzivatele, int kod_firmy)
        {
            return VratUzivateleZGlobaluPodleKlice(kod_uzivatele, kod_firmy).Jmeno;
        }

        ///<summary>
        ///Metoda pro provedení dotazu na jméno aktuálního uživatele.
        ///</summary>
        public string JmenoAktualnihoUzivatele
        {
            get
            {
                return JmenoUzivatele(SdileneObjekty.KodVolajicihoUzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele);
            }
        }

        ///<summary>
        ///Metoda pro q dotaz na UID uživatele.
        ///</summary>
        ///<param name="k_uzivatele">Kód uživatele.</param>
        public string UIDUzivatele(int kod_uzivatele)
        {
            return VratUzivatelePodleKlice(kod_uzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele).UID;
        }

        public int UtvarUzivatele(int kod_uzivatele)
        {
            return VratUzivatelePodleKlice(kod_uzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele).KodUtvar;
        }

        ///<summary>
        ///Metoda pro q dotaz na UID aktuálního uživatele.
        ///</summary>
        public string UIDAktualnihoUzivatele
        {
            get
            {
                return UIDUzivatele(SdileneObjekty.KodVolajicihoUzivatele);
            }
        }

        ///<summary>
        ///Metoda pro nastavení UID uživatele.
        ///</summary>
        ///<param name="k_uzivatele">Kód uživatele.</param>
        ///<param name="uid">uid nastavovaného uživatele</param>
        public void NastavUIDUzivatele(int kod_uzivatele, string uid)
        {
            Uzivatel u = VratUzivatelePodleKlice(kod_uzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele);
            u.UID = uid;
        }
        ///<summary>
        ///Metoda pro nastavení UID uživatele.
        ///</summary>
        ///<param name="k_uzivatele">Kód uživatele.</param>
        public void NastavUIDAktualnihoUzivatele(string uid)
        {
            Uzivatel u = VratUzivatelePodleKlice(SdileneObjekty.KodVolajicihoUzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele);
            u.UID = uid;
        }

        public int UtvarAktualnihoUzivatele
        {
            get
            {
                return UtvarUzivatele(SdileneObjekty.KodVolajicihoUzivatele);
            }
        }

        ///<summary>
        ///Metoda vrací ArrayList, v nem je informace o kodu uzivatele, jmene uzivatele, casu prihlaseni uzivatele,jmene modulu, do kterého je uživatel přihlášen
        ///</summary>
        public ArrayList DetailniInfoOPrihlasenychUzivatelelich
        {
            get
            {
                ArrayList al = new ArrayList();
                Uzivatel u;
                for (int i = 0; i < PocetPrihlasenychUzivatelu; i++)
                {
                    u = VratUzivatelePodleIndexu(i);
                    foreach (MODULY mod in u.PrihlaseneModuly)
                    {
                        // One row per user and module: name, module name, login time, Kod. A user
                        // with no open module adds no row.
                        object[] pole = new object[4];
                        pole[0] = u.Jmeno;
                        pole[1] = MODULY_NAZEV.NazevModulu(mod);
                        pole[2] = u.CasPrihlaseniDoModulu(mod);
                        pole[3] = u.Kod;
                        al.Add(pole);
                    }
                }
                return al;
            }
        }

        ///<summary>
        ///Registrace klientských parametrů pro aktuálního uživatele.
        ///</summary>
        /// <remarks>
        /// <para>Právě parametry, které jsou registrovány jako klientské jsou používány při stavovém spojení.</para>
        /// <para>Registrují se: PID, JazykKlienta, KlientskeSpojeni.</para>
        /// <note>
        /// Při odlišném spojení se registrují do instance Uzivatele.
        /// </note>
        /// </remarks>
        public void RegistrujKlientskouAplikaciProAktualniUzivatele(RemoteClient.RemoteClient obj, int kod_firmy)
        {
            //Zde jde spíše o funkci, která hlásí přijetí spojení serveru a vrací atributy stavu spojení k volajícímu klientovi.
            Uzivatel u = VratUzivateleZGlobaluPodleKlice(SdileneObjekty.KodVolajicihoUzivatele, kod_firmy);
            if (SdileneObjekty.IsArchiv && obj == null)
            {
                // если вход на СЕРВАК Архива (начало)
                Uzivatel u_view = (Uzivatel)modulAspeServer.Bezici_uzivatele_Archiv[u.Kod.ToString() + "-" + kod_firmy.ToString()];

                u.PID = u_view.PID;
                u.JazykClienta = u_view.JazykClienta;
                u.SpojeniNaKlienta = u_view.SpojeniNaKlienta;

            }
            else
            {
                // Outside the archive-with-null path, obj must not be null.
                u.PID = obj.IDProcesu;
                u.JazykClienta = obj.JazykClienta;
                u.SpojeniNaKlienta = obj;
            }
        }

        ///<summary>
        ///Metoda pro kontrolu, zda je napojení na klientské spojení aktivní.
        ///</summary>
        public bool JeKlientskaAplikacePripojena(int k_uzivatele, int kod_firmy)
        {
            return VratUzivateleZGlobaluPodleKlice(k_uzivatele, kod_firmy).JeSpojeniNaKlientaAktivni;
        }

        public string[] RoleUzivatele(int k_uzivatele, int kod_firmy)
        {
            return VratUzivateleZGlobaluPodleKlice(k_uzivatele, kod_firmy).Role;
        }

        ///<summary>
        ///Metoda pro dotaz na jazyk klienta.
        ///</summary>
        public int JazykClienta()
        {
            return VratUzivatelePodleKlice(SdileneObjekty.KodVolajicihoUzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele).JazykClienta;
        }

        public void SendMessage(int k_uzivatele, string message)
        {
            VratUzivatelePodleKlice(k_uzivatele, SdileneObjekty.IDfirmyVolajicihoUzivatele).SendMessage(message); // посылка сообщения на клиент
        }

        public void SendMessage(int k_uzivatele, int k_firmy, string message)
        {
            VratUzivatelePodleKlice(k_uzivatele, k_firmy).SendMessage(message); // посылка сообщения на клиент
        }
        
        public void CloseClient(int k_uzivatele, int id_firmy)
        {
            VratUzivatelePodleKlice(k_uzivatele, id_firmy).CloseClient();

            // Only the local list is changed here; the global entry stays.
            _slUzivatele.Remove(k_uzivatele);
        }

        ///<summary>
        ///Třída Uzivatel představuje userská data o uživatelích.
        ///</summary>
        public class Uzivatel
        {
            private class PrihlasenyModul
            {
                private DateTime _casPrihlaseni;
                private MODULY _modul;

                ///<summary>
                ///Čas přihlášení pro určitý modul.
                ///</summary>
                public DateTime CasPrihlaseni { get { return _casPrihlaseni; } }

                ///<summary>
                ///Modul do něhož je uživatel přihlášen.
                ///</summary>
                public MODULY Modul { get { return _modul; } }

                ///<summary>
                ///Konstruktor přihlášeného modulu (pro vnitřní použití).
                ///</summary>
                ///<param name="modul">Modul do kterého je uživatel přihlášen.</param>
                public PrihlasenyModul(MODULY modul)
                {
                    _modul = modul;
                    // Login time for this module, in local time.
                    _casPrihlaseni = DateTime.Now;
                }
            }

            #region Promenne
            private int _kod;
            private int _kod_pracovnika;
            private int _kod_utvar;
            // Объект-клиент, переданный при регистрации клиентского приложения
            private RemoteClient.RemoteClient _spojeniNaKlienta;
            private GenericPrincipal aspePrincipal;
            private LoginInfo loginInfo;
            private string _jmeno;
            #endregion //Promenne

            public LoginInfo LoginInfo { get { return loginInfo; } }

            ///<summary>
            ///Identifikační kód uživatele do tabulky uzivatelé.
            ///</summary>
            public int Kod { get { return _kod; } }

            public int KodUtvar { get { return _kod_utvar; } }

            private string _uid = string.Empty;

            ///<summary>
            ///GUID uživatele do tabulky uzivatelé.
            ///</summary>
            public string UID
            {
                get
                {
                    return _uid;
                }
                set
                {
                    _uid = value;
                }
            }

            ///<summary>
            ///Datum a čas vzniku uživatelského účtu uživatele.
            ///</summary>
            public DateTime Zalozeni { get { return _zalozeni; } }
            private DateTime _zalozeni = DateTime.Now;

            private SortedList _slPrihlaseneModuly = new SortedList();

            ///<summary>
            ///Kód pracovníka do tabulky c_pracovník.
            ///</summary>
            public int KodPracovnika { get { return _kod_pracovnika; } }

            public GenericPrincipal AspePrincipal
            {
                get
                {
                    return this.aspePrincipal;
                }
            }

            private int iPID;
            private int iJazykKlienta;

            public int PID
            {
                get
                {
                    return this.iPID;
                }
                set
                {
                    iPID = value;
                }
            }
            public int JazykClienta
            {
                get
                {
                    return this.iJazykKlienta;
                }
                set
                {
                    iJazykKlienta = value;
                }
            }

            /// <summary>
            /// To не значит, что пользователь "понимает" Aspe.Identity!, он может быть вошедщим через SQLSERVER,
            /// WINDOWS или любой другой аутентификатор
            /// </summary>
            private static GenericIdentity aspeIdentity = new GenericIdentity("Aspe user");

            ///<summary>
            ///Konstruktor uživatele (pro vnitřní použití).
            ///</summary>
            ///<param name="kod">Kód uživatele v tabulce uživatelů.</param>
            ///<param name="k_pracovnik">Kód pracovníka do tabulky c_pracovník.</param>
            ///<param name="jmeno">Jméno uživatele.</param>
            public Uzivatel(int kod, int k_pracovnik, int k_utvar, string jmeno, LoginInfo loginfo, string[] role)
            {
                _kod = kod;
                _kod_pracovnika = k_pracovnik;
                _kod_utvar = k_utvar;

                loginInfo = loginfo;

                this.Role = role;

                // jmeno must not be null. A blank name is replaced by the strLogin and strNeznamy
                // resources joined with ": ".
                jmeno = jmeno.Trim();
                if (jmeno.Length == 0)
                {
                    this._jmeno = StringResource.LoadString("strLogin") + ": " + StringResource.LoadString("strNeznamy");
                }
                else
                {
                    this._jmeno = jmeno;
                }
            }

            public Enums.AuthenticationType TypeOfAuthentication
            {
                get
                {
                    return this.loginInfo.AuthType;
                }
            }

            ///<summary>
            ///Jméno uživatele.
            ///</summary>
            public string Jmeno { get { return _jmeno; } }

            ///<summary>
            ///Klientské spojení.
            ///</summary>
            public RemoteClient.RemoteClient SpojeniNaKlienta
            {
                set { _spojeniNaKlienta = value; }
                get { return _spojeniNaKlienta; }
            }
            ///<summary>
            ///Stav klientského spojení.
            ///</summary>
            public bool JeSpojeniNaKlientaAktivni
            {
                get
                {
                    // SendMessage and CloseClient take the same lock, so a connection test, a
                    // message and a close on one user never run at the same time.
                    lock (this)
                    {
                        StringBuilder sb = new StringBuilder();

                        bool funkcni = false;

                        if (SpojeniNaKlienta != null)
                        {
                            // The "ASPE" call-context value is saved before the remote call and
                            // put back in finally. It is therefore the same object after the call,
                            // whatever the call did to the context.
                            AspeStorage store;
                            if (SdileneObjekty.IsArchiv)
                            {
                                store = (AspeStorage)System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                            }
                            else
                            {
                                store = (AspeStorage)System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                            }

                            try
                            {
                                // Socket and remoting failures count as an inactive connection.
                                // Any other exception passes to the caller.
                                funkcni = _spojeniNaKlienta.TestSpojeni(iPID);
                            }
                            catch (SocketException excClient)
                            {
                                // The details are built and logged only when MemorySwitch is on.
                                if (MemorySwitch.Enabled)
                                {
                                    sb.Append(excClient.ToString());
                                    sb.Append(Environment.NewLine);
                                    sb.Append(excClient.Message);
                                    Logging.LogOut(MemorySwitch.Enabled, "Uzivatel.JeSpojeniNaKlientaAktivni", sb.ToString());
                                }
                                funkcni = false;
                            }
                            catch (System.Runtime.Remoting.RemotingException exc)
                            {
                                if (MemorySwitch.Enabled)
                                {
                                    sb.Append(exc.ToString());
                                    sb.Append(Environment.NewLine);
                                    sb.Append(exc.Message);
                                    Logging.LogOut(MemorySwitch.Enabled, "Uzivatel.JeSpojeniNaKlientaAktivni", sb.ToString());
                                }
                                funkcni = false;
                            }
                            finally
                            {
                                if (SdileneObjekty.IsArchiv)
                                {
                                    System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", store);
                                }
                                else
                                {
                                    System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", store);
                                }
                            }
                        }
                        return funkcni;
                    }
                }
            }

            ///<summary>
            ///Metoda prochází tabulku c_pracovník a čte vlastnosti aktuálního uživatele.
            ///</summary>
            public object[] VlastnostiPracovnika(string[] pole)
            {
                int idx = 0;
                // The result has one slot per column name in pole. With no worker (-1) every slot
                // stays null.
                object[] poleProData = new object[pole.Length];

                if (_kod_pracovnika != -1)
                {
                    DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_pracovnici", pole, string.Format("kod = {0}", _kod_pracovnika));
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        foreach (string key in pole)
                        {
                            // The array is sized for a single row; a second row would index past
                            // its end.
                            poleProData[idx++] = dr[key];
                        }
                    }
                }
                return poleProData;
            }

            public void PrihlasModul(MODULY modul)
            {
                lock (_slPrihlaseneModuly.SyncRoot)
                {
                    // Opening a module that is already open throws MODUL_JIZ_PRIHLASEN. The login
                    // time is taken when the entry is created.
                    if (JeModulPrihlasen(modul))
                    {
                        throw new AspeException(ErrorID.MODUL_JIZ_PRIHLASEN, SdileneObjekty.ChyboveHlaseni(ErrorID.MODUL_JIZ_PRIHLASEN));
                    }
                    PrihlasenyModul pm = new PrihlasenyModul(modul);
                    _slPrihlaseneModuly.Add(modul, pm);
                }
            }

            public void OdhlasModul(MODULY modul)
            {
                lock (_slPrihlaseneModuly.SyncRoot)
                {
                    if (JeModulPrihlasen(modul))
                    {
                        _slPrihlaseneModuly.Remove(modul);
                    }
                    else
                    {
                        throw new AspeException(ErrorID.MODUL_NEPRIHLASEN, SdileneObjekty.ChyboveHlaseni(ErrorID.MODUL_NEPRIHLASEN, modul));
                    }
                }
            }

            /// <summary>
            /// The caller must already hold _slPrihlaseneModuly.SyncRoot.
            /// </summary>
            public void OdhlasModulNL(MODULY modul)// NL - no lock version
            {
                if (JeModulPrihlasen(modul))
                {
                    _slPrihlaseneModuly.Remove(modul);
                }
                else
                {
                    throw new AspeException(ErrorID.MODUL_NEPRIHLASEN, SdileneObjekty.ChyboveHlaseni(ErrorID.MODUL_NEPRIHLASEN, modul));
                }
            }

            ///<summary>
            ///Metoda zjišťuje počet Aspe modulů do nichž je přihlášen uživatel.
            ///</summary>
            public int PocetPrihlasenychModulu
            {
                get
                {
                    return _slPrihlaseneModuly.Count;
                }
            }

            public MODULY[] PrihlaseneModuly
            {
                get
                {
                    // A snapshot array in module key order, because SortedList keeps its keys
                    // sorted.
                    MODULY[] moduly = new MODULY[PocetPrihlasenychModulu];
                    int i;
                    for (i = 0; i < PocetPrihlasenychModulu; i++)
                    {
                        moduly[i] = VratPrihlasenyModul(i).Modul;
                    }
                    return moduly;
                }
            }

            ///<summary>
            ///Metoda vrací datum a čas přihlášení k určitému Aspe modulu.
            ///</summary>
            ///<param name="modul">ModulAspe, u něhož se provádí dotaz.</param>
            public DateTime CasPrihlaseniDoModulu(MODULY modul)
            {
                try
                {
                    return VratPrihlasenyModul(modul).CasPrihlaseni;
                }
                catch (AspeException)
                {
                    // A module that is not open reports the current time instead of throwing.
                    return DateTime.Now;
                }
            }


            ///<summary>
            ///Metoda vrací datum a čas přihlášení k určitému Aspe modulu.
            ///</summary>
            ///<param name="index">Index Aspe modulu u něhož se provádí dotaz.</param>
            public DateTime CasPrihlaseniDoModulu(int index)
            {
                return VratPrihlasenyModul(index).CasPrihlaseni;
            }

            private PrihlasenyModul VratPrihlasenyModul(int index)
            {
                // Valid indexes are 0 to PocetPrihlasenychModulu - 1, in module key order.
                if (index >= PocetPrihlasenychModulu || index < 0)
                {
                    throw new AspeException(ErrorID.PRISTUP_MIMO_ROZSAH, SdileneObjekty.ChyboveHlaseni(ErrorID.PRISTUP_MIMO_ROZSAH));
                }
                return (PrihlasenyModul)_slPrihlaseneModuly.GetByIndex(index);
            }

            private PrihlasenyModul VratPrihlasenyModul(MODULY modul)
            {
                lock (_slPrihlaseneModuly.SyncRoot)
                {
                    if (JeModulPrihlasen(modul))
                    {
                        return (PrihlasenyModul)_slPrihlaseneModuly[modul];
                    }
                    else
                    {
                        throw new AspeException(ErrorID.MODUL_NEPRIHLASEN, SdileneObjekty.ChyboveHlaseni(ErrorID.MODUL_NEPRIHLASEN, modul));
                    }
                }
            }

            public bool JeModulPrihlasen(MODULY modul)
            {
                return _slPrihlaseneModuly.ContainsKey(modul);
            }

            ///<summary>
            ///Отправляет сообщение клиентскому приложению.
            ///</summary>
            public void SendMessage(string message)
            {
                lock (this)
                {
                    StringBuilder sb = new StringBuilder();

                    if (SpojeniNaKlienta != null)
                    {
                        AspeStorage store;
                        if (SdileneObjekty.IsArchiv)
                        {
                            store = (AspeStorage)System.Runtime.Remoting.Messaging.CallContext.GetData("AASPE");
                        }
                        else
                        {
                            store = (AspeStorage)System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                        }

                        try
                        {
                            // Code 0 carries a message. Delivery failures are logged when enabled
                            // and otherwise dropped.
                            _spojeniNaKlienta.ClientReciever(0, message);

                        }
                        catch (SocketException excClient)
                        {
                            if (MemorySwitch.Enabled)
                            {
                                sb.Append(excClient.ToString());
                                sb.Append(Environment.NewLine);
                                sb.Append(excClient.Message);
                                Logging.LogOut(MemorySwitch.Enabled, "Uzivatel.SendMessage", sb.ToString());
                            }
                        }
                        catch (System.Runtime.Remoting.RemotingException exc)
                        {
                            if (MemorySwitch.Enabled)
                            {
                                sb.Append(exc.ToString());
                                sb.Append(Environment.NewLine);
                                sb.Append(exc.Message);
                                Logging.LogOut(MemorySwitch.Enabled, "Uzivatel.SendMessage", sb.ToString());
                            }
                        }
                        finally
                        {
                            if (SdileneObjekty.IsArchiv)
                            {
                                System.Runtime.Remoting.Messaging.CallContext.SetData("AASPE", store);
                            }
                            else
                            {
                                System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", store);
                            }
                        }
                    }
                }
            }

            ///<summary>
            ///Метод для закрытия открытого клиента
            ///</summary>
            public void CloseClient()
            {
                lock (this)
                {
                    StringBuilder sb = new StringBuilder();
                    if (SpojeniNaKlienta != null)
                    {
                        AspeStorage store;
                        if (SdileneObjekty.IsArchiv)
                        {
                            store = (AspeStorage)System.Runtime.Remoting.Messaging.CallContext.GetData("AASPE");
                        }
                        else
                        {
                            store = (AspeStorage)System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                        }

                        try
                        {
                            // Code 1 with an empty message closes the client. Modules are logged
                            // out only after this call returns, so a failed send leaves them open.
                            _spojeniNaKlienta.ClientReciever(1, "");
                            OdhlasVsechnyModuly();
                        }
                        catch (SocketException excClient)
                        {
                            if (MemorySwitch.Enabled)
                            {
                                sb.Append(excClient.ToString());
                                sb.Append(Environment.NewLine);
                                sb.Append(excClient.Message);
                                Logging.LogOut(MemorySwitch.Enabled, "Uzivatel.CloseClient", sb.ToString());
                            }
                        }
                        catch (System.Runtime.Remoting.RemotingException exc)
                        {
                            if (MemorySwitch.Enabled)
                            {
                                sb.Append(exc.ToString());
                                sb.Append(Environment.NewLine);
                                sb.Append(exc.Message);
                                Logging.LogOut(MemorySwitch.Enabled, "Uzivatel.CloseClient", sb.ToString());
                            }
                        }
                        finally
                        {
                            if (SdileneObjekty.IsArchiv)
                            {
                                System.Runtime.Remoting.Messaging.CallContext.SetData("AASPE", store);
                            }
                            else
                            {
                                System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", store);
                            }
                        }
                    }
                }
            }

            private string[] _role;
            public string[] Role
            {
                set
                {
                    _role = value;
                    // The principal is rebuilt on every set. All users share the static identity
                    // "Aspe user", so IsInRole depends only on the roles given here.
                    this.aspePrincipal = new GenericPrincipal(aspeIdentity, value);
                }
                get
                {
                    return _role;
                }
            }

            public void OdhlasVsechnyModuly()
            {
                lock (_slPrihlaseneModuly.SyncRoot)
                {
                    // The loop runs over the array copy, so removing entries from the SortedList
                    // inside it does not break the enumeration.
                    foreach (MODULY modul in PrihlaseneModuly)
                    {
                        OdhlasModulNL(modul);
                    }
                }
            }
        }
    }
}
