/*
 * Handles the activities, needs, interruption links and drawdown documents of one variant, which
 * `base.KodVety` identifies. Each method either builds a DataSet and passes it to `AspeTabulky` to
 * insert or delete rows, or sends SQL text or stored-procedure parameters there. Read methods turn
 * query rows into DTOs. `zalozZPzCerpani` depends on its order of steps: the `tm_cerp_ZP` header
 * is inserted first, then the protocol rows, then the item rows, whose keys are remapped to the
 * new protocol keys. Deleting a single need always goes through `delPot`, which `smazPotrebuTM`
 * wraps in a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AspeServer;
using AspeShared;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using AspeServer.Interface.SharedDTO;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Collections.Concurrent;
using Aldemex.Dms.Shared;

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, Interface.IVarianta, Interface.IRstrom, Interface.IPrvek, Interface.ISeleGrid, Interface.IDatasety_KVSR
    {
        /// <summary>
        /// Inserts one `tm_cerp_ZP` row for this variant and points the listed `tm_cerp_protokol`
        /// rows at it. It then inserts copies of the protocol rows of `dsCerpani` table 0 into
        /// `z_zjist_prot` and their items from table 1 into `z_polozky`. `dsCerpani` must hold at
        /// least four tables and `kodyProtokolu` must not be empty.
        /// </summary>
        public void zalozZPzCerpani(DataSet dsCerpani, List<int> kodyProtokolu, string nazev, DateTime vystaveni)
        {
            // A schema-only table named after the target table, filled with one row;
            // `ZalozNovouVetu` receives it and returns the new key.
            DataSet dsZP = new DataSet();
            dsZP.Tables.Add("tm_cerp_ZP");
            dsZP.Tables["tm_cerp_ZP"].Columns.Add("kod"); dsZP.Tables["tm_cerp_ZP"].Columns["kod"].DataType = typeof(int);
            dsZP.Tables["tm_cerp_ZP"].Columns.Add("nazev"); dsZP.Tables["tm_cerp_ZP"].Columns["nazev"].DataType = typeof(string);
            dsZP.Tables["tm_cerp_ZP"].Columns.Add("znacka"); dsZP.Tables["tm_cerp_ZP"].Columns["znacka"].DataType = typeof(string);
            dsZP.Tables["tm_cerp_ZP"].Columns.Add("vystaveni"); dsZP.Tables["tm_cerp_ZP"].Columns["vystaveni"].DataType = typeof(DateTime);
            dsZP.Tables["tm_cerp_ZP"].Columns.Add("k_varianta"); dsZP.Tables["tm_cerp_ZP"].Columns["k_varianta"].DataType = typeof(int);
            dsZP.Tables["tm_cerp_ZP"].Columns.Add("rok"); dsZP.Tables["tm_cerp_ZP"].Columns["rok"].DataType = typeof(int);
            dsZP.Tables["tm_cerp_ZP"].Columns.Add("mesic"); dsZP.Tables["tm_cerp_ZP"].Columns["mesic"].DataType = typeof(int);

            DataRow r = dsZP.Tables[0].Rows.Add();
            // `kod` is set to -1 here; the key used later is the one read back from
            // `ZalozNovouVetu`, not this value.
            r["kod"] = -1;
            r["nazev"] = nazev;
            // `znacka` gets the same text as `nazev`.
            r["znacka"] = nazev;
            r["vystaveni"] = vystaveni;
            r["k_varianta"] = base.KodVety;
            // `rok` and `mesic` are stored as ints here, so month 3 gives `mesic` 3, unlike the
            // zero-padded string written into `z_zjist_prot` below.
            r["rok"] = vystaveni.Year;
            r["mesic"] = vystaveni.Month;

            // `[0][0]` takes the first value of the first result, which is the key of the inserted
            // header.
            int kodZP = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZP)[0][0];
            //protokoly cerpani navazujeme na ZP
            String strVet = "";
            // Joins the codes with commas, e.g. {12, 15, 20} gives "12,15,20". `First()` throws
            // `InvalidOperationException` on an empty list.
            strVet += kodyProtokolu.First();
            for (int i = 1; i < kodyProtokolu.Count; i++)
                strVet += "," + kodyProtokolu[i];
            // A single UPDATE links every listed protocol to the new header.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(@"UPDATE tm_cerp_protokol SET k_tm_cerp_ZP = " + kodZP + " WHERE kod in (" + strVet + ")", "tm_cerp_protokol");
            // The in-memory protocol rows also get the header key, so the copies inserted below
            // carry it.
            foreach (DataRow vet in dsCerpani.Tables[0].Rows)
                vet["k_tm_cerp_zp"] = kodZP;           

            //uprava nazvu tabulek pro zaznam protokolu cerpani a polozek
            dsCerpani.Tables[0].TableName = "z_zjist_prot";
            // The table names decide where the later `ZalozNovouVetu` calls insert, as with
            // `tm_cerp_ZP` above.
            dsCerpani.Tables[1].TableName = "z_polozky";

            // These columns are dropped so the inserted protocol rows do not carry them.
            dsCerpani.Tables["z_zjist_prot"].Columns.Remove("znacka_dod");
            dsCerpani.Tables["z_zjist_prot"].Columns.Remove("nazev_dod");

            dsCerpani.Tables["z_zjist_prot"].Columns.Add("vystaveni", typeof(DateTime));
            dsCerpani.Tables["z_zjist_prot"].Columns.Add("rok", typeof(int));
            // `mesic` is a string in this table, unlike the int column of `tm_cerp_ZP`.
            dsCerpani.Tables["z_zjist_prot"].Columns.Add("mesic", typeof(string));

            foreach (DataRow vetaZjistProt in dsCerpani.Tables[0].Rows)
            {
                vetaZjistProt["vystaveni"] = vystaveni;
                vetaZjistProt["rok"] = vystaveni.Year;
                // Zero-pads the month: month 3 gives "03", month 11 gives "11".
                vetaZjistProt["mesic"] = (vystaveni.Month < 10 ? "0" + vystaveni.Month : vystaveni.Month.ToString());
            }

            dsCerpani.Tables["z_polozky"].Columns.Remove("k_dodatek");
            dsCerpani.Tables["z_polozky"].Columns.Remove("k_etapa");
            // The foreign key column is renamed to the name the item rows are inserted and
            // remapped under below.
            dsCerpani.Tables["z_polozky"].Columns["k_zjist_prot"].ColumnName = "k_zjist_protokol";
            dsCerpani.Tables["z_polozky"].Columns.Remove("znacka");
            dsCerpani.Tables["z_polozky"].Columns.Remove("nazev");
            dsCerpani.Tables["z_polozky"].Columns.Remove("mj");
            dsCerpani.Tables["z_polozky"].Columns.Remove("provedeno_cena");//odstraneni navazujicich sloupcu

            //presun polozek protokolu cerpani do oddelene tabulky, kvuli naimportovani do provazane tabulky a protokol cerpani do zp
            DataSet dsZPz = new DataSet();
            // `Copy()` keeps the item rows and schema in their own DataSet, so they survive the
            // table removals below and can be inserted after the protocol keys are known.
            dsZPz.Tables.Add(dsCerpani.Tables["z_polozky"].Copy());

            // Tables are removed from the highest index down, so each index still points at the
            // intended table; tables 2 and 3 are discarded without being inserted.
            dsCerpani.Tables.Remove(dsCerpani.Tables[3]);
            dsCerpani.Tables.Remove(dsCerpani.Tables[2]);
            dsCerpani.Tables.Remove(dsCerpani.Tables[1]);

            //import protokolu cerpani
            //zaznam hlavicky a uloziet slovnik pro zmenu polozek
            Dictionary<long, int> slovnikZjistUprav = new Dictionary<long, int>();
            foreach (DataRow r1 in dsCerpani.Tables[0].Rows)
            {
                // Each protocol is inserted on its own so that `[0][0]` of the result is that
                // row's new key.
                DataSet ds = new DataSet();
                ds.Tables.Add(dsCerpani.Tables[0].Clone());
                // `ItemArray` copies the values into a clone with the same schema.
                ds.Tables[0].Rows.Add(r1.ItemArray);

                // `kod` may arrive as int or long, and any other type maps to key 0. A repeated
                // `kod` makes `Dictionary.Add` throw `ArgumentException`.
                slovnikZjistUprav.Add((r1["kod"] is int ? (int)r1["kod"] : (r1["kod"] is long ? (long)r1["kod"] : 0)), modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds)[0][0]);
            }
            foreach (DataRow r1 in dsZPz.Tables[0].Rows)
            {
                // Re-points each item from the incoming protocol code to the newly inserted one; a
                // code with no dictionary entry throws `KeyNotFoundException`.
                r1["k_zjist_protokol"] = slovnikZjistUprav[(long)r1["k_zjist_protokol"]];
            }

            // All items go in one call, only after every protocol row exists.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsZPz);

        }

        /// <summary>
        /// Fetches the `r_polozky` rows below tree node `k_r_strom`, using `uf_nasledniky` with 15
        /// as its second argument. It then calls `usp_tm_PrevoPR_cinn` once per row with the
        /// activity, the item `kod` and its `mnozstvi`. No transaction is opened here, so a failure
        /// part way leaves the earlier calls applied.
        /// </summary>
        public void PriradObjSDKCinnosti(int k_r_strom, int k_cinnost)
        {

            DataSet dsIds = ProvedPrikazVracejiciData("SELECT pol.kod, pol.mnozstvi FROM dbo.uf_nasledniky(" + k_r_strom
                + ", 15) nasl INNER JOIN r_polozky pol on nasl.k_vety = pol.kod");
            foreach (DataRow vet in dsIds.Tables[0].Rows)
            {
                SqlParameter[] pars =
                    modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_PrevoPR_cinn");
                pars[0].Value = k_cinnost;
                pars[1].Value = vet["kod"];
                pars[2].Value = vet["mnozstvi"];

                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_PrevoPR_cinn", pars);
            }
           
        }

        public void zalozOpakovanePreruseni(int? kodCinnosti, int kodPreruseni, bool celaVarianta, bool nepouzivat, DateTime? absZahajeni, DateTime? absDokonceni)
        {
            // Starts from the default row for `p_preruseni_vazby`, so columns not set below keep
            // their default values.
            DataSet dsVazby = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("p_preruseni_vazby");
            DataRow vazba = dsVazby.Tables[0].Rows[0];

            // Exactly one owner is set: the whole variant, or the single activity. When
            // `celaVarianta` is false, `kodCinnosti` must have a value, otherwise `.Value` throws
            // `InvalidOperationException`.
            if (celaVarianta)
            {
                vazba["k_varianta"] = base.KodVety;
                vazba["k_tm_cinnost"] = DBNull.Value;
            }
            else
            {
                vazba["k_varianta"] = DBNull.Value;
                vazba["k_tm_cinnost"] = kodCinnosti.Value;
            }
            vazba["k_preruseni"] = kodPreruseni;

            // A missing date is stored as `DBNull`; the cast to `object` gives both branches of
            // `?:` a common type.
            vazba["plati_od"] = (!absZahajeni.HasValue ? DBNull.Value : (object)absZahajeni.Value);
            vazba["plati_do"] = (!absDokonceni.HasValue ? DBNull.Value : (object)absDokonceni.Value);
            vazba["nepouzivat"] = nepouzivat;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsVazby);
        }
        /// <summary>
        /// Serializes the list of activities to XML and hands it, with the target `kodKam` and the
        /// `vazby`/`potreby`/`move`/`doVarianty` flags, to `usp_tm_kopiruj_cinnosti`. All copying
        /// or moving happens inside that procedure.
        /// </summary>
        public void CopyTMCinnosti(List<CinnostiTMKopie_Det_DTO> kopirovat, int kodKam, bool vazby, bool potreby, bool move, bool doVarianty)
        {
            XmlDocument doc = new XmlDocument();

            XmlSerializer serializer = new XmlSerializer(typeof(List<CinnostiTMKopie_Det_DTO>));
            
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.Serialize(ms, kopirovat);
                ms.Flush();
                // The stream is rewound after serializing; without it `doc.Load` would start
                // reading at the end of the stream.
                ms.Seek(0, SeekOrigin.Begin);
                doc.Load(ms);
            }
            SqlParameter[] pars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_kopiruj_cinnosti");
            // The parameters are filled by position in the order the procedure declares them.
            pars[0].Value = doc.InnerXml;
            pars[1].Value = kodKam;
            pars[2].Value = vazby;
            pars[3].Value = potreby;
            pars[4].Value = move;
            pars[5].Value = doVarianty;

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_kopiruj_cinnosti", pars);

            return;
        }

        /// <summary>
        /// Returns true when another activity of this variant (different `kod`) under the same
        /// parent already uses `znacka`. Both activities count as being under the same parent when
        /// both have no parent. Pass the edited activity's own `kod` so it does not match itself.
        /// </summary>
        public bool kontrolaZnackaCinnost(string znacka,int kod, int? k_predch)
        {
            // Single quotes are doubled for the SQL literal, e.g. `a'b` becomes `a''b`; null is
            // treated as an empty string.
            string znackaSql = (znacka ?? String.Empty).Replace("'", "''");
            // A null parent needs `IS NULL`, because `= NULL` never matches in SQL.
            if (!k_predch.HasValue)
            {
                if (ProvedPrikazVracejiciData("Select kod FROM tm_cinnosti WHERE znacka = '" + znackaSql + "' AND kod != " + kod + " AND k_varianta = " + this.KodVety + " AND k_predch is null").Tables[0].Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            else
            {
                if (ProvedPrikazVracejiciData("Select kod FROM tm_cinnosti WHERE znacka = '" + znackaSql + "' AND kod != " + kod + " AND k_varianta = " + this.KodVety + " AND k_predch = " + (int)k_predch).Tables[0].Rows.Count > 0)
                    return true;
                else
                    return false;
            }
        }
        public bool jsouPodCinnostiPotreby(int k_tm_cinnost)
        {
            // True when at least one `tm_potreby` row references the activity.
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM tm_potreby WHERE k_tm_cinnost = " + k_tm_cinnost);
            if (ds.Tables[0].Rows.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// With `smazat` true it deletes the activity's `tm_cinnosti_polozky` and `tm_potreby`
        /// rows. Otherwise it re-points them to `novyKodCin`, which must then have a value, or
        /// `.Value` throws.
        /// </summary>
        public void PreparujVazbyPolCin(bool smazat, int k_tm_cinnost, int? novyKodCin)
        {
            if (smazat)
            {
                // Only `kod` and `razitko` are read, and the table is renamed so that `SmazVety`
                // receives the target table's name.
                DataSet dsPolozky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, razitko FROM tm_cinnosti_polozky WHERE k_tm_cinnost = " + k_tm_cinnost);
                dsPolozky.Tables[0].TableName = "tm_cinnosti_polozky";
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsPolozky);
                DataSet dsPotreby = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, razitko FROM tm_potreby WHERE k_tm_cinnost = " + k_tm_cinnost);
                dsPotreby.Tables[0].TableName = "tm_potreby";
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsPotreby);
            }
            else
            {
                // `ProvedPrikazVracejiciData` is used to run the UPDATE; its returned DataSet is
                // ignored.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("UPDATE tm_cinnosti_polozky SET k_tm_cinnost = " + novyKodCin.Value + " WHERE k_tm_cinnost = " + k_tm_cinnost);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("UPDATE tm_potreby SET k_tm_cinnost = " + novyKodCin.Value + " WHERE k_tm_cinnost = " + k_tm_cinnost);
            }

        }

        public CinnostTM_Det_Dto VratDefaultniCinnost()
        {
            // Returns a DTO holding only its constructor defaults; nothing is read from the
            // database.
            CinnostTM_Det_Dto defCin = new CinnostTM_Det_Dto();
            return defCin;
        }

        /// <summary>
        /// Funkce pro vraceni dat pro VRSTVU STROM
        /// </summary>
        public List<StromRozpStrukturaTM_Det_Dto> vratDataStromTM(int? kodRStrom, TYP_UZLU typ)
        {
            DataSet vratData = null;
            // Without `kodRStrom` it lists the `r_etapy_var` children of the variant itself
            // (`uf_Nasledniky` with 12, unsorted). With `ETAPA_VARIANTY` it lists the same kind of
            // children of that node. With `STAVEBNI_DIL` it uses 14 and `R_STAV_DILY`.
            if (!kodRStrom.HasValue)
            {
                vratData = ProvedPrikazVracejiciData(@"SELECT nasl.k_vety, nasl.kod, nasl.k_predch, eta.znacka, eta.nazev FROM uf_Nasledniky(" + this.KodVety + ",12) nasl INNER JOIN r_etapy_var eta on nasl.k_predch = " + this.KodVety + " and nasl.k_vety = eta.kod");
            }
            else
            {
                if (typ == TYP_UZLU.ETAPA_VARIANTY)
                    vratData = ProvedPrikazVracejiciData("SELECT nasl.k_vety, nasl.kod, nasl.k_predch, eta.znacka, eta.nazev FROM uf_Nasledniky(" + kodRStrom + ",12) nasl INNER JOIN r_etapy_var eta on nasl.k_predch = " + kodRStrom + " and nasl.k_vety = eta.kod ORDER BY len(eta.znacka),eta.znacka, eta.nazev");
                else if (typ == TYP_UZLU.STAVEBNI_DIL)
                    vratData = ProvedPrikazVracejiciData("SELECT nasl.k_vety, nasl.kod, nasl.k_predch, eta.znacka, eta.nazev FROM uf_Nasledniky(" + kodRStrom + ",14) nasl INNER JOIN R_STAV_DILY eta on nasl.k_predch = " + kodRStrom + " and nasl.k_vety = eta.kod ORDER BY len(eta.znacka),eta.znacka, eta.nazev");
            }
            // `Field<int>` is used for the keys, so these three columns are read as non-nullable
            // ints.
            return vratData.Tables[0].AsEnumerable().Select(g =>
                                                                new StromRozpStrukturaTM_Det_Dto()
                                                                {
                                                                    Kod = g.Field<int>("kod"),
                                                                    K_predch = g.Field<int>("k_predch"),
                                                                    K_vety = g.Field<int>("k_vety"),
                                                                    Znacka = g.Field<String>("znacka"),
                                                                    Nazev = g.Field<String>("nazev"),
                                                                }).ToList();

        }

        /// <summary>
        /// Funkce pro ziskani informaci o dane cinnosti či milniku
        /// </summary>
        public CinnostTM_Det_Dto VratCinnost(int k_tm_cinnost,int? k_predch, bool milnikPotreby)
        {
            string sqlPredch;
            // A null `k_predch` requires a top-level activity. A value of zero or less drops the
            // parent filter, so the -1 default that this method puts into `k_predch` matches any
            // parent. A positive value requires that parent.
            if (!k_predch.HasValue)
                sqlPredch = " AND cin.k_predch is NULL ";
            else
                sqlPredch = (k_predch <= 0 ? "" : " AND cin.k_predch = " + k_predch);
            DataSet vratData = ProvedPrikazVracejiciData(@"SELECT cin.kod, cin.k_predch, cin.k_varianta, cin.typ_cinnosti, cin.znacka, cin.nazev, cin.k_mj as mj_kod, RTRIM(cis.znacka) + ' ' + RTRIM(cis.nazev) as mj, cin.mnozstvi, cin.OC_vynos, cin.NC, cin.zahajeni, cin.delka, cin.rezim_auto, cin.razitko FROM tm_cinnosti cin LEFT JOIN c_mj cis on cin.k_mj = cis.kod WHERE cin.kod = "
                + k_tm_cinnost + sqlPredch);
            // With `milnikPotreby` false and a `tm_cinnosti` row found, that row is returned.
            // Otherwise `tm_potreby` is searched with the same `kod`, so the `tm_cinnosti` query
            // still runs when `milnikPotreby` is true.
            if (!milnikPotreby && vratData.Tables.Count > 0 && vratData.Tables[0] != null && vratData.Tables[0].Rows.Count > 0)
                return vratData.Tables[0].AsEnumerable().Select(g =>
                                                                new CinnostTM_Det_Dto()
                                                                {
                                                                    Kod = g.Field<int?>("kod") ?? 0,
                                                                    Znacka = g.Field<String>("znacka"),
                                                                    Nazev = g.Field<String>("nazev"),
                                                                    Milnik = g.Field<byte?>("typ_cinnosti") != null && Convert.ToBoolean(g.Field<byte?>("typ_cinnosti")),
                                                                    MJ_Text = g.Field<String>("mj"),
                                                                    K_MJ = g.Field<int?>("mj_kod") ?? 0,
                                                                    Zahajeni = g.Field<DateTime?>("zahajeni") ?? DateTime.Today,
                                                                    Delka = g.Field<int?>("delka") ?? 1,
                                                                    k_predch = g.Field<int?>("k_predch") ?? -1,
                                                                    Razitko = g.Field<byte[]>("razitko"),
                                                                    Mnozstvi = g.Field<decimal?>("mnozstvi") ?? 0,
                                                                    OC = g.Field<decimal?>("OC_vynos") ?? 0,
                                                                    NC = g.Field<decimal?>("NC") ?? 0,
                                                                    rezim_auto = g.Field<bool?>("rezim_auto") != null && Convert.ToBoolean(g.Field<bool?>("rezim_auto"))
                                                                }).FirstOrDefault();
            // The `tm_potreby` lookup ignores `k_predch` and returns null when no row matches
            // (`FirstOrDefault`).
            vratData = ProvedPrikazVracejiciData(@"SELECT cin.kod, cin.k_tm_cinnost, cin.typ_potreby, cin.znacka, cin.nazev, cin.k_mj as mj_kod, RTRIM(cis.znacka) + ' ' + RTRIM(cis.nazev) as mj, cin.mnozstvi, cin.zahajeni, cin.delka, cin.rezim_auto, cin.razitko FROM tm_potreby cin LEFT JOIN c_mj cis on cin.k_mj = cis.kod WHERE cin.kod = "
                + k_tm_cinnost);
            return vratData.Tables[0].AsEnumerable().Select(g =>
                                                            new CinnostTM_Det_Dto()
                                                            {
                                                                Kod = g.Field<int?>("kod") ?? 0,
                                                                Znacka = g.Field<String>("znacka"),
                                                                Nazev = g.Field<String>("nazev"),
                                                                Milnik = g.Field<byte?>("typ_potreby") != null && Convert.ToBoolean(g.Field<byte?>("typ_potreby")),
                                                                MJ_Text = g.Field<String>("mj"),
                                                                K_MJ = g.Field<int?>("mj_kod") ?? 0,
                                                                Zahajeni = g.Field<DateTime?>("zahajeni") ?? DateTime.Today,
                                                                Delka = g.Field<int?>("delka") ?? 1,
                                                                k_predch = g.Field<int?>("k_tm_cinnost") ?? -1,
                                                                Razitko = g.Field<byte[]>("razitko"),
                                                                Mnozstvi = g.Field<decimal?>("mnozstvi") ?? 0,
                                                                rezim_auto = g.Field<bool?>("rezim_auto") != null && Convert.ToBoolean(g.Field<bool?>("rezim_auto"))
                                                            }).FirstOrDefault();
        }

        private void smazPotrebu_NoTran(int kod, Object razitko)
        {
            // Opens no transaction; the caller is expected to be inside one already.
            this.delPot(kod, razitko);
        }

        private void delPot(int kod, Object razitko)
        {
            // Reads the stored `razitko` so it can be compared with the caller's value before
            // anything is deleted.
            DataSet dsVarAgr = this.ProvedPrikazVracejiciData("SELECT kod, razitko FROM tm_potreby WHERE kod = " + kod);
            dsVarAgr.Tables[0].TableName = "tm_potreby";
            // Optimistic concurrency check: StructuralEqualityComparer compares the byte-array
            // stamps by content. If they differ, nothing is removed.
            if (dsVarAgr.Tables[0].Rows.Count > 0 && !StructuralComparisons.StructuralEqualityComparer.Equals(razitko, dsVarAgr.Tables[0].Rows[0]["razitko"]))
                return;

            //vazby tm_cinnosti_vazby smazat
            DataSet dsVazby = this.ProvedPrikazVracejiciData("SELECT kod, razitko FROM tm_cinnosti_vazby WHERE k_tm_potreba_A = " + kod + " OR k_tm_potreba_B = " + kod);
            // Removes the links in which the need appears on either the A side or the B side.
            dsVazby.Tables[0].TableName = "tm_cinnosti_vazby";

            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsVazby, false);

            // smaze se preruseni
            DataSet dsZjistProtMater = this.ProvedPrikazVracejiciData("SELECT kod, razitko FROM p_preruseni_vazby WHERE k_tm_potreba = " + kod);
            // Interruption links that reference the need are removed next, before the need row
            // itself.
            dsZjistProtMater.Tables[0].TableName = "p_preruseni_vazby";

            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsZjistProtMater, false);


            // The need row is deleted only when exactly one row was found. If none exists, the
            // stamp check above is skipped, yet the dependent links are still deleted.
            if (dsVarAgr.Tables[0].Rows.Count == 1)
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsVarAgr, false);
        }

        public void smazPotrebuTM(int kod, Object razitko)
        {
            // Wraps `delPot` so its three deletions commit together or are rolled back together
            // before the exception is rethrown.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            try
            {
                delPot(kod, razitko);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception Err)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw Err;
            }
        }

        /// <summary>
        /// funkce pro smazani potreb atd kde dochazelo k chybe vnorene singl transakce
        /// </summary>
        /// <param name="potreby"></param>
        public void smazPotrebyTM(List<PotrebyTMSeznam_Det_Dto> potreby)
        {
            // Packs the `kod` and `razitko` of every need into one table. `GetXml` turns it into
            // XML under the DataSet's default element names, and `usp_tm_potreby_del` deletes them
            // in a single call. An empty list still sends an XML document with no rows.
            DataSet ds = new DataSet();
            DataTable dtPot = new DataTable();
            ds.Tables.Add(dtPot);
            dtPot.Columns.Add("kod", typeof(int));
            dtPot.Columns.Add("razitko", typeof(Byte[]));

            foreach (PotrebyTMSeznam_Det_Dto pot in potreby)
            {
                DataRow dr = dtPot.NewRow();
                dr["kod"] = pot.Kod;
                dr["razitko"] = pot.Razitko;
                dtPot.Rows.Add(dr);
            }

            SqlParameter[] pars = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_potreby_del");
            pars[0].Value = ds.GetXml();

            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_potreby_del", pars);
        }

        private DataSet smazCinnostTM_NoTran(int k_tm_cinnost, Object razitko, bool subCinnosti)
        {
            // Returns whatever `delCin` returns and opens no transaction of its own.
            return delCin(k_tm_cinnost, razitko, subCinnosti);
        }
    }
}
