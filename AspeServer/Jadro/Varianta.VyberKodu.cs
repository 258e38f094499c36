/*
 * Reads variant data from the database through SQL text and stored procedures, as one part of the
 * partial Varianta class. The largest piece, zpracujEtapuSELDARO, walks a stage and its nested
 * stages depth first and appends report rows to a DataSet supplied by the caller: a stage row,
 * then a header row for each building part followed by its item rows, then addendum measurement
 * rows in a second table. The caller must provide both tables with the columns written here, and
 * the por_cislo counter passed by reference keeps stage numbering running across the recursion.
 * The remaining methods each wrap one query or procedure and turn its result into a code list, an
 * array, a DataSet or a value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using AspeShared;
using AspeShared.Dodatky;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Collections.Generic;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Varianta je verze projektu
    /// </summary>
    public partial class Varianta
    {
        #region Funkce související s kopírováním variant

        #region Parametry SELDARO

        /// <summary>
        /// Appends rows for one stage and everything under it to ds. Nested stages are processed
        /// recursively before this stage's building parts, so all rows of sub-stages come before
        /// the SD rows of the parent. por_cislo is shared by reference, so each stage row across
        /// the whole recursion gets the next number, while SD rows use their own 1-based index.
        /// trid picks the item ordering: by item por_cislo when true, by znacka and varianta when
        /// false.
        /// </summary>
        private void zpracujEtapuSELDARO(IEtapa etapa, bool trid, ref DataSet ds, ref int por_cislo)
        {
            // Depth is the number of Parent steps up to the enclosing Varianta, so the loop needs
            // such an ancestor to exist. Example: a stage directly under the variant counts 1 here
            // and 0 after the decrement below.
            int level = 0;
            IPrvek p = etapa;
            // najdi si úroveň zakódovat
            while (p.TypPrvku != TYP_UZLU.Varianta)
            {
                level++;
                p = p.Parent;
            }
            // nula=0, jedna=1 atd pro úrovně
            level--;

            // Top-level stages get typ_radku "O" and deeper ones get "O1", "O2" and so on.
            string sLevel;
            if (level == 0) sLevel = "";
            else sLevel = level.ToString();
            // ds.Tables[0] must already contain every column assigned here, because NewRow takes
            // its schema from that table.
            DataRow dr = ds.Tables[0].NewRow();
            dr["typ_radku"] = "O" + sLevel; // uroven v objektu
            dr["polozka"] = etapa.VratVlastnost("znacka");
            dr["nazev"] = etapa.VratVlastnost("nazev");
            // Post-increment: this stage row takes the current value, and the next stage row
            // anywhere in the recursion gets one more.
            dr["por_cislo"] = por_cislo++;
            dr["kod"] = etapa.KodVety;
            ds.Tables[0].Rows.Add(dr);

            // Direct child stages are found through r_strom by k_predch and limited, via
            // c_typy_uzlu, to nodes stored in r_etapy_var. Sorting by znacka makes sibling stages
            // appear in mark order.
            DataSet dsdosle = ProvedPrikazVracejiciData(String.Format("select r.kod, r.k_predch, r.k_typ_uzlu, r.k_vety, e.znacka, e.nazev from r_strom r inner join r_etapy_var e on e.kod = r.k_vety inner join c_typy_uzlu t on t.kod = r.k_typ_uzlu where r.k_predch = {0} and t.tabulka = 'r_etapy_var' order by e.znacka", etapa.KodRStrom));
            for (int j = 0; j < dsdosle.Tables[0].Rows.Count; j++)
            {
                // Each child is resolved into a stage object from its r_strom code and parent
                // code, then processed with the same ds and counter.
                IEtapa dj = this.VratEtapu((int)dsdosle.Tables[0].Rows[j]["kod"], (int)dsdosle.Tables[0].Rows[j]["k_predch"]);
                zpracujEtapuSELDARO(dj, trid, ref ds, ref por_cislo);
            }

            // Vzít stavební díly v Etapě a zapsat rádky v seznamu:
            DataSet dsSD = etapa.VratDSNasledniku(TYP_UZLU.StavebniDil);
            // If the stage has no building parts, no item query runs and the stage contributes
            // only its own row and the rows of its sub-stages.
            if (dsSD.Tables[0].Rows.Count > 0)
            {
                DataSet dsPR = new DataSet("ds_PR");
                // Collects the codes of every item row written for this stage, each followed by a
                // comma. These codes are used afterwards to fetch addendum measurements.
                string kodyRadkuSD_PR = "";
                if (trid)
                {
                    // One query loads all items among the uf_nasledniky descendants of the stage's
                    // r_strom node. If an item's grandparent node is a building part, the item
                    // hangs under another item (navaz = 1) and k_sd is taken from the grandparent;
                    // otherwise k_sd is the direct parent. uroven1..3 shift the monitoring
                    // hierarchy so uroven1 is the topmost level present. Example: with only mmp
                    // and mmp2, uroven1 = mmp2, uroven2 = mmp, uroven3 = null. Sorting by the
                    // parent item's por_cislo keeps linked items after their parent.
                    dsPR = ProvedPrikazVracejiciData(String.Format(@"select case when t2.tabulka = 'r_stav_dily' then s2.k_vety else s1.k_vety end as k_sd,
                                                    case when t2.tabulka = 'r_stav_dily' then 1 else 0 end as navaz,
                                                    prstr.kod as k_strom, prstr.k_predch, pr.kod, pr.por_cislo,
                                                    pr.znacka, pr.varianta, pr.nazev, pr.popis,  pr.jhm1,
		                                            isnull(mj.znacka,' ') mj, pr.mnozstvi, pr.vymera, pr.specifikace,
                                                    pr.dz, pr.typ_sazby, pr.joc, case when mmp3.znacka is not null then mmp3.znacka
                              else (case when mmp2.znacka is not null then mmp2.znacka else
                              (case when mmp.znacka is not null then mmp.znacka else null end) end) end as uroven1,
                              case when mmp3.znacka is not null then mmp2.znacka else
                              (case when mmp2.znacka is not null then mmp.znacka else null end) end as uroven2,
                              case when mmp3.znacka is not null then mmp.znacka else null end as uroven3 from dbo.uf_nasledniky( {0}, 15) prstr 
                              inner join r_polozky pr on prstr.k_vety = pr.kod
                              inner join r_strom s1 on s1.kod = prstr.k_predch
                              inner join r_strom s2 on s2.kod = s1.k_predch
                              inner join c_typy_uzlu t1 on t1.kod = s1.k_typ_uzlu
                              inner join c_typy_uzlu t2 on t2.kod = s2.k_typ_uzlu
                              left join c_mj mj on mj.kod = pr.k_mj
                               left join m_monitoring_polozky mmp on mmp.kod = pr.k_monitoring_polozka
                              LEFT join m_monitoring_polozky mmp2 ON mmp2.kod = mmp.k_predch
                              LEFT join m_monitoring_polozky mmp3 ON mmp3.kod = mmp2.k_predch
                              left join r_polozky pr2 on s1.k_vety = pr2.kod
                              order by case when t2.tabulka = 'r_stav_dily' then s2.k_vety else s1.k_vety end,
                              case when t2.tabulka = 'r_stav_dily' then pr2.por_cislo else pr.por_cislo end, case when t2.tabulka = 'r_stav_dily' then 1 else 0 end, pr.znacka, pr.varianta", etapa.KodRStrom));
                }
                else
                {
                    // Uses the same columns and level mapping as the other branch. Only the
                    // ordering differs: within a building part, items are sorted by znacka and
                    // varianta (linked items through their parent pr2) instead of por_cislo. The
                    // parent item still comes before its linked items because navaz 0 sorts before
                    // 1.
                    dsPR = ProvedPrikazVracejiciData(String.Format(@"select case when t2.tabulka = 'r_stav_dily' then s2.k_vety else s1.k_vety end as k_sd,
                                                    case when t2.tabulka = 'r_stav_dily' then 1 else 0 end as navaz,
                                                    prstr.kod as k_strom, prstr.k_predch, pr.kod, 
		                                            pr.por_cislo, pr.znacka, pr.varianta, pr.nazev, pr.popis,  pr.jhm1,
		                                            isnull(mj.znacka, ' ') mj, pr.mnozstvi, pr.vymera, pr.specifikace,
                                                    pr.dz, pr.typ_sazby, pr.joc, case when mmp3.znacka is not null then mmp3.znacka else
                              (case when mmp2.znacka is not null then mmp2.znacka else
                              (case when mmp.znacka is not null then mmp.znacka else null end) end) end as uroven1,
                              case when mmp3.znacka is not null then mmp2.znacka else
                              (case when mmp2.znacka is not null then mmp.znacka else null end) end as uroven2,
                              case when mmp3.znacka is not null then mmp.znacka else null end as uroven3 from dbo.uf_nasledniky( {0}, 15) prstr
                              inner join r_polozky pr on prstr.k_vety = pr.kod
                              inner join r_strom s1 on s1.kod = prstr.k_predch
                              inner join r_strom s2 on s2.kod = s1.k_predch
                              inner join c_typy_uzlu t1 on t1.kod = s1.k_typ_uzlu
                              inner join c_typy_uzlu t2 on t2.kod = s2.k_typ_uzlu
                              left join c_mj mj on mj.kod = pr.k_mj
                              left join m_monitoring_polozky mmp on mmp.kod = pr.k_monitoring_polozka
                              LEFT join m_monitoring_polozky mmp2 ON mmp2.kod = mmp.k_predch
                              LEFT join m_monitoring_polozky mmp3 ON mmp3.kod = mmp2.k_predch
                              left join r_polozky pr2 on s1.k_vety = pr2.kod
                              order by case when t2.tabulka = 'r_stav_dily' then s2.k_vety else s1.k_vety end,
                              case when t2.tabulka = 'r_stav_dily' then pr2.znacka else pr.znacka end, 
                              case when t2.tabulka = 'r_stav_dily' then pr2.varianta else pr.varianta end,
                              case when t2.tabulka = 'r_stav_dily' then 1 else 0 end, pr.znacka, pr.varianta", etapa.KodRStrom));
                }
                // Each building part gives one "SD" header row followed by its items. The items
                // are picked from the single item set by matching k_sd, and that set is scanned
                // once for every part.
                for (int i = 0; i < dsSD.Tables[0].Rows.Count; i++)
                {
                    dr = ds.Tables[0].NewRow();
                    dr["typ_radku"] = "SD"; // uroven v objektu
                    // The SD row is added before its values are filled. It is the same DataRow
                    // object, so the assignments below still land in the added row.
                    ds.Tables[0].Rows.Add(dr);

                    IStavebniDil sd = this.VratStavebniDil((int)dsSD.Tables[0].Rows[i]["kod"], (int)dsSD.Tables[0].Rows[i]["k_predch"]);

                    string s_sd = sd.VratVlastnost("znacka").ToString().Trim();
                    dr["polozka"] = s_sd;
                    dr["nazev"] = sd.VratVlastnost("nazev");
                    // SD rows are numbered from 1 within this stage, independently of por_cislo.
                    dr["por_cislo"] = i + 1;
                    Znacky z = new Znacky();
                    foreach (DataRow drpolozky in dsPR.Tables[0].Rows)
                    {
                        // sd.KodVety is the building part's record code, the same kind of value
                        // the query returns as k_sd.
                        if ((int)drpolozky["k_sd"] == sd.KodVety)
                        {
                            kodyRadkuSD_PR += drpolozky["kod"].ToString().Trim() + ",";

                            dr = ds.Tables[0].NewRow();
                            // navaz 0 means the item hangs directly under the building part (P); 1
                            // means it hangs under another item (PN).
                            if ((int)drpolozky["navaz"] == 0) // nenavazna pol.
                                dr["typ_radku"] = "P";
                            else
                                dr["typ_radku"] = "PN"; // navazna pol.
                            dr["kod"] = drpolozky["kod"];
                            dr["por_cislo"] = drpolozky["por_cislo"];
                            dr["polozka"] = drpolozky["znacka"];
                            dr["var_polozky"] = drpolozky["varianta"];
                            dr["nazev"] = drpolozky["nazev"];
                            dr["mj"] = drpolozky["mj"];
                            dr["mnozstvi"] = drpolozky["mnozstvi"];
                            dr["jhm1"] = drpolozky["jhm1"];
                            dr["typ_sazby"] = drpolozky["typ_sazby"];
                            dr["joc"] = drpolozky["joc"];
                            dr["uroven1"] = drpolozky["uroven1"];
                            dr["uroven2"] = drpolozky["uroven2"];
                            dr["uroven3"] = drpolozky["uroven3"];
                            // A DBNull popis becomes an empty string. Otherwise the text is
                            // trimmed, each \n is replaced by Environment.NewLine, and then every
                            // \r is replaced by a space.
                            if (drpolozky["popis"] != DBNull.Value)
                                dr["popis"] = drpolozky["popis"].ToString().Trim().Replace("\n", Environment.NewLine).Replace("\r", " ");
                            else dr["popis"] = "";
                            // vymera holds serialized measurement text. When it is non-empty,
                            // Znacky parses it using the variant's number of decimal places for
                            // quantities and renders it as readable text.
                            string vymera = drpolozky["vymera"].ToString().Trim();
                            // jestli není prázdná, tak posílat na deserializaci...
                            Znacky zn = new Znacky();
                            if (vymera.Length > 0)
                            {
                                zn.PocetDesetinnychMist = (int)VratPoctyDesMistMnozstviZeZakazky();
                                zn.XMLKonfiguruj(vymera);
                                // XMLKonfiguruj sits outside the try, so only ZnackaObnov and the
                                // text replacement are guarded. On failure the exception is
                                // swallowed and vymera keeps its trimmed, unrendered value.
                                try
                                {
                                    zn.ZnackaObnov();
                                    vymera = zn.text.Replace("\n", Environment.NewLine).Replace("\r", " ");
                                }
                                catch (Exception)
                                {
                                    // ignoruj a nech prazdny
                                }
                            }
                            dr["vv"] = vymera;
                            if (drpolozky["specifikace"] != DBNull.Value)
                                dr["specifikace"] = drpolozky["specifikace"].ToString().Trim().Replace("\n", Environment.NewLine).Replace("\r", " ");
                            else dr["specifikace"] = "";
                            // The item's dz value goes into the cenova_soustava column.
                            dr["cenova_soustava"] = drpolozky["dz"];

                            ds.Tables[0].Rows.Add(dr);
                        }
                    }
                }
                // The addendum lookup runs only when at least one item row was written. The
                // trailing comma is cut off to form the IN list; for example, "12,15," becomes
                // "12,15".
                if (kodyRadkuSD_PR != "")
                {
                    // Fetches vymera and addendum znacka from r_polozky_dod for the listed items,
                    // limited to addenda with typ_dodatku = 2. Each result row becomes a row in
                    // ds.Tables[1], which must already have the columns kodPol, znackaDod and
                    // vymera.
                    DataSet dssetinyDoZnacek = ProvedPrikazVracejiciData(String.Format(@"SELECT rpd.k_polozka,  rpd.vymera, rd.znacka  FROM r_polozky_dod rpd INNER JOIN r_dodatky rd ON rd.kod = rpd.k_dodatek WHERE rd.typ_dodatku = 2 AND rpd.k_polozka IN ({0})", kodyRadkuSD_PR.Substring(0, kodyRadkuSD_PR.Length - 1)));
                    if (dssetinyDoZnacek != null && dssetinyDoZnacek.Tables.Count != 0)
                    {
                        foreach (DataRow drs in dssetinyDoZnacek.Tables[0].Rows)
                        {
                            DataRow drSetina = ds.Tables[1].NewRow();
                            drSetina["kodPol"] = drs["k_polozka"];
                            drSetina["znackaDod"] = drs["znacka"];
                            // Rendered the same way as the item vymera above, with the same
                            // fallback to the raw trimmed text when ZnackaObnov throws.
                            string vymera = drs["vymera"].ToString().Trim();
                            Znacky zn = new Znacky();
                            if (vymera.Length > 0)
                            {
                                zn.PocetDesetinnychMist = (int)VratPoctyDesMistMnozstviZeZakazky();
                                zn.XMLKonfiguruj(vymera);
                                try
                                {
                                    zn.ZnackaObnov();
                                    vymera = zn.text.Replace("\n", Environment.NewLine).Replace("\r", " ");
                                }
                                catch (Exception)
                                {
                                    // ignoruj a nech prázdný
                                }
                            }
                            drSetina["vymera"] = vymera;
                            ds.Tables[1].Rows.Add(drSetina);
                        }
                    }
                }
            }
        }

        #endregion Parametry SELDARO

        #endregion

        #region Funkce pro ziskavani dat z Databaze
        /// <summary>
        /// Vrací kódy položek pro vybrané prvky.
        /// </summary>
        /// <param name="tu">TYP_UZLU</param>
        /// <param name="kody">ArrayList</param>
        /// <returns>Seznam položek.</returns>
        public ArrayList VratKodyPRproVybrane(TYP_UZLU tu, ArrayList kody)
        {
            // All selected codes are packed into one list value for the procedure. An empty input
            // still calls the procedure, with whatever GetList yields when no values were added.
            SQLIntListCreator slc = new SQLIntListCreator();
            if (kody.Count > 0)
            {
                for (int i = 0; i < kody.Count; i++)
                {
                    slc.AddValue(kody[i]);
                }
            }
            this.Parent.VratVlastnosti(new string[] { "znacka" }).Tables[0].Rows[0][0].ToString();
            // Usp
            SqlParameter[] vstupniParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratKodyPRproVybrane");
            vstupniParametry[0].Value = (int)tu;
            vstupniParametry[1].Value = slc.GetList();

            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratKodyPRproVybrane", vstupniParametry);
            // Only integer k_vety values from the first table are kept, so DBNull entries are
            // skipped. The method returns null when no table came back and an empty list when no
            // rows matched.
            if (ds != null && ds.Tables.Count > 0)
            {
                ArrayList kodyVet = new ArrayList(ds.Tables[0].Rows.Count);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["k_vety"] is int)
                    {
                        kodyVet.Add((int)dr["k_vety"]);
                    }
                }
                return kodyVet;
            }
            return null;
        }

        /// <summary>
        /// Vrací seznam kódů PR pro vyber ve var.
        /// </summary>
        /// <param name="kodRStromu">Int</param>
        /// <param name="vyber">Int</param>
        /// <returns>Seznam PR.</returns>
        public ArrayList VyberVratKodyPR(int kodRStromu, int vyber)
        {
            // Same pattern as VratKodyPRproVybrane: the positional parameters are the r_strom code
            // and the selection number. Non-integer k_vety values are skipped, and null is
            // returned when no table arrives.
            SqlParameter[] vstupniParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratNaslednikyTypuPRSpecial");
            vstupniParametry[0].Value = kodRStromu;
            vstupniParametry[1].Value = vyber;

            DataSet ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratNaslednikyTypuPRSpecial", vstupniParametry);
            if (ds != null && ds.Tables.Count > 0)
            {
                ArrayList kodyVet = new ArrayList(ds.Tables[0].Rows.Count);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["k_vety"] is int)
                    {
                        kodyVet.Add((int)dr["k_vety"]);
                    }
                }
                return kodyVet;
            }
            return null;
        }

        /// <summary>
        /// Vrací kódy těch z předaných položek, které jsou původní (nepatří k žádnému dodatku).
        /// </summary>
        /// <param name="kodyPol">String kódů položek</param>
        /// <returns>Dataset</returns>
        public DataSet VratKodyPolPuvMnozstvi(string kodyPol)
        {
            // Rebuilds the list from the tokens that parse as integers, so blank and non-numeric
            // tokens are dropped and only numbers reach the SQL text. Example: "5, x,7," gives
            // "5,7". A null input is passed to the query unchanged.
            string bezpecneKody = kodyPol;
            if (kodyPol != null)
            {
                List<string> platneKody = new List<string>();
                foreach (string polozka in kodyPol.Split(','))
                {
                    int kod;
                    if (int.TryParse(polozka.Trim(), out kod))
                        platneKody.Add(kod.ToString());
                }
                bezpecneKody = String.Join(",", platneKody);
            }
            // Items with a null k_dodatek count as original, so only their codes come back.
            string sqlPrikazDatasetVety = String.Format("select kod from r_polozky where k_dodatek is null and kod in ({0})", bezpecneKody);

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlPrikazDatasetVety);
        }

        #endregion Funkce pro ziskavani dat z Databaze

        #region Funkce pro úkony s položkami

        /// <summary>
        /// Nastaví Stav schválení dod na 1, aby se mohly verifikovat položky.
        /// </summary>
        public void NastavStavSchvaleniDod()
        {
            // Sets stav to 1 on every addendum under this variant that has no stav yet but has
            // schvaleno filled. The variant's r_strom node is found by its node type and KodVety,
            // and uf_Nasledniky lists that node's descendants of addendum type. The last argument
            // names r_dodatky as the affected table.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET stav = 1 WHERE stav is null AND schvaleno is not null AND kod in (SELECT k_vety FROM uf_Nasledniky((SELECT kod FROM r_strom" +
                                                                            " WHERE k_typ_uzlu = " +
                                                                            ((int)TYP_UZLU.Varianta).ToString() + " and k_vety = " + this.KodVety + "), " + ((int)TYP_UZLU.Dodatek).ToString() + "))", "r_dodatky");
        }

        #endregion Funkce pro úkony s položkami

        #region funkce pro masivni verze

        /// <summary>
        /// Sends the r_strom code, the selection number, a node type and a list of selected codes
        /// to the procedure. When al is null the list stays empty and the node type is not sent.
        /// The result DataSet is returned only if it has at least one table; otherwise the method
        /// returns null.
        /// </summary>
        public DataSet VratKonOCProNaslednikyTypuPRSpecial(int kodRStromu, int vyber, TYP_UZLU tu_vybr, ArrayList al)
        {
            SQLIntListCreator slc = al != null ? new SQLIntListCreator(al.Count) : new SQLIntListCreator();
            if (al != null)
            {
                for (int i = 0; i < al.Count; i++)
                {
                    slc.AddValue(al[i]);
                }
            }

            SqlParameter[] vstupniParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratKonOCProNaslednikyTypuPRSpecial");
            vstupniParametry[0].Value = kodRStromu;
            vstupniParametry[1].Value = vyber;
            // není důvod posílat do SP čísla když nejsou vybrané položky
            if (al != null)
            {
                vstupniParametry[2].Value = (int)tu_vybr;
            }
            else
            {
                // A SqlParameter whose Value is null, unlike DBNull.Value, is sent without a
                // value, so the procedure falls back to its default for this parameter.
                vstupniParametry[2].Value = null;
            }
            vstupniParametry[3].Value = slc.GetList();

            DataSet ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratKonOCProNaslednikyTypuPRSpecial", vstupniParametry);
            if (ds != null && ds.Tables.Count > 0)
            {
                return ds;
            }
            return null;
        }

        /// <summary>
        /// Vrací podle specifikovaného typu uzlu k_vety pro PR.
        /// </summary>
        /// <param name="kodyVet">ArrayList</param>
        /// <param name="typ">TYP_UZLU</param>
        /// <returns>Kódy vět z r_strom.</returns>
        public ArrayList VyberVratKodyDleTypu(ArrayList kodyVet, TYP_UZLU typ)
        {
            // For each record code, looks up its r_strom node of the given type and collects that
            // node's item codes through the overload that takes an r_strom code. Every element of
            // kodyVet must be an int, and the lookup must return an integer node code for the cast
            // to succeed.
            ArrayList kodyPR = new ArrayList();
            foreach (int i in kodyVet)
            {
                object kodRStromu = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "r_strom", "k_vety = " + i + " and k_typ_uzlu = " + (int)typ);
                ArrayList ary = this.VyberVratKodyDleTypu((int)kodRStromu, TYP_UZLU.Polozka);
                kodyPR.AddRange(ary);
            }
            return kodyPR;
        }

        #endregion funkce pro masivni verze

        #region Parametry SZTT

        /// <summary>
        /// Vrací kódy všech etap této verze
        /// </summary>
        /// <returns></returns>
        public ArrayList VratKodyVsechEtapVarianty()
        {
            // 31 is only the initial capacity; the list grows as needed. The result holds the
            // codes of all stage records under this variant's node in ascending order, and is an
            // empty list rather than null when the query returns nothing.
            ArrayList kodyVet = new ArrayList(31);
            string sqlPrikazSeznamy = "select k_vety as kod from uf_nasledniky(" + this.KodRStrom + "," + (int)TYP_UZLU.Etapa_Varianty + ") order by k_vety";
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlPrikazSeznamy);
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    kodyVet.Add((int)dr["kod"]);
                }
            }
            return kodyVet;
        }

        #endregion Parametry SZTT

        #region Faktury

        /// <summary>
        /// Vrací seznam kódů faktur podřízených varianty.
        /// </summary>
        /// <returns>Pole kódů faktur</returns>
        [ModifyAttribute("XX", "11.1.2004", TypUpravy.rozgenerovano)]
        public int[] VratKodyFaktur()
        {
            // Returns the codes of invoices whose k_varianta equals this variant's _kod, ordered
            // by znacka. The array length equals the row count, so a variant with no invoices
            // yields an empty array.
            int kodVarianty = this._kod;

            DataSet dsFaktury = AspeSpravce.AspeTabulky.VratDataTabulky(
                    "f_faktury",
                    new string[] { "kod" },
                    String.Format("k_varianta={0} ORDER BY znacka ASC", kodVarianty));

            int[] kody = new int[dsFaktury.Tables[0].Rows.Count];

            for (int i = 0; i < dsFaktury.Tables[0].Rows.Count; i++)
                kody[i] = (int)dsFaktury.Tables[0].Rows[i]["kod"];

            return kody;
        }

        #endregion

        #region Grid Selector

        /// <summary>
        /// Z předaných dodatků vrací pouze ty k nimž existují položky bez zařezení v nějakém OC - U_OC
        /// </summary>
        /// <param name="Dodatky"></param>
        /// <returns>Neockatalogované položky patřičných dodatků [kód dodatku,kód položky,vymera]</returns>
        public DataSet VratNeKategorizovanePolozky(int[] Dodatky, IPrvek prvek)
        {
            // Without prvek, the addendum codes passed in Dodatky are used. With prvek, Dodatky is
            // ignored and the addenda are all descendants of addendum type under that element's
            // r_strom node.
            SqlParameter[] vstupniParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratNeZaskupinovanePolozky");
            SQLIntListCreator slDodatky = new SQLIntListCreator();

            #region posilani seznamu dodatku k filtrovani
            if (prvek == null)
                foreach (int kodDodatku in Dodatky)
                    slDodatky.AddValue(kodDodatku);
            else
            {

                int kodRs = -1;
                // Any element that is not a variant is cast to IEtapa, so prvek must be a variant
                // or a stage.
                if (prvek.TypPrvku == TYP_UZLU.Varianta)
                    kodRs = ((IVarianta)prvek).KodRStrom;
                else
                    kodRs = ((IEtapa)prvek).KodRStrom;
                DataSet set = this.ProvedPrikazVracejiciData("select * from uf_Nasledniky(" + kodRs + "," + (int)TYP_UZLU.Dodatek + ")");
                if (set != null && set.Tables.Count > 0)
                {
                    foreach (DataRow dr in set.Tables[0].Rows)
                        slDodatky.AddValue(dr["k_vety"]);
                }
            }
            #endregion

            // The whole list of addenda is sent as the single first parameter.
            vstupniParametry[0].Value = slDodatky.GetList();
            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratNeZaskupinovanePolozky", vstupniParametry);
        }


        #region Faktury
        /// <summary>
        /// Vrací seznam faktur podřízených této varianta.
        /// </summary>
        /// <returns>Dataset se seznamem faktur</returns>
        public DataSet VratFakturyPodVariantou()
        {
            // Unlike VratKodyFaktur, this filters by KodVety rather than _kod and returns the kod,
            // znacka, k_vyr_fak and vystaveni columns.
            string sqlPrikazSeznamy = "select kod, znacka, k_vyr_fak, vystaveni from f_faktury where k_varianta = " + this.KodVety + " ORDER BY znacka ASC";

            return AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sqlPrikazSeznamy);
        }
        #endregion
        #endregion

        #region Metody pro ZPHome
        /// <summary>
        /// Vraci dataset se seznamem ZP, kteere se daji prevest do faktur pod hromadne cerpani
        /// </summary>
        /// <param name="kodOBJektu">Objednatel uvedeny ve variante</param>
        /// <param name="TELDAREL">defaultne false</param>
        public DataSet VratZPProHromCerpani(int kodOBJektu , bool TELDAREL)
        {
            // Positional parameters are the client code first and the TELDAREL flag second; the
            // procedure's result set is returned as it comes back.
            SqlParameter[] vstupniParametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratZPProHromadneCerpani");
            vstupniParametry[0].Value = kodOBJektu;
            vstupniParametry[1].Value = TELDAREL;

            return AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratZPProHromadneCerpani", vstupniParametry);
        }

        /// <summary>
        /// Vrací hodnotu, kterou lze z konkrétnícho ZP zafakturovat
        /// </summary>
        /// <param name="kod">Kód ZP - pokud není dodán tak musí být kod_F</param>
        /// <param name="kod_objednatele">Kód objednatele - pokud je vyplněn / jinak dbnull nebo -1</param>
        /// <param name="kod_F">Kód F - pokud je vyplněn / jinak dbnull nebo -1</param>
        /// <returns></returns>
        public decimal VratHodnotuZalohy(int kod, object kod_objednatele , object kod_F)
        {
            // The client code falls back to -1 only for DBNull; any other value, including null,
            // is passed on. kod_F is used only when it is a boxed int, otherwise -1 is sent.
            // Example: kod_objednatele = DBNull.Value and kod_F = 7 send (kod, -1, 7).
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratMaxHodnotuZalohyPoInvestoru");

            parametry[0].Value = kod;
            if (kod_objednatele == DBNull.Value)
                parametry[1].Value = -1;
            else
                parametry[1].Value = kod_objednatele;
            if (kod_F is int)
                parametry[2].Value = (int)kod_F;
            else
                parametry[2].Value = -1;

            // Convert.ToDecimal turns the returned scalar into a decimal. A null result gives 0,
            // while DBNull throws.
            return Convert.ToDecimal(AspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_VratMaxHodnotuZalohyPoInvestoru", parametry));

        }
        #endregion

    }
}
