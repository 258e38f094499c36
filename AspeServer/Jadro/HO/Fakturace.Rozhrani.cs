using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface;

namespace AspeServer.Jadro.HO
{
    /// <summary>
    /// Splátky a rozpis faktury (ucRozpis, frmZdrojePotreby), investoři, sdružená faktura (tisk), návrhy faktur
    /// ze zjišťovacích protokolů, rozpis podle položek a valorizační protokoly (procedury databáze, jako
    /// modulRealizace.VratTabulkuHromadneVytvSpolecnychZP), faktura v kontrolní databázi a členy IFakturace,
    /// které na serveru nejsou. NotSupportedException se jménem členu hlásí:
    /// členy, které nic nevolá (NahrajDoRozpisuFakturyRucneZadanePolozky, VratVsechnyDodatkyZeZjistovaku, VratPSRProSplatku,
    /// SchvalenoTELDAREL, SchvaleniFA, VraCenuFaAMenuPodleJirky, KontrolaID_TELDAREL – importy ji volají na variantě,
    /// ExistujeNaFaktureStornoNeboPozastavka), a členy, jejichž data ani pravidlo strom neukazuje: úroveň zatřídění
    /// pro sestavu 763 (VratUrovenPro763) a založení faktur z importu (UlozFakturaciPoImportu).
    /// </summary>
    public partial class Fakturace
    {
        private static NotSupportedException NeniNaServeru(string clen)
        {
            return new NotSupportedException("Fakturace." + clen);
        }

        #region splátky a rozpis

        // potřeba/zdroj podle typu položky souhrnného rozpočtu: typ_psr 1 je zdroj (jen za variantu)
        private const string JeZdroj = "isnull(t.typ_psr, 0) = 1";

        /// <summary>
        /// Splátky faktury (kod, nazev, datum, cena, k_faktura) a značka „!“ ve sloupci spravne, nesouhlasí-li
        /// rozpis potřeb splátky s její cenou.
        /// </summary>
        public DataSet VratSplatkyFaktury()
        {
            DataSet ds = Tabulky.ProvedPrikazVracejiciData(
                "select s.kod, s.nazev, s.datum, s.cena, s.k_faktura, " +
                "case when isnull((select sum(r.cena) from f_inv_rozpis r inner join c_sr_typy t on t.kod = r.k_typ_sr " +
                "where r.k_splatka = s.kod and not (" + JeZdroj + ")), 0) <> isnull(s.cena, 0) then '!' else '' end as spravne " +
                "from f_inv_splatky s where s.k_faktura = @k_faktura order by s.datum, s.kod",
                new SqlParameter[] { Par("@k_faktura", KodVety) });
            ds.Tables[0].TableName = "f_inv_splatky";
            return ds;
        }

        public DataSet VratPolozky_Faktury()
        {
            return VratPolozky_Faktury(-1);
        }

        /// <summary>
        /// Rozpis faktury (všech splátek, nebo splátky kod_splatky): tabulka 0 potřeby, 1 zdroje; věta na položku
        /// souhrnného rozpočtu (kod, cislo, oddil, popis), splátku, partnera (partner) a částku (investor_cena, cena).
        /// </summary>
        public DataSet VratPolozky_Faktury(int kod_splatky)
        {
            string vyber = "select t.kod, t.cislo, t.znacka as oddil, t.nazev as popis, r.mix, isnull(r.k_splatka, 0) as k_splatka, " +
                "r.k_partner as partner, r.cena as investor_cena, r.cena " +
                "from f_inv_rozpis r inner join c_sr_typy t on t.kod = r.k_typ_sr " +
                "where r.k_faktura = @k_faktura" + (kod_splatky > 0 ? " and r.k_splatka = @k_splatka" : "");
            DataSet ds = Tabulky.ProvedPrikazVracejiciData(
                vyber + " and not (" + JeZdroj + ") order by t.cislo; " + vyber + " and " + JeZdroj + " order by t.cislo",
                new SqlParameter[] { Par("@k_faktura", KodVety), Par("@k_splatka", kod_splatky) });
            ds.Tables[0].TableName = "potreby";
            ds.Tables[1].TableName = "zdroje";
            return ds;
        }

        /// <summary>
        /// Uloží splátky faktury a celý její rozpis: splátky, které v seznamu nejsou, smaže, uložené přepíše, nové
        /// (záporný kód) založí; rozpis nahradí a jeho věty nových splátek dostanou jejich skutečný kód.
        /// </summary>
        public void UlozSplatku(DataSet toStoreSplatky, DataSet toStoreRozpis, int kod_faktury)
        {
            Tabulky.ZacniTransakci();
            try
            {
                Hashtable noveKody = new Hashtable();
                ArrayList ponechane = new ArrayList();
                DataTable splatky = toStoreSplatky.Tables[0];
                foreach (DataRow r in splatky.Rows)
                    if (r.RowState != DataRowState.Deleted && r["kod"] is int && (int)r["kod"] > 0) ponechane.Add((int)r["kod"]);

                Tabulky.ProvedPrikazVracejiciHodnotu("delete from f_inv_rozpis where k_faktura = @k_faktura",
                    new SqlParameter[] { Par("@k_faktura", kod_faktury) });
                foreach (DataRow r in Tabulky.ProvedPrikazVracejiciData("select kod from f_inv_splatky where k_faktura = @k_faktura",
                    new SqlParameter[] { Par("@k_faktura", kod_faktury) }).Tables[0].Rows)
                {
                    if (!ponechane.Contains((int)r["kod"]))
                        Tabulky.ProvedPrikazVracejiciHodnotu("delete from f_inv_splatky where kod = @kod", new SqlParameter[] { Par("@kod", r["kod"]) });
                }

                foreach (DataRow r in splatky.Rows)
                {
                    if (r.RowState == DataRowState.Deleted) continue;
                    if (r["kod"] is int && (int)r["kod"] > 0)
                    {
                        Tabulky.ProvedPrikazVracejiciHodnotu("update f_inv_splatky set nazev = @nazev, datum = @datum, cena = @cena where kod = @kod and k_faktura = @k_faktura",
                            new SqlParameter[] { Par("@nazev", r["nazev"]), Par("@datum", r["datum"]), Par("@cena", r["cena"]), Par("@kod", r["kod"]), Par("@k_faktura", kod_faktury) });
                    }
                    else
                    {
                        DataTable nova = new DataTable("f_inv_splatky");
                        nova.Columns.Add("kod", typeof(int));
                        nova.Columns.Add("nazev", typeof(string));
                        nova.Columns.Add("datum", typeof(DateTime));
                        nova.Columns.Add("cena", typeof(decimal));
                        nova.Columns.Add("k_faktura", typeof(int));
                        nova.Rows.Add(DBNull.Value, r["nazev"], r["datum"], r["cena"], kod_faktury);
                        noveKody[r["kod"]] = Tabulky.ZalozNovouVetu(nova, false)[0];
                    }
                }

                if (toStoreRozpis != null && toStoreRozpis.Tables.Count > 0)
                {
                    DataTable rozpis = PrevedRozpisNaSplatky(toStoreRozpis.Tables[0], noveKody, kod_faktury);
                    if (rozpis.Rows.Count > 0) Tabulky.ZalozNovouVetu(rozpis, false);
                }
                Tabulky.PotvrdTransakci();
            }
            catch
            {
                Tabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>
        /// Věty rozpisu k založení: nesmazané, s kódem faktury a s kódem splátky podle noveKody (dočasný záporný
        /// kód nové splátky → skutečný).
        /// </summary>
        public static DataTable PrevedRozpisNaSplatky(DataTable rozpis, Hashtable noveKody, int kod_faktury)
        {
            DataTable vysledek = rozpis.Clone();
            vysledek.TableName = "f_inv_rozpis";
            foreach (DataColumn c in vysledek.Columns) { c.AutoIncrement = false; c.ReadOnly = false; }
            foreach (DataRow r in rozpis.Rows)
            {
                if (r.RowState == DataRowState.Deleted) continue;
                DataRow n = vysledek.NewRow();
                n.ItemArray = r.ItemArray;
                n["k_faktura"] = kod_faktury;
                if (noveKody != null && n["k_splatka"] != DBNull.Value && noveKody.ContainsKey(n["k_splatka"]))
                    n["k_splatka"] = noveKody[n["k_splatka"]];
                vysledek.Rows.Add(n);
            }
            return vysledek;
        }

        /// <summary>Nahradí rozpis jedné splátky faktury větami toStore.</summary>
        public void UlozRozpis(DataSet toStore, int faktury_kod, int kod_splatky)
        {
            Tabulky.ZacniTransakci();
            try
            {
                Tabulky.ProvedPrikazVracejiciHodnotu("delete from f_inv_rozpis where k_faktura = @k_faktura and k_splatka = @k_splatka",
                    new SqlParameter[] { Par("@k_faktura", faktury_kod), Par("@k_splatka", kod_splatky) });
                DataTable rozpis = PrevedRozpisNaSplatky(toStore.Tables[0], null, faktury_kod);
                foreach (DataRow r in rozpis.Rows) r["k_splatka"] = kod_splatky;
                if (rozpis.Rows.Count > 0) Tabulky.ZalozNovouVetu(rozpis, false);
                Tabulky.PotvrdTransakci();
            }
            catch
            {
                Tabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>Smaže z rozpisu faktury věty partnera, kterého seznam investorů nezná (kodInv int nebo DBNull).</summary>
        public void SmazNeznamehoInvestoraRozpisuFA(int kodFA, object kodInv)
        {
            if (kodInv is int)
                Tabulky.ProvedPrikazVracejiciHodnotu("delete from f_inv_rozpis where k_faktura = @k_faktura and k_partner = @k_partner",
                    new SqlParameter[] { Par("@k_faktura", kodFA), Par("@k_partner", kodInv) });
            else
                Tabulky.ProvedPrikazVracejiciHodnotu("delete from f_inv_rozpis where k_faktura = @k_faktura and k_partner is null",
                    new SqlParameter[] { Par("@k_faktura", kodFA) });
        }

        /// <summary>
        /// Položky souhrnného rozpočtu varianty (c_sr_pol jejího k_sr_inv) k výběru do rozpisu: kod (c_sr_typy),
        /// cislo, znacka, nazev; zdroj true zdroje, false potřeby.
        /// </summary>
        public DataSet VratPolozkySR(int cislo_varianty, bool zdroj)
        {
            return Tabulky.ProvedPrikazVracejiciData(
                "select distinct t.kod, t.cislo, t.znacka, t.nazev from c_sr_pol p inner join c_sr_typy t on t.kod = p.k_typ_sr " +
                "inner join r_zakazky_var v on v.kod = @k_varianta and p.k_sr = v.k_sr_inv where " +
                (zdroj ? "" : "not ") + "(" + JeZdroj + ") order by t.cislo",
                new SqlParameter[] { Par("@k_varianta", cislo_varianty) });
        }

        #endregion

        #region investoři

        /// <summary>Investoři souhrnného rozpočtu varianty (usp_VratInvestory, jako modulRealizace).</summary>
        public DataSet VratInvestorySR(int cislo_varianty)
        {
            SqlParameter[] par = Tabulky.VratStoredParams("usp_VratInvestory");
            par[0].Direction = ParameterDirection.Input;
            par[0].Value = cislo_varianty;
            return Tabulky.ProvedProceduruVracejiciData("usp_VratInvestory", par);
        }

        /// <summary>Investoři, na které je faktura rozepsána (partneři rozpisu): kod, nazev, znacka.</summary>
        public DataSet VratInvestoryObjektuFa(int k_faktury)
        {
            return Tabulky.ProvedPrikazVracejiciData(
                "select distinct p.kod, p.nazev, p.znacka from f_inv_rozpis r inner join c_partneri p on p.kod = r.k_partner where r.k_faktura = @k_faktura",
                new SqlParameter[] { Par("@k_faktura", k_faktury) });
        }

        #endregion

        #region sdružená a valorizační faktura

        /// <summary>Údaje sdružené faktury (f_faktury_sdruzeni), do níž faktura patří; bez ní prázdná tabulka.</summary>
        public DataSet VratUdajeSdruzeneFA()
        {
            return Tabulky.ProvedPrikazVracejiciData(
                "select s.* from f_faktury_sdruzeni s inner join f_faktury f on f.k_FA_sdruzeni = s.kod where f.kod = @kod",
                new SqlParameter[] { Par("@kod", KodVety) });
        }

        /// <summary>
        /// Valorizační zjišťovací protokoly varianty (typ_zp 1) s daným přenesením DPH, dosud nefakturované nebo
        /// fakturované touto fakturou: kod, znacka, vystaveni, k_investor, mesic, rok.
        /// </summary>
        public DataSet VratSeznamValorZPzaVariantu(IVarianta varianta, byte prenes_DPH)
        {
            return Tabulky.ProvedPrikazVracejiciData(
                "select kod, znacka, vystaveni, k_investor, mesic, rok from z_zjist_prot where k_varianta = @k_varianta and typ_zp = 1 " +
                "and isnull(prenes_DPH, 0) = @prenes_DPH and (k_faktura is null or k_faktura = @k_faktura) order by vystaveni, kod",
                new SqlParameter[] { Par("@k_varianta", ((IRstrom)varianta).KodVety), Par("@prenes_DPH", prenes_DPH), Par("@k_faktura", KodVety) });
        }

        #endregion

        #region návrhy faktur, rozpis a kontrolní databáze

        /// <summary>
        /// Návrhy faktur ze zjišťovacích protokolů varianty (frmTvorbaFaktur, Připravit): procedura
        /// usp_VratZjistovakyProVariantu s argumenty v pořadí rozhraní; tabulky, jak je volající čte.
        /// </summary>
        public DataSet VratZjistovakyProVariantu(IVarianta varianta, bool podleDatumu, DateTime datum1, DateTime datum2, int rok, int mesic, bool proEtapy, bool rozlisDodOdPuv)
        {
            SqlParameter[] par = Tabulky.VratStoredParams("usp_VratZjistovakyProVariantu");
            par[0].Value = ((IRstrom)varianta).KodVety;
            par[1].Value = podleDatumu;
            par[2].Value = datum1;
            par[3].Value = datum2;
            par[4].Value = rok;
            par[5].Value = mesic;
            par[6].Value = proEtapy;
            par[7].Value = rozlisDodOdPuv;
            return PojmenujTabulky(Tabulky.ProvedProceduruVracejiciData("usp_VratZjistovakyProVariantu", par),
                "faktury_navrh", "polozky_navrh", "z_zjist_prot", "subdodavky_navrh", "c_partneri");
        }

        /// <summary>
        /// Valorizační zjišťovací protokoly varianty vystavené v období (kodZP -1), nebo protokol kodZP
        /// (import z valorizačního ZP): procedura usp_VratValorizacniZjistovaky; faktury_navrh
        /// (k_investor), polozky_navrh (věta na objekt k_objekt).
        /// </summary>
        public DataSet VratValorizacniZjistovaky(IVarianta varianta, DateTime datum1, DateTime datum2, int kodZP)
        {
            SqlParameter[] par = Tabulky.VratStoredParams("usp_VratValorizacniZjistovaky");
            par[0].Value = ((IRstrom)varianta).KodVety;
            par[1].Value = datum1;
            par[2].Value = datum2;
            par[3].Value = kodZP;
            return PojmenujTabulky(Tabulky.ProvedProceduruVracejiciData("usp_VratValorizacniZjistovaky", par),
                "faktury_navrh", "polozky_navrh");
        }

        private static DataSet PojmenujTabulky(DataSet ds, params string[] jmena)
        {
            for (int i = 0; i < jmena.Length; i++)
                ds.Tables[i].TableName = jmena[i];
            return ds;
        }

        /// <summary>Rozpis faktury k_faktury podle jejích položek (procedura usp_NahrajRozpisFaktury).</summary>
        public void NahrajRozpisFaktury(int k_faktury)
        {
            SqlParameter[] par = Tabulky.VratStoredParams("usp_NahrajRozpisFaktury");
            par[0].Value = k_faktury;
            Tabulky.ProvedProceduru("usp_NahrajRozpisFaktury", par);
        }

        /// <summary>
        /// Je faktura i v kontrolní databázi? Tu najde jako KopirujDoKontrolniDB (g_param.kontrolni_db, na témže
        /// SQL Serveru jako databáze firmy, jinak do ní kopie nejde); kopie VELNEVIO nese stavby pod jejich kódem
        /// (usp_VratStavbySeStejnymIDVJineDB), faktura se tam proto hledá pod svým kódem.
        /// </summary>
        public bool ExistujeFakturaVKontrolniDB()
        {
            DataSet gp = modulAspeServer.modulAspeSpravce.VratHodnotyZGparam(new string[] { "kontrolni_db" });
            if (!(gp.Tables[0].Rows[0][0] is int))
                return false;
            int kontrolni = (int)gp.Tables[0].Rows[0][0];
            string kontrolniDB = modulAspeServer.Database(kontrolni);
            if (kontrolniDB.Length == 0 || modulAspeServer.SQLServer(kontrolni).Trim().ToUpper()
                != modulAspeServer.SQLServer(modulAspeServer.modulAspeSpravce.idFirmy).Trim().ToUpper())
                return false;
            return Convert.ToInt32(Tabulky.ProvedPrikazVracejiciHodnotu("select count(*) from [" + kontrolniDB + "].dbo.f_faktury where kod = @kod",
                new SqlParameter[] { Par("@kod", KodVety) })) > 0;
        }

        #endregion

        #region na serveru nejsou

        public void NahrajDoRozpisuFakturyRucneZadanePolozky(int k_faktury)
        { throw NeniNaServeru("NahrajDoRozpisuFakturyRucneZadanePolozky"); }

        public DataSet VratVsechnyDodatkyZeZjistovaku(int _Month, int _Year, IVarianta _Varianta, int kodObjednavatele)
        { throw NeniNaServeru("VratVsechnyDodatkyZeZjistovaku"); }

        public ArrayList UlozFakturaciPoImportu(DataSet hodnoty)
        { throw NeniNaServeru("UlozFakturaciPoImportu"); }

        public ArrayList UlozFakturaciPoImportu(DataSet hodnoty, int typ_importu, int kod_varianty, byte prepocetDPH, bool ImportSeSdruzenimyFA, bool ZdrojAspeEstiCon)
        { throw NeniNaServeru("UlozFakturaciPoImportu"); }

        public DataSet VratPSRProSplatku(int k_faktury, int kod_splatky)
        { throw NeniNaServeru("VratPSRProSplatku"); }

        public bool SchvalenoTELDAREL
        {
            get { throw NeniNaServeru("SchvalenoTELDAREL"); }
            set { throw NeniNaServeru("SchvalenoTELDAREL"); }
        }

        public object SchvaleniFA()
        { throw NeniNaServeru("SchvaleniFA"); }

        public DataSet VraCenuFaAMenuPodleJirky()
        { throw NeniNaServeru("VraCenuFaAMenuPodleJirky"); }

        public DataSet KontrolaID_TELDAREL(DataTable dt)
        { throw NeniNaServeru("KontrolaID_TELDAREL"); }

        public int VratUrovenPro763(int kodFA)
        { throw NeniNaServeru("VratUrovenPro763"); }

        public bool ExistujeNaFaktureStornoNeboPozastavka(int kod_varianty)
        { throw NeniNaServeru("ExistujeNaFaktureStornoNeboPozastavka"); }

        #endregion
    }
}
