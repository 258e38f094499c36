using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using AspeShared;
using AspeShared.Importy;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Členy rozhraní, které v dílech třídy chyběly (role uživatele, g_param, databáze firmy).
    /// Další doplněné členy nesou modulSpravce.Ucty.cs, .Tisk.cs, .Stavba.cs, .KategDod.cs
    /// a .Kontroly.cs; MazaniDatabaze promaže databázi firmy, SmazZapocitatelne vrátí příznak započitatelnosti položek
    /// varianty do výchozího stavu. Členy KontrolaMatric, NastavArchivaci, TiskRozpoctu, TiskRekapitulaceVarianty
    /// a VlastniIkonyRozliseni žádný soubor stromu nevolá (ani díly klienta mimo build) a jejich logiku (tabulky,
    /// procedury) strom nikde neukazuje, proto hlásí NotSupportedException se jménem členu.
    /// </summary>
    public partial class modulSpravce
    {
        private static NotSupportedException NeniNaServeru(string clen)
        {
            return new NotSupportedException("modulSpravce." + clen);
        }

        /// <summary>Nahradí role uživatele v g_SeznamRoliUzivatele danými kódy rolí.</summary>
        public void AktualizujRoleUzivatele(int k_uzivatel, int[] k_roli)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu("delete from g_SeznamRoliUzivatele where k_uzivatele = @k_uzivatele",
                new SqlParameter[] { new SqlParameter("@k_uzivatele", k_uzivatel) });
            if (k_roli == null)
                return;
            foreach (int k_role in k_roli)
                AspeTabulky.ProvedPrikazVracejiciHodnotu("insert into g_SeznamRoliUzivatele (k_uzivatele, k_role) values (@k_uzivatele, @k_role)",
                    new SqlParameter[] { new SqlParameter("@k_uzivatele", k_uzivatel), new SqlParameter("@k_role", k_role) });
        }
        /// <summary>Existuje na serveru (spojení strConnectionString) databáze daného jména?</summary>
        public bool DbExistence(string strConnectionString, string db_name)
        {
            using (SqlConnection conn = new SqlConnection(strConnectionString))
            using (SqlCommand comm = new SqlCommand("select count(*) from master.sys.databases where name = @name", conn))
            {
                comm.Parameters.AddWithValue("@name", db_name);
                conn.Open();
                return Convert.ToInt32(comm.ExecuteScalar()) > 0;
            }
        }
        /// <summary>Přihlašovací jméno ještě žádný uživatel (c_Uzivatele.jmeno, uložené kódovaně) nemá.</summary>
        public bool JeMozneZalozitAspeUzivatele(string jmeno)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu("select count(*) from c_Uzivatele where jmeno = @jmeno",
                new SqlParameter[] { new SqlParameter("@jmeno", SdileneObjekty.AspeKodovani.KodujJakoRetezec(jmeno)) });
            return Convert.ToInt32(o) == 0;
        }
        /// <summary>Jméno a příjmení pracovníka (c_pracovnici).</summary>
        public string JmenoPracovnika(int kod)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu("select ltrim(rtrim(isnull(jmeno, '') + ' ' + isnull(prijmeni, ''))) from c_pracovnici where kod = @kod",
                new SqlParameter[] { new SqlParameter("@kod", kod) });
            return o == null || o == DBNull.Value ? string.Empty : o.ToString();
        }
        /// <summary>
        /// Promaže databázi firmy (řádek c_firmy se serverem strServer a názvem strDBname): smaže
        /// data všech uživatelských tabulek, struktura databáze zůstane. Vazby a triggery se na
        /// dobu mazání vypnou a pak znovu zapnou s kontrolou. Databázi firmy, se kterou se právě
        /// pracuje, ani neznámou firmu nepromaže a vrátí false (klient pak hlásí chybu mazání).
        /// </summary>
        public bool MazaniDatabaze(string strServer, string strDBname)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = CreateConfigConnection())
            using (SqlDataAdapter da = new SqlDataAdapter("SELECT kod, nazev, server, usr, pwd, win_overeni FROM c_firmy WHERE server = @server AND nazev = @nazev", conn))
            {
                da.SelectCommand.Parameters.AddWithValue("@server", strServer ?? string.Empty);
                da.SelectCommand.Parameters.AddWithValue("@nazev", strDBname ?? string.Empty);
                da.Fill(ds);
            }
            if (ds.Tables[0].Rows.Count == 0)
                return false;
            DataRow firma = ds.Tables[0].Rows[0];
            // Jako u DeleteFirm: otevřená databáze firmy se nemaže.
            if (modulAspeServer.Bezici_firmy.ContainsValue(Convert.ToInt32(firma["kod"])))
                return false;

            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.DataSource = firma["server"].ToString();
            csb.InitialCatalog = firma["nazev"].ToString();
            if (firma["win_overeni"] is bool && (bool)firma["win_overeni"])
                csb.IntegratedSecurity = true;
            else
            {
                csb.UserID = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(firma["usr"].ToString());
                csb.Password = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(firma["pwd"].ToString());
            }

            // Příkazy se skládají z názvů tabulek katalogu (QUOTENAME), ne ze vstupu.
            const string prikazy = @"
declare @tabulky table (jmeno nvarchar(600));
insert into @tabulky select quotename(s.name) + N'.' + quotename(t.name) from sys.tables t join sys.schemas s on s.schema_id = t.schema_id where t.is_ms_shipped = 0;
declare @sql nvarchar(max);
set @sql = N''; select @sql = @sql + N'alter table ' + jmeno + N' nocheck constraint all; alter table ' + jmeno + N' disable trigger all; ' from @tabulky;
exec sp_executesql @sql;
set @sql = N''; select @sql = @sql + N'delete from ' + jmeno + N'; ' from @tabulky;
exec sp_executesql @sql;
set @sql = N''; select @sql = @sql + N'alter table ' + jmeno + N' with check check constraint all; alter table ' + jmeno + N' enable trigger all; ' from @tabulky;
exec sp_executesql @sql;";

            using (SqlConnection conn = new SqlConnection(csb.ConnectionString))
            using (SqlCommand comm = new SqlCommand(prikazy, conn))
            {
                conn.Open();
                comm.CommandTimeout = 10000;
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    comm.Transaction = tran;
                    comm.ExecuteNonQuery();
                    tran.Commit();
                }
            }
            return true;
        }
        /// <summary>
        /// Má přihlášený uživatel roli co, a to v režimu běhu (single/network), v jakém běží
        /// server? rezimKlienta je kódovaná hodnota "rezim" z konfigurace klienta, jako ji
        /// server čte ze své (RezimSingle).
        /// </summary>
        public bool RoleAktualnihoUzivateleObsahuje(string co, string rezimKlienta)
        {
            string rezimServeru = SdileneObjekty.AspeKodovani.DekodujJakoRetezec(SdileneObjekty.ApplicationSetting.Rezim);
            if (rezimKlienta == null || SdileneObjekty.AspeKodovani.DekodujJakoRetezec(rezimKlienta) != rezimServeru)
                return false;
            return Array.IndexOf(RoleAktualnihoUzivatele, co) >= 0;
        }
        /// <summary>Číselník rolí (c_role).</summary>
        public DataSet SeznamRoli
        {
            get { return AspeTabulky.ProvedPrikazVracejiciData("select * from c_role", new SqlParameter[0]); }
        }
        /// <summary>Kódy rolí uživatele (g_SeznamRoliUzivatele).</summary>
        public int[] SeznamRoliUzivatele(int kod)
        {
            DataSet ds = AspeTabulky.ProvedPrikazVracejiciData("select k_role from g_SeznamRoliUzivatele where k_uzivatele = @kod",
                new SqlParameter[] { new SqlParameter("@kod", kod) });
            int[] role = new int[ds.Tables[0].Rows.Count];
            for (int i = 0; i < role.Length; i++)
                role[i] = Convert.ToInt32(ds.Tables[0].Rows[i]["k_role"]);
            return role;
        }
        public DataSet KontrolaMatric(DataSet ds) { throw NeniNaServeru("KontrolaMatric"); }
        public System.Data.DataSet NastavArchivaci(ArrayList _seznam, bool archivace) { throw NeniNaServeru("NastavArchivaci"); }
        /// <summary>Zruší v g_param odkaz na firmu archivu CS (mazaná firma byla archivem CS).</summary>
        public void SmazArchivCSVGParam()
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu("update g_param set archiv_CS = null", new SqlParameter[0]);
        }
        /// <summary>Zruší v g_param odkaz na archivní databázi.</summary>
        public void SmazArchivDBVGParam()
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu("update g_param set archiv_db = null", new SqlParameter[0]);
        }
        /// <summary>Zruší v g_param odkaz na kontrolní databázi.</summary>
        public void SmazKontrolniDBVGParam()
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu("update g_param set kontrolni_db = null", new SqlParameter[0]);
        }
        /// <summary>
        /// Vrátí příznak započitatelnosti položek rozpočtu varianty (r_polozky.zapocitatelne) do výchozího stavu,
        /// když stavba začne (check = 1) nebo přestane (check = 0) rozlišovat započitatelné položky: s 1 jsou
        /// všechny položky započitatelné, s 0 příznak zmizí (NULL čte server i klient jako započitatelnou).
        /// </summary>
        public void SmazZapocitatelne(int KodVar, int check)
        {
            AspeTabulky.ProvedPrikazVracejiciHodnotu("update r_polozky set zapocitatelne = @zapocitatelne where k_varianta = @kodVar",
                new SqlParameter[] { new SqlParameter("@zapocitatelne", check == 1 ? (object)true : DBNull.Value), new SqlParameter("@kodVar", KodVar) });
        }
        public DataSet TiskRekapitulaceVarianty(int k_varianta) { throw NeniNaServeru("TiskRekapitulaceVarianty"); }
        public DataSet TiskRozpoctu(int k_etapa) { throw NeniNaServeru("TiskRozpoctu"); }
        public int VlastniIkonyRozliseni(int kodPol) { throw NeniNaServeru("VlastniIkonyRozliseni"); }
        /// <summary>Kód ikony typu uzlu (c_typy_uzlu.k_ikona); -1, když typ ikonu nemá.</summary>
        public int VratKodIkonyPodleTypuUzlu(int k_typ_uzlu)
        {
            object o = AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_ikona from c_typy_uzlu where kod = @kod",
                new SqlParameter[] { new SqlParameter("@kod", k_typ_uzlu) });
            return o == null || o == DBNull.Value ? -1 : Convert.ToInt32(o);
        }
    }
}
