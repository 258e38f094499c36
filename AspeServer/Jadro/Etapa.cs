/*
 * Represents one stage node of the budget tree, stored as a row of r_etapy_var and linked into
 * r_strom, and serves it to the rest of the server: listing children for the schedule, building
 * default data for a new stage, saving, creating and deleting stages, and reading price and
 * cerpani totals. Most work goes through modulAspeServer.modulAspeSpravce.AspeTabulky, either as
 * SQL text or as stored procedures. These are keyed either by the record code (KodVety) or by the
 * tree code (KodRStrom/_kod_r_strom), and the two are never interchangeable. Writes open a
 * transaction with ZacniTransakci, end it with PotvrdTransakci and call ZrusTransakci on failure.
 * The KV and SR calculation datasets are built by choosing a builder from the variant's price
 * type. Each builder calls AspeAspe in a fixed order: structure and formulas, all coefficients,
 * the element structure, values, then coefficient values. Price totals recurse through child
 * stages and read stored rows only at stages without child stages.
 */
namespace AspeServer.Jadro
{
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeServer.Interface;
    using AspeShared;
    using AspeShared.Vypocet_KVSR;
    using AspeShared.Vypocet_KVSR.KV;
    using AspeShared.Vypocet_KVSR.SR;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Stage node built on Trida, whose inherited fields (_kod, _kod_r_strom, _k_predch_r_strom,
    /// _typ_uzlu) and helpers hold the tree link. This class adds stage-specific queries, saving,
    /// creation and calculation setup. Create returns an object already held for the same stage
    /// code before constructing a new one.
    /// </summary>
    public class Etapa : Trida, IEtapa, IRstrom, IPrvek, IDatasety_KVSR
    {
        /// <summary>
        /// Same table name the constructors pass to the base; used again for the direct typ_objektu
        /// update in VytvorNovouPolozku.
        /// </summary>
        private const string ETAPYTAB = "r_etapy_var";

        /// <summary>
        /// Binds only the record code and table. Unlike the public constructor it sets no r_strom
        /// link, so members that use the tree code need NastavOdkazRStrom to be called first.
        /// </summary>
        private Etapa(int kod_etapy) : base(kod_etapy, "r_etapy_var")
        {
        }

        /// <summary>
        /// Children for the schedule view, chosen by the first kind of successor that exists: child
        /// stages; else the budget items of every building part, flattened into one list; else
        /// budget items attached directly. A non-null but empty code array still ends the search at
        /// that kind and yields an empty list. With nothing attached at all the result is an empty
        /// list, never null.
        /// </summary>
        public override ArrayList ChildrenPH
        {
            get
            {
                ArrayList naslednici = new ArrayList();
                // Child stages take precedence; when this array is non-null the other kinds are
                // never looked at.
                int[] kodyNasledniku = VratKodyNasledniku(TYP_UZLU.ETAPA);
                if (kodyNasledniku != null)
                {
                    int[] kodyEtap = kodyNasledniku;
                    int i = 0;
                    while (i < kodyEtap.Length)
                    {
                        // VratNaslednika re-links each child to this stage's tree node before it
                        // is added.
                        IEtapa item = VratNaslednika(TYP_UZLU.ETAPA, kodyEtap[i]) as IEtapa;
                        naslednici.Add(item);
                        i++;
                    }
                    return naslednici;
                }
                // Reached only when there are no child stage codes at all.
                kodyNasledniku = VratKodyNasledniku(TYP_UZLU.STAVEBNI_DIL);
                if (kodyNasledniku != null)
                {
                    foreach (int kodDilu in kodyNasledniku)
                    {
                        int[] kodyPolozek;
                        IStavebniDil dil = VratNaslednika(TYP_UZLU.STAVEBNI_DIL, kodDilu) as IStavebniDil;
                        // A building part with no budget items contributes nothing. Parts follow
                        // the order of the codes array, and their items follow the order of
                        // VratKodyPolozekRozpoctu.
                        if ((kodyPolozek = dil.VratKodyPolozekRozpoctu()) != null)
                        {
                            foreach (int kodPolozky in kodyPolozek)
                            {
                                IPolozkaRozpoctu item = dil.VratPolozkuRozpoctu(kodPolozky);
                                naslednici.Add(item);
                            }
                        }
                    }
                    return naslednici;
                }
                // Last case: budget items attached directly to the stage.
                kodyNasledniku = VratKodyNasledniku(TYP_UZLU.POLOZKA_ROZPOČTŮ);
                if (kodyNasledniku == null)
                {
                    return naslednici;
                }
                foreach (int kodPolozky in kodyNasledniku)
                {
                    IPolozkaRozpoctu item = VratNaslednika(TYP_UZLU.POLOZKA_ROZPOČTŮ, kodPolozky) as IPolozkaRozpoctu;
                    naslednici.Add(item);
                }
                return naslednici;
            }
        }

        /// <summary>
        /// Schedule parent, given only when the tree parent is a variant or a stage; any other
        /// parent type yields null. UpdateVlastnosti reads dates from it, so a stage saved there
        /// needs such a parent.
        /// </summary>
        public override IPrvekHarmonogram ParentPH
        {
            get
            {
                IPrvek parent = Parent;
                TYP_UZLU typ = parent.TypPrvku;
                // Only the two schedule-capable parent kinds are mapped; the double cast
                // reinterprets the same parent object.
                switch (typ)
                {
                    case TYP_UZLU.VARIANTA:
                        return ((parent as IVarianta) as IPrvekHarmonogram);

                    case TYP_UZLU.ETAPA:
                        return ((parent as IEtapa) as IPrvekHarmonogram);
                }
                return null;
            }
        }

        /// <summary>
        /// Builds a fresh classifier on every read and points it at this stage's table only when it
        /// has no table set yet.
        /// </summary>
        public Iza3dovac VratZa3dovac
        {
            get
            {
                Iza3dovac zatridovac = new Za3dovac_class();
                if (zatridovac.ZatridovanaTabulka == null)
                {
                    zatridovac.ZatridovanaTabulka = NazevTabulky;
                }
                return zatridovac;
            }
        }

        /// <summary>
        /// Factory that reuses the object AspeVratInterface already holds for this stage code. A
        /// reused object keeps its existing tree links; only a newly constructed one takes
        /// kod_vety_r_strom and k_predch_r_strom from the arguments.
        /// </summary>
        public static Etapa Create(int kod_etapy, int kod_vety_r_strom, int k_predch_r_strom)
        {
            // The as-cast turns anything that is not an Etapa into null, which then leads to a new
            // instance.
            Etapa etapa = AspeVratInterface.VratVytvorenyIPrvek(kod_etapy, TYP_UZLU.ETAPA) as Etapa;
            if (etapa == null)
            {
                etapa = new Etapa(kod_etapy, kod_vety_r_strom, k_predch_r_strom);
            }
            return etapa;
        }

        /// <summary>
        /// Public constructor that also records the node's place in r_strom: its own tree code, the
        /// predecessor's tree code and the ETAPA node type.
        /// </summary>
        public Etapa(int kod_etapy, int kod_vety_r_strom, int k_predch_r_strom) : base(kod_etapy, "r_etapy_var")
        {
            NastavOdkazRStrom(kod_vety_r_strom, k_predch_r_strom, TYP_UZLU.ETAPA);
        }

        /// <summary>
        /// Empty override: the user check that UpdateVlastnosti and VytvorNovouPolozku run first
        /// does nothing for stages.
        /// </summary>
        protected override void OverUzivatele()
        {
        }

        /// <summary>
        /// Top-level type-15 descendants of this node for the schedule: one row per tree node, with
        /// the joined r_polozky columns and a successor count. The rsp.k_typ_uzlu &lt;&gt; 15
        /// filter drops nodes whose direct parent is also type 15, so nested ones are left out.
        /// Rows are ordered by znacka.
        /// </summary>
        public DataSet VratDSMilnikuEtHgm()
        {
            DataSet dsPolozky;
            try
            {
                // this._kod_r_strom is concatenated into the uf_nasledniky call, so the
                // descendants are those of this tree node rather than of the record code.
                string sqlStr = "select rs.kod,rs.k_predch,15 as k_typ_uzlu,rs.k_vety ,rp.znacka,rp.varianta,rp.por_cislo,rp.nazev " +
                ",dbo.uf_PocetNaslednikuRStrom(rs.kod) as pocet " +
                "from r_strom rs inner join r_strom rsp on rsp.kod = rs.k_predch inner join r_polozky rp on rp.kod = rs.k_vety " +
                "where rs.kod in (select kod from uf_nasledniky(" + this._kod_r_strom + ",15)) " +
                "AND rsp.k_typ_uzlu <> 15 order by rp.znacka";
                // The catch only rethrows, so any error from the query reaches the caller
                // unchanged.
                dsPolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlStr);
            }
            catch (Exception)
            {
                throw;
            }

            return dsPolozky;
        }

        /// <summary>
        /// Covers the same type-15 descendants as VratDSMilnikuEtHgm. Adds pol_dod, pocetDM (the
        /// number of r_polozky_dod rows, 0 through the left join and ISNULL when there are none)
        /// and nelin_roz (the number of r_polozky_rozpis rows). Type-26 milestone nodes from
        /// r_milniky are then merged into the same result.
        /// </summary>
        public DataSet VratDSNaslednikuEtHgm()
        {
            DataSet dsPolozky;
            try
            {

                string cmdTxt = "select rs.kod,rs.k_predch,15 as k_typ_uzlu,rs.k_vety ,rp.znacka,rp.varianta,rp.por_cislo,rp.nazev" +
                ",rp.pol_dod,ISNULL(RV2.pocet, 0) AS pocetDM " +
                ",dbo.uf_PocetNaslednikuRStrom(rs.kod) as pocet" +
                ",(select count(kod) from r_polozky_rozpis where k_polozka = rs.k_vety) as nelin_roz " +
                " from r_strom rs inner join r_strom rsp on rsp.kod = rs.k_predch inner join r_polozky rp on rp.kod = rs.k_vety " +
                "LEFT OUTER JOIN (SELECT k_polozka, COUNT(*) AS pocet FROM r_polozky_dod GROUP BY k_polozka) RV2 ON RV2.k_polozka = rs.k_vety " +
                "where rs.kod in (select kod from uf_nasledniky(" + this._kod_r_strom + ",15)) " +
                "AND rsp.k_typ_uzlu <> 15 order by rp.znacka";
                dsPolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdTxt);
                // Milestone rows have no item data, so the query fills varianta, por_cislo, pocet
                // and nelin_roz with constants that line up with the item query's columns before
                // the merge.
                cmdTxt = "select rs.kod, rs.k_predch,26 as k_typ_uzlu,rs.k_vety ,rm.znacka,'' as varianta,0 as por_cislo, rm.nazev " +
                        ",0 as pocet,0 as nelin_roz  from r_strom rs inner join r_strom rsp on rsp.kod = rs.k_predch inner join r_milniky rm " +
                        "on rm.kod = rs.k_vety where rs.kod in (select kod from uf_nasledniky(" + this._kod_r_strom + ",26)) " +
                        "AND rsp.k_typ_uzlu <> 15 order by rm.znacka";
                DataSet dsMilniky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdTxt);
                // The merge runs only when the milestone query gave a table; otherwise the item
                // rows are returned alone.
                if ((dsMilniky != null) && (dsMilniky.Tables.Count > 0))
                {
                    dsPolozky.Merge(dsMilniky.Tables[0]);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dsPolozky;
        }

        /// <summary>
        /// Date-range variant. Item rows come from usp_VratPolozkyProCerpaniZPHGM; milestones come
        /// from the same type-26 query as the parameterless overload, but without nelin_roz.
        /// </summary>
        public DataSet VratDSNaslednikuEtHgm(DateTime Od, DateTime Do)
        {
            DataSet dsPolozky;
            try
            {
                SqlParameter[] parametry;
                int i;
                // Parameters are filled by position in the order the procedure declares them: tree
                // code, start, end. The i counter walks 0, 1, 2.
                parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyProCerpaniZPHGM");
                parametry[i = 0].Value = KodRStrom;
                parametry[++i].Value = Od;
                parametry[++i].Value = Do;
                dsPolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyProCerpaniZPHGM", parametry);
                string sqlStr = "select rs.kod, rs.k_predch,26 as k_typ_uzlu,rs.k_vety ,rm.znacka,'' as varianta,0 as por_cislo, rm.nazev " +
                ",0 as pocet from r_strom rs inner join r_strom rsp on rsp.kod = rs.k_predch inner join r_milniky rm on rm.kod = rs.k_vety " +
                "where rs.kod in (select kod from uf_nasledniky(" + this._kod_r_strom + ",26)) " +
                "AND rsp.k_typ_uzlu <> 15 order by rm.znacka";
                DataSet dSAspe = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlStr);
                if ((dSAspe != null) && (dSAspe.Tables.Count > 0))
                {
                    dsPolozky.Merge(dSAspe.Tables[0]);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return dsPolozky;
        }

        /// <summary>
        /// Asks uf_JsouNadPodZP about the given tree code. The direct cast to bool needs the
        /// function to return a non-null bit.
        /// </summary>
        public bool JsouZPPodNadObjektem(int kodRStrom)
        {
            string cmdTxt = "select [dbo].[uf_JsouNadPodZP](" + kodRStrom + ")";
            return (bool)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(cmdTxt);
        }

        /// <summary>
        /// Deletes the stage together with its r_sr_hodnoty rows in one transaction, so either the
        /// values and the stage are both gone or, on any failure, both stay.
        /// </summary>
        public void SmazPrvek()
        {
            try
            {
                // Values are keyed by the record code KodVety, not the tree code.
                string cmdTxt = "delete r_sr_hodnoty where k_etapa = " + base.KodVety;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(cmdTxt, "r_sr_hodnoty");
                base.SmazPrvek(false, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception exception)
            {
                // Rollback comes first. The error is then rethrown as an AspeException with
                // SPRAVCE_CHYBA_MAZANI and the original exception's full ToString text, stack
                // trace included.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new AspeException(ErrorID.SPRAVCE_CHYBA_MAZANI, exception.ToString());
            }
        }

        /// <summary>
        /// Resolves one child by kind. The kod_xxx code is turned into an r_strom code, the element
        /// is fetched through AspeVratInterface, and NastavOdkazRStrom then links it under this
        /// stage's tree node. Only budget items, building parts and stages are handled; any other
        /// kind throws.
        /// </summary>
        public object VratNaslednika(TYP_UZLU t_uzlu, int kod_xxx)
        {
            int kod_r_strom;
            switch (t_uzlu)
            {
                case TYP_UZLU.POLOZKA_ROZPOČTŮ:
                    // The value from VratKodVetyNaslednikaRStrom is used as the child's r_strom
                    // code from here on, both for the lookup and for the link.
                    kod_r_strom = base.VratKodVetyNaslednikaRStrom(kod_xxx, TYP_UZLU.POLOZKA_ROZPOČTŮ);
                    PolozkaRozpoctu polozka = AspeVratInterface.VratIPrvek(TYP_UZLU.POLOZKA_ROZPOČTŮ, kod_r_strom, base.KodRStrom) as PolozkaRozpoctu;
                    // Sets the child's tree code and its predecessor to this stage's node before
                    // it is returned, so tree-based calls on it start from here.
                    polozka.NastavOdkazRStrom(kod_r_strom, base.KodRStrom, TYP_UZLU.POLOZKA_ROZPOČTŮ);
                    return polozka;

                case TYP_UZLU.STAVEBNI_DIL:
                    kod_r_strom = base.VratKodVetyNaslednikaRStrom(kod_xxx, TYP_UZLU.STAVEBNI_DIL);
                    StavebniDil dil = AspeVratInterface.VratIPrvek(TYP_UZLU.STAVEBNI_DIL, kod_r_strom, base.KodRStrom) as StavebniDil;
                    dil.NastavOdkazRStrom(kod_r_strom, base.KodRStrom, TYP_UZLU.STAVEBNI_DIL);
                    return dil;

                case TYP_UZLU.ETAPA:
                    kod_r_strom = base.VratKodVetyNaslednikaRStrom(kod_xxx, TYP_UZLU.ETAPA);
                    Etapa etapa = AspeVratInterface.VratIPrvek(TYP_UZLU.ETAPA, kod_r_strom, base.KodRStrom) as Etapa;
                    etapa.NastavOdkazRStrom(kod_r_strom, base.KodRStrom, TYP_UZLU.ETAPA);
                    return etapa;
            }
            // An unsupported kind reuses the delete error id together with its standard message.
            throw new AspeException(ErrorID.SPRAVCE_CHYBA_MAZANI, SdileneObjekty.ChyboveHlaseni(ErrorID.SPRAVCE_CHYBA_MAZANI));
        }

        /// <summary>
        /// Building parts under this node as value/text pairs. hodnota is the tree code from
        /// uf_Nasledniky for node type 14. popis is the right-trimmed znacka, a dash and the name,
        /// so znacka 'A1  ' with nazev 'Walls' gives 'A1 - Walls'. A missing znacka or name becomes
        /// an empty string.
        /// </summary>
        public DataTable VratSeznamSDVObjektu()
        {
            string cmdTxt = string.Format("select SD.kod as hodnota" +
        @",RTRIM(ISNULL(R_STAV_DILY.znacka,''))+' - '+ ISNULL(R_STAV_DILY.nazev,'') as popis, R_STAV_DILY.nazev from R_STAV_DILY inner join uf_Nasledniky({0},{1}) " +
       "SD\ton R_STAV_DILY.kod = SD.k_vety", KodRStrom, 14);
            DataSet dsDily = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(cmdTxt);
            // A null result gives an empty table instead, so callers can always bind the return
            // value.
            if (dsDily != null)
            {
                return dsDily.Tables[0];
            }
            return new DataTable();
        }

        /// <summary>
        /// Builds the data for a new stage at tree node kod_r_strom under k_predch_r_strom.
        /// Tables[0] is the default r_etapy_var row, Tables[1] an empty table and Tables[2] extra
        /// non-database columns; callers rely on these positions. Values come from the element at
        /// that node if it is a stage, otherwise from the nearest variant above it, and in both
        /// cases then from the IZakazka found by ParentSpecif.
        /// </summary>
        public DataSet DefaultNoveUdaje(bool onlyBaseTab, int kod_r_strom, int k_predch_r_strom)
        {
            DataSet dsNoveUdaje;
            dsNoveUdaje = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
            // An empty znacka replaces whatever default the table gives, so a new stage never
            // starts with a mark.
            dsNoveUdaje.Tables[0].Rows[0]["znacka"] = "";
            IPrvek prvek = AspeVratInterface.VratIPrvek(kod_r_strom, k_predch_r_strom);
            IEtapa etapa = prvek as IEtapa;
            DataTable prazdnaTabulka = new DataTable();
            // Placeholder at index 1, so the extra-columns table always lands at index 2.
            dsNoveUdaje.Tables.Add(prazdnaTabulka);
            if (!onlyBaseTab)
            {
                this.PridejDalsiSloupce(dsNoveUdaje);
                // The column added by PridejDalsiSloupce carries the hyphenated name
                // 'k_typ_pkv-c_kv_typy-typ_pkv', the three arguments joined by hyphens. The rename
                // swaps the hyphens for underscores, and AcceptChanges marks the set unchanged
                // before values are copied in.
                dsNoveUdaje.Tables[2].Columns["k_typ_pkv-c_kv_typy-typ_pkv"].ColumnName = "k_typ_pkv_c_kv_typy_typ_pkv";
                dsNoveUdaje.AcceptChanges();
            }
            if (etapa != null)
            {
                IEtapa nadrizenaEtapa;
                DataRow novyRadek = dsNoveUdaje.Tables[0].Rows[0];
                DataRow radekEtapy = etapa.VratVlastnosti(new string[] { "*" }).Tables[0].Rows[0];
                // Every column of the new row is copied from the source stage except kod, znacka,
                // nazev, nazev_jazyk, wbs and index_pozice. The new stage therefore inherits
                // dates, defaults and supplier, but not its code, mark or names. Indexing
                // radekEtapy by the same name needs the stage's '*' row to contain every column of
                // the default row.
                for (int i = 0; i < dsNoveUdaje.Tables[0].Columns.Count; i++)
                {
                    if ((((dsNoveUdaje.Tables[0].Columns[i].ColumnName != "kod") && (dsNoveUdaje.Tables[0].Columns[i].ColumnName != "znacka")) && ((dsNoveUdaje.Tables[0].Columns[i].ColumnName != "nazev") && (dsNoveUdaje.Tables[0].Columns[i].ColumnName != "nazev_jazyk"))) && ((dsNoveUdaje.Tables[0].Columns[i].ColumnName != "wbs") && (dsNoveUdaje.Tables[0].Columns[i].ColumnName != "index_pozice")))
                    {
                        novyRadek[dsNoveUdaje.Tables[0].Columns[i].ColumnName] = radekEtapy[dsNoveUdaje.Tables[0].Columns[i].ColumnName];
                    }
                }
                // The supplier is inherited upward: while the value is still empty and the current
                // stage has a stage parent, its value is copied. On exit nadrizenaEtapa is the top stage
                // of the chain, whose own value is tried below.
                for (nadrizenaEtapa = etapa; (nadrizenaEtapa.Parent.TypPrvku == TYP_UZLU.ETAPA) && (novyRadek["k_dodavatel"] == DBNull.Value); nadrizenaEtapa = nadrizenaEtapa.Parent as IEtapa)
                {
                    radekEtapy = nadrizenaEtapa.VratVlastnosti(new string[] { "*" }).Tables[0].Rows[0];
                    novyRadek["k_dodavatel"] = radekEtapy["k_dodavatel"];
                }
                // Fallback for the top stage of the chain. Trace for stage C under B under A under
                // a variant: the loop reads C, then B, and stops with A, whose own supplier is
                // read here. A value found earlier skips this step.
                if (novyRadek["k_dodavatel"] == DBNull.Value)
                {
                    radekEtapy = nadrizenaEtapa.VratVlastnosti(new string[] { "*" }).Tables[0].Rows[0];
                    novyRadek["k_dodavatel"] = radekEtapy["k_dodavatel"];
                }
                // false: only the extra columns and the k_provadi/sdruzeni row are filled. Party
                // and text fields keep what the copy from the source stage gave.
                this.PridejUdajeZeZakazky(dsNoveUdaje, kod_r_strom, k_predch_r_strom, false);
            }
            else
            {
                // No source stage, so climb to the nearest variant. If none is found before the
                // root, prvek ends null and neither variant nor IZakazka data are added.
                while ((prvek != null) && (prvek.TypPrvku != TYP_UZLU.VARIANTA))
                {
                    prvek = prvek.Parent;
                }
                IVarianta varianta = prvek as IVarianta;
                if (varianta != null)
                {
                    DataRow novyRadek = dsNoveUdaje.Tables[0].Rows[0];
                    // Only these six properties are taken from the variant.
                    DataSet dsVarianta = varianta.VratVlastnosti(new string[] { "zahajeni", "dokonceni", "typ_sazby_def", "typ_ceny_pr_def", "k_dz_def", "k_cen_uroven" });
                    if ((dsVarianta != null) && (dsVarianta.Tables.Count > 0))
                    {
                        DataRow radekVarianty = dsVarianta.Tables[0].Rows[0];
                        novyRadek["zahajeni"] = radekVarianty["zahajeni"];
                        novyRadek["dokonceni"] = radekVarianty["dokonceni"];
                        // The variant's *_def names map onto the stage's def_* columns:
                        // typ_sazby_def to def_typ_sazby, typ_ceny_pr_def to def_typ_ceny_pr,
                        // k_dz_def to def_k_dz.
                        novyRadek["def_typ_sazby"] = radekVarianty["typ_sazby_def"];
                        novyRadek["def_typ_ceny_pr"] = radekVarianty["typ_ceny_pr_def"];
                        novyRadek["def_k_dz"] = radekVarianty["k_dz_def"];
                        novyRadek["k_cen_uroven"] = radekVarianty["k_cen_uroven"];
                    }
                    // true: party and text fields from the IZakazka fill the still-empty columns
                    // of the new row, since no source stage supplied them.
                    this.PridejUdajeZeZakazky(dsNoveUdaje, kod_r_strom, k_predch_r_strom, true);
                }
            }
            // For an INVESTOR company a stage without k_typ_pkv gets no supplier, overriding
            // anything inherited above.
            if ((AspeSpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.INVESTOR) && (dsNoveUdaje.Tables[0].Rows[0]["k_typ_pkv"] == DBNull.Value))
            {
                dsNoveUdaje.Tables[0].Rows[0]["k_dodavatel"] = DBNull.Value;
            }
            return dsNoveUdaje;
        }

        /// <summary>
        /// Appends the extra-columns table to the set (index 2 when called from DefaultNoveUdaje)
        /// and adds the k_typ_pkv lookup column to it.
        /// </summary>
        private void PridejDalsiSloupce(DataSet ds)
        {
            DataTable tabulka = new DataTable();
            ds.Tables.Add(tabulka);
            ds.AcceptChanges();
            this.PridejOdpovidajiSloupecTabulky(tabulka, "k_typ_pkv", "c_kv_typy", "typ_pkv", typeof(int));
        }

        /// <summary>
        /// Adds nonDB_provadi, sdruzeni and pocetZP to Tables[2], creating that table when the set
        /// has only two, then fills them from the IZakazka above this node. With k_investor_kopie
        /// it also copies party and text fields into the stage row. A field is copied only where
        /// the row still holds DBNull, so values already inherited win. The column adds throw on a
        /// second call for the same set.
        /// </summary>
        private void PridejUdajeZeZakazky(DataSet ds, int kod_r_strom, int k_predch_r_strom, bool k_investor_kopie)
        {
            // With onlyBaseTab the set has only the base and placeholder tables, so the extra
            // table is created here.
            if (ds.Tables.Count < 3)
            {
                ds.Tables.Add(new DataTable());
            }
            ds.Tables[2].Columns.Add("nonDB_provadi", typeof(string));
            ds.Tables[2].Columns.Add("sdruzeni", typeof(bool));
            ds.Tables[2].Columns.Add("pocetZP", typeof(int));

            // With no IZakazka above this node, the three new columns are left without any row.
            IZakazka prvek = ParentSpecif(TYP_UZLU.SPECIFIKACE, kod_r_strom, k_predch_r_strom) as IZakazka;
            if (prvek != null)
            {
                DataRow radek = ds.Tables[0].Rows[0];
                // The last entry is an SQL expression, so sdruzeni comes back as 0 rather than
                // NULL when unset.
                DataSet dsZakazka = prvek.VratVlastnosti(new string[] { "k_investor", "k_dodavatel", "k_provadi", "k_projektant", "za_zhotov", "za_zhot_f", "za_objedn", "za_obje_f", "kde", "za_zhotov2", "za_zhot_f2", "za_objedn2", "za_obje_f2", "ing_popis_f", "k_ing_st", "ing_stavby", "ing_funkce" , "isnull(sdruzeni,0) as sdruzeni"});
                if (dsZakazka != null)
                {
                    if (k_investor_kopie)
                    {
                        if (radek["k_investor"] == DBNull.Value)
                        {
                            radek["k_investor"] = dsZakazka.Tables[0].Rows[0]["k_investor"];
                        }
                        if (radek["k_dodavatel"] == DBNull.Value)
                        {
                            radek["k_dodavatel"] = dsZakazka.Tables[0].Rows[0]["k_dodavatel"];
                        }
                        if (radek["k_projektant"] == DBNull.Value)
                        {
                            radek["k_projektant"] = dsZakazka.Tables[0].Rows[0]["k_projektant"];
                        }
                        // A few column names differ between the IZakazka row and the stage row:
                        // za_zhotov fills za_zhotovitele and za_objedn fills za_objednatele. The
                        // other fields keep the same name.
                        if (radek["za_zhotovitele"] == DBNull.Value)
                        {
                            radek["za_zhotovitele"] = dsZakazka.Tables[0].Rows[0]["za_zhotov"];
                        }
                        if (radek["za_zhot_f"] == DBNull.Value)
                        {
                            radek["za_zhot_f"] = dsZakazka.Tables[0].Rows[0]["za_zhot_f"];
                        }
                        if (radek["za_objednatele"] == DBNull.Value)
                        {
                            radek["za_objednatele"] = dsZakazka.Tables[0].Rows[0]["za_objedn"];
                        }
                        if (radek["za_obje_f"] == DBNull.Value)
                        {
                            radek["za_obje_f"] = dsZakazka.Tables[0].Rows[0]["za_obje_f"];
                        }
                        if (radek["kde"] == DBNull.Value)
                        {
                            radek["kde"] = dsZakazka.Tables[0].Rows[0]["kde"];
                        }
                        if (radek["za_zhotov2"] == DBNull.Value)
                        {
                            radek["za_zhotov2"] = dsZakazka.Tables[0].Rows[0]["za_zhotov2"];
                        }
                        if (radek["za_zhot_f2"] == DBNull.Value)
                        {
                            radek["za_zhot_f2"] = dsZakazka.Tables[0].Rows[0]["za_zhot_f2"];
                        }
                        if (radek["za_objedn2"] == DBNull.Value)
                        {
                            radek["za_objedn2"] = dsZakazka.Tables[0].Rows[0]["za_objedn2"];
                        }
                        if (radek["za_obje_f2"] == DBNull.Value)
                        {
                            radek["za_obje_f2"] = dsZakazka.Tables[0].Rows[0]["za_obje_f2"];
                        }
                        if (radek["ing_popis_f"] == DBNull.Value)
                        {
                            radek["ing_popis_f"] = dsZakazka.Tables[0].Rows[0]["ing_popis_f"];
                        }
                        if (radek["k_ing_st"] == DBNull.Value)
                        {
                            radek["k_ing_st"] = dsZakazka.Tables[0].Rows[0]["k_ing_st"];
                        }
                        if (radek["ing_stavby"] == DBNull.Value)
                        {
                            radek["ing_stavby"] = dsZakazka.Tables[0].Rows[0]["ing_stavby"];
                        }
                        if (radek["ing_funkce"] == DBNull.Value)
                        {
                            radek["ing_funkce"] = dsZakazka.Tables[0].Rows[0]["ing_funkce"];
                        }
                    }
                    // When k_provadi is set, a first Tables[2] row is added with display text from
                    // c_utvary, built as '[' + trimmed znacka + '] ' + trimmed nazev. For example,
                    // znacka 'U1 ' and nazev 'Site' give '[U1] Site'.
                    object provadi = dsZakazka.Tables[0].Rows[0]["k_provadi"];
                    if (provadi != DBNull.Value)
                    {
                        int kodProvadi = (int)provadi;
                        string condition = "kod = " + kodProvadi.ToString();
                        DataRow novyRadek = ds.Tables[2].NewRow();
                        ds.Tables[2].Rows.Add(novyRadek);
                        ds.Tables[2].Rows[0]["nonDB_provadi"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("'['+RTRIM(ISNULL(znacka,''))+'] '+ RTRIM(ISNULL(nazev,''))", "c_utvary", condition);
                    }
                    // The row count tells whether the k_provadi branch already created the row. If
                    // not, a fresh row carries sdruzeni and pocetZP 0; if so, sdruzeni is written
                    // onto that row.
                    if (ds.Tables[2].Rows.Count == 0)
                    {
                        DataRow novyRadek = ds.Tables[2].NewRow();
                        novyRadek["sdruzeni"] = dsZakazka.Tables[0].Rows[0]["sdruzeni"];
                        novyRadek["pocetZP"] = 0;
                        ds.Tables[2].Rows.Add(novyRadek);
                    }
                    else
                    {
                        ds.Tables[2].Rows[0]["sdruzeni"] = dsZakazka.Tables[0].Rows[0]["sdruzeni"];
                        ds.Tables[2].Rows[0]["pocetZP"] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns uf_Nasledniky output for this node and the given type, run by handing the SELECT
        /// text to usp_DZVratData as its first parameter.
        /// </summary>
        public DataSet VratVsechnyNaslednikyTypu(TYP_UZLU typ)
        {
            SqlParameter[] sqlParamArray = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZVratData");
            // The node type goes into the text as its int value.
            sqlParamArray[0].Value = string.Format("SELECT * from uf_Nasledniky({0},{1})", this.KodRStrom, (int)typ);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratData", sqlParamArray);
        }

        /// <summary>
        /// All r_polozky rows that are budget-item descendants of this node, matched through their
        /// k_vety record codes; runs through usp_DZVratData like VratVsechnyNaslednikyTypu.
        /// </summary>
        public DataSet VratDSVsechPR()
        {
            SqlParameter[] sqlParamArray = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DZVratData");
            sqlParamArray[0].Value = string.Format("SELECT * from r_polozky where kod = any(SELECT k_vety from uf_Nasledniky({0},{1}))", this.KodRStrom, (int)TYP_UZLU.POLOZKA_ROZPOČTŮ);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DZVratData", sqlParamArray);
        }

        /// <summary>
        /// Looks among this node's ancestors from uf_Predchudci for type-12 nodes whose record code
        /// has z_zjist_prot rows, and opens that stage. Any result that is not an int, such as no
        /// match, makes the method return null.
        /// </summary>
        public IEtapa VratEtapuNadrizenuCoMaZP()
        {
            IEtapa etapa = null;
            object kodEtapy = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select  distinct A.k_vety from uf_Predchudci(" + this.KodRStrom + ") A inner join z_zjist_prot Z  on A.k_vety = Z.k_etapa where k_typ_uzlu = 12 ");
            if (kodEtapy is int)
            {
                etapa = AspeSpravce.AspeRozpocet.OtevriEtapu(Convert.ToInt32(kodEtapy));
            }
            return etapa;
        }

        /// <summary>
        /// Saves stage properties and related multi-save data in one transaction, then moves the
        /// schedule dates. A change of the TELDAREL SPP value is reported after commit. Returns true
        /// only when the commit succeeded; a failure rolls back and throws an update error.
        /// </summary>
        public bool UpdateVlastnosti(DataSet ds, CSaveMultiPriprava multisave)
        {
            this.OverUzivatele();
            bool ulozeno = false;
            DataTable tabulka = ds.Tables[0];

            this.JenSouvisejiciSloupce(tabulka);
            // typ_objektu is pushed down to the child stages only when the predecessor node has
            // type 11. The unboxing cast needs the column to hold a byte.
            if (Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_typ_uzlu", "r_strom", "kod  = " + this._k_predch_r_strom)) == 11)
            {
                this.UpdateTypObjRekurzivne((byte)tabulka.Rows[0]["typ_objektu"]);
            }
            object staryKodSpp = null;
            object novyKodSpp = null;
            bool zmenaSpp = false;
            bool ridiHarmonogram = false;
            // The variant above the stage supplies typ_hgm, which decides whether the schedule
            // drives the dates.
            IPrvek parent = this;
            while (parent.TypPrvku != TYP_UZLU.VARIANTA)
            {
                parent = parent.Parent;
            }
            // typ_hgm is used twice: parsed into ridiHarmonogram, and compared with byte 0 for the
            // third NastavDatumy argument.
            object typHgm = ((IRstrom)parent as IVarianta).VratVlastnost("typ_hgm");
            if (typHgm != DBNull.Value)
            {
                // bool.TryParse accepts only the text True or False, in any case; other text such
                // as '0' or '1' leaves ridiHarmonogram false.
                bool.TryParse(typHgm.ToString(), out ridiHarmonogram);
            }
            if (modulAspeServer.modulAspeSpravce.TELDAREL && (ds.Tables["r_etapy_var"].GetChanges() != null))
            {
                // RejectChanges on a copy recovers the original row values, so the old and new TELDAREL
                // SPP codes can be compared without touching ds.
                DataTable puvodniTabulka = ds.Tables["r_etapy_var"].Copy();
                puvodniTabulka.RejectChanges();
                novyKodSpp = ds.Tables["r_etapy_var"].Rows[0]["k_teldarel_spp_v"];
                staryKodSpp = puvodniTabulka.Rows[0]["k_teldarel_spp_v"];
                // Only a change away from an existing value counts. An old DBNull is a first
                // assignment and raises no notice.
                if (((staryKodSpp != DBNull.Value) && (staryKodSpp != null)) && !staryKodSpp.Equals(novyKodSpp))
                {
                    zmenaSpp = true;
                }
            }
            DateTime zahajeni = new DateTime();
            DateTime dokonceni = new DateTime();
            DateTime ukladaneZahajeni = DateTime.Now;
            DateTime ukladaneDokonceni = DateTime.Now;
            IPrvekHarmonogram parentPH = this.ParentPH;
            // The parent's schedule dates are the starting point both for the dates to apply and
            // for the dates to store.
            ukladaneZahajeni = zahajeni = parentPH.Zahajeni;
            ukladaneDokonceni = dokonceni = parentPH.Dokonceni;
            // Dates from the incoming row replace them only when both are set; one date alone is
            // ignored.
            if ((ds.Tables["r_etapy_var"].Rows[0]["zahajeni"] != DBNull.Value) && (ds.Tables["r_etapy_var"].Rows[0]["dokonceni"] != DBNull.Value))
            {
                zahajeni = (DateTime)ds.Tables["r_etapy_var"].Rows[0]["zahajeni"];
                dokonceni = (DateTime)ds.Tables["r_etapy_var"].Rows[0]["dokonceni"];
            }
            // Without schedule control the row is stored with the dates to apply.
            if (!ridiHarmonogram)
            {
                ukladaneZahajeni = zahajeni;
                ukladaneDokonceni = dokonceni;
            }
            // Reads the dates currently stored for this stage, which are used in place of the new
            // ones when the schedule drives the dates.
            DataSet dsUlozeneDatumy = this.VratVlastnosti(new string[] { "zahajeni", "dokonceni" });
            // Under schedule control the row keeps the dates already in the database when both are
            // stored, and the new ones are applied afterwards through NastavDatumy. With no stored
            // dates, the parent's dates are written. Example: parent spans weeks 1–20, the user
            // enters weeks 3–8, and weeks 2–6 are stored; the row is saved with weeks 2–6, and
            // NastavDatumy then receives the new start.
            if (((((dsUlozeneDatumy != null) && (dsUlozeneDatumy.Tables.Count > 0)) && ((dsUlozeneDatumy.Tables[0].Rows.Count > 0) && (dsUlozeneDatumy.Tables[0].Rows[0]["zahajeni"] != DBNull.Value))) && ((dsUlozeneDatumy.Tables[0].Rows[0]["dokonceni"] != DBNull.Value) && ridiHarmonogram)) && ((dsUlozeneDatumy.Tables[0].Rows[0]["zahajeni"] != DBNull.Value) && (dsUlozeneDatumy.Tables[0].Rows[0]["dokonceni"] != DBNull.Value)))
            {
                ukladaneZahajeni = (DateTime)dsUlozeneDatumy.Tables[0].Rows[0]["zahajeni"];
                ukladaneDokonceni = (DateTime)dsUlozeneDatumy.Tables[0].Rows[0]["dokonceni"];
            }
            // The chosen dates are written back into ds itself before the copy for saving is made.
            ds.Tables["r_etapy_var"].Rows[0]["zahajeni"] = ukladaneZahajeni;
            ds.Tables["r_etapy_var"].Rows[0]["dokonceni"] = ukladaneDokonceni;
            DataSet dsUlozit = new DataSet();
            DataTable tabulkaEtapy = ds.Tables["r_etapy_var"];
            // A copy is saved so that ds itself is never handed to the data layer; tabulkaEtapy still
            // reads the dates written above.
            dsUlozit.Tables.Add(tabulkaEtapy.Copy());
            try
            {
                // The stage row and the multisave data are committed together; the TELDAREL
                // procedure below runs only after the commit.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsUlozit, false);
                modulAspeServer.modulAspeSpravce.AspeAspe.SaveMulti(ref multisave, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                ulozeno = true;
                // Dates are applied only when schedule control is on and both dates exist in the
                // saved row. The third NastavDatumy argument is true when typ_hgm is the byte 0.
                if ((ridiHarmonogram && (tabulkaEtapy.Rows[0]["zahajeni"] != DBNull.Value)) && (tabulkaEtapy.Rows[0]["dokonceni"] != DBNull.Value))
                {
                    // When VratHgmJakoObalKrovka holds, the stored duration in working days is
                    // kept for the new start. Otherwise NastavDatumy is called twice: first with
                    // the stored start and the new end, then with both new dates. dokonceni is
                    // passed by ref, so any change from the first call reaches the second.
                    if (this.VratHgmJakoObalKrovka())
                    {
                        // Counts the working days between the dates the row was stored with. The
                        // end is then rebuilt by Kalendar.VratDokonceni from the new start and
                        // that count.
                        int numPracDni = AspeSpravce.Kalendar.PocetPracovnichDni(ukladaneZahajeni, ukladaneDokonceni);
                        dokonceni = AspeSpravce.Kalendar.VratDokonceni(zahajeni, numPracDni);
                        ((IPrvekHarmonogram)this).NastavDatumy(ref zahajeni, ref dokonceni, object.Equals(typHgm, (byte)0));
                    }
                    else
                    {
                        ((IPrvekHarmonogram)this).NastavDatumy(ref ukladaneZahajeni, ref dokonceni, object.Equals(typHgm, (byte)0));
                        ((IPrvekHarmonogram)this).NastavDatumy(ref zahajeni, ref dokonceni, object.Equals(typHgm, (byte)0));
                    }
                }
            }
            catch (Exception exception)
            {
                // NastavDatumy runs inside the try, so its failures also go through ZrusTransakci
                // and surface as SPRAVCE_CHYBA_UPDATE carrying only the message text.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new AspeException(ErrorID.SPRAVCE_CHYBA_UPDATE, exception.Message, 0);
            }
            // Reported after the commit and outside the try. A failure here propagates as is,
            // while the save stays committed.
            if (zmenaSpp)
            {
                SqlParameter[] parametry;
                int i;
                parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("USP_TELDAREL_SPP_Changed");
                // Positional order: tree code, old SPP code, new SPP code, current user's UID.
                parametry[i = 0].Value = this.KodRStrom;
                parametry[++i].Value = staryKodSpp;
                parametry[++i].Value = novyKodSpp;
                parametry[++i].Value = modulAspeServer.modulAspeSpravce.AspeUzivatele.UIDAktualnihoUzivatele;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("USP_TELDAREL_SPP_Changed", parametry);
            }
            return ulozeno;
        }

        /// <summary>
        /// Sets typ_objektu on every type-12 node among this stage's ETAPA successors, then
        /// recurses into each of them, depth first. Each child is saved in its own transaction, so
        /// a failure deeper down leaves earlier children already committed. Only AspeException is
        /// rolled back and rewrapped.
        /// </summary>
        public void UpdateTypObjRekurzivne(byte typ_obj)
        {
            foreach (DataRow radek in this.VratDSNasledniku(TYP_UZLU.ETAPA).Tables[0].Rows)
            {
                try
                {
                    if (((int)radek["k_typ_uzlu"]) != 12)
                    {
                        continue;
                    }
                    // Child stages are opened by their record code k_vety and loaded with
                    // VratVlastnostiProUdaje, whose table is already named r_etapy_var.
                    IEtapa etapa = modulAspeServer.modulAspeSpravce.AspeRozpocet.OtevriEtapu((int)radek["k_vety"]);
                    DataSet dsEtapa = etapa.VratVlastnostiProUdaje();
                    dsEtapa.Tables[0].Rows[0]["typ_objektu"] = typ_obj;
                    this.JenSouvisejiciSloupce(dsEtapa.Tables[0]);
                    // This child's transaction is committed before recursing into it.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsEtapa, false);
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                    etapa.UpdateTypObjRekurzivne(typ_obj);
                }
                catch (AspeException exception)
                {
                    // Rolls back only the transaction of the child that failed, then rethrows as
                    // SPRAVCE_CHYBA_UPDATE.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    throw new AspeException(ErrorID.SPRAVCE_CHYBA_UPDATE, exception.Message, 0);
                }
            }
        }

        /// <summary>
        /// Loads the stage's data through usp__FRM_UdajeObjekt by record code. Renames the first
        /// table to r_etapy_var, the name UpdateVlastnosti uses to look the table up.
        /// </summary>
        public DataSet VratVlastnostiProUdaje()
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp__FRM_UdajeObjekt");
            parametry[0].Value = base.KodVety;
            DataSet dsUdaje = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp__FRM_UdajeObjekt", parametry);
            dsUdaje.Tables[0].TableName = "r_etapy_var";
            return dsUdaje;
        }

        /// <summary>
        /// Inserts a new stage from ds.Tables[0] and a matching r_strom node, points the pending
        /// multisave rows at the new record code and saves them, all in one transaction. On success
        /// this object takes over the new codes, and the r_strom row dataset is returned; its kod
        /// column holds the new tree code.
        /// </summary>
        public DataSet VytvorNovouPolozku(DataSet ds, CSaveMultiPriprava multisave)
        {
            int indexPrvku;
            DataRow radek;
            this.OverUzivatele();
            DataTable tabulka = ds.Tables[0];
            this.JenSouvisejiciSloupce(tabulka);
            try
            {
                // Everything from here to PotvrdTransakci, SaveMulti included, belongs to one
                // transaction.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                DataSet dsNovaEtapa = new DataSet();
                dsNovaEtapa.Tables.Add(tabulka.Copy());
                // A copy is inserted so ds keeps its own rows; [0][0] of the result is taken as
                // the new record code.
                int kodNoveEtapy = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsNovaEtapa, false)[0][0];
                // The tree node gets a fresh code from NovyKod_RStrom, this object's predecessor
                // and node type, and a k_vety that points at the new record.
                DataSet dsRStrom = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                int novyKodRStrom = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                dsRStrom.Tables[0].Rows[0]["kod"] = novyKodRStrom;
                dsRStrom.Tables[0].Rows[0]["k_predch"] = this._k_predch_r_strom;
                dsRStrom.Tables[0].Rows[0]["k_typ_uzlu"] = this._typ_uzlu;
                dsRStrom.Tables[0].Rows[0]["k_vety"] = kodNoveEtapy;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRStrom, false);
                // Prepared r_sr_koef rows with typ_vety 1 are bound to the new stage; rows with
                // other typ_vety values are left as prepared.
                if ((indexPrvku = multisave.VratIndexPrvkuChild("r_sr_koef")) != -1)
                {
                    CPrvekSaveMultiPriprava priprava = (CPrvekSaveMultiPriprava)multisave._PrvkySave[indexPrvku];
                    radek = null;
                    // An index of -1 or a null _tabulkaNew means there is nothing to rebind for
                    // that table.
                    if (priprava._tabulkaNew != null)
                    {
                        for (int i = 0; i < priprava._tabulkaNew.Rows.Count; i++)
                        {
                            radek = priprava._tabulkaNew.Rows[i];
                            if (Convert.ToInt32(radek["typ_vety"]) == 1)
                            {
                                radek["k_vety"] = kodNoveEtapy;
                            }
                        }
                    }
                }
                // Prepared r_kv_koef rows are rebound only where k_etapa still holds -1; rows that
                // already name a stage keep it.
                if ((indexPrvku = multisave.VratIndexPrvkuChild("r_kv_koef")) != -1)
                {
                    CPrvekSaveMultiPriprava priprava = (CPrvekSaveMultiPriprava)multisave._PrvkySave[indexPrvku];
                    radek = null;
                    if (priprava._tabulkaNew != null)
                    {
                        for (int j = 0; j < priprava._tabulkaNew.Rows.Count; j++)
                        {
                            radek = priprava._tabulkaNew.Rows[j];
                            if (Convert.ToInt32(radek["k_etapa"]) == -1)
                            {
                                radek["k_etapa"] = kodNoveEtapy;
                            }
                        }
                    }
                }
                // Every prepared r_sr_hodnoty row is bound to the new stage without any filter;
                // vp_eta_subd below is treated the same way.
                if ((indexPrvku = multisave.VratIndexPrvkuChild("r_sr_hodnoty")) != -1)
                {
                    CPrvekSaveMultiPriprava priprava = (CPrvekSaveMultiPriprava)multisave._PrvkySave[indexPrvku];
                    radek = null;
                    if (priprava._tabulkaNew != null)
                    {
                        for (int k = 0; k < priprava._tabulkaNew.Rows.Count; k++)
                        {
                            radek = priprava._tabulkaNew.Rows[k];
                            radek["k_etapa"] = kodNoveEtapy;
                        }
                    }
                }
                if ((indexPrvku = multisave.VratIndexPrvkuChild("vp_eta_subd")) != -1)
                {
                    CPrvekSaveMultiPriprava priprava = (CPrvekSaveMultiPriprava)multisave._PrvkySave[indexPrvku];
                    radek = null;
                    if (priprava._tabulkaNew != null)
                    {
                        for (int m = 0; m < priprava._tabulkaNew.Rows.Count; m++)
                        {
                            radek = priprava._tabulkaNew.Rows[m];
                            radek["k_etapa"] = kodNoveEtapy;
                        }
                    }
                }
                // SaveMulti has to follow the rebinding above, otherwise the rows would be written
                // with their old keys.
                modulAspeServer.modulAspeSpravce.AspeAspe.SaveMulti(ref multisave, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                // Codes are switched only after the commit, so a rollback leaves this object on
                // its previous codes.
                this._kod = kodNoveEtapy;
                this._kod_r_strom = novyKodRStrom;
                // A mark starting with 'PS', under a variant whose rozdelit_aut_PS_SO is boolean
                // true, sets typ_objektu to 1. This is done both in ds and in r_etapy_var, by a
                // separate statement outside the finished transaction. ParentSpecif already sees
                // the new tree code here.
                if (ds.Tables[0].Rows[0]["znacka"].ToString().StartsWith("PS") && object.Equals((this.ParentSpecif(TYP_UZLU.VARIANTA, this._kod_r_strom, this._k_predch_r_strom) as IVarianta).VratVlastnost("rozdelit_aut_PS_SO"), true))
                {
                    ds.Tables[0].Rows[0]["typ_objektu"] = (byte)1;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(("update r_etapy_var set typ_objektu = 1 where kod = " + kodNoveEtapy.ToString()), ETAPYTAB);
                }
                return dsRStrom;
            }
            catch (AspeException)
            {
                // Only AspeException triggers the rollback here; other exception types leave
                // without it.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>
        /// Picks the dataset builder by the variant's price type. OBJEKTOVA and PRIME_CENY build
        /// both datasets in their own methods. Any other type builds KV with kodObjektuNO, and
        /// builds SR only for KALKULACE_CENY, so datasetSR stays null otherwise.
        /// </summary>
        public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, int flags, int kodObjektuNO)
        {
            datasetSR = null;
            IPrvek prvek = null;
            prvek = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(iKodVarianty);
            if ((prvek as Varianta).TypCeny == TypCeny_Varianta.OBJEKTOVA)
            {
                this.KVSR_VytvorVypocetniDataset_Objektova(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
                return;
            }
            if ((prvek as Varianta).TypCeny == TypCeny_Varianta.PRIME_CENY)
            {
                this.KVSR_VytvorVypocetniDataset_PrimeCeny(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
                return;
            }
            // Reached for KALKULACE_CENY, ZAKLADNI and any other remaining price type.
            this.KV_VytvorVypocetniDataset(out datasetKV, iKodMatriceKV, iKodVarianty, flags, kodObjektuNO);
            if ((prvek as Varianta).TypCeny == TypCeny_Varianta.KALKULACE_CENY)
            {
                this.SR_VytvorVypocetniDataset(out datasetSR, iKodMatriceSR, iKodVarianty);
            }
        }
        /// <summary>
        /// Same dispatch as the overload above, without the kodObjektuNO argument to the KV
        /// builder.
        /// </summary>
        public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty, int flags)
        {
            datasetSR = null;
            IPrvek prvek = null;
            prvek = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(iKodVarianty);
            if ((prvek as Varianta).TypCeny == TypCeny_Varianta.OBJEKTOVA)
            {
                this.KVSR_VytvorVypocetniDataset_Objektova(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
                return;
            }
            if ((prvek as Varianta).TypCeny == TypCeny_Varianta.PRIME_CENY)
            {
                this.KVSR_VytvorVypocetniDataset_PrimeCeny(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
                return;
            }
            this.KV_VytvorVypocetniDataset(out datasetKV, iKodMatriceKV, iKodVarianty, flags);
            if ((prvek as Varianta).TypCeny == TypCeny_Varianta.KALKULACE_CENY)
            {
                this.SR_VytvorVypocetniDataset(out datasetSR, iKodMatriceSR, iKodVarianty);
            }
        }
        /// <summary>
        /// Flags default to 0.
        /// </summary>
        public void KVSR_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty)
        {
            this.KVSR_VytvorVypocetniDataset(out datasetKV, out datasetSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty, 0);
        }
        /// <summary>
        /// Builds the KV and SR datasets together for the ZAKLADNI price type. Both hold the same
        /// Struktura table instance in their ExtendedProperties. Values come from a single
        /// KV_PrictiAktHodnotyDoVypocetnihoDatasetu_Zakladni call that fills both datasets. No
        /// separate coefficient filling follows, unlike in the PRIME_CENY and OBJEKTOVA builders.
        /// </summary>
        public void KVSR_VytvorVypocetniDataset_Zakladni(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty)
        {
            datasetKV = new VypocetniDataset_KV();
            datasetSR = new VypocetniDataset_SR();
            // 'prvek' and 'KodPartnera' are added as null by every builder in this class.
            datasetKV.ExtendedProperties.Add("prvek", null);
            //zjistim struktury polozek a jejich vzorcu pro dane koeficienty podle jejich typu
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);
            modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiStrukturu_PolozkyAVzorce(datasetSR, iKodMatriceSR, iKodVarianty);
            //nactu vsechny koeficienty ze strany NO (vcetne obecnych)
            DataSet AllKoef = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);
            DataSet AllSazbaKoef = modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);
            //pomoci stromu prvku zjistim si strukturu KV nasledniku
            DataTable Struktura = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);
            datasetKV.ExtendedProperties.Add("KodPartnera", null);
            datasetKV.ExtendedProperties.Add("AllKoef", AllKoef);
            datasetKV.ExtendedProperties.Add("Struktura", Struktura);

            datasetSR.ExtendedProperties.Add("AllKoef", AllSazbaKoef);
            datasetSR.ExtendedProperties.Add("Struktura", Struktura);

            CVypocet_KVSR vypocet = new CVypocet_KVSR();
            IPrvek prvek = null;
            prvek = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(iKodVarianty);
            // The unboxing cast needs the variant's kurz to be a non-null decimal.
            vypocet._decKurz = (decimal)(prvek as Varianta).VratVlastnost("kurz");
            modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(TypCeny_Varianta.ZAKLADNI, out vypocet._preferZpusobVypoctuKV, out vypocet._preferZpusobVypoctuSR);
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu_Zakladni(datasetKV, datasetSR, vypocet, false, this);
        }

        /// <summary>
        /// PRIME_CENY builder: same preparation as the ZAKLADNI one, then values from the
        /// PRIME_CENY routine. After that it fills KV coefficient values for this tree node and SR
        /// coefficient values through the OBJEKTOVA filler.
        /// </summary>
        public void KVSR_VytvorVypocetniDataset_PrimeCeny(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty)
        {
            datasetKV = new VypocetniDataset_KV();
            datasetSR = new VypocetniDataset_SR();
            datasetKV.ExtendedProperties.Add("prvek", null);
            //zjistim struktury polozek a jejich vzorcu pro dane koeficienty podle jejich typu
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);
            modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiStrukturu_PolozkyAVzorce(datasetSR, iKodMatriceSR, iKodVarianty);
            //nactu vsechny koeficienty ze strany NO (vcetne obecnych)
            System.Data.DataSet AllKoef = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);
            System.Data.DataSet AllSazbaKoef = modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);
            //pomoci stromu prvku zjistim si strukturu KV nasledniku
            System.Data.DataTable Struktura = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);
            datasetKV.ExtendedProperties.Add("KodPartnera", null);
            datasetKV.ExtendedProperties.Add("AllKoef", AllKoef);
            datasetKV.ExtendedProperties.Add("Struktura", Struktura);

            datasetSR.ExtendedProperties.Add("AllKoef", AllSazbaKoef);
            datasetSR.ExtendedProperties.Add("Struktura", Struktura);

            CVypocet_KVSR vypocet = new CVypocet_KVSR();
            IPrvek prvek = null;
            prvek = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(iKodVarianty);
            vypocet._decKurz = (decimal)(prvek as Varianta).VratVlastnost("kurz");
            modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(TypCeny_Varianta.PRIME_CENY, out vypocet._preferZpusobVypoctuKV, out vypocet._preferZpusobVypoctuSR);
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu2PrimeCeny(datasetKV, datasetSR, vypocet,false, this);
            //naplnim hodnoty koeficientu
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, null, null, this.KodRStrom);

            // SR coefficients use the OBJEKTOVA filler here too, as SR_VytvorVypocetniDataset
            // does.
            modulAspeServer.modulAspeSpravce.AspeAspe.SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, this);
        }

        /// <summary>
        /// OBJEKTOVA builder. It differs from the PRIME_CENY one only in the price type passed to
        /// VratZpusobyVypoctuKVSR and in the recursive value routine
        /// KV_PrictiAktHodnotyDoVypocetnihoDatasetu2ObjektovaRekurz.
        /// </summary>
        public void KVSR_VytvorVypocetniDataset_Objektova(out VypocetniDataset_KV datasetKV, out VypocetniDataset_SR datasetSR, int iKodMatriceKV, int iKodMatriceSR, int iKodVarianty)
        {
            datasetKV = new VypocetniDataset_KV();
            datasetSR = new VypocetniDataset_SR();
            datasetKV.ExtendedProperties.Add("prvek", null);
            //zjistim struktury polozek a jejich vzorcu pro dane koeficienty podle jejich typu
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);
            modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiStrukturu_PolozkyAVzorce(datasetSR, iKodMatriceSR, iKodVarianty);
            //nactu vsechny koeficienty ze strany NO (vcetne obecnych)
            System.Data.DataSet AllKoef = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);
            System.Data.DataSet AllSazbaKoef = modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);
            //pomoci stromu prvku zjistim si strukturu KV nasledniku
            System.Data.DataTable Struktura = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);
            datasetKV.ExtendedProperties.Add("KodPartnera", null);
            datasetKV.ExtendedProperties.Add("AllKoef", AllKoef);
            datasetKV.ExtendedProperties.Add("Struktura", Struktura);

            datasetSR.ExtendedProperties.Add("AllKoef", AllSazbaKoef);
            datasetSR.ExtendedProperties.Add("Struktura", Struktura);

            CVypocet_KVSR vypocet = new CVypocet_KVSR();
            IPrvek prvek = null;
            prvek = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(iKodVarianty);
            vypocet._decKurz = (decimal)(prvek as Varianta).VratVlastnost("kurz");
            modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(TypCeny_Varianta.OBJEKTOVA, out vypocet._preferZpusobVypoctuKV, out vypocet._preferZpusobVypoctuSR);
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu2ObjektovaRekurz(datasetKV, datasetSR, vypocet,false, this);
            //naplnim hodnoty koeficientu
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, null, null, this.KodRStrom);

            modulAspeServer.modulAspeSpravce.AspeAspe.SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, this);
        }
        

        /// <summary>
        /// Flags default to 0.
        /// </summary>
        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty)
        {
            this.KV_VytvorVypocetniDataset(out datasetKV, iKodMatriceKV, iKodVarianty, 0);
        }
        /// <summary>
        /// The boolean maps to flags 1 for true and 0 for false.
        /// </summary>
        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, bool boolUkladatPoPrepoctuPolozky)
        {
            int inFlags = (boolUkladatPoPrepoctuPolozky) ? 1 : 0;
            this.KV_VytvorVypocetniDataset(out datasetKV, iKodMatriceKV, iKodVarianty, inFlags);
        }
        /// <summary>
        /// Builds only the KV dataset: loads structure and coefficients, copies formula text onto
        /// POL rows, then fills values according to the variant's price type.
        /// </summary>
        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, int flags)
        {
            datasetKV = new VypocetniDataset_KV();
            datasetKV.ExtendedProperties.Add("prvek", null);
            //zjistim struktury polozek a jejich vzorcu pro dane koeficienty podle jejich typu
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);
            //nactu vsechny koeficienty ze strany NO (vcetne obecnych)
            System.Data.DataSet AllKoef = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);
            //pomoci stromu prvku zjistim si strukturu KV nasledniku
            System.Data.DataTable Struktura = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);
            datasetKV.ExtendedProperties.Add("KodPartnera", null);
            datasetKV.ExtendedProperties.Add("AllKoef", AllKoef);
            datasetKV.ExtendedProperties.Add("Struktura", Struktura);
            // The row count is read once; the loops below never add or remove POL rows.
            int inRows = datasetKV.POL.Rows.Count;


            System.Data.DataRow drEach;
            // For each formula, only the first POL row whose k_vzorec matches gets the vzorec
            // text, because the inner loop breaks on the first match. For example, with two POL
            // rows both at k_vzorec 7, the later one is left unchanged. Rows with DBNull k_vzorec
            // are skipped.
            foreach (System.Data.DataRow drCalc in datasetKV.r_kv_vzorce.Rows)
            {
                for (int irPol = 0; irPol < inRows; irPol++)
                {
                    drEach = datasetKV.POL.Rows[irPol];
                    if ((drEach["k_vzorec"] != System.DBNull.Value) && ((int)drEach["k_vzorec"] == (int)drCalc["kod"]))
                    {
                        drEach["vzorec"] = drCalc["vzorec"];
                        break;
                    }
                }
            }
            CVypocet_KVSR vypocet = new CVypocet_KVSR();
            IVarianta prvek = null;
            prvek = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(iKodVarianty);
            vypocet._decKurz = (decimal)((IRstrom)prvek).VratVlastnost("kurz");
            TypCeny_Varianta TypCeny = prvek.TypCeny;
            // KALKULACE_CENY fills values and then coefficients. ZAKLADNI discards the dataset
            // built so far and replaces datasetKV with a new one from
            // KVSR_VytvorVypocetniDataset_Zakladni; the SR dataset built along with it is dropped.
            // Other price types return structure and formulas without values.
            if (TypCeny == TypCeny_Varianta.KALKULACE_CENY)
            {
                modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(TypCeny_Varianta.KALKULACE_CENY, out vypocet._preferZpusobVypoctuKV, out vypocet._preferZpusobVypoctuSR);
                modulAspeServer.modulAspeSpravce.AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu2KalkulaceCeny(datasetKV, vypocet, this, flags);
                //naplnim hodnoty koeficientu
                modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, null, null, this.KodRStrom);
            }
            else if (TypCeny == TypCeny_Varianta.ZAKLADNI)
            {
                VypocetniDataset_SR dsSR;
                // k_sr on the variant gives the SR matrix code; the cast needs a non-null int.
                int iKodMatriceSR = (int)((IRstrom)prvek).VratVlastnost("k_sr");
                this.KVSR_VytvorVypocetniDataset_Zakladni(out datasetKV, out dsSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
            }
        }
        /// <summary>
        /// Same as the flags overload, with KodObjektuNO passed on to the KALKULACE_CENY value
        /// routine; the ZAKLADNI path ignores it.
        /// </summary>
        public void KV_VytvorVypocetniDataset(out VypocetniDataset_KV datasetKV, int iKodMatriceKV, int iKodVarianty, int flags, int KodObjektuNO)
        {
            datasetKV = new VypocetniDataset_KV();
            datasetKV.ExtendedProperties.Add("prvek", null);
            //zjistim struktury polozek a jejich vzorcu pro dane koeficienty podle jejich typu
            modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturu_PolozkyAVzorce(datasetKV, iKodMatriceKV, iKodVarianty);
            //nactu vsechny koeficienty ze strany NO (vcetne obecnych)
            System.Data.DataSet AllKoef = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiVsechnyKoeficienty(datasetKV, iKodVarianty);
            //pomoci stromu prvku zjistim si strukturu KV nasledniku
            System.Data.DataTable Struktura = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);
            datasetKV.ExtendedProperties.Add("KodPartnera", null);
            datasetKV.ExtendedProperties.Add("AllKoef", AllKoef);
            datasetKV.ExtendedProperties.Add("Struktura", Struktura);
            int inRows = datasetKV.POL.Rows.Count;

            foreach (System.Data.DataRow drCalc in datasetKV.r_kv_vzorce.Rows)
            {
                for (int irPol = 0; irPol < inRows; irPol++)
                {
                    System.Data.DataRow drEach = datasetKV.POL.Rows[irPol];
                    if ((drEach["k_vzorec"] != System.DBNull.Value) && ((int)drEach["k_vzorec"] == (int)drCalc["kod"]))
                    {
                        drEach["vzorec"] = drCalc["vzorec"];
                        break;
                    }
                }
            }
            CVypocet_KVSR vypocet = new CVypocet_KVSR();
            IVarianta varianta = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(iKodVarianty);
            vypocet._decKurz = (decimal)((IRstrom)varianta).VratVlastnost("kurz");
            TypCeny_Varianta TypCeny = varianta.TypCeny;
            if (TypCeny == TypCeny_Varianta.KALKULACE_CENY)
            {
                modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(TypCeny_Varianta.KALKULACE_CENY, out vypocet._preferZpusobVypoctuKV, out vypocet._preferZpusobVypoctuSR);
                modulAspeServer.modulAspeSpravce.AspeAspe.KV_PrictiAktHodnotyDoVypocetnihoDatasetu2KalkulaceCeny(datasetKV, vypocet, this, flags, KodObjektuNO);
                //naplnim hodnoty koeficientu
                modulAspeServer.modulAspeSpravce.AspeAspe.KV_NaplnVypocetniDatasetKoeficienty(datasetKV, null, null, this.KodRStrom);
            }
            else if (TypCeny == TypCeny_Varianta.ZAKLADNI)
            {
                VypocetniDataset_SR dsSR;
                int iKodMatriceSR = (int)((IRstrom)varianta).VratVlastnost("k_sr");
                this.KVSR_VytvorVypocetniDataset_Zakladni(out datasetKV, out dsSR, iKodMatriceKV, iKodMatriceSR, iKodVarianty);
            }
        }

        /// <summary>
        /// Builds only the SR dataset. It always uses the KALKULACE_CENY calculation methods and
        /// value routine, and loads the element structure with the KV routine
        /// KV_NactiStrukturuProPrvek.
        /// </summary>
        public void SR_VytvorVypocetniDataset(out VypocetniDataset_SR datasetSR, int iKodMatriceSR, int iKodVarianty)
        {
            datasetSR = new VypocetniDataset_SR();
            datasetSR.ExtendedProperties.Add("prvek", null);
            modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiStrukturu_PolozkyAVzorce(datasetSR, iKodMatriceSR, iKodVarianty);
            DataSet AllKoef = modulAspeServer.modulAspeSpravce.AspeAspe.SR_NactiVsechnyKoeficienty(datasetSR, iKodVarianty);
            DataTable Struktura = modulAspeServer.modulAspeSpravce.AspeAspe.KV_NactiStrukturuProPrvek(this);
            datasetSR.ExtendedProperties.Add("KodPartnera", null);
            datasetSR.ExtendedProperties.Add("AllKoef", AllKoef);
            datasetSR.ExtendedProperties.Add("Struktura", Struktura);

            CVypocet_KVSR vypocet = new CVypocet_KVSR();
            IPrvek prvek = null;
            prvek = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriVariantu(iKodVarianty);
            vypocet._decKurz = (decimal)(prvek as Varianta).VratVlastnost("kurz");
            modulAspeServer.modulAspeSpravce.AspeAspe.VratZpusobyVypoctuKVSR(TypCeny_Varianta.KALKULACE_CENY, out vypocet._preferZpusobVypoctuKV, out vypocet._preferZpusobVypoctuSR);
            modulAspeServer.modulAspeSpravce.AspeAspe.SR_PrictiAktHodnotyDoVypocetnihoDatasetu_KalkulaceCeny(datasetSR, vypocet,false,this);
            //naplnim hodnoty koeficientu
            modulAspeServer.modulAspeSpravce.AspeAspe.SR_NaplnVypocetniDatasetyKoeficienty_Objektova(datasetSR, this);
        }

        /// <summary>
        /// Wraps the row from VratCeny in a new one-row table whose six price columns are typed
        /// decimal.
        /// </summary>
        public DataTable VratCenySoucet(object k_typ_sr, int iKodSR)
        {
            DataRow dr = null;
            dr = VratCeny(k_typ_sr, iKodSR);
            DataTable dtb = new DataTable()
            {
                Columns = { {"oc", typeof (decimal)},
                                            {"nc", typeof (decimal)},
                                            {"zaklad1", typeof (decimal)},
                                            {"zaklad2", typeof (decimal)},
                                            {"zaklad3", typeof (decimal)},
                                            {"oc_mena", typeof (decimal)}

                                        }
            };
            dtb.ImportRow(dr);
            return dtb;
        }


        /// <summary>
        /// Price sums for one k_typ_sr. A stage with no child stages reads its own r_sr_hodnoty row
        /// by record code and returns it, or null when there is none. A stage with child stages
        /// returns the column-wise sum of its children's rows. k_typ_sr must box an int because of
        /// the cast.
        /// </summary>
        public DataRow VratCeny(object k_typ_sr, int iKodSR)
        {
            // The iterator decides the case: only stages with no ETAPA children read stored
            // values.
            IIterator itChild = this.CreateChildIterator(TYP_UZLU.ETAPA);
            if (itChild.Count == 0)
            {
                string strCondition = String.Format("k_etapa = {0} AND k_typ_sr = {1}", this.KodVety, (int)k_typ_sr);
                DataSet dsVysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_hodnoty", new string[] { "oc_mena"
                    , "oc"
                    , "nc"
                    , "zaklad1"
                    , "zaklad2"
                    , "zaklad3" }, strCondition);

                // Only the first matching row is used.
                if (dsVysledek.Tables.Count > 0 && dsVysledek.Tables[0].Rows.Count > 0)
                {
                    return dsVysledek.Tables[0].Rows[0];
                }
                else
                {
                    return null;
                }
            }
            //pokud jsou nejake podetapy,
            else
            {
                int inPocetChild = itChild.Count;
                IPrvek ipomEtapa = null;
                DataRow ps = null;
                DataRow tableCeny = null;

                // A child counts only when its TypPrvku is ETAPA; children that return null are
                // skipped.
                for (int ir = 0; ir < inPocetChild; ir++)
                {
                    ipomEtapa = itChild[ir];
                    if (ipomEtapa.TypPrvku == TYP_UZLU.ETAPA)
                    {
                        //zavolam rekurzivne VratCeny na denem z podetap;
                        ps = (ipomEtapa as IEtapa).VratCeny(k_typ_sr, iKodSR);
                        if (ps != null)
                        {
                            // The first non-null child row becomes the accumulator, and later rows
                            // are added into it in place, so that row object itself changes. For
                            // example, children with oc 100 and 50 return the first child's row
                            // with oc 150. The decimal casts need non-null values.
                            if (tableCeny == null)
                            {
                                tableCeny = ps;
                            }
                            else
                            {
                                tableCeny["oc"] = (decimal)tableCeny["oc"] + (decimal)ps["oc"];
                                tableCeny["nc"] = (decimal)tableCeny["nc"] + (decimal)ps["nc"];
                                tableCeny["zaklad1"] = (decimal)tableCeny["zaklad1"] + (decimal)ps["zaklad1"];
                                tableCeny["zaklad2"] = (decimal)tableCeny["zaklad2"] + (decimal)ps["zaklad2"];
                                tableCeny["zaklad3"] = (decimal)tableCeny["zaklad3"] + (decimal)ps["zaklad3"];
                                tableCeny["oc_mena"] = (decimal)tableCeny["oc_mena"] + (decimal)ps["oc_mena"];
                            }
                        }
                    }
                }
                return tableCeny;
            }
        }

        /// <summary>
        /// Same summation as the DataRow overload, but only for oc, nc and oc_mena, returned
        /// through out parameters. A leaf without a stored row gives zeros. Example: child stages
        /// with oc 100 and 40, where the second itself sums 30 and 10, return 140.
        /// </summary>
        public void VratCeny(object k_typ_sr, int iKodSR, out decimal decOC, out decimal decNC, out decimal decOC_mena)
        {
            Decimal oc = 0, nc = 0 ,oc_mena= 0;
            Decimal oc_souc = 0, nc_souc = 0, oc_mena_souc=0;
            
            IIterator itChild = this.CreateChildIterator(TYP_UZLU.ETAPA);
            if (itChild.Count == 0)
            {
                string strCondition = String.Format("k_etapa = {0} AND k_typ_sr = {1}", this.KodVety, (int)k_typ_sr);
                DataSet dsVysledek = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_hodnoty", new string[] { "oc"
                    , "nc", "oc_mena" }, strCondition);

                // The decimal casts need non-null values in the stored row.
                if (dsVysledek.Tables.Count > 0 && dsVysledek.Tables[0].Rows.Count > 0)
                {
                    oc = (decimal)dsVysledek.Tables[0].Rows[0]["oc"];
                    nc = (decimal)dsVysledek.Tables[0].Rows[0]["nc"];
                    oc_mena = (decimal)dsVysledek.Tables[0].Rows[0]["oc_mena"];
                    decOC = oc;
                    decNC = nc;
                    decOC_mena = oc_mena;
                }
                else
                {
                    // No stored row: all three outputs are 0.
                    decOC = oc;
                    decNC = nc;
                    decOC_mena = oc_mena;
                }
            }
            //pokud jsou nejake podetapy,
            else
            {
                int inPocetChild = itChild.Count;
                IPrvek ipomEtapa = null;

                // The running sums start at 0, so a stage whose iterated children are not ETAPA
                // returns zeros.
                for (int ir = 0; ir < inPocetChild; ir++)
                {
                    ipomEtapa = itChild[ir];
                    if (ipomEtapa.TypPrvku == TYP_UZLU.ETAPA)
                    {
                        //zavolam rekurzivne VratCeny na denem z podetap;
                        (ipomEtapa as Etapa).VratCeny(k_typ_sr, 1, out oc, out nc, out oc_mena);

                        // Each child stage is summed by this same overload, called with 1 as
                        // iKodSR.
                        oc_souc += oc;
                        nc_souc += nc;
                        oc_mena_souc += oc_mena;
                    }
                }
                decOC = oc_souc;
                decNC = nc_souc;
                decOC_mena = oc_mena_souc;
            }
        }


        /// <summary>
        /// Returns usp_VratDodatky output for this stage's tree code.
        /// </summary>
        public DataSet VratDodatky()
        {
            string procedura = "usp_VratDodatky";
            System.Data.SqlClient.SqlParameter[] parameter = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(procedura);
            parameter[0].Value = this.KodRStrom;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(procedura, parameter); 
        }
        /// <summary>
        /// Returns a new Oceneni bound to this stage on each call.
        /// </summary>
        public IOceneni OtevriOceneni()
        {
            return new Oceneni(this);
        }

        public void ProvedPreceneniSNovymiKoeficienty(int iKodVarianty)
        {
        }

        public DataSet VratVlastnosti(DataSet pole)
        {
            return null;
        }

        public void UlozVlastnosti(DataSet hodnoty)
        {
        }

        /// <summary>
        /// Each call makes a new iterator over children of the given type and resets it, so it
        /// starts at the first child. The parameterless overload does the same for all children.
        /// </summary>
        public IIterator CreateChildIterator(TYP_UZLU typ_uzlu)
        {
            IteratorEtapa itt = new IteratorEtapa(this, typ_uzlu);
            itt.Reset();
            return itt;
        }

        public IIterator CreateChildIterator()
        {
            IteratorEtapa itt = new IteratorEtapa(this);
            itt.Reset();
            return itt;
        }

        public TYP_UZLU[] MozneTypyNasledniku
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// True unless the stored priraz_pr_sd is explicitly false; null and DBNull both count as
        /// true.
        /// </summary>
        public bool Priraz_PR_SD
        {
            get
            {
                object objIN = this.VratVlastnost("priraz_pr_sd");
                if (objIN == null || objIN == DBNull.Value || (Boolean)objIN == true)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Collects kod and razitko of every row tied to one stage, for deleting it, in a fixed
        /// order that callers index by. Slots 0 to 4 use k_etapa = KodVety: 0 f_faktury_polozky, 1
        /// r_kv_koef, 2 r_sr_hodnoty, 3 vp_eta_subd, 4 z_zjist_prot. Slot 5 is the r_etapy_var row.
        /// Slots 6 to 8 use the tree code and predecessor: 6 the r_strom node, 7 r_vazby, 8
        /// r_popisy.
        /// </summary>
        [Modify("AA", "25.10.2004", TypUpravy.ID, Popis = "pridano mazani ze z_zjist_prot"),
        Modify("BB", "24.2.2005", TypUpravy.ID, Popis = "pridano mazani z f_faktury_polozky")]
        public static DataSet[] VratPolozkyProDeleteDS(int Kod_RS, int Kod_P_RS, int KodVety)
        {
            // Nine slots, one per table queried below.
            DataSet[] dsVrat = new DataSet[9];

            //vrati veskerou fakturaci pro danou etapu
            string strCondition = string.Format("k_etapa = {0}", KodVety);
            // Each query fetches only kod and razitko.
            dsVrat[0] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("f_faktury_polozky", new string[] { "kod"
                                                                       , "razitko"
                                                                        }, strCondition);

            //vrati veskere koeficienty pro danou etapu
            strCondition = string.Format("k_etapa = {0}", KodVety);
            dsVrat[1] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_kv_koef", new string[] { "kod"
                                                                       , "razitko"
                                                                        }, strCondition);

            strCondition = string.Format("k_etapa = {0}", KodVety);
            dsVrat[2] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_sr_hodnoty", new string[] { "kod"
                                                                       , "razitko"
                                                                        }, strCondition);

            //vrati vazby na subdodavatele
            strCondition = string.Format("k_etapa = {0} ORDER BY kod DESC", KodVety);
            // ORDER BY is appended to the condition text, so these rows come back in descending
            // kod order.
            dsVrat[3] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("vp_eta_subd", new string[] { "kod"
                                                                       , "razitko"
                                                                        }, strCondition);

            strCondition = string.Format("k_etapa = {0}", KodVety);
            dsVrat[4] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("z_zjist_prot", new string[] { "kod"
                                                                       , "razitko"
                                                                        }, strCondition);

            //vrati hodnoty samotne etapy
            strCondition = string.Format("kod = {0}", KodVety);
            dsVrat[5] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_etapy_var", new string[] { "kod"
                                                                        , "razitko"
                                                                        }, strCondition);

            //vrati polozky pro vazbu na r_strom
            strCondition = string.Format("kod = {0} AND k_predch = {1}", Kod_RS, Kod_P_RS);
            dsVrat[6] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom", new string[] { "kod"
                                                           , "razitko"}, strCondition);
            // AND binds tighter than OR, so a link matches when the node is its 'od' end or its
            // 'do' end, each paired with the same predecessor.
            strCondition = string.Format("k_strom_od = {0} AND k_strom_predch_od = {1} OR k_strom_do = {0} AND k_strom_predch_do = {1}", Kod_RS, Kod_P_RS);
            dsVrat[7] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_vazby", new string[] { "kod"
                                                           , "razitko"}, strCondition);
            strCondition = string.Format("k_strom = {0} AND k_strom_predch = {1}", Kod_RS, Kod_P_RS);
            dsVrat[8] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_popisy", new string[] { "kod"
                                                           , "razitko"}, strCondition);
            return dsVrat;
        }

        /// <summary>
        /// Replaces suppliers under this node through usp_ZamenaDodavateluNaObjektech, then
        /// recalculates and saves this stage with KVSR_PrepocetSeSejvem. The module from
        /// VratModulAspe is released after that.
        /// </summary>
        public void ZamenaDodavateluNaObjektech(int fixcena, object k_typ_pkv, object k_dodavatel)
        {
            // Parameters by position: fixcena, tree code, k_typ_pkv, k_dodavatel.
            SqlParameter[] parameter = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ZamenaDodavateluNaObjektech");
            parameter[0].Value = fixcena;
            parameter[1].Value = this.KodRStrom;
            parameter[2].Value = k_typ_pkv;
            parameter[3].Value = k_dodavatel;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_ZamenaDodavateluNaObjektech", parameter);
            // The recalculation runs after the procedure, so it works on the replaced suppliers.
            var vypocty = modulAspeServer.modulAspeSpravce.VratModulAspe();
            vypocty.KVSR_PrepocetSeSejvem(this);
            modulAspeServer.modulAspeSpravce.UvolniModulAspe();

        }    
        
        /// <summary>
        /// Inserts the protocol row from dsZakladaciUdaje in its own transaction and returns the
        /// created protocol. On an AspeException the transaction is rolled back and null is
        /// returned. Other exceptions propagate.
        /// </summary>
        public IZjistovaciProtokol VytvorNovyZjistovaciProtokol(DataSet dsZakladaciUdaje)
        {
            Int32 inKodZP = -1;
            IZjistovaciProtokol results = null;
            try
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                // [0][0] of ZalozNovouVetu's result is taken as the new protocol code; -1 remains
                // when no code was obtained.
                inKodZP = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZakladaciUdaje, false)[0][0];
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (AspeException excUp)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                string message = excUp.Message.Trim();
            }
            finally
            {
                // Runs after an exception too, but while the code is still -1 nothing is created.
                if (inKodZP != -1)
                {
                    results = ZjistovaciProtokol.Create(inKodZP);

                }
            }
            return results;
        }

        /// <summary>
        /// Decides from usp_NajdiZP, called with the tree code and predecessor, whether a protocol
        /// may be created on this stage. No row, or a false first column, allows it. A true first
        /// column allows it only when this stage already has z_zjist_prot rows.
        /// </summary>
        public bool LzePodObjektZalozitZjistovaciProtokol()
        {
            SqlDataReader rd = null;
            // Parameters are built here by name instead of through VratStoredParams.
            SqlParameter[] parameter = new SqlParameter[2];
            parameter[0] = new SqlParameter("@k_strom", this.KodRStrom);
            parameter[1] = new SqlParameter("@k_predch", this.KodPredchudceRStrom);
            try
            {
                rd = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciReader("usp_NajdiZP", parameter);
                if (rd.Read())
                {
                    // The first column is read as a boolean; this stage's own protocols are
                    // queried only when it is true.
                    if (!rd.GetBoolean(0))
                    {

                        return true;
                    }
                    DataSet dsZP = this.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "kod" }, string.Format("k_etapa = {0}",this.KodVety));
                    if (dsZP != null && dsZP.Tables.Count > 0 && dsZP.Tables[0].Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // No row from the procedure also allows creation.
                    return true;
                }
                
            }
            finally
            {
                // The reader is closed on every path, including the early returns.
                if (rd != null && !rd.IsClosed)
                {
                    rd.Close();
                }                
            }            
        }


        /// <summary>
        /// Four cerpani totals from usp_ZakladyZPzaObjekt for this tree node, taken from the first
        /// four columns of the first row. All four are zero when no row comes back.
        /// </summary>
        public decimal[] VratCerpaniNaPoloz()
        {
            decimal[] poleDec = new decimal[4];
            SqlParameter[] parameter = new SqlParameter[1];
            poleDec[0] = 0;
            poleDec[1] = 0;
            poleDec[2] = 0;
            poleDec[3] = 0;
            parameter[0] = new SqlParameter("@kod", this.KodRStrom);
            DataSet dsCerpani = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ZakladyZPzaObjekt", parameter);
            // A DBNull in any of the four columns makes Convert.ToDecimal throw.
            if (dsCerpani.Tables[0].Rows.Count > 0)
            {
                poleDec[0] = Convert.ToDecimal(dsCerpani.Tables[0].Rows[0][0]);
                poleDec[1] = Convert.ToDecimal(dsCerpani.Tables[0].Rows[0][1]);
                poleDec[2] = Convert.ToDecimal(dsCerpani.Tables[0].Rows[0][2]);
                poleDec[3] = Convert.ToDecimal(dsCerpani.Tables[0].Rows[0][3]);
                return poleDec;
            }
            return poleDec;
        }

        /// <summary>
        /// Adds cerpani totals into the caller's four-element array in place. Where protocols can
        /// be created on this stage, the totals of each of its protocols are added; otherwise the
        /// method recurses into child stages. Example: two protocols whose first totals are 100 and
        /// 25 add 125 to poleDec[0].
        /// </summary>
        public void PrictiCerpaniEtapy(decimal[] poleDec)
        {
            if (this.LzePodObjektZalozitZjistovaciProtokol())
            {
                IZjistovaciProtokol[] ipolePom = this.VratVsechnyZjistovaciProtokoly();
                // VratVsechnyZjistovaciProtokoly gives null rather than an empty array when there
                // are none.
                if (ipolePom != null)
                {
                    foreach (IZjistovaciProtokol ipom in ipolePom)
                    {
                        decimal[] polePom = ipom.VratCerpaniNaPoloz();
                        poleDec[0] += polePom[0];
                        poleDec[1] += polePom[1];
                        poleDec[2] += polePom[2];
                        poleDec[3] += polePom[3];
                    }
                }
            }
            else
            {
                IIterator it = this.CreateChildIterator(TYP_UZLU.ETAPA);
                // Child stages come from a fresh ETAPA iterator, and each adds into the same
                // array.
                for (int x = 0; x < it.Count; x++)
                {
                    (it[x] as Etapa).PrictiCerpaniEtapy(poleDec);
                }
            }
        }
        /// <summary>
        /// Checks whether this stage has a protocol for the given year and month other than
        /// iKodZjistovacihoProtokolu. Only the first matching row is compared: kod 7 asked with 7
        /// gives false, asked with 9 gives true. No row gives false.
        /// </summary>
        public bool ExistujeJinyZjPrSRokemAMesicem(int iKodZjistovacihoProtokolu, int rok, int mesic)
        {
            DataSet dsZP = this.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "kod" }, string.Format("k_etapa = {0} AND rok = {1} AND mesic = {2}", this.KodVety, rok, mesic));
            if (dsZP == null || dsZP.Tables.Count == 0 || dsZP.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else if ((int)dsZP.Tables[0].Rows[0]["kod"] != iKodZjistovacihoProtokolu)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Creates a protocol object for every z_zjist_prot row of this stage. Returns null, not an
        /// empty array, when there are none.
        /// </summary>
        public IZjistovaciProtokol[] VratVsechnyZjistovaciProtokoly()
        {
            IZjistovaciProtokol[] results = null;
            int pocet = 0;
            DataSet dsZP = this.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "kod" }, string.Format("k_etapa = {0}", this.KodVety));
            
            
            // A null set, or a set without tables, counts as zero protocols.
            if (dsZP != null && dsZP.Tables.Count > 0)
            {
                pocet = dsZP.Tables[0].Rows.Count;
            }
            if (pocet > 0)
            {
                results = new IZjistovaciProtokol[pocet];
                for (int i = 0; i < pocet; i++)
                {
                    results[i] = ZjistovaciProtokol.Create((int)dsZP.Tables[0].Rows[i]["kod"]);
                }
            }
            return results;
        }

        /// <summary>
        /// Same as VratVsechnyZjistovaciProtokoly, limited to protocols whose k_dodatek is NULL.
        /// </summary>
        public IZjistovaciProtokol[] VratVsechnyZjistovaciProtokolyBezDodatku()
        {
            IZjistovaciProtokol[] results = null;
            int pocet = 0;
            DataSet dsZP = this.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "kod" }, string.Format("k_etapa = {0} and k_dodatek is null", this.KodVety));


            if (dsZP != null && dsZP.Tables.Count > 0)
            {
                pocet = dsZP.Tables[0].Rows.Count;
            }
            if (pocet > 0)
            {
                results = new IZjistovaciProtokol[pocet];
                for (int i = 0; i < pocet; i++)
                {
                    results[i] = ZjistovaciProtokol.Create((int)dsZP.Tables[0].Rows[i]["kod"]);
                }
            }
            return results;
        }

        /// <summary>
        /// Same as VratVsechnyZjistovaciProtokoly, limited to protocols with the given k_dodatek.
        /// </summary>
        public IZjistovaciProtokol[] VratVsechnyZjistovaciProtokoly(int k_dodatek)
        {
            IZjistovaciProtokol[] results = null;
            int pocet = 0;
            DataSet dsZP = this.VratVlastnostiZTabulky("z_zjist_prot", new string[] { "kod" }, string.Format("k_etapa = {0} and k_dodatek = {1}", this.KodVety, k_dodatek));


            if (dsZP != null && dsZP.Tables.Count > 0)
            {
                pocet = dsZP.Tables[0].Rows.Count;
            }
            if (pocet > 0)
            {
                results = new IZjistovaciProtokol[pocet];
                for (int i = 0; i < pocet; i++)
                {
                    results[i] = ZjistovaciProtokol.Create((int)dsZP.Tables[0].Rows[i]["kod"]);
                }
            }
            return results;
        }
    }
}
