/*
 * Reads and saves a variant's live monthly financial plan (hgm_fp_rozpis), and keeps named
 * versions of it, each stored as a header, monthly amounts and node dates. NactiFP reuses the
 * harmonogram query and builder, then reshapes the result with SestavFinPlan. The versions can be
 * listed, renamed or deleted, created, exported as XML with a schema, imported back from that XML,
 * and restored over the live plan and schedule dates. Every method that writes wraps its
 * statements in the shared Tabulky transaction, from ZacniTransakci to PotvrdTransakci, or
 * ZrusTransakci on failure. On failure some methods rethrow, some return false or -1, and some
 * return the error text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Finanční plán harmonogramu a jeho verze. Tabulky a sloupce jsou ty, které čte a zapisuje
    /// import a export rozpočtu (ImportCteniXMLA8_v2.VerzeAKVSR, ExportRozpoctuV8_v2.ProtokolyAFinPlan):
    /// hgm_fp_rozpis (kod, k_rstrom, rok, mesic, cena_plan, cena_skut),
    /// hgm_fp_ver (kod, k_varianta, typ_hgm_uroven, k_uzivatele, datum, znacka, nazev),
    /// hgm_fp_ver_rozpis (kod, k_fp_ver, k_rstrom, rok, mesic, cena_plan, cena_skut) a
    /// hgm_fp_ver_data (kod, k_fp_ver, k_rstrom, zahajeni, dokonceni).
    /// </summary>
    public partial class modulHarmonogram
    {
        /// <summary>
        /// Způsob zaokrouhlení finančního plánu varianty (jako typ_tm_zaokrouhleni
        /// technologického modelu); Get_HGM_Data ho vrací ve FaktorZaokrouhleni.
        /// </summary>
        private const string SloupecZaokrouhleni = "typ_hgm_zaokrouhleni";

        /// <summary>Verze finančního plánu na úrovni zakázky (0 je úroveň kategorií dodavatelů).</summary>
        private const int UrovenVerzeZakazky = 1;

        /// <summary>
        /// Klient posílá měsíce každého řádku plánu bez kódu: řádek se hledá podle uzlu, roku a
        /// měsíce; existující se přepíše, chybějící se založí. Smazané měsíce se mažou stejně.
        /// </summary>
        public void UlozFP(List<FPRozpis_dto> rozpis, List<FPRozpis_dto> rozpis_smaz)
        {
            // The transaction is opened before the first delete, so the deletions and the saved
            // months all apply together; any failure rolls all of them back and the exception goes
            // on to the caller.
            Tabulky.ZacniTransakci();
            try
            {
                // Deletes run before saves, so a month that appears in both lists ends up saved. A
                // null list is simply skipped.
                if (rozpis_smaz != null)
                {
                    foreach (FPRozpis_dto r in rozpis_smaz)
                        Tabulky.ProvedPrikazVracejiciHodnotu("delete from hgm_fp_rozpis where k_rstrom = @k_rstrom and rok = @rok and mesic = @mesic", ParametryMesice(r.K_Rstrom, r.Rok, r.Mesic));
                }
                if (rozpis != null)
                {
                    foreach (FPRozpis_dto r in rozpis)
                    {
                        // A null Cena is sent as DBNull, so the planned amount is stored as SQL
                        // NULL.
                        SqlParameter[] par = ParametryMesice(r.K_Rstrom, r.Rok, r.Mesic,
                            new SqlParameter("@cena_plan", (object)r.Cena ?? DBNull.Value));
                        // Upsert keyed by node, year and month, writing only cena_plan. For node
                        // 7, year 2024, month 3, an existing row gets a new plan value and keeps
                        // its cena_skut; a missing row is inserted without cena_skut.
                        Tabulky.ProvedPrikazVracejiciHodnotu(
                            "if exists (select 1 from hgm_fp_rozpis where k_rstrom = @k_rstrom and rok = @rok and mesic = @mesic) " +
                            "update hgm_fp_rozpis set cena_plan = @cena_plan where k_rstrom = @k_rstrom and rok = @rok and mesic = @mesic " +
                            "else insert into hgm_fp_rozpis (k_rstrom, rok, mesic, cena_plan) values (@k_rstrom, @rok, @mesic, @cena_plan)", par);
                    }
                }
                // Commits only after every delete and upsert has succeeded.
                Tabulky.PotvrdTransakci();
            }
            catch
            {
                // Rolls back the whole batch and rethrows, so the caller sees the original
                // exception.
                Tabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>
        /// Finanční plán varianty: řádky jsou uzly harmonogramu (jako v Get_HGM_Data, bez
        /// milníků), uzel varianty se stavem akce "AK" a ostatní pod svým předchůdcem
        /// (K_Rstrom, Parent); rozpis je měsíční plán a skutečnost z hgm_fp_rozpis.
        /// </summary>
        public FinPlanData NactiFP(int k_varianta)
        {
            // @k_var carries the variant code into the shared harmonogram query; the rows are
            // parsed into HGMResult before being reshaped into the plan.
            DataSet ds = Tabulky.ProvedPrikazVracejiciData(PrikazDataHGM, new SqlParameter[] { new SqlParameter("@k_var", k_varianta) });
            return SestavFinPlan(SestavDataHGM(ds));
        }

        /// <summary>
        /// Marks the row that has no predecessor; SestavFinPlan sets it on exactly those rows.
        /// </summary>
        internal const string StavAkce = "AK";

        /// <summary>
        /// Pure conversion with no database access: milestone nodes are dropped, and the remaining
        /// nodes and monthly rows are copied into the client's row and month types, with the
        /// rounding factor passed through unchanged.
        /// </summary>
        internal static FinPlanData SestavFinPlan(HGMResult hgm)
        {
            FinPlanData vysledek = new FinPlanData
            {
                Radky = new List<GridTreeRow_dto>(),
                Rozpis = new List<FPRozpis_dto>(),
                FaktorZaokrouhleni = hgm.FaktorZaokrouhleni
            };
            foreach (HGMData uzel in hgm.Data)
            {
                // Milestones get no plan row.
                if (uzel.KodTypuzlu == TypMilnik)
                    continue;
                // K_Rstrom takes the predecessor's code when there is one, else the node's own
                // KodRstrom. With predecessor 5 and KodRstrom 9, the row gets Parent 5, K_Rstrom 5
                // and no STAV_AKCE; with no predecessor it gets K_Rstrom 9 and STAV_AKCE "AK".
                vysledek.Radky.Add(new GridTreeRow_dto
                {
                    Kod = uzel.Kod,
                    Parent = uzel.KodPredchudce,
                    KodRStrom = uzel.KodRstrom,
                    K_Rstrom = uzel.KodPredchudce ?? uzel.KodRstrom,
                    Znacka = uzel.Znacka,
                    Nazev = uzel.Nazev,
                    Zahajeni = uzel.Zahajeni,
                    Dokonceni = uzel.Dokonceni,
                    STAV_AKCE = uzel.KodPredchudce.HasValue ? null : StavAkce
                });
            }
            // Months are copied one for one, with CenaPlan mapped to Cena and CenaSkut to
            // CenaReal; milestones have no effect here.
            foreach (HGMRozpis r in hgm.Rozpis)
            {
                vysledek.Rozpis.Add(new FPRozpis_dto
                {
                    Kod = r.Kod,
                    K_Rstrom = r.K_rstrom,
                    Rok = r.Rok,
                    Mesic = r.Mesic,
                    Cena = r.CenaPlan,
                    CenaReal = r.CenaSkut
                });
            }
            return vysledek;
        }

        /// <summary>
        /// Puts the three month-key parameters first and then appends the extra ones in the order
        /// given. With one extra parameter the array has length 4 and the extra sits at index 3;
        /// with none it has exactly the three keys.
        /// </summary>
        private static SqlParameter[] ParametryMesice(int k_rstrom, int rok, int mesic, params SqlParameter[] dalsi)
        {
            SqlParameter[] par = new SqlParameter[3 + dalsi.Length];
            par[0] = new SqlParameter("@k_rstrom", k_rstrom);
            par[1] = new SqlParameter("@rok", rok);
            par[2] = new SqlParameter("@mesic", mesic);
            dalsi.CopyTo(par, 3);
            return par;
        }

        public void ZmenTypZaokrouhleniFP(int typ, int kVarianta)
        {
            // The column name comes from the constant and is concatenated into the SQL; the type
            // and the variant code are passed as parameters.
            Tabulky.ProvedPrikazVracejiciHodnotu("update r_zakazky_var set " + SloupecZaokrouhleni + " = @typ where kod = @kod", new SqlParameter[] {
                new SqlParameter("@typ", typ),
                new SqlParameter("@kod", kVarianta) });
        }

        #region verze finančního plánu

        public List<HGMFinPlanVerze> VratSeznamVerziFinPlanu(int kodVarianty)
        {
            // Sorted by date, with ties broken by kod, so the list order is stable between calls.
            DataSet ds = Tabulky.ProvedPrikazVracejiciData("select kod, znacka, nazev, datum from hgm_fp_ver where k_varianta = @k_varianta order by datum, kod",
                new SqlParameter[] { new SqlParameter("@k_varianta", kodVarianty) });
            List<HGMFinPlanVerze> vysledek = new List<HGMFinPlanVerze>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // TrimEnd strips the padding that fixed-width text columns return; NULL text
                // becomes null, and a NULL date becomes DateTime.MinValue.
                vysledek.Add(new HGMFinPlanVerze
                {
                    Kod = Convert.ToInt32(dr["kod"]),
                    Znacka = (dr["znacka"] as string)?.TrimEnd(),
                    Nazev = (dr["nazev"] as string)?.TrimEnd(),
                    Datum = dr["datum"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["datum"])
                });
            }
            return vysledek;
        }

        /// <summary>
        /// Errors are turned into ExceptionInfo instead of being thrown; when that happens, Verze
        /// is left unset.
        /// </summary>
        public HGMDataResult Get_HGM_FinPlan_versions(int k_varianta)
        {
            HGMDataResult vysledek = new HGMDataResult();
            try
            {
                vysledek.Verze = VratSeznamVerziFinPlanu(k_varianta);
            }
            catch (Exception ex)
            {
                vysledek.ExceptionInfo = ex.Message;
            }
            return vysledek;
        }

        public List<HGMFinPlanData> VratDataFinPlanu(int kodFinPlanu)
        {
            // Ordered by node, then year, then month, so each node's months come out contiguous
            // and in time order.
            DataSet ds = Tabulky.ProvedPrikazVracejiciData("select kod, k_rstrom, rok, mesic, cena_plan, cena_skut from hgm_fp_ver_rozpis where k_fp_ver = @k_fp_ver order by k_rstrom, rok, mesic",
                new SqlParameter[] { new SqlParameter("@k_fp_ver", kodFinPlanu) });
            List<HGMFinPlanData> vysledek = new List<HGMFinPlanData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                vysledek.Add(new HGMFinPlanData
                {
                    Kod = Convert.ToInt32(dr["kod"]),
                    KodRstrom = Convert.ToInt32(dr["k_rstrom"]),
                    Rok = Convert.ToInt32(dr["rok"]),
                    Mesic = Convert.ToInt32(dr["mesic"]),
                    CenaPlan = Castka(dr["cena_plan"]),
                    CenaSkut = Castka(dr["cena_skut"])
                });
            }
            return vysledek;
        }

        /// <summary>
        /// NULL maps to null rather than 0, so an empty cell stays distinct from a zero amount.
        /// </summary>
        private static decimal? Castka(object hodnota)
        {
            return hodnota == null || hodnota == DBNull.Value ? (decimal?)null : Convert.ToDecimal(hodnota);
        }

        /// <summary>
        /// Smaže verze (i s jejich rozpisem a daty) a přejmenuje ostatní. Razítko, je-li dáno,
        /// musí souhlasit s uloženým; jinak se nic neuloží a vrací false.
        /// </summary>
        public bool UlozVerzeHGM(List<int> listSmaz, List<VerzeHGM> listUpdate)
        {
            // A single transaction covers both the deletions and the renames, so a later conflict
            // also undoes the deletions made before it.
            Tabulky.ZacniTransakci();
            try
            {
                if (listSmaz != null)
                {
                    foreach (int kod in listSmaz)
                        SmazVerziFP(kod);
                }
                if (listUpdate != null)
                {
                    foreach (VerzeHGM verze in listUpdate)
                    {
                        // Optimistic check. When Razitko is null, the "@razitko is null" branch
                        // lets the update through unconditionally; when it is given, it must equal
                        // the stored stamp. Declaring the parameter as VarBinary gives it a type
                        // even when its value is DBNull. The trailing select returns the number of
                        // rows updated.
                        object zmeneno = Tabulky.ProvedPrikazVracejiciHodnotu(
                            "update hgm_fp_ver set znacka = @znacka, nazev = @nazev where kod = @kod and (@razitko is null or razitko = @razitko); select @@rowcount",
                            new SqlParameter[] {
                                new SqlParameter("@znacka", (object)verze.Znacka ?? DBNull.Value),
                                new SqlParameter("@nazev", (object)verze.Nazev ?? DBNull.Value),
                                new SqlParameter("@kod", verze.Kod),
                                new SqlParameter("@razitko", SqlDbType.VarBinary) { Value = (object)verze.Razitko ?? DBNull.Value } });
                        // Zero rows means either that the kod does not exist or that the stamp
                        // differs. Everything done so far, including the deletions, is rolled
                        // back.
                        if (Convert.ToInt32(zmeneno) == 0)
                        {
                            Tabulky.ZrusTransakci();
                            return false;
                        }
                    }
                }
                Tabulky.PotvrdTransakci();
                return true;
            }
            catch
            {
                // An exception is also reported only as false, so the caller cannot tell it apart
                // from a stamp conflict.
                Tabulky.ZrusTransakci();
                return false;
            }
        }

        /// <summary>
        /// The version's dates and months are deleted first and its header last, so no child row
        /// outlives its header.
        /// </summary>
        private static void SmazVerziFP(int kod)
        {
            SqlParameter[] par = new SqlParameter[] { new SqlParameter("@kod", kod) };
            Tabulky.ProvedPrikazVracejiciHodnotu(
                "delete from hgm_fp_ver_data where k_fp_ver = @kod; " +
                "delete from hgm_fp_ver_rozpis where k_fp_ver = @kod; " +
                "delete from hgm_fp_ver where kod = @kod", par);
        }

        /// <summary>
        /// Založí verzi finančního plánu varianty: hlavičku v hgm_fp_ver, měsíční částky
        /// (řádky s rokem a měsícem) v hgm_fp_ver_rozpis a termíny uzlů (řádky se zahájením nebo
        /// dokončením) v hgm_fp_ver_data. Vrací kód nové verze, při chybě text chyby.
        /// </summary>
        public UlozVerFPresult Save_FinPlan_ver(HGMverRozpis finPlanVer, List<HGMRozpis> finPlanData, int uid)
        {
            UlozVerFPresult vysledek = new UlozVerFPresult();
            Tabulky.ZacniTransakci();
            try
            {
                // scope_identity returns the kod that this insert generated. A Datum of MinValue
                // is replaced by the server's current time, and the level is always the order
                // level (1).
                int kodVerze = Convert.ToInt32(Tabulky.ProvedPrikazVracejiciHodnotu(
                    "insert into hgm_fp_ver (k_varianta, typ_hgm_uroven, k_uzivatele, datum, znacka, nazev) " +
                    "values (@k_varianta, @typ_hgm_uroven, @k_uzivatele, @datum, @znacka, @nazev); select cast(scope_identity() as int)",
                    new SqlParameter[] {
                        new SqlParameter("@k_varianta", finPlanVer.K_varianta),
                        new SqlParameter("@typ_hgm_uroven", UrovenVerzeZakazky),
                        new SqlParameter("@k_uzivatele", uid),
                        new SqlParameter("@datum", finPlanVer.Datum == DateTime.MinValue ? DateTime.Now : finPlanVer.Datum),
                        new SqlParameter("@znacka", (object)finPlanVer.Znacka ?? DBNull.Value),
                        new SqlParameter("@nazev", (object)finPlanVer.Nazev ?? DBNull.Value) }));

                if (finPlanData != null)
                {
                    foreach (HGMRozpis r in finPlanData)
                    {
                        // A row goes to the monthly table only when both year and month are
                        // positive, and to the dates table when either date is set. A row with
                        // year 2024, month 0 and a start date produces only a dates row.
                        if (r.Rok > 0 && r.Mesic > 0)
                        {
                            Tabulky.ProvedPrikazVracejiciHodnotu(
                                "insert into hgm_fp_ver_rozpis (k_fp_ver, k_rstrom, rok, mesic, cena_plan, cena_skut) values (@k_fp_ver, @k_rstrom, @rok, @mesic, @cena_plan, @cena_skut)",
                                ParametryMesice(r.K_rstrom, r.Rok, r.Mesic,
                                    new SqlParameter("@k_fp_ver", kodVerze),
                                    new SqlParameter("@cena_plan", (object)r.CenaPlan ?? DBNull.Value),
                                    new SqlParameter("@cena_skut", (object)r.CenaSkut ?? DBNull.Value)));
                        }
                        if (r.Zahajeni.HasValue || r.Dokonceni.HasValue)
                        {
                            Tabulky.ProvedPrikazVracejiciHodnotu(
                                "insert into hgm_fp_ver_data (k_fp_ver, k_rstrom, zahajeni, dokonceni) values (@k_fp_ver, @k_rstrom, @zahajeni, @dokonceni)",
                                new SqlParameter[] {
                                    new SqlParameter("@k_fp_ver", kodVerze),
                                    new SqlParameter("@k_rstrom", r.K_rstrom),
                                    new SqlParameter("@zahajeni", (object)r.Zahajeni ?? DBNull.Value),
                                    new SqlParameter("@dokonceni", (object)r.Dokonceni ?? DBNull.Value) });
                        }
                    }
                }
                // Kod is set only after the commit; on failure the catch returns -1 together with
                // the error message.
                Tabulky.PotvrdTransakci();
                vysledek.Kod = kodVerze;
            }
            catch (Exception ex)
            {
                Tabulky.ZrusTransakci();
                vysledek.Kod = -1;
                vysledek.ExceptionInfo = ex.Message;
            }
            return vysledek;
        }

        /// <summary>
        /// Data jedné verze varianty jako XML DataSetu se schématem: tabulky hgm_fp_ver
        /// (hlavička), hgm_fp_ver_rozpis a hgm_fp_ver_data. Save_HGM_FinPlanVersion_data je
        /// přijímá zpět.
        /// </summary>
        public Result Get_HGM_FinPlanVersion_data(int kodVerze, int k_varianta)
        {
            Result vysledek = new Result();
            try
            {
                // Three result sets come back in one batch. All of them are filtered by both
                // version and variant, so a version that belongs to another variant returns no
                // rows.
                DataSet ds = Tabulky.ProvedPrikazVracejiciData(
                    "select * from hgm_fp_ver where kod = @kod and k_varianta = @k_varianta; " +
                    "select r.* from hgm_fp_ver_rozpis r inner join hgm_fp_ver v on v.kod = r.k_fp_ver where v.kod = @kod and v.k_varianta = @k_varianta; " +
                    "select d.* from hgm_fp_ver_data d inner join hgm_fp_ver v on v.kod = d.k_fp_ver where v.kod = @kod and v.k_varianta = @k_varianta",
                    new SqlParameter[] { new SqlParameter("@kod", kodVerze), new SqlParameter("@k_varianta", k_varianta) });
                // A missing header yields only an error message, and Data stays unset.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    vysledek.ExceptionInfo = "Verze finančního plánu " + kodVerze + " u varianty neexistuje.";
                    return vysledek;
                }
                // The result sets arrive with default table names; renaming them gives the XML the
                // names that Save_HGM_FinPlanVersion_data looks up. WriteSchema keeps the column
                // types for ReadSchema.
                PojmenujTabulkyVerze(ds);
                using (StringWriter sw = new StringWriter())
                {
                    ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                    vysledek.Data = sw.ToString();
                }
            }
            catch (Exception ex)
            {
                vysledek.ExceptionInfo = ex.Message;
            }
            return vysledek;
        }

        /// <summary>
        /// Expects at least three tables, in the order header, months, dates.
        /// </summary>
        internal static void PojmenujTabulkyVerze(DataSet ds)
        {
            ds.DataSetName = "VerzeFP";
            ds.Tables[0].TableName = "hgm_fp_ver";
            ds.Tables[1].TableName = "hgm_fp_ver_rozpis";
            ds.Tables[2].TableName = "hgm_fp_ver_data";
        }

        /// <summary>
        /// Uloží data verze ve tvaru, který vrací Get_HGM_FinPlanVersion_data: přepíše značku a
        /// název verze, částky rozpisu a termíny uzlů podle kódů řádků.
        /// </summary>
        public void Save_HGM_FinPlanVersion_data(Result retezec)
        {
            // ReadSchema restores the column types written by Get_HGM_FinPlanVersion_data, so cell
            // values go to SQL with their original types.
            DataSet ds = new DataSet();
            using (StringReader sr = new StringReader(retezec.Data))
                ds.ReadXml(sr, XmlReadMode.ReadSchema);

            Tabulky.ZacniTransakci();
            try
            {
                // The header table must be present, while the other two are checked first. Rows
                // are matched only by kod, and DBNull cells are written as SQL NULL.
                foreach (DataRow dr in ds.Tables["hgm_fp_ver"].Rows)
                    Tabulky.ProvedPrikazVracejiciHodnotu("update hgm_fp_ver set znacka = @znacka, nazev = @nazev where kod = @kod", new SqlParameter[] {
                        new SqlParameter("@znacka", dr["znacka"]),
                        new SqlParameter("@nazev", dr["nazev"]),
                        new SqlParameter("@kod", dr["kod"]) });
                if (ds.Tables.Contains("hgm_fp_ver_rozpis"))
                    foreach (DataRow dr in ds.Tables["hgm_fp_ver_rozpis"].Rows)
                        Tabulky.ProvedPrikazVracejiciHodnotu("update hgm_fp_ver_rozpis set cena_plan = @cena_plan, cena_skut = @cena_skut where kod = @kod", new SqlParameter[] {
                            new SqlParameter("@cena_plan", dr["cena_plan"]),
                            new SqlParameter("@cena_skut", dr["cena_skut"]),
                            new SqlParameter("@kod", dr["kod"]) });
                if (ds.Tables.Contains("hgm_fp_ver_data"))
                    foreach (DataRow dr in ds.Tables["hgm_fp_ver_data"].Rows)
                        Tabulky.ProvedPrikazVracejiciHodnotu("update hgm_fp_ver_data set zahajeni = @zahajeni, dokonceni = @dokonceni where kod = @kod", new SqlParameter[] {
                            new SqlParameter("@zahajeni", dr["zahajeni"]),
                            new SqlParameter("@dokonceni", dr["dokonceni"]),
                            new SqlParameter("@kod", dr["kod"]) });
                Tabulky.PotvrdTransakci();
            }
            catch
            {
                Tabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>
        /// Obnoví finanční plán a termíny harmonogramu z verze: měsíční rozpis uzlů verze nahradí
        /// rozpisem verze a zahájení a dokončení varianty (uzel 11), objektů (12), stavebních
        /// dílů (14) a činností (43) vrátí na termíny verze. Vrací text chyby, jinak prázdný text.
        /// </summary>
        public string Obnov_Verzi_HGM(int kodVarinaty, int kodVerze)
        {
            SqlParameter[] par = new SqlParameter[] { new SqlParameter("@k_varianta", kodVarinaty), new SqlParameter("@kod", kodVerze) };
            // Existence is checked against both codes before the transaction starts, so a version
            // of another variant is refused with a message.
            if (Convert.ToInt32(Tabulky.ProvedPrikazVracejiciHodnotu("select count(*) from hgm_fp_ver where kod = @kod and k_varianta = @k_varianta", par)) == 0)
                return "Verze finančního plánu " + kodVerze + " u varianty neexistuje.";

            Tabulky.ZacniTransakci();
            try
            {
                // Every live month of each node that has any month in the version is deleted, and
                // then the version's months are inserted. If the version holds node 7, months 1 to
                // 3, and the live plan holds months 1 to 6, only months 1 to 3 remain afterwards.
                // Nodes absent from the version are left untouched.
                Tabulky.ProvedPrikazVracejiciHodnotu(
                    "delete from hgm_fp_rozpis where k_rstrom in (select k_rstrom from hgm_fp_ver_rozpis where k_fp_ver = @kod); " +
                    "insert into hgm_fp_rozpis (k_rstrom, rok, mesic, cena_plan, cena_skut) select k_rstrom, rok, mesic, cena_plan, cena_skut from hgm_fp_ver_rozpis where k_fp_ver = @kod; " +
                    TerminyZVerze("r_zakazky_var", 11) + TerminyZVerze("r_etapy_var", 12) + TerminyZVerze("r_stav_dily", 14) + TerminyZVerze("hgm_cinnosti", 43),
                    new SqlParameter[] { new SqlParameter("@kod", kodVerze) });
                Tabulky.PotvrdTransakci();
                return string.Empty;
            }
            catch (Exception ex)
            {
                Tabulky.ZrusTransakci();
                return ex.Message;
            }
        }

        /// <summary>
        /// Builds one UPDATE that reaches the version's dates through r_strom, matching k_vety to
        /// the table's kod and k_typ_uzlu to the node type. isnull keeps the current date wherever
        /// the version stores NULL. Each fragment ends in "; ", so the four calls join into a
        /// single batch.
        /// </summary>
        private static string TerminyZVerze(string tabulka, int typUzlu)
        {
            return "update t set zahajeni = isnull(d.zahajeni, t.zahajeni), dokonceni = isnull(d.dokonceni, t.dokonceni) from " + tabulka + " t " +
                "inner join r_strom s on s.k_vety = t.kod and s.k_typ_uzlu = " + typUzlu + " " +
                "inner join hgm_fp_ver_data d on d.k_rstrom = s.kod where d.k_fp_ver = @kod; ";
        }

        #endregion
    }
}
