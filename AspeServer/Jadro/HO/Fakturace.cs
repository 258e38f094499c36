using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface;

namespace AspeServer.Jadro.HO
{
    /// <summary>
    /// Fakturace (uzel TYP_UZLU.Fakturace): prvek nad tabulkou faktur f_faktury, jak ho otevírá
    /// AspeVratInterface.OtevriFakturaci (Create a přihlášení uživatele; jako Dodatek).
    /// Faktura v DataSetu (VratFakturaci, UlozFakturaci): hlavička f_faktury, položky f_faktury_polozky
    /// (k_faktura) a subdodávky f_faktury_subd (k_faktura_polozka), s relacemi „Relace_Pol-Fak“ a
    /// „Relace_Subd-Pol“, jak je čtou udajeFakturace, frmTvorbaFaktur, PrepocetFaktury a KOpirovaniFA.
    /// Nová faktura (OtevriFakturaci(-1)) má tabulky prázdné; klíče nových vět jsou záporné.
    /// Splátky f_inv_splatky a rozpis f_inv_rozpis (ucRozpis): rozpis se dělí na potřeby a zdroje podle typu
    /// položky souhrnného rozpočtu c_sr_typy.typ_psr (1 zdroj, jinak potřeba).
    /// Členy, které volající nevolají nebo jejichž data strom neukazuje, hlásí NotSupportedException se jménem
    /// členu (Fakturace.Rozhrani.cs).
    /// </summary>
    public partial class Fakturace : Trida, IFakturace
    {
        public Fakturace(int kod) : base(kod, "f_faktury")
        {
        }

        public static Fakturace Create(int kod)
        {
            Fakturace result = AspeVratInterface.VratVytvorenyIPrvek(kod, AspeSdilene.Enums.TYP_UZLU.Fakturace) as Fakturace;
            if (result == null)
            {
                result = new Fakturace(kod);
            }
            return result;
        }

        protected override void OverUzivatele()
        { }

        private static SpravceTabulek Tabulky
        {
            get { return modulAspeServer.modulAspeSpravce.AspeTabulky; }
        }

        private static SqlParameter Par(string jmeno, object hodnota)
        {
            return new SqlParameter(jmeno, hodnota ?? DBNull.Value);
        }

        public System.Data.DataSet VratVlastnosti(System.Data.DataSet pole)
        {
            return null;
        }

        public void UlozVlastnosti(System.Data.DataSet hodnoty)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(hodnoty);
        }

        // Fakturace nemá ve stromu následníky.
        public AspeServer.Interface.IIterator CreateChildIterator()
        {
            return new NullIterator();
        }

        public AspeServer.Interface.IIterator CreateChildIterator(AspeSdilene.Enums.TYP_UZLU typPrvku)
        {
            return new NullIterator();
        }

        public AspeSdilene.Enums.TYP_UZLU[] MozneTypyNasledniku
        {
            get { return new AspeSdilene.Enums.TYP_UZLU[0]; }
        }

        #region hlavička faktury

        /// <summary>Kód faktury (věta f_faktury); -1 pro novou fakturu.</summary>
        public int Kod
        {
            get { return KodVety; }
        }

        /// <summary>Faktura není v r_strom: popisem uzlu je její značka.</summary>
        public new string VratPopisUzlu()
        {
            if (KodVety < 1) return "";
            return Convert.ToString(VratVlastnost("znacka")).Trim();
        }

        /// <summary>Datum vystavení faktury; DateTime.MinValue, není-li vyplněno.</summary>
        public DateTime Vystaveni()
        {
            object o = VratVlastnost("vystaveni");
            return (o == null || o == DBNull.Value) ? DateTime.MinValue : Convert.ToDateTime(o);
        }

        /// <summary>Prázdná věta f_faktury s výchozími hodnotami databáze.</summary>
        public DataSet VratPrazdnouVetu()
        {
            return Tabulky.VytvorDefaultniVetu("f_faktury");
        }

        /// <summary>
        /// Faktura s položkami a subdodávkami (pro novou fakturu prázdné tabulky k vyplnění).
        /// </summary>
        public DataSet VratFakturaci()
        {
            DataSet ds = Tabulky.ProvedPrikazVracejiciData(
                "select * from f_faktury where kod = @kod; " +
                "select * from f_faktury_polozky where k_faktura = @kod; " +
                "select s.* from f_faktury_subd s inner join f_faktury_polozky p on p.kod = s.k_faktura_polozka where p.k_faktura = @kod",
                new SqlParameter[] { Par("@kod", KodVety) });
            return SestavDataSetFaktury(ds);
        }

        /// <summary>
        /// Pojmenuje tabulky faktury, nové věty dostávají záporné klíče (-1, -2, …) a položky se subdodávkami
        /// visí na relacích, po kterých ZalozNoveVetySRelaci přenese skutečné klíče.
        /// </summary>
        public static DataSet SestavDataSetFaktury(DataSet ds)
        {
            string[] jmena = { "f_faktury", "f_faktury_polozky", "f_faktury_subd" };
            for (int i = 0; i < jmena.Length; i++)
            {
                DataTable t = ds.Tables[i];
                t.TableName = jmena[i];
                DataColumn kod = t.Columns["kod"];
                kod.ReadOnly = false;
                kod.AutoIncrement = true;
                kod.AutoIncrementSeed = -1;
                kod.AutoIncrementStep = -1;
            }
            ds.Relations.Add("Relace_Pol-Fak", ds.Tables["f_faktury"].Columns["kod"], ds.Tables["f_faktury_polozky"].Columns["k_faktura"]);
            ds.Relations.Add("Relace_Subd-Pol", ds.Tables["f_faktury_polozky"].Columns["kod"], ds.Tables["f_faktury_subd"].Columns["k_faktura_polozka"]);
            return ds;
        }

        public int[][] UlozFakturaci(DataSet hodnoty)
        {
            return UlozFakturaci(hodnoty, false);
        }

        /// <summary>
        /// Uloží fakturu z DataSetu VratFakturaci. Nová faktura (klíč hlavičky není kladný) se založí i s položkami
        /// a subdodávkami; u uložené se zapíší změny hlavičky a položek, nové položky a smažou se smazané.
        /// Volající předávají v ID přepínač TELDAREL, o založení či aktualizaci proto rozhoduje klíč hlavičky.
        /// Vrací kódy: [0][0] je kód faktury.
        /// </summary>
        public int[][] UlozFakturaci(DataSet hodnoty, bool ID)
        {
            DataRow hlavicka = null;
            foreach (DataRow r in hodnoty.Tables[0].Rows)
            {
                if (r.RowState != DataRowState.Deleted) { hlavicka = r; break; }
            }
            if (hlavicka == null) return new int[][] { new int[0] };
            PonechJenSloupceTabulek(hodnoty);
            if (JeNovaFaktura(hlavicka))
            {
                return Tabulky.ZalozNoveVetySRelaci(hodnoty, true);
            }
            return AktualizujFakturu(hodnoty, (int)hlavicka["kod"]);
        }

        /// <summary>Nová je faktura bez kladného klíče (klient jí dává -1, -2, …).</summary>
        public static bool JeNovaFaktura(DataRow hlavicka)
        {
            return !(hlavicka["kod"] is int) || (int)hlavicka["kod"] < 1;
        }

        /// <summary>Odebere pomocné sloupce klienta, které tabulka v databázi nemá (insert by je zapsal).</summary>
        private static void PonechJenSloupceTabulek(DataSet hodnoty)
        {
            foreach (DataTable t in hodnoty.Tables)
            {
                DataColumnCollection vzor = Tabulky.VytvorDefaultniVetu(t.TableName).Tables[0].Columns;
                for (int i = t.Columns.Count - 1; i >= 0; i--)
                {
                    string jmeno = t.Columns[i].ColumnName;
                    if (!vzor.Contains(jmeno) && jmeno != "kod" && jmeno != "razitko" && JeVolnySloupec(hodnoty, t.Columns[i]))
                        t.Columns.RemoveAt(i);
                }
            }
        }

        private static bool JeVolnySloupec(DataSet ds, DataColumn c)
        {
            foreach (DataRelation rel in ds.Relations)
            {
                if (Array.IndexOf(rel.ParentColumns, c) >= 0 || Array.IndexOf(rel.ChildColumns, c) >= 0) return false;
            }
            return c.Expression == "";
        }

        private int[][] AktualizujFakturu(DataSet hodnoty, int kodFa)
        {
            DataTable polozky = hodnoty.Tables.Count > 1 ? hodnoty.Tables[1] : null;
            DataTable subd = hodnoty.Tables.Count > 2 ? hodnoty.Tables[2] : null;
            Tabulky.ZacniTransakci();
            try
            {
                // smazané subdodávky a položky (i se subdodávkami)
                foreach (DataRow r in VetyVeStavu(subd, DataRowState.Deleted))
                    Tabulky.ProvedPrikazVracejiciHodnotu("delete from f_faktury_subd where kod = @kod",
                        new SqlParameter[] { Par("@kod", r["kod", DataRowVersion.Original]) });
                foreach (DataRow r in VetyVeStavu(polozky, DataRowState.Deleted))
                    Tabulky.ProvedPrikazVracejiciHodnotu("delete from f_faktury_subd where k_faktura_polozka = @kod; delete from f_faktury_polozky where kod = @kod",
                        new SqlParameter[] { Par("@kod", r["kod", DataRowVersion.Original]) });

                // změněné věty hlavičky, položek a subdodávek
                DataSet zmeny = new DataSet();
                foreach (DataTable t in hodnoty.Tables)
                {
                    DataTable tz = t.Clone();
                    foreach (DataRow r in VetyVeStavu(t, DataRowState.Modified)) tz.ImportRow(r);
                    if (tz.Rows.Count > 0) zmeny.Tables.Add(tz);
                }
                if (zmeny.Tables.Count > 0) Tabulky.AktualizujVety(zmeny, false);

                // nové položky, jejich nové subdodávky dostanou skutečný kód položky
                ArrayList kodyPolozek = new ArrayList();
                foreach (DataRow r in VetyVeStavu(polozky, DataRowState.Added))
                {
                    object stary = r["kod"];
                    r["k_faktura"] = kodFa;
                    int novy = ZalozVetu(r);
                    kodyPolozek.Add(novy);
                    foreach (DataRow s in VetyVeStavu(subd, DataRowState.Added))
                        if (Equals(s["k_faktura_polozka"], stary)) s["k_faktura_polozka"] = novy;
                }
                foreach (DataRow s in VetyVeStavu(subd, DataRowState.Added))
                    ZalozVetu(s);
                Tabulky.PotvrdTransakci();
                return new int[][] { new int[] { kodFa }, (int[])kodyPolozek.ToArray(typeof(int)) };
            }
            catch
            {
                Tabulky.ZrusTransakci();
                throw;
            }
        }

        private static DataRow[] VetyVeStavu(DataTable t, DataRowState stav)
        {
            if (t == null) return new DataRow[0];
            ArrayList vety = new ArrayList();
            foreach (DataRow r in t.Rows)
                if (r.RowState == stav) vety.Add(r);
            return (DataRow[])vety.ToArray(typeof(DataRow));
        }

        /// <summary>Založí jednu větu její tabulky (bez relací) v běžící transakci; vrací kód.</summary>
        private static int ZalozVetu(DataRow r)
        {
            DataTable t = r.Table.Clone();
            foreach (DataColumn c in t.Columns) { c.AutoIncrement = false; c.ReadOnly = false; }
            t.ImportRow(r);
            return Tabulky.ZalozNovouVetu(t, false)[0];
        }

        /// <summary>Cena (celkem k úhradě) faktury.</summary>
        public decimal VratCenuFaktury()
        {
            return VratCenuFaktury(KodVety);
        }

        public decimal VratCenuFaktury(int kodF)
        {
            object o = Tabulky.ProvedPrikazVracejiciHodnotu("select isnull(celkem, 0) from f_faktury where kod = @kod",
                new SqlParameter[] { Par("@kod", kodF) });
            return (o == null || o == DBNull.Value) ? 0m : Convert.ToDecimal(o);
        }

        #endregion

        #region číslování faktur

        // rok a mesic jsou ve f_faktury textem ("03"): porovnávají se jako čísla, nečíselné hodnoty se neberou
        private const string PodminkaObdobi = "f.k_varianta = @k_varianta" +
            " and (case when isnumeric(f.rok) = 1 then convert(int, f.rok) end) = @rok" +
            " and (case when isnumeric(f.mesic) = 1 then convert(int, f.mesic) end) = @mesic";

        /// <summary>
        /// Pořadí nové faktury varianty v měsíci: počet uložených faktur období + 1 (klient z něj skládá značku
        /// F{rok}-{MM}/{NNN} a dalším vybraným přičítá jejich pořadí).
        /// </summary>
        public int PocetFaktur(int kodVarianty, int rok, int mesic)
        {
            object o = Tabulky.ProvedPrikazVracejiciHodnotu("select count(*) from f_faktury f where " + PodminkaObdobi,
                new SqlParameter[] { Par("@k_varianta", kodVarianty), Par("@rok", rok), Par("@mesic", mesic) });
            return DalsiCislo(o);
        }

        /// <summary>
        /// Pořadové číslo (por_cislo) pro další fakturu varianty v měsíci: nejvyšší uložené číslo + 1, bez faktury
        /// neTatoFaktura (přečíslovávaná faktura); bez faktur 1.
        /// </summary>
        public int PosledniCisloFaktury(int kodVarianty, int rok, int mesic, int neTatoFaktura)
        {
            object o = Tabulky.ProvedPrikazVracejiciHodnotu("select max(f.por_cislo) from f_faktury f where " + PodminkaObdobi + " and f.kod <> @neTatoFaktura",
                new SqlParameter[] { Par("@k_varianta", kodVarianty), Par("@rok", rok), Par("@mesic", mesic), Par("@neTatoFaktura", neTatoFaktura) });
            return DalsiCislo(o);
        }

        /// <summary>Číslo následující po hodnotě z databáze (počet nebo maximum); prázdná hodnota dává 1.</summary>
        public static int DalsiCislo(object hodnota)
        {
            if (hodnota == null || hodnota == DBNull.Value) return 1;
            return Convert.ToInt32(hodnota) + 1;
        }

        #endregion

        #region zjišťovací protokoly

        public IZjistovaciProtokol[] VratVsechnyZjistovaky(int _Month, int _Year, IVarianta _Varianta, int kodObjednavatele, bool zapocitane, byte _prenes_DPH, bool TELDAREL_EU_Fondy, int faze, int kodFA, int typSdruzeni)
        {
            return VratZjistovaky(_Month, _Year, null, null, _Varianta, kodObjednavatele, zapocitane, _prenes_DPH, TELDAREL_EU_Fondy, faze, kodFA);
        }

        public IZjistovaciProtokol[] VratVsechnyZjistovaky(int _Month, int _Year, IVarianta _Varianta, int kodObjednavatele, DateTime DataOd, DateTime DataDo, int typ_cerpani, bool zapocitane, byte _prenes_DPH, bool TELDAREL_EU_Fondy, int faze, int kodFA, int typSdruzeni)
        {
            return VratZjistovaky(_Month, _Year, DataOd, DataDo, _Varianta, kodObjednavatele, zapocitane, _prenes_DPH, TELDAREL_EU_Fondy, faze, kodFA);
        }

        /// <summary>
        /// Zjišťovací protokoly varianty (ne valorizační) k fakturaci: za měsíc a rok, nebo vystavené v období od–do
        /// (jiný typ období čerpání), objednatele (kladný kód), se stejnou započitatelností a přenesením DPH, ve fázi
        /// TELDAREL (EU fondy), dosud nefakturované nebo patřící této faktuře; podle vystavení.
        /// </summary>
        private IZjistovaciProtokol[] VratZjistovaky(int mesic, int rok, DateTime? od, DateTime? doDne, IVarianta varianta, int kodObjednavatele,
            bool zapocitane, byte prenes_DPH, bool euFondy, int faze, int kodFA)
        {
            ArrayList par = new ArrayList();
            string sql = "select z.kod from z_zjist_prot z where z.k_varianta = @k_varianta and isnull(z.typ_zp, 0) <> 1" +
                " and (z.k_faktura is null or z.k_faktura = @k_faktura)" +
                " and isnull(z.zapocitatelne, 0) = @zapocitatelne and isnull(z.prenes_DPH, 0) = @prenes_DPH";
            par.Add(Par("@k_varianta", ((IRstrom)varianta).KodVety));
            par.Add(Par("@k_faktura", kodFA));
            par.Add(Par("@zapocitatelne", zapocitane));
            par.Add(Par("@prenes_DPH", prenes_DPH));
            if (od.HasValue)
            {
                sql += " and z.vystaveni >= @od and z.vystaveni < @do";
                par.Add(Par("@od", od.Value.Date));
                par.Add(Par("@do", doDne.Value.Date.AddDays(1)));
            }
            else
            {
                sql += " and (case when isnumeric(z.rok) = 1 then convert(int, z.rok) end) = @rok" +
                       " and (case when isnumeric(z.mesic) = 1 then convert(int, z.mesic) end) = @mesic";
                par.Add(Par("@rok", rok));
                par.Add(Par("@mesic", mesic));
            }
            if (kodObjednavatele > 0)
            {
                sql += " and z.k_investor = @k_investor";
                par.Add(Par("@k_investor", kodObjednavatele));
            }
            if (euFondy)
            {
                sql += " and isnull(z.typ_teldarel_faze_ZP, 2) = @faze";
                par.Add(Par("@faze", faze));
            }
            sql += " order by z.vystaveni, z.kod";
            DataSet ds = Tabulky.ProvedPrikazVracejiciData(sql, (SqlParameter[])par.ToArray(typeof(SqlParameter)));
            IZjistovaciProtokol[] zp = new IZjistovaciProtokol[ds.Tables[0].Rows.Count];
            for (int i = 0; i < zp.Length; i++)
                zp[i] = ZjistovaciProtokol.Create((int)ds.Tables[0].Rows[i]["kod"]);
            return zp;
        }

        /// <summary>Zapíše do zjišťovacího protokolu kód faktury, kterou je fakturován.</summary>
        public void ZapisDoZPkodFA(int kodZP, int kodFA)
        {
            Tabulky.ProvedPrikazVracejiciHodnotu("update z_zjist_prot set k_faktura = @k_faktura where kod = @kod",
                new SqlParameter[] { Par("@k_faktura", kodFA), Par("@kod", kodZP) });
        }

        /// <summary>Zjišťovací protokoly fakturované touto fakturou (kod, vyber, znacka) pro výběr v tisku.</summary>
        public DataSet VratZPproFA()
        {
            return Tabulky.ProvedPrikazVracejiciData(
                "select kod, convert(bit, 1) as vyber, znacka from z_zjist_prot where k_faktura = @k_faktura order by vystaveni, kod",
                new SqlParameter[] { Par("@k_faktura", KodVety) });
        }

        /// <summary>Je mezi investorem a dodavatelem možný přenos DPH (jako ZjistovaciProtokol.PreneseniDPH).</summary>
        public bool PreneseniDPH(int kodInv, int kodDod)
        {
            object odpoved = Tabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_Mozny_Prenos_Dph(@kodInv, @kodDod, 1)",
                new SqlParameter[] { Par("@kodInv", kodInv), Par("@kodDod", kodDod) });
            return odpoved is bool && (bool)odpoved;
        }

        #endregion

        #region CZ-CPA

        private const string CzcpaObjektu = "select distinct rtrim(c.znacka) as znacka from r_etapy_var e inner join c_czcpa c on c.kod = e.k_czcpa where ";

        /// <summary>Značky CZ-CPA objektů (r_etapy_var.k_czcpa) oddělené čárkou.</summary>
        public string VratSeznamCZCPAsObjektu(ArrayList kodyEtap)
        {
            if (kodyEtap == null || kodyEtap.Count == 0) return "";
            SqlParameter[] par = new SqlParameter[kodyEtap.Count];
            string[] jmena = new string[kodyEtap.Count];
            for (int i = 0; i < kodyEtap.Count; i++)
            {
                jmena[i] = "@e" + i;
                par[i] = Par(jmena[i], kodyEtap[i]);
            }
            return SpojZnacky(Tabulky.ProvedPrikazVracejiciData(CzcpaObjektu + "e.kod in (" + string.Join(", ", jmena) + ") order by 1", par));
        }

        /// <summary>Zapíše do faktury (czcpa) značky CZ-CPA objektů jejích položek.</summary>
        public void AktualizaceCZCPA(int kodFaktury)
        {
            string czcpa = SpojZnacky(Tabulky.ProvedPrikazVracejiciData(
                CzcpaObjektu + "e.kod in (select k_etapa from f_faktury_polozky where k_faktura = @k_faktura) order by 1",
                new SqlParameter[] { Par("@k_faktura", kodFaktury) }));
            Tabulky.ProvedPrikazVracejiciHodnotu("update f_faktury set czcpa = @czcpa where kod = @kod",
                new SqlParameter[] { Par("@czcpa", czcpa), Par("@kod", kodFaktury) });
        }

        private static string SpojZnacky(DataSet ds)
        {
            ArrayList znacky = new ArrayList();
            foreach (DataRow r in ds.Tables[0].Rows) znacky.Add(Convert.ToString(r["znacka"]));
            return string.Join(", ", (string[])znacky.ToArray(typeof(string)));
        }

        #endregion
    }
}
