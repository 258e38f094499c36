/*
 * Saves the Gantt schedule sent by the client in one transaction. It first reads the current state
 * with the same batch as Get_HGM_Data. It then writes the interruption catalogue, nodes,
 * deletions, bonds, monthly plan and interruption links, in that order, and the first exception
 * rolls everything back. Negative client codes stand for records created in this save. noveUzly
 * and the dictionary returned by UlozCiselnikPreruseni map them to the real codes, so each step
 * that refers to nodes or interruptions has to run after the step that creates them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Uložení harmonogramu z klienta (PripravaSaveParam). Nové uzly (záporný KodRstrom) jsou
    /// činnosti (hgm_cinnosti, uzel 43) nebo milníky (r_milniky, uzel 26) a dostanou uzel
    /// v r_strom; uzly, které klient měl (Detaily) a už neposílá, se smažou, jde-li o činnost
    /// nebo milník. Vazby (r_vazby), měsíční plán (hgm_fp_rozpis) a vazby přerušení
    /// (p_preruseni_vazby) se srovnají s tím, co je v databázi. Úspěch vrací null, chybu
    /// Result_HGM s ExceptionInfo (tak to čte klient).
    /// </summary>
    public partial class modulHarmonogram
    {
        /// <summary>
        /// Node type codes in r_strom.k_typ_uzlu, the same values the read batch assigns.
        /// </summary>
        private const int TypVarianta = 11, TypObjekt = 12, TypStavebniDil = 14, TypPolozka = 15, TypMilnik = 26, TypCinnostHGM = 43;

        public Result_HGM Save_HGM_Data(PripravaSaveParam parametry)
        {
            Tabulky.ZacniTransakci();
            try
            {
                // The state is read inside the transaction and before any write, so the stored
                // tables later used for comparison show the database as it was before this save.
                DataSet stav = Tabulky.ProvedPrikazVracejiciData(PrikazDataHGM, new SqlParameter[] { new SqlParameter("@k_var", parametry.k_varianta) });
                // Maps each existing r_strom code of the variant to its node type; created nodes
                // are added to it and deleted ones removed.
                Dictionary<int, int> typyUzlu = new Dictionary<int, int>();
                foreach (DataRow dr in stav.Tables[0].Rows)
                    typyUzlu[Convert.ToInt32(dr["kod"])] = Convert.ToInt32(dr["k_typ_uzlu"]);

                // Saved first because UlozVazbyPreruseni needs the real codes of new
                // interruptions.
                Dictionary<int, int> kodyPreruseni = UlozCiselnikPreruseni(parametry.PreruseniCiselnik);
                Dictionary<int, int> noveUzly = new Dictionary<int, int>();
                List<int> poslane = new List<int>();
                if (parametry.Cinnosti != null)
                {
                    foreach (HGMData uzel in parametry.Cinnosti)
                        poslane.Add(UlozUzel(uzel, typyUzlu, noveUzly));
                }
                // Must follow the node loop, because a node listed in poslane is never deleted.
                SmazOdebraneUzly(parametry.Detaily, poslane, typyUzlu);
                // Bonds come after the nodes, so negative endpoints can be mapped through
                // noveUzly.
                UlozVazby(parametry.Vazby, stav.Tables[1], noveUzly);
                UlozRozpisHGM(parametry.NelinearniRozpis, poslane, stav.Tables[2], noveUzly);
                UlozVazbyPreruseni(parametry.PreruseniVazby, stav.Tables[3], kodyPreruseni, noveUzly, parametry.k_varianta);

                Tabulky.PotvrdTransakci();
                return null;
            }
            catch (Exception ex)
            {
                // Any exception from any step undoes every write, including new catalogue rows and
                // tree nodes.
                Tabulky.ZrusTransakci();
                return new Result_HGM { Uspech = false, ExceptionInfo = ex.Message };
            }
        }

        /// <summary>
        /// Null becomes DBNull.Value, because a SqlParameter whose value is null is not sent to the
        /// server at all.
        /// </summary>
        private static object Hodnota(object hodnota)
        {
            return hodnota ?? DBNull.Value;
        }

        /// <summary>
        /// Negative codes found in noveUzly become the created r_strom code; other codes pass
        /// through unchanged. Example: -3 mapped to 5012 gives 5012, while an unmapped -4 stays -4.
        /// </summary>
        private static int Uzel(int kod, Dictionary<int, int> noveUzly)
        {
            int novy;
            return kod < 0 && noveUzly.TryGetValue(kod, out novy) ? novy : kod;
        }

        /// <summary>Nová přerušení číselníku založí, známá přepíše; vrací nové kódy za záporné.</summary>
        private static Dictionary<int, int> UlozCiselnikPreruseni(List<Ciselnik_Preruseni_Det_Dto> ciselnik)
        {
            Dictionary<int, int> nove = new Dictionary<int, int>();
            if (ciselnik == null)
                return nove;
            foreach (Ciselnik_Preruseni_Det_Dto p in ciselnik)
            {
                // Zero date parts and a zero weekday are stored as null, the form the lookups
                // search for. A missing znacka is stored as '-'.
                SqlParameter[] par = new SqlParameter[] {
                    new SqlParameter("@kod", p.Kod),
                    new SqlParameter("@znacka", (object)p.Znacka ?? "-"),
                    new SqlParameter("@nazev", Hodnota(p.Nazev)),
                    new SqlParameter("@den", Hodnota(NulaJakoNull(p.Den))),
                    new SqlParameter("@mesic", Hodnota(NulaJakoNull(p.Mesic))),
                    new SqlParameter("@rok", Hodnota(NulaJakoNull(p.Rok))),
                    new SqlParameter("@weekday", Hodnota(NulaJakoNull(p.WeekDay))),
                    new SqlParameter("@delka", p.Trvani),
                    new SqlParameter("@typ_preruseni", p.Typ ? 1 : 0),
                    new SqlParameter("@jednoraz", p.Jednoraz) };
                // A negative Kod is a new row: it is inserted with zakladni 0, and its identity is
                // recorded against the client code. Example: client -1 inserted as 340 gives
                // nove[-1] = 340.
                if (p.Kod < 0)
                {
                    nove[p.Kod] = Convert.ToInt32(Tabulky.ProvedPrikazVracejiciHodnotu(
                        "insert into p_preruseni (znacka, nazev, typ_preruseni, den, mesic, rok, weekday, delka, zakladni, jednoraz) " +
                        "values (@znacka, @nazev, @typ_preruseni, @den, @mesic, @rok, @weekday, @delka, 0, @jednoraz); select cast(scope_identity() as int)", par));
                }
                else
                {
                    // An existing catalogue row is updated by its kod and gets no entry in the
                    // returned map.
                    Tabulky.ProvedPrikazVracejiciHodnotu(
                        "update p_preruseni set znacka = @znacka, nazev = @nazev, den = @den, mesic = @mesic, rok = @rok, delka = @delka where kod = @kod", par);
                }
            }
            return nove;
        }

        /// <summary>
        /// Zapíše termíny a údaje uzlu do záznamu podle typu uzlu v r_strom; nový uzel založí.
        /// Vrací kód uzlu v r_strom.
        /// </summary>
        private static int UlozUzel(HGMData uzel, Dictionary<int, int> typyUzlu, Dictionary<int, int> noveUzly)
        {
            int typ;
            int kodRStrom = uzel.KodRstrom;
            // A node is created when its code is negative or does not belong to this variant. It
            // becomes a milestone if either Typ or KodTypuzlu is 26, and an activity otherwise.
            // Example: KodRstrom -2 with Typ 26 creates an r_milniky row.
            if (kodRStrom < 0 || !typyUzlu.TryGetValue(kodRStrom, out typ))
            {
                typ = (int)uzel.Typ == TypMilnik || uzel.KodTypuzlu == TypMilnik ? TypMilnik : TypCinnostHGM;
                kodRStrom = ZalozUzel(uzel, typ, noveUzly);
                // Registering the new node lets later lookups in this save find its type.
                typyUzlu[kodRStrom] = typ;
                return kodRStrom;
            }

            // On this path KodRstrom is an existing code, so @k_rstrom can be bound directly.
            SqlParameter[] par = ParametryUzlu(uzel);
            string tabulka = null, sloupce = null;
            // Each type writes only the columns it owns; variant and item rows take dates only. A
            // type outside the list leaves tabulka null, so nothing is written although the code
            // is still returned.
            switch (typ)
            {
                case TypVarianta:
                    tabulka = "r_zakazky_var"; sloupce = "zahajeni = @zahajeni, dokonceni = @dokonceni";
                    break;
                case TypObjekt:
                case TypStavebniDil:
                    tabulka = typ == TypObjekt ? "r_etapy_var" : "r_stav_dily";
                    // A negative @hotovo keeps the stored percentage. Example: with 40 stored,
                    // @hotovo -1 keeps 40 and @hotovo 60 stores 60.
                    sloupce = "zahajeni = @zahajeni, dokonceni = @dokonceni, typ_pozice_hgm = @typ_pozice, index_pozice = @index_pozice, wbs = @wbs, " +
                        "hgm_proc_hotovo = case when @hotovo < 0 then hgm_proc_hotovo else @hotovo end";
                    break;
                case TypPolozka:
                    tabulka = "r_polozky"; sloupce = "zahajeni = @zahajeni, dokonceni = @dokonceni";
                    break;
                case TypMilnik:
                    tabulka = "r_milniky";
                    // A milestone has a single date, taken from Zahajeni; a null znacka or nazev
                    // keeps the stored text.
                    sloupce = "datum = @zahajeni, znacka = isnull(@znacka, znacka), nazev = isnull(@nazev, nazev), typ_pozice = @typ_pozice, index_pozice = @index_pozice, wbs = @wbs";
                    break;
                case TypCinnostHGM:
                    tabulka = "hgm_cinnosti";
                    sloupce = "zahajeni = @zahajeni, dokonceni = @dokonceni, znacka = isnull(@znacka, znacka), nazev = isnull(@nazev, nazev), typ_cinnosti = @typ_cinnosti, " +
                        "typ_pozice_hgm = @typ_pozice, index_pozice = @index_pozice, wbs = @wbs, hgm_proc_hotovo = case when @hotovo < 0 then hgm_proc_hotovo else @hotovo end";
                    break;
            }
            if (tabulka != null)
            {
                // The record is found through its tree node (r_strom.k_vety), so the client only
                // needs to know the r_strom code.
                Tabulky.ProvedPrikazVracejiciHodnotu("update t set " + sloupce + " from " + tabulka + " t inner join r_strom s on s.k_vety = t.kod where s.kod = @k_rstrom",
                    par);
            }
            return kodRStrom;
        }

        /// <summary>
        /// One shared parameter set serves every node type; a statement simply ignores the
        /// parameters it does not reference.
        /// </summary>
        private static SqlParameter[] ParametryUzlu(HGMData uzel)
        {
            return new SqlParameter[] {
                new SqlParameter("@k_rstrom", uzel.KodRstrom),
                new SqlParameter("@znacka", Hodnota(uzel.Znacka)),
                new SqlParameter("@nazev", Hodnota(uzel.Nazev)),
                new SqlParameter("@zahajeni", uzel.Zahajeni),
                new SqlParameter("@dokonceni", uzel.Dokonceni),
                new SqlParameter("@typ_pozice", uzel.TypPozice),
                new SqlParameter("@index_pozice", uzel.IndexPozice),
                new SqlParameter("@wbs", Hodnota(uzel.WBS)),
                new SqlParameter("@hotovo", uzel.Hotovo),
                new SqlParameter("@typ_cinnosti", uzel.TypCinnosti) };
        }

        /// <summary>
        /// Inserts the record first, because the tree node needs its key in k_vety, then allocates
        /// an r_strom code and inserts the node under the mapped parent. The new code goes into
        /// noveUzly so that later nodes, bonds, monthly rows and interruption links using the
        /// client's negative code resolve to it.
        /// </summary>
        private static int ZalozUzel(HGMData uzel, int typ, Dictionary<int, int> noveUzly)
        {
            DataSet zaznam;
            if (typ == TypMilnik)
            {
                zaznam = Tabulky.VytvorDefaultniVetu("r_milniky");
                DataRow dr = zaznam.Tables[0].Rows[0];
                dr["znacka"] = Hodnota(uzel.Znacka);
                dr["nazev"] = Hodnota(uzel.Nazev);
                dr["datum"] = uzel.Zahajeni;
                dr["typ_pozice"] = uzel.TypPozice;
                dr["index_pozice"] = uzel.IndexPozice;
                dr["wbs"] = Hodnota(uzel.WBS);
            }
            else
            {
                zaznam = Tabulky.VytvorDefaultniVetu("hgm_cinnosti");
                DataRow dr = zaznam.Tables[0].Rows[0];
                dr["znacka"] = Hodnota(uzel.Znacka);
                dr["nazev"] = Hodnota(uzel.Nazev);
                dr["typ_cinnosti"] = uzel.TypCinnosti;
                dr["zahajeni"] = uzel.Zahajeni;
                dr["dokonceni"] = uzel.Dokonceni;
                dr["typ_pozice_hgm"] = uzel.TypPozice;
                dr["index_pozice"] = uzel.IndexPozice;
                dr["wbs"] = Hodnota(uzel.WBS);
                // Same rule as the update: a negative Hotovo leaves the value that
                // VytvorDefaultniVetu put in the row.
                if (uzel.Hotovo >= 0)
                    dr["hgm_proc_hotovo"] = uzel.Hotovo;
            }
            // The first value of the first returned row is taken as the new record's key.
            int kodVety = Tabulky.ZalozNovouVetu(zaznam, false)[0][0];

            int kodRStrom = Tabulky.NovyKod_RStrom();
            DataSet strom = Tabulky.VytvorDefaultniVetu("r_strom");
            DataRow uzelStromu = strom.Tables[0].Rows[0];
            uzelStromu["kod"] = kodRStrom;
            // A parent that is itself new is mapped only if it was created earlier in this save; a
            // null parent becomes 0.
            uzelStromu["k_predch"] = Uzel(uzel.KodPredchudce ?? 0, noveUzly);
            uzelStromu["k_typ_uzlu"] = typ;
            uzelStromu["k_vety"] = kodVety;
            Tabulky.ZalozNovouVetu(strom, false);

            // Keyed by the client's original negative code, which is what later references in this
            // save carry.
            noveUzly[uzel.KodRstrom] = kodRStrom;
            return kodRStrom;
        }

        /// <summary>Činnosti a milníky, které klient měl a už neposílá, se smažou i s vazbami.</summary>
        private static void SmazOdebraneUzly(List<HGMErrWarnControlClass> detaily, List<int> poslane, Dictionary<int, int> typyUzlu)
        {
            if (detaily == null)
                return;
            foreach (HGMErrWarnControlClass d in detaily)
            {
                int typ;
                // Only activities and milestones are deleted. Dropped variants, objects, building
                // parts and items stay, as do nodes sent in this save and codes unknown to this
                // variant.
                if (poslane.Contains(d.KodRStrom) || !typyUzlu.TryGetValue(d.KodRStrom, out typ) || (typ != TypMilnik && typ != TypCinnostHGM))
                    continue;
                // Dependent rows go first and the tree node before the record. @k_vety is read at
                // the start, because it can no longer be found once the r_strom row is gone.
                Tabulky.ProvedPrikazVracejiciHodnotu(
                    "declare @k_vety int; select @k_vety = k_vety from r_strom where kod = @k_rstrom; " +
                    "delete from r_vazby where k_strom_od = @k_rstrom or k_strom_do = @k_rstrom; " +
                    "delete from p_preruseni_vazby where k_rstrom = @k_rstrom; " +
                    "delete from hgm_fp_rozpis where k_rstrom = @k_rstrom; " +
                    "delete from r_strom where kod = @k_rstrom; " +
                    (typ == TypMilnik ? "delete from r_milniky where kod = @k_vety" : "delete from hgm_cinnosti where kod = @k_vety"),
                    new SqlParameter[] { new SqlParameter("@k_rstrom", d.KodRStrom) });
                // Removed from the type map so the code is treated as gone by later lookups.
                typyUzlu.Remove(d.KodRStrom);
            }
        }

        /// <summary>
        /// Stored bonds are matched by kod against the set read before the save: matches are
        /// updated and kept, and everything else is inserted. A positive kod that is not in the
        /// stored set is therefore inserted as a new bond.
        /// </summary>
        private static void UlozVazby(List<HGMVazby> vazby, DataTable ulozene, Dictionary<int, int> noveUzly)
        {
            List<int> zachovat = new List<int>();
            if (vazby != null)
            {
                foreach (HGMVazby v in vazby)
                {
                    SqlParameter[] par = new SqlParameter[] {
                        new SqlParameter("@kod", v.Kod),
                        new SqlParameter("@k_strom_od", Uzel(v.k_r_strom_od, noveUzly)),
                        new SqlParameter("@k_strom_do", Uzel(v.k_r_strom_do, noveUzly)),
                        new SqlParameter("@typ_vazby", (int)v.TypVazby),
                        new SqlParameter("@odstup", v.MinOdstup) };
                    if (v.Kod > 0 && ulozene.Select("kod = " + v.Kod).Length > 0)
                    {
                        zachovat.Add(v.Kod);
                        Tabulky.ProvedPrikazVracejiciHodnotu("update r_vazby set k_strom_od = @k_strom_od, k_strom_do = @k_strom_do, typ_vazby = @typ_vazby, odstup = @odstup where kod = @kod", par);
                    }
                    else
                    {
                        // k_strom_predch_od is copied from the start node's k_predch. If the
                        // mapped start node is not in r_strom, the select returns no row and
                        // nothing is inserted.
                        Tabulky.ProvedPrikazVracejiciHodnotu(
                            "insert into r_vazby (k_strom_od, k_strom_predch_od, k_strom_do, typ_vazby, odstup) " +
                            "select @k_strom_od, k_predch, @k_strom_do, @typ_vazby, @odstup from r_strom where kod = @k_strom_od", par);
                    }
                }
            }
            // Any stored bond not kept above is deleted, whether the client omitted it or sent it
            // under a non-matching kod.
            foreach (DataRow dr in ulozene.Rows)
            {
                int kod = Convert.ToInt32(dr["kod"]);
                if (!zachovat.Contains(kod))
                    Tabulky.ProvedPrikazVracejiciHodnotu("delete from r_vazby where kod = @kod", new SqlParameter[] { new SqlParameter("@kod", kod) });
            }
        }

        /// <summary>
        /// Nelineární rozpis uzlů: částky podle uzlu, roku a měsíce se přepíší nebo založí;
        /// měsíce poslaných uzlů, které v rozpisu nejsou, přijdou o plán (bez skutečnosti se smažou).
        /// </summary>
        private static void UlozRozpisHGM(List<HGMRozpis> rozpis, List<int> uzly, DataTable ulozene, Dictionary<int, int> noveUzly)
        {
            // Months are keyed as 'node/year/month' strings built from the mapped node code, so
            // the stored rows below compare by the same text form of their rok and mesic.
            HashSet<string> poslane = new HashSet<string>();
            if (rozpis != null)
            {
                foreach (HGMRozpis r in rozpis)
                {
                    int k_rstrom = Uzel(r.K_rstrom, noveUzly);
                    poslane.Add(k_rstrom + "/" + r.Rok + "/" + r.Mesic);
                    // Update or insert by node, year and month. Only cena_plan is written, so a
                    // stored actual amount stays.
                    Tabulky.ProvedPrikazVracejiciHodnotu(
                        "if exists (select 1 from hgm_fp_rozpis where k_rstrom = @k_rstrom and rok = @rok and mesic = @mesic) " +
                        "update hgm_fp_rozpis set cena_plan = @cena_plan where k_rstrom = @k_rstrom and rok = @rok and mesic = @mesic " +
                        "else insert into hgm_fp_rozpis (k_rstrom, rok, mesic, cena_plan) values (@k_rstrom, @rok, @mesic, @cena_plan)",
                        ParametryMesice(k_rstrom, r.Rok, r.Mesic, new SqlParameter("@cena_plan", Hodnota(r.CenaPlan))));
                }
            }
            foreach (DataRow dr in ulozene.Rows)
            {
                int k_rstrom = Convert.ToInt32(dr["k_rstrom"]);
                // Stored months of nodes the client did not send are left alone, as are months it
                // did send.
                if (!uzly.Contains(k_rstrom) || poslane.Contains(k_rstrom + "/" + dr["rok"] + "/" + dr["mesic"]))
                    continue;
                // A month with an actual amount keeps its row with the plan cleared; a month
                // without one is deleted.
                Tabulky.ProvedPrikazVracejiciHodnotu(dr["cena_skut"] == DBNull.Value
                    ? "delete from hgm_fp_rozpis where kod = @kod"
                    : "update hgm_fp_rozpis set cena_plan = null where kod = @kod",
                    new SqlParameter[] { new SqlParameter("@kod", dr["kod"]) });
            }
        }

        private static void UlozVazbyPreruseni(List<HGMPreruseniVazby> vazby, DataTable ulozene, Dictionary<int, int> kodyPreruseni, Dictionary<int, int> noveUzly, int k_varianta)
        {
            List<int> zachovat = new List<int>();
            if (vazby != null)
            {
                foreach (HGMPreruseniVazby v in vazby)
                {
                    int kPreruseni;
                    // An interruption created in this save is replaced by its new identity; other
                    // codes are used as sent.
                    if (!kodyPreruseni.TryGetValue(v.K_Preruseni, out kPreruseni))
                        kPreruseni = v.K_Preruseni;
                    // A variant-wide link stores k_varianta and a null node, while a node link
                    // stores the mapped node and a null variant.
                    SqlParameter[] par = new SqlParameter[] {
                        new SqlParameter("@kod", v.Kod),
                        new SqlParameter("@k_preruseni", kPreruseni),
                        new SqlParameter("@k_rstrom", v.Varianta ? (object)DBNull.Value : Uzel(v.K_rstrom ?? 0, noveUzly)),
                        new SqlParameter("@k_varianta", v.Varianta ? (object)k_varianta : DBNull.Value) };
                    if (v.Kod > 0 && ulozene.Select("kod = " + v.Kod).Length > 0)
                    {
                        zachovat.Add(v.Kod);
                        // A matched link only gets a new k_preruseni; its node and variant columns
                        // keep their stored values.
                        Tabulky.ProvedPrikazVracejiciHodnotu("update p_preruseni_vazby set k_preruseni = @k_preruseni where kod = @kod", par);
                    }
                    else
                    {
                        Tabulky.ProvedPrikazVracejiciHodnotu("insert into p_preruseni_vazby (k_preruseni, k_rstrom, k_varianta) values (@k_preruseni, @k_rstrom, @k_varianta)", par);
                    }
                }
            }
            foreach (DataRow dr in ulozene.Rows)
            {
                int kod = Convert.ToInt32(dr["kod"]);
                // Přerušení celé varianty (bez uzlu) klient nemusí posílat; maže se jen u uzlů.
                if (!zachovat.Contains(kod) && dr["k_rstrom"] != DBNull.Value)
                    Tabulky.ProvedPrikazVracejiciHodnotu("delete from p_preruseni_vazby where kod = @kod", new SqlParameter[] { new SqlParameter("@kod", kod) });
            }
        }
    }
}
