/*
 * Manages three kinds of account records: Windows logins (c_Uzivatele rows with typ 1), ASPE
 * logins of workers (typ 0 rows linked through c_pracovnici.k_uzivatel), and right templates in
 * c_sablony_roli with their role codes in g_SeznamRoliSablony. User names and passwords go through
 * SdileneObjekty.AspeKodovani: they are encoded before every write and trimmed and decoded after
 * every read. Every statement goes through AspeTabulky with SqlParameter values. Related deletes
 * and inserts run as one multi-statement batch, dependent role rows first. Role lists are replaced
 * whole by deleting all rows and inserting one row per code.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Správa účtů: přihlášení z Windows (c_Uzivatele s typ = 1, jak je filtruje WinUsersXGrid),
    /// přihlašovací údaje pracovníků (c_Uzivatele s typ = 0 navázané přes c_pracovnici.k_uzivatel)
    /// a šablony práv (c_sablony_roli a jejich role v g_SeznamRoliSablony).
    /// Jména a hesla se v c_Uzivatele drží kódovaná (AspeKodovani), jak je čte přihlášení.
    /// </summary>
    public partial class modulSpravce
    {
        #region Přihlášení z Windows

        /// <summary>Založí přihlášení z Windows (doména\jméno nebo doména\skupina) a vrátí jeho kód.</summary>
        public int AddWinUserLogin(string strName, int k_utvar)
        {
            // The insert fixes typ at 1 and returns the new key from scope_identity() in the same
            // batch; the cast to int gives Convert.ToInt32 a plain integer.
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "insert into c_Uzivatele (jmeno, typ, k_utvar) values (@jmeno, 1, @k_utvar); select cast(scope_identity() as int)",
                new SqlParameter[] {
                    new SqlParameter("@jmeno", SdileneObjekty.AspeKodovani.KodujJakoRetezec(strName)),
                    new SqlParameter("@k_utvar", k_utvar) });
            return Convert.ToInt32(o);
        }

        /// <summary>Jméno a útvar přihlášení z Windows; neexistující kód vrací jméno null.</summary>
        public void GetWinUserLogin(int iKod, out string strName, out int k_utvar)
        {
            // Defaults are set first so both out values are assigned even when no typ 1 row has
            // this code: the caller then gets a null name and útvar 0.
            strName = null;
            k_utvar = 0;
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select jmeno, k_utvar from c_Uzivatele where kod = @kod and typ = 1",
                new SqlParameter[] { new SqlParameter("@kod", iKod) });
            if (ds.Tables[0].Rows.Count == 0)
                return;
            DataRow dr = ds.Tables[0].Rows[0];
            strName = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(dr["jmeno"].ToString().Trim());
            // A NULL útvar leaves k_utvar at 0.
            if (dr["k_utvar"] != DBNull.Value)
                k_utvar = Convert.ToInt32(dr["k_utvar"]);
        }

        public void SetWinUserLogin(int iKod, string strName, int k_utvar)
        {
            // The typ = 1 condition means a code belonging to a typ 0 user updates nothing, and no
            // error is raised.
            AspeTabulky.ProvedPrikazVracejiciHodnotu("update c_Uzivatele set jmeno = @jmeno, k_utvar = @k_utvar where kod = @kod and typ = 1",
                new SqlParameter[] {
                    new SqlParameter("@jmeno", SdileneObjekty.AspeKodovani.KodujJakoRetezec(strName)),
                    new SqlParameter("@k_utvar", k_utvar),
                    new SqlParameter("@kod", iKod) });
        }

        /// <summary>Smaže přihlášení z Windows i s jeho rolemi.</summary>
        public bool RemoveWinUserLogin(int iKod)
        {
            // Roles are removed only when the code is a Windows login, so a typ 0 user's roles
            // stay. @@rowcount counts only the second delete, so the result is true only when the
            // login row itself was removed.
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "delete from g_SeznamRoliUzivatele where k_uzivatele = @kod and exists (select kod from c_Uzivatele where kod = @kod and typ = 1); " +
                "delete from c_Uzivatele where kod = @kod and typ = 1; select @@rowcount",
                new SqlParameter[] { new SqlParameter("@kod", iKod) });
            return Convert.ToInt32(o) > 0;
        }

        /// <summary>
        /// Je už přihlášení z Windows tohoto jména založeno? Jména se porovnávají bez ohledu na
        /// velikost písmen, jako při přihlášení (SpravceUzivatelu).
        /// </summary>
        public bool ChceckWinUserLogin(string name)
        {
            // Names are stored encoded, so the comparison runs in memory over every decoded typ 1
            // name rather than in SQL.
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select jmeno from c_Uzivatele where typ = 1", new SqlParameter[0]);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string jmeno = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(dr["jmeno"].ToString().Trim());
                if (String.Compare(jmeno, name == null ? null : name.Trim(), true) == 0)
                    return true;
            }
            return false;
        }

        #endregion

        #region Přihlašovací údaje pracovníků

        /// <summary>
        /// Založí pracovníkovi přihlášení ASPE (c_Uzivatele typ 0, útvar pracovníka), naváže ho
        /// v c_pracovnici.k_uzivatel a vrátí kód uživatele.
        /// </summary>
        public int ZalozLogin(int k_pracovnik, string login, string heslo)
        {
            // The insert selects from c_pracovnici and copies the worker's útvar. For an unknown
            // worker no row is inserted, scope_identity() is NULL, the update changes nothing and
            // the batch returns NULL, which becomes -1.
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "declare @k_uzivatel int; " +
                "insert into c_Uzivatele (jmeno, heslo, typ, k_utvar) select @jmeno, @heslo, 0, k_utvar from c_pracovnici where kod = @k_pracovnik; " +
                "set @k_uzivatel = scope_identity(); " +
                "update c_pracovnici set k_uzivatel = @k_uzivatel where kod = @k_pracovnik; " +
                "select @k_uzivatel",
                new SqlParameter[] {
                    new SqlParameter("@jmeno", SdileneObjekty.AspeKodovani.KodujJakoRetezec(login)),
                    new SqlParameter("@heslo", SdileneObjekty.AspeKodovani.KodujJakoRetezec(heslo)),
                    new SqlParameter("@k_pracovnik", k_pracovnik) });
            return o == null || o == DBNull.Value ? -1 : Convert.ToInt32(o);
        }

        /// <summary>Zruší pracovníkovi přihlášení: odpojí ho a smaže uživatele i s rolemi.</summary>
        public void SmazLogin(int k_pracovnik)
        {
            // The linked user is read first. The worker is unlinked before the user is deleted so
            // c_pracovnici never points at a missing row, and the user's roles go before the user.
            // A worker without a login leaves everything unchanged.
            AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "declare @k_uzivatel int; " +
                "select @k_uzivatel = k_uzivatel from c_pracovnici where kod = @k_pracovnik; " +
                "if @k_uzivatel is not null begin " +
                "update c_pracovnici set k_uzivatel = null where kod = @k_pracovnik; " +
                "delete from g_SeznamRoliUzivatele where k_uzivatele = @k_uzivatel; " +
                "delete from c_Uzivatele where kod = @k_uzivatel; end",
                new SqlParameter[] { new SqlParameter("@k_pracovnik", k_pracovnik) });
        }

        /// <summary>
        /// Přihlašovací jméno, heslo (dekódované) a razítko uživatele pracovníka; pracovník bez
        /// přihlášení vrací samé null.
        /// </summary>
        public void VratPrihlasovaciUdajePracovnika(int k_pracovnik, out string jmeno, out string heslo, out byte[] razitko)
        {
            jmeno = null;
            heslo = null;
            razitko = null;
            // The inner join returns no row for a worker without a linked user, so all three out
            // values stay null.
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData(
                "select u.jmeno, u.heslo, u.razitko from c_pracovnici p inner join c_Uzivatele u on u.kod = p.k_uzivatel where p.kod = @k_pracovnik",
                new SqlParameter[] { new SqlParameter("@k_pracovnik", k_pracovnik) });
            if (ds.Tables[0].Rows.Count == 0)
                return;
            DataRow dr = ds.Tables[0].Rows[0];
            jmeno = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(dr["jmeno"].ToString().Trim());
            // A NULL password gives an empty string, not null, so a login without a password still
            // reads differently from a worker with no login.
            heslo = dr["heslo"] == DBNull.Value ? string.Empty : SdileneObjekty.AspeKodovani.DekodujJakoRetezec(dr["heslo"].ToString().Trim());
            // The as cast turns a DBNull stamp into null.
            razitko = dr["razitko"] as byte[];
        }

        /// <summary>
        /// Uloží nové jméno a heslo uživatele. Razítko je to, které klient načetl s údaji: změnil-li
        /// větu mezitím někdo jiný, AktualizujVety zápis odmítne.
        /// </summary>
        public void AktualizujLoginUzivatele(int k_uzivatel, string login, string heslo, byte[] razitko)
        {
            // The row is loaded with its current razitko so that AktualizujVety can compare the
            // stamp when it writes the row back.
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select kod, razitko, jmeno, heslo from c_Uzivatele where kod = @kod",
                new SqlParameter[] { new SqlParameter("@kod", k_uzivatel) });
            // An unknown user code writes nothing and raises no error.
            if (ds.Tables[0].Rows.Count == 0)
                return;
            ds.Tables[0].TableName = "c_Uzivatele";
            DataRow dr = ds.Tables[0].Rows[0];
            // With a null razitko the freshly read stamp stays in the row, so the write is not
            // checked against what the client loaded earlier.
            if (razitko != null)
                dr["razitko"] = razitko;
            // Both values are encoded the same way ZalozLogin stores them, so logins read them
            // back unchanged.
            dr["jmeno"] = SdileneObjekty.AspeKodovani.KodujJakoRetezec(login);
            dr["heslo"] = SdileneObjekty.AspeKodovani.KodujJakoRetezec(heslo);
            AspeTabulky.AktualizujVety(ds);
        }

        #endregion

        #region Šablony práv

        public int AddRightTemplate(string strName)
        {
            // Same insert-and-return-key pattern as AddWinUserLogin; the template name is stored
            // as given, not encoded.
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "insert into c_sablony_roli (nazev) values (@nazev); select cast(scope_identity() as int)",
                new SqlParameter[] { new SqlParameter("@nazev", strName) });
            return Convert.ToInt32(o);
        }

        /// <summary>Název šablony; neexistující šablona vrací null.</summary>
        public string GetRightTemplateName(int iKod)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu("select nazev from c_sablony_roli where kod = @kod",
                new SqlParameter[] { new SqlParameter("@kod", iKod) });
            // Names are trimmed before they are returned, as in SeznamSablonRoli.
            return o == null || o == DBNull.Value ? null : o.ToString().Trim();
        }

        public void SetRightTemplateName(int iKod, string strName)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu("update c_sablony_roli set nazev = @nazev where kod = @kod",
                new SqlParameter[] { new SqlParameter("@nazev", strName), new SqlParameter("@kod", iKod) });
        }

        /// <summary>Smaže šablonu i s jejími rolemi.</summary>
        public bool RemoveRightTemplate(int iKod)
        {
            // The template's roles go first. @@rowcount reflects only the delete from
            // c_sablony_roli, so false means no template had this code.
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "delete from g_SeznamRoliSablony where k_sablony = @kod; delete from c_sablony_roli where kod = @kod; select @@rowcount",
                new SqlParameter[] { new SqlParameter("@kod", iKod) });
            return Convert.ToInt32(o) > 0;
        }

        /// <summary>Šablony práv: kód šablony → název (jako je porovnává přihlášení přes LDAP).</summary>
        public Hashtable SeznamSablonRoli
        {
            get
            {
                // The query runs again on every read of the property, so each call returns a new
                // Hashtable built from current data.
                DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select kod, nazev from c_sablony_roli", new SqlParameter[0]);
                Hashtable seznam = new Hashtable();
                foreach (DataRow dr in ds.Tables[0].Rows)
                    seznam[Convert.ToInt32(dr["kod"])] = dr["nazev"] == DBNull.Value ? string.Empty : dr["nazev"].ToString().Trim();
                return seznam;
            }
        }

        /// <summary>Kódy rolí šablony.</summary>
        public int[] SeznamRoliSablony(int kod)
        {
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select k_role from g_SeznamRoliSablony where k_sablony = @kod",
                new SqlParameter[] { new SqlParameter("@kod", kod) });
            // The array is sized from the row count, so a template without roles yields an empty
            // array, never null.
            int[] role = new int[ds.Tables[0].Rows.Count];
            for (int i = 0; i < role.Length; i++)
                role[i] = Convert.ToInt32(ds.Tables[0].Rows[i]["k_role"]);
            return role;
        }

        /// <summary>Nahradí role šablony danými kódy rolí (jako AktualizujRoleUzivatele).</summary>
        public void AktualizujRoleSablony(int k_sablona, int[] k_roli)
        {
            // All existing rows are deleted first, so a null or empty k_roli leaves the template
            // with no roles.
            AspeTabulky.ProvedPrikazVracejiciHodnotu("delete from g_SeznamRoliSablony where k_sablony = @k_sablony",
                new SqlParameter[] { new SqlParameter("@k_sablony", k_sablona) });
            if (k_roli == null)
                return;
            // Each element produces one insert, so a code repeated in k_roli is sent to the table
            // twice.
            foreach (int k_role in k_roli)
                AspeTabulky.ProvedPrikazVracejiciHodnotu("insert into g_SeznamRoliSablony (k_sablony, k_role) values (@k_sablony, @k_role)",
                    new SqlParameter[] { new SqlParameter("@k_sablony", k_sablona), new SqlParameter("@k_role", k_role) });
        }

        #endregion
    }
}
