/*
 * Builds DataSets for spreadsheet or CSV export of a variant's tree. ExportDoExcelu creates one
 * flat table whose optional columns follow its flags, adds a header row "S", and passes each
 * selected top-level etapa to zpracujEtapu. zpracujEtapu recurses depth-first and emits an "O" row
 * per etapa, then "SD" rows, each followed by its "P"/"PN" rows. It checks which optional columns
 * exist to decide what to fill, and shares one running por_cislo counter through ref. The other
 * methods return raw query or stored-procedure results, or company text from usp_VratDataOFirme.
 */
#region Using

using System;
using System.DirectoryServices;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using AspeSdilene.Enums;
using AspeShared;
using AspeShared.Dodatky;
using AspeServer;
using AspeServer.Jadro;
using AspeServer.Interface;
using NLog;

#endregion Using

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IDatasety_KVSR
    {
        #region Metody jen pro interni vyuziti

        /// <summary>
        /// Appends to ds.Tables[0] the "O" row for etapa, then the rows of every child etapa
        /// (recursively, ordered by znacka), then this etapa's "SD" rows, each followed by its item
        /// rows. Child etapy are fully emitted before the parent's SD rows, so the table is in
        /// depth-first order. por_cislo is passed by ref so every recursion level draws from one
        /// counter. JeCsv switches the mark prefix and the formula format.
        /// </summary>
        private void zpracujEtapu(IEtapa etapa, ref System.Data.DataSet ds, ref int por_cislo, bool JeCsv)
        {
            // pocitadlo counts the nodes passed while walking up to the root and becomes the
            // nesting level in typ_radku; i is reused by both loops below.
            int pocitadlo = 0, i;
            String urovenStr;
            String umisteni = string.Empty;
            // The optional columns added by ExportDoExcelu act as switches here: "umisteni" turns
            // on building the path string, and "V-cka" turns on the extra per-etapa lookup.
            bool rUmisteni = ds.Tables[0].Columns.Contains("umisteni");
            bool rVcka = ds.Tables[0].Columns.Contains("V-cka");

            IPrvek p = etapa;
            #region Zjištění úrovně zanoření etapy a sestavení jejího umístění ze značek nadřízených prvků
            // Walks from the etapa itself up through Parent until the root node, counting each
            // non-root node and, when requested, collecting each node's znacka into umisteni.
            while (p.TypPrvku != TYP_UZLU._ROOT)
            {
                if (rUmisteni)
                {
                    object hladina = ((IEtapa)p).VratVlastnost("znacka");
                    string jen_hladina = "-";

                    if (hladina is string)
                    {
                        // A string mark becomes "[mark]" with surrounding spaces trimmed; any
                        // other value, including DBNull, contributes "-" so the path keeps one
                        // slot per level.
                        jen_hladina = string.Format("[{0}]", hladina.ToString().Trim());
                    }

                    if (umisteni == string.Empty)
                    {
                        umisteni = jen_hladina;
                    }
                    else
                    {
                        // Later marks are prepended because the walk goes upward: etapa "A" under
                        // parent "B" gives "[A]" first, then "[B][A]".
                        umisteni = string.Format("{0}{1}", jen_hladina, umisteni);
                    }
                }

                pocitadlo++;
                p = p.Parent;
            }
            // The count includes the etapa itself, so one is taken off: with three non-root nodes
            // on the way up the level is 2 and typ_radku becomes "O2"; with only one node the
            // level is 0 and the suffix is left empty, giving plain "O".
            pocitadlo--;
            #endregion

            if (pocitadlo == 0)
            {
                urovenStr = "";
            }
            else
            {
                urovenStr = pocitadlo.ToString();
            }

            System.Data.DataRow drEtapy = ds.Tables[0].NewRow();

            drEtapy["typ_radku"] = "O" + urovenStr;
            if (!JeCsv)
            {
                // Non-CSV output prefixes marks with an apostrophe, the spreadsheet convention for
                // keeping a value as text; CSV output gets the bare value.
                drEtapy["polozka"] = "'" + etapa.VratVlastnost("znacka");
            }
            else
            {
                drEtapy["polozka"] = etapa.VratVlastnost("znacka");
            }

            drEtapy["popis"] = etapa.VratVlastnost("nazev");
            drEtapy["popis_anglicky"] = etapa.VratVlastnost("nazev_jazyk");
            // Post-increment: this O row takes the current shared number and the next O row
            // anywhere in the recursion gets one more.
            drEtapy["por_cislo"] = por_cislo++;

            // Only filled when the export asked for the TELDAREL columns; each missing value leaves its
            // cell null.
            if (rVcka && etapa.TypPrvku != TYP_UZLU._ROOT)
            {
                DataSet informaceVcka = ProvedPrikazVracejiciData(String.Format(
                    "SELECT cnsv.znacka AS vcka, cnk.znacka AS komponent, cnto.znacka AS typObjektu " +
                    "FROM r_etapy_var rev LEFT OUTER JOIN c_teldarel_spp_v cnsv ON cnsv.kod = rev.k_teldarel_spp_v " +
                    "LEFT OUTER JOIN c_teldarel_komponenty cnk ON cnk.kod = rev.k_teldarel_komponent " +
                    "LEFT OUTER JOIN c_teldarel_typy_objektu cnto ON cnto.kod = rev.k_teldarel_typ_objektu " +
                    "WHERE rev.kod = {0}", etapa.KodVety));
                // Only the first returned row is read; a missing row or table leaves all three
                // cells null.
                if (informaceVcka != null && informaceVcka.Tables.Count > 0 && informaceVcka.Tables[0].Rows.Count > 0)
                {
                    if (informaceVcka.Tables[0].Rows[0]["vcka"] != DBNull.Value)
                    {
                        drEtapy["V-cka"] = informaceVcka.Tables[0].Rows[0]["vcka"].ToString();
                    }
                    if (informaceVcka.Tables[0].Rows[0]["komponent"] != DBNull.Value)
                    {
                        drEtapy["Komponent"] = informaceVcka.Tables[0].Rows[0]["komponent"].ToString();
                    }
                    if (informaceVcka.Tables[0].Rows[0]["typObjektu"] != DBNull.Value)
                    {
                        drEtapy["Typ objektu"] = informaceVcka.Tables[0].Rows[0]["typObjektu"].ToString();
                    }
                }
            }

            // The etapa row is added before recursion so that it precedes the rows of its children
            // and its own SD rows.
            ds.Tables[0].Rows.Add(drEtapy);

            #region Načítání složení

            // Direct children in r_strom whose node type maps to r_etapy_var, sorted by znacka so
            // that sibling etapy appear in mark order.
            System.Data.DataSet etapyDS = this.ProvedPrikazVracejiciData(String.Format(
                "select r.kod, r.k_predch, r.k_typ_uzlu, r.k_vety, e.znacka, e.nazev " +
                "from r_strom r " +
                "inner join r_etapy_var e on e.kod = r.k_vety " +
                "inner join c_typy_uzlu t on t.kod = r.k_typ_uzlu " +
                "where r.k_predch = {0} and t.tabulka = 'r_etapy_var' order by e.znacka",
                etapa.KodRStrom));

            for (i = 0; i < etapyDS.Tables[0].Rows.Count; i++)
            {
                IEtapa retrievedEtapa = this.VratEtapu((int)etapyDS.Tables[0].Rows[i]["kod"], (int)etapyDS.Tables[0].Rows[i]["k_predch"]);

                // Recursion shares ds and por_cislo, so each child's rows are appended in place
                // and its numbering continues from this call.
                zpracujEtapu(retrievedEtapa, ref ds, ref por_cislo, JeCsv);
            }
            #endregion

            #region Načítání SD a PR

            // The etapa's SD descendants; when there are none, no item query runs and the etapa
            // contributes only its O row and its children.
            System.Data.DataSet stavyDS = etapa.VratDSNasledniku(TYP_UZLU.R_STAV_DILY);
            if (stavyDS.Tables[0].Rows.Count > 0)
            {
                DataSet prVsichni = new DataSet("ds_PR");
                // The item query is chosen by whether the export asked for cerp_mnoz, so the extra
                // aggregate runs only when that column exists.
                if (drEtapy.Table.Columns.Contains("cerp_mnoz"))
                {
                    // One query loads every item under the etapa's tree node (uf_nasledniky with
                    // type 15). k_sd is the owning SD: when the grandparent node is an
                    // r_stav_dily, the item hangs under another item (navaz = 1) and the
                    // grandparent's record is used; otherwise it is the direct parent's. The
                    // ordering places each follow-on item right after the item it hangs under.
                    // cerp_mnoz sums z_polozky quantities per item and uses 0 when there are none.
                    prVsichni = ProvedPrikazVracejiciData(String.Format(
                        "select case when t2.tabulka = 'r_stav_dily' " +
                        "then s2.k_vety else s1.k_vety end as k_sd, " +
                        "case when t2.tabulka = 'r_stav_dily' " +
                        "then 1 else 0 end as navaz, " +
                        "prstr.kod as k_strom, prstr.k_predch, pr.por_cislo, pr.znacka, pr.varianta, pr.nazev, pr.nazev_jazyk, pr.popis, " +
                        "isnull(mj.znacka, ' ') mj, " +
                        "pr.mnozstvi, pr.jnc, pr.joc, pr.popis_jazyk, pr.jhm1, pr.jhm2, " +
                        "pr.vymera, pr.specifikace, pr.dz, pr.poznamka_kalkulant, " +
                        "isnull(cerp.mnozstvi, 0) as cerp_mnoz " +
                        "from dbo.uf_nasledniky( {0}, 15) prstr " +
                        "inner join r_polozky pr on prstr.k_vety = pr.kod " +
                        "inner join r_strom s1 on s1.kod = prstr.k_predch " +
                        "inner join r_strom s2 on s2.kod = s1.k_predch " +
                        "inner join c_typy_uzlu t1 on t1.kod = s1.k_typ_uzlu " +
                        "inner join c_typy_uzlu t2 on t2.kod = s2.k_typ_uzlu " +
                        "left join c_mj mj on mj.kod = pr.k_mj " +
                        "left join r_polozky pr2 on s1.k_vety = pr2.kod " +
                        "left join (select pc.k_polozka, sum(pc.mnozstvi) as mnozstvi from dbo.uf_nasledniky( {0}, 15) prstr inner join z_polozky pc on prstr.k_vety = pc.k_polozka group by pc.k_polozka) cerp on cerp.k_polozka = pr.kod " +
                        "order by " +
                        "case when t2.tabulka = 'r_stav_dily' then s2.k_vety else s1.k_vety end, " +
                        "case when t2.tabulka = 'r_stav_dily' then pr2.znacka else pr.znacka end, " +
                        "case when t2.tabulka = 'r_stav_dily' then pr2.varianta else pr.varianta end, " +
                        "case when t2.tabulka = 'r_stav_dily' then 1 else 0 end, pr.znacka, pr.varianta", etapa.KodRStrom));
                }
                else
                {
                    // Same item query without the cerp_mnoz aggregate and its join; k_sd, navaz
                    // and the ordering are identical.
                    prVsichni = ProvedPrikazVracejiciData(String.Format(
                        "select case when t2.tabulka = 'r_stav_dily' " +
                        "then s2.k_vety else s1.k_vety end as k_sd, " +
                        "case when t2.tabulka = 'r_stav_dily' " +
                        "then 1 else 0 end as navaz, " +
                        "prstr.kod as k_strom, prstr.k_predch, pr.por_cislo, pr.znacka, pr.varianta, pr.nazev, pr.nazev_jazyk, pr.popis, " +
                        "isnull(mj.znacka, ' ') mj, " +
                        "pr.mnozstvi, pr.jnc, pr.joc, pr.popis_jazyk, pr.jhm1, pr.jhm2, " +
                        "pr.vymera, pr.specifikace, pr.dz, pr.poznamka_kalkulant " +
                        "from dbo.uf_nasledniky( {0}, 15) prstr " +
                        "inner join r_polozky pr on prstr.k_vety = pr.kod " +
                        "inner join r_strom s1 on s1.kod = prstr.k_predch " +
                        "inner join r_strom s2 on s2.kod = s1.k_predch " +
                        "inner join c_typy_uzlu t1 on t1.kod = s1.k_typ_uzlu " +
                        "inner join c_typy_uzlu t2 on t2.kod = s2.k_typ_uzlu " +
                        "left join c_mj mj on mj.kod = pr.k_mj " +
                        "left join r_polozky pr2 on s1.k_vety = pr2.kod " +
                        "order by " +
                        "case when t2.tabulka = 'r_stav_dily' then s2.k_vety else s1.k_vety end, " +
                        "case when t2.tabulka = 'r_stav_dily' then pr2.znacka else pr.znacka end, " +
                        "case when t2.tabulka = 'r_stav_dily' then pr2.varianta else pr.varianta end, " +
                        "case when t2.tabulka = 'r_stav_dily' then 1 else 0 end, pr.znacka, pr.varianta", etapa.KodRStrom));
                }

                for (i = 0; i < stavyDS.Tables[0].Rows.Count; i++)
                {
                    // The SD row is added to the table before its cells are set; the cells are
                    // still filled because drEtapy keeps a reference to the row that was added.
                    drEtapy = ds.Tables[0].NewRow();

                    drEtapy["typ_radku"] = "SD";
                    ds.Tables[0].Rows.Add(drEtapy);

                    IStavebniDil stav = this.VratStavebniDil((int)stavyDS.Tables[0].Rows[i]["kod"], (int)stavyDS.Tables[0].Rows[i]["k_predch"]);

                    string znackaStavu = stav.VratVlastnost("znacka").ToString().Trim();

                    if (!JeCsv)
                    {
                        drEtapy["polozka"] = "'" + znackaStavu;
                    }
                    else
                    {
                        drEtapy["polozka"] = znackaStavu;
                    }

                    drEtapy["popis"] = stav.VratVlastnost("nazev");
                    drEtapy["popis_anglicky"] = stav.VratVlastnost("nazev_jazyk");
                    // SD rows are numbered 1, 2, … within their etapa and do not use the shared
                    // por_cislo counter.
                    drEtapy["por_cislo"] = i + 1;

                    // The item path is the etapa path plus the SD mark, e.g. "[B][A]" with SD "S1"
                    // gives "[B][A][S1]", with a leading apostrophe for non-CSV output.
                    string nastaveniUmisteni = umisteni + "[" + znackaStavu + "]";
                    if (!JeCsv)
                    {
                        nastaveniUmisteni = "'" + nastaveniUmisteni;
                    }

                    // The items loaded for the whole etapa are filtered in memory for each SD by
                    // k_sd, so the scan costs items × SDs. It keeps the query order, with
                    // follow-on items after their base item.
                    foreach (DataRow dr in prVsichni.Tables[0].Rows)
                    {
                        if ((int)dr["k_sd"] == stav.KodVety)
                        {
                            drEtapy = ds.Tables[0].NewRow();

                            // navaz 0 marks an item directly under the SD ("P"); navaz 1 marks an
                            // item under another item ("PN").
                            if ((int)dr["navaz"] == 0)
                            {
                                drEtapy["typ_radku"] = "P";
                            }
                            else
                            {
                                drEtapy["typ_radku"] = "PN";
                            }
                            // Item rows carry the stored por_cislo from r_polozky rather than a
                            // generated number.
                            drEtapy["por_cislo"] = dr["por_cislo"];
                            if (!JeCsv)
                            {
                                drEtapy["polozka"] = "'" + dr["znacka"];
                            }
                            else
                            {
                                drEtapy["polozka"] = dr["znacka"];
                            }
                            drEtapy["var_polozky"] = dr["varianta"];
                            drEtapy["popis"] = dr["nazev"];
                            if (rUmisteni)
                            {
                                drEtapy["umisteni"] = nastaveniUmisteni;
                            }
                            drEtapy["mj"] = dr["mj"];
                            drEtapy["mnozstvi"] = dr["mnozstvi"];
                            drEtapy["nakl_cena"] = dr["jnc"];
                            drEtapy["jedn_cena"] = dr["joc"];

                            // procento is the markup of joc over jnc in percent, rounded to 2
                            // places: jnc 80 and joc 100 give (100 − 80) / 80 × 100 = 25.00. A
                            // DBNull price is not a decimal, so it counts as not positive.
                            if ((drEtapy["nakl_cena"] is decimal) && ((decimal)drEtapy["nakl_cena"]) > 0)
                            {
                                if ((drEtapy["jedn_cena"] is decimal) && ((decimal)drEtapy["jedn_cena"]) > 0)
                                {
                                    drEtapy["procento"] =
                                        Math.Round(
                                                      (((decimal)drEtapy["jedn_cena"]) -

                                                      ((decimal)drEtapy["nakl_cena"])) /

                                                      ((decimal)drEtapy["nakl_cena"]) * 100
                                                  , 2);
                                }
                                else
                                {
                                    // A positive cost with no positive unit price is shown as
                                    // −100.
                                    drEtapy["procento"] = -100;
                                }
                            }
                            else if ((drEtapy["jedn_cena"] is decimal) && ((decimal)drEtapy["jedn_cena"]) > 0)
                            {
                                // A positive unit price with no positive cost cannot be divided by
                                // the cost, so it is shown as 100; when neither is positive the
                                // result is 0.
                                drEtapy["procento"] = 100;
                            }
                            else
                            {
                                drEtapy["procento"] = 0;
                            }

                            drEtapy["popis_anglicky"] = dr["nazev_jazyk"];
                            drEtapy["doplnujici_popis"] = dr["popis"];
                            drEtapy["doplnujici_popis_anglcky"] = dr["popis_jazyk"];
                            drEtapy["jedn_hmot"] = dr["jhm1"];
                            drEtapy["jedn_hmot2"] = dr["jhm2"];
                            #region Vytvoření VZORCŮ/VÝRAZŮ pro uzly
                            if (JeCsv)
                            {
                                // For CSV the stored vymera is passed through Znacky.XMLKonfiguruj
                                // and its text is used; an empty value skips that parsing and
                                // stays empty.
                                string vzorec = dr["vymera"].ToString().Trim();

                                Znacky znacky = new Znacky();
                                if (vzorec.Length > 0)
                                {
                                    znacky.XMLKonfiguruj(vzorec);
                                    vzorec = znacky.text;
                                }
                                // Carriage returns and line feeds become spaces so one item stays
                                // on one CSV line; "\r\n" turns into two spaces. vyraz and vyraz2
                                // always get the same value.
                                drEtapy["vyraz2"] = drEtapy["vyraz"] = vzorec.Replace("\r", " ").Replace("\n", " ");
                            }
                            else
                            {
                                // Spreadsheet output keeps the raw trimmed vymera without parsing
                                // it.
                                drEtapy["vyraz2"] = drEtapy["vyraz"] = dr["vymera"].ToString().Trim();
                            }
                            #endregion
                            // DBNull specifikace is written as an empty string, so the column
                            // never holds null for an item row.
                            if (drEtapy.Table.Columns.Contains("specifikace"))
                            {
                                if (dr["specifikace"] != DBNull.Value)
                                {
                                    drEtapy["specifikace"] = dr["specifikace"].ToString().Trim();
                                }
                                else
                                {
                                    drEtapy["specifikace"] = "";
                                }
                            }

                            drEtapy["cenova_soustava"] = dr["dz"];
                            // cerp_mnoz is present in dr exactly when the column exists, because
                            // the same check picked the query with that aggregate.
                            if (drEtapy.Table.Columns.Contains("cerp_mnoz"))
                            {
                                drEtapy["cerp_mnoz"] = dr["cerp_mnoz"];
                            }
                            if (drEtapy.Table.Columns.Contains("poznamka_kalkulant"))
                            {
                                drEtapy["poznamka_kalkulant"] = dr["poznamka_kalkulant"];
                            }

                            ds.Tables[0].Rows.Add(drEtapy);
                        }
                    }
                }
            }
            #endregion Načítání SD a PR
        }

        #endregion Metody jen pro interni vyuziti

        #region IVarianta Members

        /// <summary>
        /// Takes the descendants of the given tree node of type 17 (uf_Nasledniky) and joins them
        /// by k_vety to r_dodatky.
        /// </summary>
        public DataSet vratDodatkyZaVariantu(int kodVarRStrom)
        {  // vraci seznam dodatku za variantu kodVarRStrom
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select r_dodatky.kod, znacka, nazev, dat_vyprac, typ_dodatku "+
                "from dbo.uf_Nasledniky("+kodVarRStrom+",17)"+
                "as naslednici inner join r_dodatky on "+
                "r_dodatky.kod = naslednici.k_vety ");
        }
        /// <summary>
        /// Returns one row with the two sums. SQL SUM over no rows yields NULL, so a dodatek
        /// without items gives a row of DBNull values rather than zeros.
        /// </summary>
        public DataSet vratSoucetZaDodatky(int k_dodatek)
        {  // vraci soucet mnozstvi + mnozstvi_provedene za konkretni dodatek
            // pouziti pro editaci dodatku v provadeni
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select sum(mnozstvi) as mnoz_fakt, "+
                "sum(mnozstvi_prov) as mnoz_prov from r_polozky_dod where k_dodatek = "+k_dodatek);
        }

        /// <summary>
        /// Vrati popis firmy (znacka - nazev)
        /// </summary>
        public string VratPopisFirmy()
        {
            string Firma = "";
            // Only the first row of the procedure's first table is read; a null or empty result,
            // or a missing column, leaves the result as "".
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratDataOFirme", null);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Contains("znacka")
                && ds.Tables[0].Columns.Contains("nazev"))
            {
                Firma = (ds.Tables[0].Rows[0]["znacka"] == DBNull.Value) ? "" : (ds.Tables[0].Rows[0]["znacka"].ToString().Trim());
                // Example: znacka " K1 " and nazev "Stavby" give "K1 - Stavby"; a DBNull znacka
                // gives " - Stavby", and a DBNull nazev gives just "K1".
                Firma += (ds.Tables[0].Rows[0]["nazev"] == DBNull.Value) ? "" : (" - " + ds.Tables[0].Rows[0]["nazev"].ToString().Trim());
            }

            return Firma;
        }

        /// <summary>
        /// Vrati nazev firmy
        /// </summary>
        public string VratNazevFirmy()
        {
            string Firma = "";
            // Same procedure as VratPopisFirmy, but only nazev is read; it is trimmed, and DBNull
            // or a missing row gives "".
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratDataOFirme", null);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Contains("nazev"))
            {
                Firma = (ds.Tables[0].Rows[0]["nazev"] == DBNull.Value) ? "" : (ds.Tables[0].Rows[0]["nazev"].ToString().Trim());
            }

            return Firma;
        }

        /// <summary>Vytvoření datasetu pro export do Excelu</summary>
        public DataSet ExportDoExcelu(System.Collections.ArrayList kodyObjektu, Boolean iCerpani, Boolean iSpecifikace, Boolean iUmisteni, bool TELDARELObjektParam, bool ExpCSV, bool poznamkaKalk)
        {
            // Returns one table. Its fixed columns come first and its optional columns follow the
            // flags; zpracujEtapu fills only the columns that exist.
            DataSet ds = new DataSet();

            #region Přiřazeni sloupců na základě vybraných Checkboxů
            DataTable dt = ds.Tables.Add();

            dt.Columns.Add("typ_radku", typeof(string));
            dt.Columns.Add("por_cislo", typeof(int));
            dt.Columns.Add("polozka", typeof(string));
            dt.Columns.Add("var_polozky", typeof(string));
            dt.Columns.Add("popis", typeof(string));
            dt.Columns.Add("mj", typeof(string));
            dt.Columns.Add("mnozstvi", typeof(decimal));
            dt.Columns.Add("nakl_cena", typeof(decimal));
            dt.Columns.Add("procento", typeof(decimal));
            dt.Columns.Add("jedn_cena", typeof(decimal));
            dt.Columns.Add("popis_anglicky", typeof(string));
            dt.Columns.Add("doplnujici_popis", typeof(string));
            dt.Columns.Add("doplnujici_popis_anglcky", typeof(string));
            dt.Columns.Add("jedn_hmot", typeof(decimal));
            dt.Columns.Add("jedn_hmot2", typeof(decimal));
            dt.Columns.Add("vyraz", typeof(string));
            dt.Columns.Add("vyraz2", typeof(string));

            // The column order is fixed: specifikace comes before cenova_soustava, then the
            // TELDAREL columns, cerp_mnoz, umisteni and poznamka_kalkulant, each only when its
            // flag is set.
            if (iSpecifikace)
            {
                dt.Columns.Add("specifikace", typeof(string));
            }

            dt.Columns.Add("cenova_soustava", typeof(string));

            if (TELDARELObjektParam)
            {
                dt.Columns.Add("V-cka", typeof(string));
                dt.Columns.Add("Komponent", typeof(string));
                dt.Columns.Add("Typ objektu", typeof(string));
            }

            if (iCerpani)
            {
                dt.Columns.Add("cerp_mnoz", typeof(decimal));
            }

            if (iUmisteni)
            {
                dt.Columns.Add("umisteni", typeof(string));
            }

            if (poznamkaKalk)
            {
                dt.Columns.Add("poznamka_kalkulant", typeof(string));
            }

            #endregion
            // The header row "S" uses the Parent's znacka and nazev from the first returned row,
            // and por_cislo 0.
            DataSet vlast = Parent.VratVlastnosti(new string[] { "znacka", "nazev" });

            DataRow dr = dt.NewRow();
            dr["typ_radku"] = "S";
            dr["por_cislo"] = 0;
            dr["polozka"] = vlast.Tables[0].Rows[0]["znacka"];
            dr["popis"] = vlast.Tables[0].Rows[0]["nazev"];

            dt.Rows.Add(dr);

            // Top-level etapy directly under this variant's tree node, in znacka order; this
            // order, not the order of kodyObjektu, decides the output order.
            DataSet etapyDS = this.ProvedPrikazVracejiciData(String.Format(
                "select e.kod, e.znacka from r_strom r " +
                "inner join r_etapy_var e on e.kod = r.k_vety " +
                "where r.k_predch = {0} order by e.znacka", this.KodRStrom));

            int[] poleKodu = new int[etapyDS.Tables[0].Rows.Count];
            int i;
            for (i = 0; i < etapyDS.Tables[0].Rows.Count; i++)
            {
                poleKodu[i] = (int)etapyDS.Tables[0].Rows[i]["kod"];
            }

            // Starts at 0, so the first O row also gets 0, the same as the header row.
            int por_cislo = 0;

            for (int j = 0; j < poleKodu.Length; j++)
            {
                bool radek = false;
                // Each kodyObjektu entry is unboxed as int; the loop stops at the first match, so
                // duplicate codes do not duplicate an etapa. Codes that are not top-level etapy of
                // this variant are ignored.
                for (int n = 0; n < kodyObjektu.Count; n++)
                {
                    if (poleKodu[j] == (int)kodyObjektu[n])
                    {
                        radek = true;
                        break;
                    }
                }
                if (radek == true)
                {
                    IEtapa etapa = this.VratEtapu(poleKodu[j]);
                    // Each selected etapa and its whole subtree are appended to the same table.
                    zpracujEtapu(etapa, ref ds, ref por_cislo, ExpCSV);
                }
            }
            return ds;
        }

        /// <summary>
        /// Runs usp_ProExportExcelGARROLIX and names its result tables by position, so the
        /// procedure must return at least six result sets in the order named below.
        /// </summary>
        public DataSet ExportDoExceluGARROLIX(System.Collections.ArrayList kodyObjektu, Boolean iTriditPodleCisla, Boolean iBezCen)
        {
            DataSet ds = new DataSet();

            if (kodyObjektu.Count > 0)
            {
                SqlParameter[] param = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ProExportExcelGARROLIX");
                // Only the first code in kodyObjektu is passed to the procedure.
                param[0].Value = (int)kodyObjektu[0];
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ProExportExcelGARROLIX", param);
            }

            // Tables are named by position: structure, items, items from dodatky, header, utvar,
            // provadi.
            ds.Tables[0].TableName = "CelaStruktura";
            ds.Tables[1].TableName = "Polozky";
            ds.Tables[2].TableName = "ZDodatku";
            ds.Tables[3].TableName = "Hlavicka";
            ds.Tables[4].TableName = "Utvar";
            ds.Tables[5].TableName = "Provadi";
            foreach (DataRow dr in ds.Tables["Polozky"].Rows)
            {
                // The znacka values are right-padded with spaces to 100 characters; longer values
                // are left unchanged.
                dr["znacka"] = dr["znacka"].ToString().PadRight(100, ' ');
            }

            // The same padding is applied to znacka in ZDodatku.
            foreach (DataRow dr in ds.Tables["ZDodatku"].Rows)
            {
                dr["znacka"] = dr["znacka"].ToString().PadRight(100, ' ');
            }
            return ds;
        }

        /// <summary>Vytvoření datasetu pro export do Excelu</summary>
        public DataSet ExportDoExceluSELDARO(bool trid)
        {
            // Builds two tables: a flat table with its own column set, headed by an "S" row, and a
            // supplement table keyed by item code. Both are filled by zpracujEtapuSELDARO.
            DataSet ds = new DataSet();

            #region Přiřazeni sloupců
            DataTable dt = ds.Tables.Add();

            dt.Columns.Add("typ_radku", typeof(string));
            dt.Columns.Add("por_cislo", typeof(int));
            dt.Columns.Add("polozka", typeof(string));
            dt.Columns.Add("var_polozky", typeof(string));
            dt.Columns.Add("nazev", typeof(string));
            dt.Columns.Add("mj", typeof(string));
            dt.Columns.Add("mnozstvi", typeof(decimal));
            dt.Columns.Add("jhm1", typeof(decimal));
            dt.Columns.Add("cenova_soustava", typeof(string));
            dt.Columns.Add("vv", typeof(string));
            dt.Columns.Add("popis", typeof(string));
            dt.Columns.Add("specifikace", typeof(string));
            dt.Columns.Add("typ_sazby", typeof(int));
            dt.Columns.Add("joc", typeof(decimal));
            dt.Columns.Add("uroven1", typeof(string));
            dt.Columns.Add("uroven2", typeof(string));
            dt.Columns.Add("uroven3", typeof(string));
            dt.Columns.Add("kod", typeof(int));

            // The second table holds supplement rows keyed by item code (kodPol) and is filled by
            // zpracujEtapuSELDARO.
            DataTable dodatky = ds.Tables.Add();

            // kodPol matches the kod column of the first table, which links each supplement row to
            // its item.
            dodatky.Columns.Add("kodPol", typeof(int));
            dodatky.Columns.Add("znackaDod", typeof(string));
            dodatky.Columns.Add("vymera", typeof(string));
            #endregion

            // The header row takes znacka and nazev from the Parent's first returned row.
            DataSet vlast = Parent.VratVlastnosti(new string[] { "znacka", "nazev" });

            DataRow dr = dt.NewRow();
            dr["typ_radku"] = "S";
            dr["por_cislo"] = 0;
            dr["polozka"] = vlast.Tables[0].Rows[0]["znacka"];
            dr["nazev"] = vlast.Tables[0].Rows[0]["nazev"];

            dt.Rows.Add(dr);

            // Top-level etapy directly under this variant's tree node, in znacka order.
            DataSet etapyDS = this.ProvedPrikazVracejiciData(String.Format(
                "select e.kod, e.znacka from r_strom r " +
                "inner join r_etapy_var e on e.kod = r.k_vety " +
                "where r.k_predch = {0} order by e.znacka", this.KodRStrom));

            int[] poleKodu = new int[etapyDS.Tables[0].Rows.Count];
            int i;
            for (i = 0; i < etapyDS.Tables[0].Rows.Count; i++)
            {
                poleKodu[i] = (int)etapyDS.Tables[0].Rows[i]["kod"];
            }

            int por_cislo = 0;

            // Every top-level etapa is exported here, with no selection list, and trid is passed
            // through unchanged.
            for (int j = 0; j < poleKodu.Length; j++)
            {
                IEtapa etapa = this.VratEtapu(poleKodu[j]);
                // ds and por_cislo are shared by ref, so numbering runs on across all etapy.
                zpracujEtapuSELDARO(etapa, trid, ref ds, ref por_cislo);
            }

            return ds;
        }

        /// <summary>
        /// Returns isprofin of this variant together with evid_cis of the r_zakazky row it points
        /// to through k_zakazka.
        /// </summary>
        public DataSet ExportDoExceluSELDARO20Stavba()
        {
            return this.ProvedPrikazVracejiciData(String.Format(
                "select rzv.isprofin, rz.evid_cis from r_zakazky_var rzv " +
                "INNER JOIN r_zakazky rz ON rz.kod = rzv.k_zakazka where rzv.kod = {0}", this.KodVety));
        }

        /// <summary>
        /// Returns dates, JKSO and investor for one r_etapy_var row. The category comes from the
        /// classification whose type mark, trimmed, is 'ČPD'. All joins are left joins, so missing
        /// links give nulls. More than one matching classification gives more than one row.
        /// </summary>
        public DataSet ExportDoExceluSELDARO20Objekt(int kodObjekt)
        {
            return this.ProvedPrikazVracejiciData(String.Format(
                "SELECT rev.zahajeni, rev.dokonceni, ck.znacka as ck_znacka, ck.nazev as ck_nazev, " +
                "cj.znacka as cj_znacka, cj.nazev as cj_nazev, cp.znacka as cp_znacka, cp.nazev as cp_nazev " +
                "FROM r_etapy_var rev " +
                "LEFT JOIN(SELECT cz.k_veta1, ck.znacka, ck.nazev FROM c_zatrideni cz " +
                "INNER JOIN c_kategorie ck ON ck.kod = cz.k_veta2 " +
                "INNER JOIN c_typy_zatrideni ctz ON ctz.kod = cz.k_typ_zatrideni " +
                "WHERE LTRIM(RTRIM(ctz.znacka)) = 'ČPD') ck ON ck.k_veta1 = rev.kod " +
                "LEFT JOIN c_jkso cj ON cj.kod = rev.k_jkso " +
                "LEFT JOIN c_partneri cp ON cp.kod = rev.k_investor " +
                "where rev.kod = {0}", kodObjekt));
        }
        #endregion
    }
}
