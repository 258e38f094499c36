/*
 * Reads, checks and tunes the Gantt schedule of one budget variant. Get_HGM_Data runs
 * PrikazDataHGM as one batch, and SestavDataHGM turns its six result sets into an HGMResult. It
 * rebuilds the node tree depth-first from the k_predch links and fills missing dates from the
 * parent. HGM_CheckDBChanges reruns only the node part (PrikazUzlyHGM) and compares the stamps the
 * client holds with the stored ones, so conflicting edits are reported per node. The two setters
 * each send one batch through ProvedNastaveni, which wraps it in its own transaction and reports a
 * failure in ExceptionInfo instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AspeSdilene.Enums;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Nastavení harmonogramu varianty v r_zakazky_var (sloupce, které přenáší import a export
    /// rozpočtu): typ_hgm_uroven je úroveň zobrazení Ganttu, typ_stav_hgm fáze harmonogramu
    /// (0 plán, 1 realizace "As built"). Výsledek nese chybu v ExceptionInfo.
    /// </summary>
    public partial class modulHarmonogram
    {
        /// <summary>
        /// Value of typ_stav_hgm that makes Set_HGM_Faze snapshot the plan dates; any other value
        /// only stores the phase.
        /// </summary>
        private const byte FazeRealizace = 1;

        /// <summary>
        /// Writes the display level directly to the variant row found by k_var. The byte is cast to
        /// int so the parameter's inferred SQL type is int.
        /// </summary>
        public Result_HGM Set_HGM_TypZobrazeni(int k_rstrom_var, int k_var, byte zobrazeni)
        {
            return ProvedNastaveni("update r_zakazky_var set typ_hgm_uroven = @zobrazeni where kod = @k_var", new SqlParameter[] {
                new SqlParameter("@zobrazeni", (int)zobrazeni),
                new SqlParameter("@k_var", k_var) });
        }

        /// <summary>
        /// Přepne fázi harmonogramu. Při přechodu do realizace se zahájení a dokončení varianty,
        /// objektů, stavebních dílů a činností (a datum milníků) zapíší jako plánované, aby je
        /// realizace mohla porovnávat s plánem (ZahajeniPuv, DokonceniPuv).
        /// </summary>
        public Result_HGM Set_HGM_Faze(int k_rstrom_var, byte faze)
        {
            // The variant key is resolved from the tree node inside the batch, so callers pass the
            // r_strom code. If no node matches, @k_var stays null, and every update that filters
            // on it touches no row.
            string prikaz = "declare @k_var int; select @k_var = k_vety from r_strom where kod = @k_rstrom; ";
            // Dates are copied only on a real transition into realization. The isnull guard treats
            // a null stored phase as 0 and compares it with @faze. Example: stored null and @faze
            // 1 copies the dates; stored 1 and @faze 1 skips the copy. Calling it again during
            // realization therefore keeps the first plan snapshot instead of overwriting it with
            // dates edited since.
            if (faze == FazeRealizace)
            {
                prikaz +=
                    "if isnull((select typ_stav_hgm from r_zakazky_var where kod = @k_var), 0) <> @faze begin " +
                    "update r_zakazky_var set zahajeni_plan = zahajeni, dokonceni_plan = dokonceni where kod = @k_var; " +
                    "update t set zahajeni_plan = t.zahajeni, dokonceni_plan = t.dokonceni from r_etapy_var t inner join dbo.uf_Nasledniky(@k_rstrom, 12) n on t.kod = n.k_vety; " +
                    "update t set zahajeni_plan = t.zahajeni, dokonceni_plan = t.dokonceni from r_stav_dily t inner join dbo.uf_Nasledniky(@k_rstrom, 14) n on t.kod = n.k_vety; " +
                    "update t set zahajeni_plan = t.zahajeni, dokonceni_plan = t.dokonceni from hgm_cinnosti t inner join dbo.uf_Nasledniky(@k_rstrom, 43) n on t.kod = n.k_vety; " +
                    "update t set datum_plan = t.datum from r_milniky t inner join dbo.uf_Nasledniky(@k_rstrom, 26) n on t.kod = n.k_vety; " +
                    "end; ";
            }
            // The phase is written in every case and last. Because of that order, the guard above
            // still sees the old phase within the same batch.
            prikaz += "update r_zakazky_var set typ_stav_hgm = @faze where kod = @k_var";
            // Only @k_rstrom and @faze are bound; @k_var is a local T-SQL variable declared at the
            // start of the batch.
            return ProvedNastaveni(prikaz, new SqlParameter[] {
                new SqlParameter("@k_rstrom", k_rstrom_var),
                new SqlParameter("@faze", (int)faze) });
        }

        /// <summary>
        /// Uzly harmonogramu varianty: uzel varianty (11) a pod ním objekty (12, r_etapy_var),
        /// stavební díly (14, r_stav_dily), položky (15, r_polozky), milníky (26, r_milniky) a
        /// činnosti (43, hgm_cinnosti) se sloupci, které přenáší export rozpočtu. Ukládá se do
        /// @uzly, z níž čtou další sady: vazby (r_vazby), měsíční rozpis (hgm_fp_rozpis), vazby
        /// přerušení (p_preruseni_vazby) a přerušení, na která odkazují, se základními.
        /// </summary>
        private const string PrikazUzlyHGM =
            "declare @k_rstrom int; select @k_rstrom = kod from r_strom where k_vety = @k_var and k_typ_uzlu = 11; " +
            "declare @uzly table (kod int primary key, k_predch int, k_typ_uzlu int, k_vety int, znacka varchar(255), nazev varchar(1000), " +
            "zahajeni datetime, dokonceni datetime, zahajeni_plan datetime, dokonceni_plan datetime, typ_pozice int, index_pozice varchar(50), " +
            "wbs varchar(255), hotovo decimal(19,4), typ_cinnosti int, cena decimal(19,4), razitko varbinary(8)); " +
            "insert into @uzly select @k_rstrom, null, 11, t.kod, t.znacka, t.nazev, t.zahajeni, t.dokonceni, t.zahajeni_plan, t.dokonceni_plan, null, null, null, null, null, null, t.razitko from r_zakazky_var t where t.kod = @k_var; " +
            "insert into @uzly select n.kod, n.k_predch, 12, t.kod, t.znacka, t.nazev, t.zahajeni, t.dokonceni, t.zahajeni_plan, t.dokonceni_plan, t.typ_pozice_hgm, t.index_pozice, t.wbs, t.hgm_proc_hotovo, null, null, t.razitko from dbo.uf_Nasledniky(@k_rstrom, 12) n inner join r_etapy_var t on t.kod = n.k_vety; " +
            "insert into @uzly select n.kod, n.k_predch, 14, t.kod, t.znacka, t.nazev, t.zahajeni, t.dokonceni, t.zahajeni_plan, t.dokonceni_plan, t.typ_pozice_hgm, t.index_pozice, t.wbs, t.hgm_proc_hotovo, null, null, t.razitko from dbo.uf_Nasledniky(@k_rstrom, 14) n inner join r_stav_dily t on t.kod = n.k_vety; " +
            "insert into @uzly select n.kod, n.k_predch, 15, t.kod, t.znacka, t.nazev, t.zahajeni, t.dokonceni, null, null, null, null, null, null, null, null, t.razitko from dbo.uf_Nasledniky(@k_rstrom, 15) n inner join r_polozky t on t.kod = n.k_vety; " +
            "insert into @uzly select n.kod, n.k_predch, 26, t.kod, t.znacka, t.nazev, t.datum, t.datum, t.datum_plan, t.datum_plan, t.typ_pozice, t.index_pozice, t.wbs, null, null, null, t.razitko from dbo.uf_Nasledniky(@k_rstrom, 26) n inner join r_milniky t on t.kod = n.k_vety; " +
            "insert into @uzly select n.kod, n.k_predch, 43, t.kod, t.znacka, t.nazev, t.zahajeni, t.dokonceni, t.zahajeni_plan, t.dokonceni_plan, t.typ_pozice_hgm, t.index_pozice, t.wbs, t.hgm_proc_hotovo, t.typ_cinnosti, t.OC, t.razitko from dbo.uf_Nasledniky(@k_rstrom, 43) n inner join hgm_cinnosti t on t.kod = n.k_vety; " +
            "select * from @uzly; ";

        /// <summary>
        /// Appends five result sets to the node batch, so DataSet tables 1 to 5 are bonds, monthly
        /// breakdown, interruption links, interruption catalogue and the variant header.
        /// SestavDataHGM and Save_HGM_Data read them by these positions, so reordering the selects
        /// shifts every index. The catalogue set also contains every row with zakladni = 1, even
        /// one no node uses. SloupecZaokrouhleni is concatenated into the SQL text as a column
        /// name, not bound as a parameter.
        /// </summary>
        private const string PrikazDataHGM = PrikazUzlyHGM +
            "select kod, k_strom_od, k_strom_do, odstup, typ_vazby, razitko from r_vazby where k_strom_od in (select kod from @uzly) or k_strom_do in (select kod from @uzly); " +
            "select kod, k_rstrom, rok, mesic, cena_plan, cena_skut from hgm_fp_rozpis where k_rstrom in (select kod from @uzly); " +
            "select kod, k_preruseni, k_rstrom, k_varianta, razitko from p_preruseni_vazby where k_rstrom in (select kod from @uzly) or k_varianta = @k_var; " +
            "select * from p_preruseni where zakladni = 1 or kod in (select k_preruseni from p_preruseni_vazby where k_rstrom in (select kod from @uzly) or k_varianta = @k_var); " +
            "select v.kod as k_varianta, v.znacka as znacka_var, v.nazev as nazev_var, v.typ_stav_hgm, v.typ_hgm_uroven, v.datum_aktualizace, v." + SloupecZaokrouhleni + " as zaokrouhleni, " +
            "v.zahajeni, v.dokonceni, z.kod as k_zakazka, z.znacka, z.nazev from r_zakazky_var v inner join r_zakazky z on z.kod = v.k_zakazka where v.kod = @k_var";

        public HGMResult Get_HGM_Data(int k_varianta)
        {
            // The single @k_var parameter feeds the node part, which looks up the variant's tree
            // node of type 11, and all the later sets.
            DataSet ds = Tabulky.ProvedPrikazVracejiciData(PrikazDataHGM, new SqlParameter[] { new SqlParameter("@k_var", k_varianta) });
            HGMResult vysledek = SestavDataHGM(ds);
            // Nastaveni comes from a separate call made after the sets are assembled, so it is not
            // read in the same batch.
            vysledek.Nastaveni = GetGanttSetting(k_varianta);
            return vysledek;
        }

        /// <summary>
        /// Výsledek Get_HGM_Data ze sad PrikazDataHGM. Uzly jdou od uzlu varianty dolů, každý za
        /// svým předchůdcem; uzel bez zahájení nebo dokončení přebírá termín předchůdce.
        /// </summary>
        internal static HGMResult SestavDataHGM(DataSet ds)
        {
            // All lists start empty, so a variant without rows yields empty lists rather than
            // nulls.
            HGMResult vysledek = new HGMResult
            {
                Data = new List<HGMData>(),
                Vazby = new List<HGMVazby>(),
                Rozpis = new List<HGMRozpis>(),
                VyznamneBody = new List<HGMVyznamnyBod>(),
                CiselnikPreruseni = new List<Ciselnik_Preruseni_Det_Dto>(),
                PreruseniVazby = new List<HGMPreruseniVazby>(),
                VarDetail = new List<StavbaVar_Det_Dto>()
            };

            // Table 5 is the variant header; when the variant does not exist it has no row, and
            // the root's fallback dates below come from today.
            DataRow var = ds.Tables[5].Rows.Count > 0 ? ds.Tables[5].Rows[0] : null;
            // Fallback dates for the root: a missing start becomes today and a missing end becomes
            // the start. Example: start 1 March with no end gives 1 March for both.
            DateTime zahajeniVar = var != null && var["zahajeni"] is DateTime ? (DateTime)var["zahajeni"] : DateTime.Today;
            DateTime dokonceniVar = var != null && var["dokonceni"] is DateTime ? (DateTime)var["dokonceni"] : zahajeniVar;

            // Children are grouped under the r_strom code of their parent (k_predch), so
            // PridejUzel can walk down from the root without rescanning the table.
            Dictionary<int, List<DataRow>> deti = new Dictionary<int, List<DataRow>>();
            DataRow koren = null;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The variant row is inserted with a null k_predch, which marks it as the root
                // here.
                if (dr["k_predch"] == DBNull.Value)
                {
                    koren = dr;
                    continue;
                }
                int predch = Convert.ToInt32(dr["k_predch"]);
                if (!deti.ContainsKey(predch))
                    deti.Add(predch, new List<DataRow>());
                deti[predch].Add(dr);
            }
            // Rows whose parent chain does not reach the root are never added to Data. If no root
            // exists, because the variant has no type-11 node, Data stays empty.
            if (koren != null)
                PridejUzel(vysledek.Data, koren, deti, zahajeniVar, dokonceniVar);

            foreach (DataRow dr in ds.Tables[1].Rows)
            {
                // A null odstup or typ_vazby becomes 0. Razitko stays null when the column is
                // DBNull, because the as cast yields null for it.
                vysledek.Vazby.Add(new HGMVazby
                {
                    Kod = Convert.ToInt32(dr["kod"]),
                    k_r_strom_od = Convert.ToInt32(dr["k_strom_od"]),
                    k_r_strom_do = Convert.ToInt32(dr["k_strom_do"]),
                    MinOdstup = CeleCislo(dr["odstup"]) ?? 0,
                    TypVazby = Convert.ToByte(CeleCislo(dr["typ_vazby"]) ?? 0),
                    Razitko = dr["razitko"] as byte[]
                });
            }

            // Rows are taken in query order; the select has no order by, so month order is not
            // guaranteed.
            foreach (DataRow dr in ds.Tables[2].Rows)
            {
                vysledek.Rozpis.Add(new HGMRozpis
                {
                    Kod = Convert.ToInt32(dr["kod"]),
                    K_rstrom = Convert.ToInt32(dr["k_rstrom"]),
                    Rok = Convert.ToInt32(dr["rok"]),
                    Mesic = Convert.ToInt32(dr["mesic"]),
                    CenaPlan = Castka(dr["cena_plan"]),
                    CenaSkut = Castka(dr["cena_skut"])
                });
            }

            // Collects catalogue codes linked to a specific node so the catalogue loop can mark
            // them; links bound only to the variant are not collected.
            List<int> preruseniUzlu = new List<int>();
            foreach (DataRow dr in ds.Tables[3].Rows)
            {
                // A link with k_rstrom belongs to a node. Otherwise Varianta is true only when
                // k_varianta is filled, so a row with both columns null is neither.
                int? k_rstrom = CeleCislo(dr["k_rstrom"]);
                if (k_rstrom.HasValue)
                    preruseniUzlu.Add(Convert.ToInt32(dr["k_preruseni"]));
                vysledek.PreruseniVazby.Add(new HGMPreruseniVazby
                {
                    Kod = Convert.ToInt32(dr["kod"]),
                    K_Preruseni = Convert.ToInt32(dr["k_preruseni"]),
                    K_rstrom = k_rstrom,
                    Varianta = !k_rstrom.HasValue && dr["k_varianta"] != DBNull.Value,
                    Razitko = dr["razitko"] as byte[]
                });
            }

            foreach (DataRow dr in ds.Tables[4].Rows)
            {
                // Duplicates in preruseniUzlu do no harm, because the list is only tested with
                // Contains.
                Ciselnik_Preruseni_Det_Dto preruseni = PreruseniZRadku(dr);
                // Přerušení u uzlů (typ použití 1) hledá klient při ukládání, aby je znovu nezaložil.
                if (preruseniUzlu.Contains(preruseni.Kod))
                    preruseni.TypPouziti = 1;
                vysledek.CiselnikPreruseni.Add(preruseni);
            }

            // Without a header row, TypZobrazeni, DatumAktualizace and FaktorZaokrouhleni keep
            // their defaults and VarDetail stays empty.
            if (var != null)
            {
                vysledek.VarDetail.Add(new StavbaVar_Det_Dto
                {
                    Stavba = new HGMPrvekDetail { Kod = Convert.ToInt32(var["k_zakazka"]), Znacka = Text(var["znacka"]), Nazev = Text(var["nazev"]) },
                    Varianta = new HGMPrvekDetail { Kod = Convert.ToInt32(var["k_varianta"]), Znacka = Text(var["znacka_var"]), Nazev = Text(var["nazev_var"]), Faze = CeleCislo(var["typ_stav_hgm"]) ?? 0 },
                    Zahajeni = var["zahajeni"] as DateTime?,
                    Dokonceni = var["dokonceni"] as DateTime?
                });
                // Null display level, phase and rounding factor all fall back to 0.
                vysledek.TypZobrazeni = Convert.ToByte(CeleCislo(var["typ_hgm_uroven"]) ?? 0);
                vysledek.DatumAktualizace = var["datum_aktualizace"] as DateTime?;
                vysledek.FaktorZaokrouhleni = CeleCislo(var["zaokrouhleni"]) ?? 0;
            }
            return vysledek;
        }

        /// <summary>
        /// Adds the node and then its children, depth-first, so each node follows its parent and
        /// precedes the next sibling's subtree. Each child receives this node's effective dates,
        /// not the stored ones, so a missing date cascades down several levels. The recursion depth
        /// equals the tree depth.
        /// </summary>
        private static void PridejUzel(List<HGMData> data, DataRow dr, Dictionary<int, List<DataRow>> deti, DateTime zahajeniPredch, DateTime dokonceniPredch)
        {
            int typ = Convert.ToInt32(dr["k_typ_uzlu"]);
            // A missing start takes the parent's start. A missing end takes the parent's end, but
            // never one earlier than this node's start. Example: parent 1–10 May and a node
            // starting 15 May with no end gives an end of 15 May, not 10 May.
            DateTime zahajeni = dr["zahajeni"] is DateTime ? (DateTime)dr["zahajeni"] : zahajeniPredch;
            DateTime dokonceni = dr["dokonceni"] is DateTime ? (DateTime)dr["dokonceni"] : (dokonceniPredch < zahajeni ? zahajeni : dokonceniPredch);
            int indexPozice;
            // index_pozice is text; TryParse leaves 0 when it is null or not a number, so '12'
            // gives 12 and 'A1' gives 0.
            int.TryParse(Text(dr["index_pozice"]), out indexPozice);
            // Kod is the record key in the type's own table, while KodRstrom is the tree node key
            // that links and bonds use. Trvani counts calendar days inclusively from the date
            // parts: 3 May to 5 May gives 3, and a single day gives 1.
            HGMData uzel = new HGMData
            {
                Kod = Convert.ToInt32(dr["k_vety"]),
                KodRstrom = Convert.ToInt32(dr["kod"]),
                KodPredchudce = CeleCislo(dr["k_predch"]),
                Znacka = Text(dr["znacka"]),
                Nazev = Text(dr["nazev"]),
                Typ = (TYP_UZLU)typ,
                KodTypuzlu = typ,
                TypCinnosti = CeleCislo(dr["typ_cinnosti"]) ?? 0,
                Zahajeni = zahajeni,
                Dokonceni = dokonceni,
                ZahajeniPuv = dr["zahajeni_plan"] as DateTime?,
                DokonceniPuv = dr["dokonceni_plan"] as DateTime?,
                Trvani = (dokonceni.Date - zahajeni.Date).Days + 1,
                TypPozice = CeleCislo(dr["typ_pozice"]) ?? 0,
                IndexPozice = indexPozice,
                Pozice = indexPozice,
                WBS = Text(dr["wbs"]),
                Hotovo = Castka(dr["hotovo"]) ?? 0m,
                CenaPlan = Castka(dr["cena"]),
                Decimals = 2,
                Razitko = dr["razitko"] as byte[]
            };
            // Added before its children, so the list ends up in pre-order.
            data.Add(uzel);

            List<DataRow> podrizene;
            if (deti.TryGetValue(uzel.KodRstrom, out podrizene))
            {
                // Siblings are ordered by wbs with ordinal comparison, and a null wbs counts as
                // empty. Nodes without wbs therefore come first, and '10' sorts before '2'.
                podrizene.Sort((a, b) => string.CompareOrdinal(Text(a["wbs"]) ?? "", Text(b["wbs"]) ?? ""));
                foreach (DataRow d in podrizene)
                    PridejUzel(data, d, deti, zahajeni, dokonceni);
            }
        }

        /// <summary>
        /// Null and DBNull become null; any other value goes through ToString with trailing spaces
        /// removed.
        /// </summary>
        private static string Text(object hodnota)
        {
            return hodnota == null || hodnota == DBNull.Value ? null : hodnota.ToString().TrimEnd();
        }

        /// <summary>Uzel, jehož razítko klient poslal, v databázi už není.</summary>
        internal const int ChybaUzelSmazan = 1;
        /// <summary>Uzel v databázi mezitím změnil jiný uživatel (razítko se liší).</summary>
        internal const int ChybaUzelZmenen = 2;

        /// <summary>
        /// Porovná razítka uzlů, které má klient, s razítky záznamů v databázi (uzly jako
        /// v Get_HGM_Data) a vrátí uzly smazané nebo změněné od načtení. Uzly bez razítka (nové)
        /// se nekontrolují.
        /// </summary>
        public Result_HGM_CheckDBChanges HGM_CheckDBChanges(List<HGMErrWarnControlClass> razitka, int k_varianta)
        {
            // Runs only the node batch, without a transaction. Any exception is reported in
            // ExceptionInfo, and Data is then not assigned.
            Result_HGM_CheckDBChanges vysledek = new Result_HGM_CheckDBChanges();
            try
            {
                DataSet ds = Tabulky.ProvedPrikazVracejiciData(PrikazUzlyHGM, new SqlParameter[] { new SqlParameter("@k_var", k_varianta) });
                vysledek.Data = PorovnejRazitka(razitka, ds.Tables[0]);
            }
            catch (Exception ex)
            {
                vysledek.ExceptionInfo = ex.Message;
            }
            return vysledek;
        }

        /// <summary>
        /// Builds a lookup of the current stamps keyed by r_strom code and classifies each client
        /// node. A node absent from the set is deleted; a stored stamp that differs or is null
        /// means changed. Example: client node 120 with stamp A while the database holds stamp B
        /// gives ErrorType 2; client node 121 not found gives 1. The client's own objects get
        /// ErrorType and are returned, so the caller's list sees the same values.
        /// </summary>
        internal static List<HGMErrWarnControlClass> PorovnejRazitka(List<HGMErrWarnControlClass> razitka, DataTable uzly)
        {
            // Indexer assignment rather than Add, so a repeated kod does not throw; the last row
            // wins.
            Dictionary<int, byte[]> vDatabazi = new Dictionary<int, byte[]>();
            foreach (DataRow dr in uzly.Rows)
                vDatabazi[Convert.ToInt32(dr["kod"])] = dr["razitko"] as byte[];

            List<HGMErrWarnControlClass> chyby = new List<HGMErrWarnControlClass>();
            // A null client list gives an empty result, not null.
            if (razitka == null)
                return chyby;
            foreach (HGMErrWarnControlClass uzel in razitka)
            {
                // A negative KodRStrom is a client-side code that is not yet in r_strom, so it is
                // skipped like a node without a stamp.
                if (uzel.Razitko == null || uzel.KodRStrom < 0)
                    continue;
                byte[] razitko;
                if (!vDatabazi.TryGetValue(uzel.KodRStrom, out razitko))
                    uzel.ErrorType = ChybaUzelSmazan;
                else if (razitko == null || !StejnaRazitka(razitko, uzel.Razitko))
                    uzel.ErrorType = ChybaUzelZmenen;
                else
                    continue;
                chyby.Add(uzel);
            }
            return chyby;
        }

        /// <summary>
        /// Byte-by-byte comparison; arrays of different length are unequal. Both arrays must be
        /// non-null, which the only caller checks beforehand.
        /// </summary>
        private static bool StejnaRazitka(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        /// <summary>
        /// Runs one command batch inside its own transaction: it commits on success and rolls back
        /// on any exception. The message goes to ExceptionInfo and Uspech stays at its default; the
        /// value returned by the batch is ignored.
        /// </summary>
        private static Result_HGM ProvedNastaveni(string prikaz, SqlParameter[] par)
        {
            Result_HGM vysledek = new Result_HGM();
            Tabulky.ZacniTransakci();
            try
            {
                Tabulky.ProvedPrikazVracejiciHodnotu(prikaz, par);
                Tabulky.PotvrdTransakci();
                vysledek.Uspech = true;
            }
            catch (Exception ex)
            {
                Tabulky.ZrusTransakci();
                vysledek.ExceptionInfo = ex.Message;
            }
            return vysledek;
        }
    }
}
