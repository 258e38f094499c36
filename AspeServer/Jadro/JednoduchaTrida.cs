/*
 * Runs stored procedures and SQL queries and returns their results as DataSets. It assembles the
 * extra tables that print datasets need (company, contractor, plant). It writes a per-stage budget
 * statement, walks the element tree through overridable hooks, and derives per-item price rows for
 * chosen PKV codes. All database access and the query timeout go through the shared
 * modulAspeSpravce, and element objects come from AspeVratInterface. The timeout overload of
 * VratDataSet must set the timeout before the base overload runs, because the base overload resets
 * it afterwards. zpracujEtapu carries its running totals in ref parameters and uses tbObjekty as a
 * stack of stage headers that have not been written yet.
 */
using System;
using System.Data;

using AspeServer.Interface;

using AspeSdilene;

namespace AspeServer.Jadro
{	
	/// <summary>
	/// Summary description for JednoduchaTrida.
	/// </summary>
	/// 
   [Modify("PS", "3.1.2005", TypUpravy.Zmena, Popis = "zjistovani PKV pro tabulku polozek rozpoctu")]
   [Modify("PS", "5.1.2005", TypUpravy.Zmena, Popis = "kontrola rozmeru parametru ktere plnim do sqlparam")]
    class JednoduchaTrida
   {

        #region Metody pro dataSet
        /// <summary>
        /// provede proceduru a vrati data ve formatu dataSeｒu
        /// </summary>
        /// <param name="procedura">volana procedura</param>
        /// <param name="param">pole parametrù ktere se pøedávají proceduøe</param>
        /// <returns>vraci DataSet</returns>
        public virtual DataSet VratDataSet(string procedura, object[] param, params string[] nazvyTabulek)
        {
           // The parameter array comes from the stored procedure's own metadata, so values are
           // matched to it by position, not by name.
           DataSet vyslDataSet;

           // z krátkého zápisu procedury se vytvoøí plný zápis volání procedury s parametry
           // (upravené jména parametrù)
           System.Data.SqlClient.SqlParameter[] sqlParm = modulAspeSpravce.AspeTabulky.VratStoredParams(procedura);

           // An IndexOutOfRangeException raised anywhere in this block, including inside the
           // procedure call, is turned into an AspeException with
           // ErrorID.AspeStarayKlientNovejsiServer.
           try
           {
              // Only min(param.Length, sqlParm.Length) values are copied. For example, 3 values
              // against 5 parameters set the first three, and the last two keep whatever
              // VratStoredParams gave them. Values beyond the parameter count are ignored, so the
              // caller's order must match the procedure's declared parameter order.
              for (int i = 0; i < (param.Length > sqlParm.Length ? sqlParm.Length : param.Length); i++)
                 sqlParm[i].Value = param[i];

              // provede se ulozena procedura
              vyslDataSet = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(procedura, sqlParm);
           
              // pojmenovani tabulek
              if (nazvyTabulek != null)
                 for (int i = 0; i < (nazvyTabulek.Length > vyslDataSet.Tables.Count ? vyslDataSet.Tables.Count : nazvyTabulek.Length); i++)
                    vyslDataSet.Tables[i].TableName = nazvyTabulek[i];
              // The reset runs here after success and again in the catch block, so a timeout
              // raised by the other overload does not carry over to later calls that complete or
              // hit the caught exception.
              modulAspeSpravce.TimeOutReset();
           }
           catch (IndexOutOfRangeException)
           {
              // tato chyba se vyhazuje v pripade vypusteni novych parametru v uloz. procedure
              modulAspeSpravce.TimeOutReset();
              // The message text is looked up for the same ErrorID, so the client gets both the
              // code and its description.
              throw new AspeException(ErrorID.AspeStarayKlientNovejsiServer, AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.AspeStarayKlientNovejsiServer));
           }
           // Tables not covered by nazvyTabulek keep the names the procedure call gave them.
           return vyslDataSet;
        }
        /// <summary>
        /// provede proceduru a vrati data ve formatu dataSeｒu s mozno,tii prodlouzdit timeout
        /// </summary>
        /// <param name="procedura">volana procedura</param>
        /// <param name="param">pole parametrù ktere se pøedávají proceduøe</param>
        /// <returns>vraci DataSet</returns>
        public virtual DataSet VratDataSet(string procedura, object[] param, string[] nazvyTabulek, int TimeOUTsec)
        {
           // A positive TimeOUTsec widens the timeout for this one call only. Zero or a negative
           // value keeps the current timeout.
           int cas = TimeOUTsec;
           if (cas > 0)
              modulAspeSpravce.TimeOutNastav(cas);
           // The array is passed straight into the params parameter, so a null nazvyTabulek stays
           // null and table naming is skipped.
           return VratDataSet(procedura, param, nazvyTabulek);
        }

        /// <summary>
        /// provede proceduru a vrati data ve formatu dataSeｒu
        /// </summary>
        /// <param name="procedura">volana procedura</param>
        /// <param name="param">pole parametrù ktere se pøedávají proceduøe</param>
        /// <returns>vraci DataSet</returns>
        protected DataSet VratDataSetSeznam(string procedura, object[] param, string[] nazvyTabulek)
        {
           // Returns the procedure's tables followed by two lookup tables: the top-level c_utvary
           // rows (k_predch is null) and the d_str_dz row whose kod equals param[0].
           DataSet vyslDataSet = null;
           DataSet pom = null;

           // The procedure tables are named once inside VratDataSet and then named again below,
           // once the two lookup tables have been appended.
           vyslDataSet = VratDataSet(procedura, param, nazvyTabulek);
           // Copy() is needed because a DataTable can belong to only one DataSet. Adding the
           // original table from pom would throw.
           pom = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_utvary", new string[] {"znacka", "nazev"}, "k_predch is null");
           vyslDataSet.Tables.Add(pom.Tables[0].Copy());
           // AcceptChanges marks every row unchanged, so the appended lookup rows are not treated
           // as pending inserts.
           vyslDataSet.AcceptChanges();
           // param[0] must be a boxed int, because the (int) unboxing throws InvalidCastException
           // for any other type. Its value is written into the filter text.
           pom = modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", new string[] {"znacka"}, "kod = " + (int) param[0]);
           vyslDataSet.Tables.Add(pom.Tables[0].Copy());
           vyslDataSet.AcceptChanges();

           // pojmenovani tabulek
           if (nazvyTabulek != null)
              for (int i = 0; i < (nazvyTabulek.Length > vyslDataSet.Tables.Count ? vyslDataSet.Tables.Count : nazvyTabulek.Length); i++)
                 vyslDataSet.Tables[i].TableName = nazvyTabulek[i];
        
           // With a procedure returning 2 tables and 4 names, positions 2 and 3 name the c_utvary
           // and d_str_dz tables. With only 2 names, the appended tables keep their original
           // names.
           return vyslDataSet;
        }
        #endregion

        /// <summary>
        /// Recursively writes one stage and its sub-stages into ds.Tables[indexTab]. Stage headers
        /// are "O" or "O&lt;n&gt;", building-part headers are "SD", and item rows are "P" or "PN".
        /// Each item's amounts are added to cenaCelkem, cenaFakt and cenaZbyva. tbObjekty must have
        /// the columns typ_radku, polozka, por_cislo, kod and pridan. It holds the headers of the
        /// current stage chain, and those headers reach the output only when some item below them
        /// is written, so a stage with no matching items leaves no rows.
        /// </summary>
        public virtual void zpracujEtapu(
           IEtapa etapa,
           IVarianta var,
           int kodNO,
           DateTime obdobi,
           int indexTab,
           ref DataSet ds,
           ref int por_cislo,
           ref decimal cenaCelkem,
           ref decimal cenaZbyva,
           ref decimal cenaFakt,
           ref DataTable tbObjekty)
        {
           // naleznu si úroveò vnoøení etapy
           int i = 0;
           // Counts the steps from the stage up to its Varianta ancestor. The stage must therefore
           // have a Varianta above it.
           IPrvek pom = etapa;
           while (pom.TypPrvku != Enums.TYP_UZLU.Varianta)
           {
              i++;
              pom = pom.Parent;
           }
           // The count is reduced by one so that top-level stages get no suffix. A stage directly
           // under the variant gives 1 then 0, so "O"; a sub-stage one level deeper gives "O1",
           // and so on.
           i--;
           string znakOdsazeni;
           if (i == 0)
              znakOdsazeni = "";
           else
              znakOdsazeni = i.ToString();

           //vloz ado zaznam o aktualnim objektu
           DataRow row = tbObjekty.NewRow();
           // The depth suffix lets a report tell nesting levels apart by row type alone.
           row["typ_radku"] = "O" + znakOdsazeni;
           row["polozka"] = etapa.VratVlastnost("nazev").ToString().Trim();
           row["por_cislo"] = etapa.VratVlastnost("znacka").ToString().Trim();
           row["kod"] = etapa.KodVety;
           row["pridan"] = false;
           // pridan=false marks the header as pending. It is copied into the output only at the
           // first building-part header written below this stage.
           tbObjekty.Rows.Add(row);

           //jestlize je obejkt jen nadrazeny, nastava rekurze na jeho skutecne podrazene
           DataSet seznamDetailnichEtapDS = var.ProvedPrikazVracejiciData(
              string.Format(
              "select r.kod, r.k_predch, r.k_typ_uzlu, r.k_vety, e.znacka, e.nazev " +
              "from r_strom r " +
              "inner join r_etapy_var e on e.kod = r.k_vety " +
              "inner join c_typy_uzlu t on t.kod = r.k_typ_uzlu " +
              "where r.k_predch = {0} " +
              "and t.tabulka = 'r_etapy_var' " +
              "order by e.znacka",
              etapa.KodRStrom));
           // Child stages are processed, ordered by znacka, before this stage's own building
           // parts. Sub-stage output therefore comes ahead of the parent's own parts, and the same
           // ref totals keep accumulating through the recursion.
           for (int j = 0; j < seznamDetailnichEtapDS.Tables[0].Rows.Count; j++)
           {
              // The row's kod and k_predch identify the child's position in r_strom and are passed
              // to VratEtapu as-is.
              IEtapa pomEtapa = VratEtapu((int) seznamDetailnichEtapDS.Tables[0].Rows[j]["kod"],
                                          (int) seznamDetailnichEtapDS.Tables[0].Rows[j]["k_predch"]);

              zpracujEtapu(pomEtapa, var, kodNO, obdobi, indexTab, ref ds, ref por_cislo, ref cenaCelkem, ref cenaZbyva,
                           ref cenaFakt, ref tbObjekty);

           }

           //najdi vsechny stavebni dily, ktere patri do etapy, nasledne podle nich vyfiltruj polozky
           DataSet seznamSDDS = etapa.VratDSNasledniku(Enums.TYP_UZLU.StavDil);
           // Items are queried only when the stage has building parts of its own. A stage with
           // only sub-stages skips straight to removing its header.
           if (seznamSDDS.Tables[0].Rows.Count > 0)
           {
              // This placeholder is replaced by the result of whichever query branch runs below.
              DataSet seznamVsechPolozekPRDS = new DataSet("ds_PR");

              // Encodes the reporting month as one comparable number. March 2005 gives 2005*100000
              // + 3 = 200500003. The subquery builds the same key from each protocol's rok and
              // mesic and keeps keys up to and including this one. Because a month never exceeds
              // 12, the comparison orders by year first and then by month.
              int obdobiInt = obdobi.Year * 100000 + obdobi.Month;
              // kodNO selects which items are reported. A value other than -1 keeps only items
              // linked to that kodNO through v_polozky_no. A value of -1 keeps only items that
              // appear nowhere in v_polozky_no.
              if (kodNO != -1)
              {
                 // Both queries return the same columns. k_sd is the grandparent node's record
                 // when the grandparent is a building part, with navaz 1 for an item hung under
                 // another item; otherwise it is the parent's record, with navaz 0. cerp_mnoz and
                 // cerp_cena sum the protocol quantities and rounded prices up to obdobiInt. The
                 // ordering puts each attached item right after its host item.
                 seznamVsechPolozekPRDS = var.ProvedPrikazVracejiciData(
                    string.Format(
                    "select case when t2.tabulka = 'r_stav_dily' then s2.k_vety else s1.k_vety end as k_sd, case when t2.tabulka = 'r_stav_dily' then 1 else 0 end as navaz, pr.por_cislo, pr.znacka, pr.nazev, " +
                    "isnull(mj.znacka, ' ') mj, pr.mnozstvi, pr.joc, isnull(cerp.mnozstvi, 0) as cerp_mnoz, isnull(cerp.cerp_cena, 0) as cerp_cena " +
                    "from dbo.uf_nasledniky( {0}, 15) prstr " +
                    "inner join r_polozky pr on prstr.k_vety = pr.kod " +
                    "inner join r_strom s1 on s1.kod = prstr.k_predch " +
                    "inner join r_strom s2 on s2.kod = s1.k_predch " +
                    "inner join c_typy_uzlu t1 on t1.kod = s1.k_typ_uzlu " +
                    "inner join c_typy_uzlu t2 on t2.kod = s2.k_typ_uzlu " +
                    "inner join v_polozky_no vpno on vpno.k_polozka = pr.kod " +
                    "left join c_mj mj on mj.kod = pr.k_mj " +
                    "left join r_polozky pr2 on s1.k_vety = pr2.kod " +
                    "left join " +
                    "(" +
                    "select pc.k_polozka, sum(pc.mnozstvi) as mnozstvi, sum(round(pc.mnozstvi * pr.joc, 2)) as cerp_cena " +
                    "from dbo.uf_nasledniky( {0}, 15) prstr " +
                    "inner join z_polozky pc on prstr.k_vety = pc.k_polozka " +
                    "inner join r_polozky pr on pr.kod = pc.k_polozka " +
                    "inner join z_zjist_prot zp on zp.kod = pc.k_zjist_protokol " +
                    "where (CAST(zp.rok as INT) * 100000) + CAST(zp.mesic as INT) <= {1}" +
                    "group by pc.k_polozka" +
                    ") cerp on cerp.k_polozka = pr.kod " +
                    "where vpno.k_no = {2} " +
                    "order by " +
                    "case when t2.tabulka = 'r_stav_dily' then s2.k_vety else s1.k_vety end, " +
                    "case when t2.tabulka = 'r_stav_dily' then pr2.znacka else pr.znacka end, " +
                    "case when t2.tabulka = 'r_stav_dily' then pr2.varianta else pr.varianta end, " +
                    "case when t2.tabulka = 'r_stav_dily' then 1 else 0 end, " +
                    "pr.znacka, pr.varianta",
                    etapa.KodRStrom, obdobiInt, kodNO));
              }
              else
              {
                 // This query is the same as the one above except for its final filter, so any
                 // column or ordering change must be made in both.
                 seznamVsechPolozekPRDS = var.ProvedPrikazVracejiciData(
                    string.Format(
                    "select case when t2.tabulka = 'r_stav_dily' then s2.k_vety else s1.k_vety end as k_sd, case when t2.tabulka = 'r_stav_dily' then 1 else 0 end as navaz, pr.por_cislo, pr.znacka, pr.nazev, " +
                    "isnull(mj.znacka, ' ') mj, pr.mnozstvi, pr.joc, isnull(cerp.mnozstvi, 0) as cerp_mnoz, isnull(cerp.cerp_cena, 0) as cerp_cena " +
                    "from dbo.uf_nasledniky( {0}, 15) prstr " +
                    "inner join r_polozky pr on prstr.k_vety = pr.kod " +
                    "inner join r_strom s1 on s1.kod = prstr.k_predch " +
                    "inner join r_strom s2 on s2.kod = s1.k_predch " +
                    "inner join c_typy_uzlu t1 on t1.kod = s1.k_typ_uzlu " +
                    "inner join c_typy_uzlu t2 on t2.kod = s2.k_typ_uzlu " +
                    "left join c_mj mj on mj.kod = pr.k_mj " +
                    "left join r_polozky pr2 on s1.k_vety = pr2.kod " +
                    "left join " +
                    "(" +
                    "select pc.k_polozka, sum(pc.mnozstvi) as mnozstvi, sum(round(pc.mnozstvi * pr.joc, 2)) as cerp_cena " +
                    "from dbo.uf_nasledniky( {0}, 15) prstr " +
                    "inner join z_polozky pc on prstr.k_vety = pc.k_polozka " +
                    "inner join r_polozky pr on pr.kod = pc.k_polozka " +
                    "inner join z_zjist_prot zp on zp.kod = pc.k_zjist_protokol " +
                    "where (CAST(zp.rok as INT) * 100000) + CAST(zp.mesic as INT) <= {1}" +
                    "group by pc.k_polozka" +
                    ") cerp on cerp.k_polozka = pr.kod " +
                    "where pr.kod not in (SELECT k_polozka FROM v_polozky_no) " +
                    "order by " +
                    "case when t2.tabulka = 'r_stav_dily' then s2.k_vety else s1.k_vety end, " +
                    "case when t2.tabulka = 'r_stav_dily' then pr2.znacka else pr.znacka end, " +
                    "case when t2.tabulka = 'r_stav_dily' then pr2.varianta else pr.varianta end, " +
                    "case when t2.tabulka = 'r_stav_dily' then 1 else 0 end, " +
                    "pr.znacka, pr.varianta",
                    etapa.KodRStrom, obdobiInt));
              }


              // The flag is reset for each building part below. It starts false here only so that
              // it is definitely assigned.
              bool hlavickaSDZapsana = false;
              // Building parts are taken in the order VratDSNasledniku returns them, and for each
              // one every item row is scanned. Output is grouped by building part in that order,
              // while items keep the query's order within a part.
              for (int j = 0; j < seznamSDDS.Tables[0].Rows.Count; j++)
              {
                 //kontrola, jestlize je v r_strom vazba yakoby na r_polozky je vazba predchu na stav.dil
                 //ovsem uz naprosto kompletniho a  od tohot je vazba na dane r_polozky
                 //chci kod stavebniho dilu nad pripadne chici navazanou r_polozku
                 IStavebniDil SDPom =
                    var.VratStavebniDil((int) seznamSDDS.Tables[0].Rows[j]["kod"],
                                        (int) seznamSDDS.Tables[0].Rows[j]["k_predch"]);
                 // hlavickaSDZapsana is reset for each building part, so its "SD" header is written
                 // once and only if at least one item belongs to it.
                 hlavickaSDZapsana = false;
                 // The full item list is rescanned for each building part, so cost grows with
                 // parts times items.
                 foreach (DataRow row2 in seznamVsechPolozekPRDS.Tables[0].Rows)
                 {
                    // k_sd must hold a boxed int for this unboxing. Only rows whose resolved
                    // building-part record equals this part are written under its header.
                    if ((int) row2["k_sd"] == SDPom.KodVety)
                    {
                       // The header and any pending stage headers are written only before the
                       // first matching item, so a part with no matching items produces no output.
                       if (!hlavickaSDZapsana)
                       {
                          // Pending stage headers are flushed in table order, outermost stage
                          // first, because parents add their rows before recursing. Setting pridan
                          // to true stops them being written again under later parts or
                          // sub-stages.
                          foreach (DataRow row3 in tbObjekty.Rows)
                          {
                             if ((bool) row3["pridan"] == false)
                             {
                                // Only typ_radku, polozka and por_cislo are copied. Amount columns
                                // stay empty on header rows.
                                DataRow row31 = ds.Tables[indexTab].NewRow();
                                row31["typ_radku"] = row3["typ_radku"];
                                row31["polozka"] = row3["polozka"];
                                row31["por_cislo"] = row3["por_cislo"];
                                ds.Tables[indexTab].Rows.Add(row31);
                                row3["pridan"] = true;
                             }
                          }

                          //vloz info o stav.dilu
                          row = ds.Tables[indexTab].NewRow();
                          // The row is added before polozka and por_cislo are filled. Values set
                          // on an attached DataRow still land in the table.
                          row["typ_radku"] = "SD";
                          ds.Tables[indexTab].Rows.Add(row);

                          string pomStr = SDPom.VratVlastnost("znacka").ToString();
                          row["polozka"] = SDPom.VratVlastnost("nazev").ToString().Trim();
                          row["por_cislo"] = pomStr.ToString().Trim();
                          hlavickaSDZapsana = true;
                       }

                       //vloz radek polozky
                       row = ds.Tables[indexTab].NewRow();
                       // navaz 1 marks an item attached beneath another item and gives type "PN".
                       // navaz 0 gives a plain "P".
                       if ((int) row2["navaz"] == 0)
                          row["typ_radku"] = "P";
                       else
                          row["typ_radku"] = "PN";
                       // por_cislo is written as text through ToString(), so a DBNull becomes an
                       // empty string.
                       row["por_cislo"] = row2["por_cislo"].ToString();

                       // The displayed text is "znacka - nazev" with each part trimmed, for
                       // example "121 - Excavation".
                       row["polozka"] = row2["znacka"].ToString().Trim() + " - " + row2["nazev"].ToString().Trim();
                       row["mj"] = row2["mj"];
                       row["jedn_cena"] = row2["joc"];
                       row["mnozstviSmluvniCena"] = row2["mnozstvi"];
                       // The contract amount is joc times the contract quantity, rounded by Round5
                       // to 2 places. For joc 12.50 and quantity 3 it becomes Round5(37.50, 2).
                       row["castkaSmluvniCena"] =
                          AspeShared.Dodatky.Znacky.Round5((decimal) row2["joc"]*(decimal) row2["mnozstvi"], 2);
                       // cerp_mnoz and cerp_cena are 0 rather than DBNull when nothing was billed
                       // yet, because the query wraps them in isnull.
                       row["mnozstviFakturovano"] = row2["cerp_mnoz"];
                       row["castkaFakturovano"] = AspeShared.Dodatky.Znacky.Round5((decimal) row2["cerp_cena"], 2);
                       // The remaining quantity can go negative when billed exceeds contracted.
                       // For example, 10 contracted and 12 billed gives -2, and castkaZbyva then
                       // becomes a negative amount.
                       row["mnozstviZbyva"] = (decimal) row2["mnozstvi"] - (decimal) row2["cerp_mnoz"];
                       row["castkaZbyva"] =
                          AspeShared.Dodatky.Znacky.Round5((decimal) row2["joc"]*(decimal) row["mnozstviZbyva"], 2);

                       // cenaCelkem and cenaZbyva add the same rounded values written to the row.
                       cenaCelkem += AspeShared.Dodatky.Znacky.Round5((decimal) row2["joc"]*(decimal) row2["mnozstvi"],
                                                                      2);
                       // cenaFakt adds the raw cerp_cena, while castkaFakturovano holds the Round5
                       // value of it.
                       cenaFakt += (decimal) row2["cerp_cena"];
                       cenaZbyva +=
                          AspeShared.Dodatky.Znacky.Round5((decimal) row2["joc"]*(decimal) row["mnozstviZbyva"], 2);

                       // The item row is added only after every column is set.
                       ds.Tables[indexTab].Rows.Add(row);
                    }
                 }
              }
           }


           //odebrat etapu z kolekce rekurze
           DataRow row4 =
              tbObjekty.Select("kod = " + etapa.KodVety)[0];
           // Removes this stage's own header from tbObjekty, whether or not it was written, so
           // sibling stages start with only their shared ancestors pending. Select must find the
           // row at index 0, so each KodVety is expected once in the current chain.
           tbObjekty.Rows.Remove(row4);
        }

        /// <summary>
        /// vytvori instanci etapy a vrati referenci na ni
        /// </summary>
        /// <param name="kod_r_strom">kod uzlu v r_strom</param>
        /// <param name="kod_predch_r_strom">kod predchudce v r_strom</param>
        /// <returns></returns>
        public IEtapa VratEtapu(int kod_r_strom, int kod_predch_r_strom)
        {
           // The code -1 builds a new Etapa object directly, with -1 as its first argument,
           // instead of loading it through AspeVratInterface.
           if (kod_r_strom == -1)
           {
              // The same -1 and predecessor code are then recorded as its r_strom position.
              Etapa pom = new Etapa (-1, kod_r_strom, kod_predch_r_strom);
              pom.NastavOdkazRStrom(kod_r_strom, kod_predch_r_strom, Enums.TYP_UZLU.Etapa);
              return pom;
           }

           
           // The result is cast with as, so the call on the next line needs VratIPrvek to return
           // an Etapa instance.
           Etapa etapa = AspeVratInterface.VratIPrvek(Enums.TYP_UZLU.Etapa,
                                                        kod_r_strom, kod_predch_r_strom) as Etapa;
           // Records the stage's r_strom node and predecessor so later calls such as KodRStrom
           // reflect the requested tree position.
           etapa.NastavOdkazRStrom(kod_r_strom, kod_predch_r_strom, Enums.TYP_UZLU.Etapa);

           return etapa;
        }

        #region tisky a sestavy
        /// <summary>
        /// doplneni tabulky firma
        /// </summary>
        /// <param name="ds">dataSet s potrebymy daty pro tisk</param>
        /// <returns></returns>
        protected DataSet pridejFirmu(DataSet ds)
        {
           // The procedure is called with null parameters. Its first result table is renamed Firma
           // and copied into ds, so ds must not already contain a table of that name, or
           // DataTableCollection.Add throws.
           DataSet ds_firma = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratDataOFirme", null);
           ds_firma.Tables[0].TableName = "Firma";
           ds.Tables.Add(ds_firma.Tables["Firma"].Copy());

           //- aby v tiskovem ds nebyly nezadouci informace
           if (ds != null)
              if (ds.Tables["Firma"].Rows.Count > 1)
                 for (int i = 1; i < ds.Tables["Firma"].Rows.Count; i++)
                    ds.Tables["Firma"].Rows[i].Delete();
           // Rows after the first are marked deleted so that the print data works with a single
           // company row at index 0.
           return ds;
        }

        /// <summary>
        /// Nahradi udaje o firemn jinymi udaji. Podle toho, co se da whrnout na parameter/
        /// </summary>
        /// <param name="ds_tisk">DataSet s potrebymi udaji pro tisk</param>
        /// <param name="parameter">0 =|= z tiskoveho setu vymaz ds_tisk.Tables["Firma"].Rows[0]["nazev"]
        /// 2 =|= z tiskoveho setu vloz ds_tisk.Tables["Firma"].Rows[0]["nazev"] := ds_tisk.Tables["Zakazka"].Rows[0]["naz.provadi"]
        /// 2 = pokud je zadan investor (typ_firmy = 0, vloz jeho od zakazky), pokud je zadan zhotovitel (typ_firmy = 1, vloz jeho od zakazky)
        /// </param>
        /// <returns>vrati DataSet</returns>
        protected DataSet ZmenFirmu(DataSet ds_tisk, int parameter)
        {
           // Case 0 clears nazev. Case 2 replaces nazev and nazev2 according to typ_firmy: 0 takes
           // the provadi names from Zakazka, and any other value takes the investor names. Other
           // parameter values return the dataset untouched. Both Firma and Zakazka need at least
           // one row.
           switch (parameter)
           {
              case 0: ds_tisk.Tables["Firma"].Rows[0]["nazev"] = DBNull.Value;
                 break;
              // Convert.ToInt32 throws if typ_firmy is DBNull, so case 2 requires that column to
              // be filled.
              case 2: if (Convert.ToInt32(ds_tisk.Tables["Firma"].Rows[0]["typ_firmy"]) == 0)
                      {
                         //je zadan investor - vloz jeho z tabulky zakazky
                         ds_tisk.Tables["Firma"].Rows[0]["nazev"] = ds_tisk.Tables["Zakazka"].Rows[0]["naz_provadi"];
                         // nazev2 is copied alongside nazev so the two name lines on the print
                         // stay from the same party.
                         ds_tisk.Tables["Firma"].Rows[0]["nazev2"] = ds_tisk.Tables["Zakazka"].Rows[0]["naz2_provadi"];
                      }
                      else
                      {
                         //je zadan zhotovitle - vloz jeho z tabulky zakazky
                         ds_tisk.Tables["Firma"].Rows[0]["nazev"] = ds_tisk.Tables["Zakazka"].Rows[0]["naz_investor"];
                         // Same pairing as above, taken from the investor columns.
                         ds_tisk.Tables["Firma"].Rows[0]["nazev2"] = ds_tisk.Tables["Zakazka"].Rows[0]["naz2_investor"];
                      }
                 break;
           }
           // The same DataSet instance is modified in place and returned.
           return ds_tisk;
        }

        /// <summary>
        /// Nahradi udaje o firemn jinymi udaji. Podle toho, co se da whrnout na parameter/
        /// </summary>
        /// <param name="ds_tisk">DataSet s potrebymi udaji pro tisk</param>
        /// <param name="parameter">0 =|= z tiskoveho setu vymaz ds_tisk.Tables["Firma"].Rows[0]["nazev"]
        /// 2 =|= z tiskoveho setu vloz ds_tisk.Tables["Firma"].Rows[0]["nazev"] := ds_tisk.Tables["Zakazka"].Rows[0]["naz.provadi"]
        /// </param>
        /// <returns>vrati DataSet</returns>
        protected DataSet ZmenFirmu2(DataSet ds_tisk, int parameter)
        {
           // Case 0 clears nazev, and case 2 overwrites nazev and nazev2 from the first Zakazka
           // row's provadi columns. Any other parameter value leaves the dataset as it was.
           switch (parameter)
           {
              case 0: ds_tisk.Tables["Firma"].Rows[0]["nazev"] = DBNull.Value;
                 break;
              // Convert.ToInt32 throws on a DBNull typ_firmy, so the Firma row must carry that
              // value.
              case 2: if (Convert.ToInt32(ds_tisk.Tables["Firma"].Rows[0]["typ_firmy"]) == 1)
                      {
                         ds_tisk.Tables["Firma"].Rows[0]["nazev"] = ds_tisk.Tables["Zakazka"].Rows[0]["naz_provadi"];
                         ds_tisk.Tables["Firma"].Rows[0]["nazev2"] = ds_tisk.Tables["Zakazka"].Rows[0]["naz2_provadi"];
                      }
                      else
                      {
                         ds_tisk.Tables["Firma"].Rows[0]["nazev"] = ds_tisk.Tables["Zakazka"].Rows[0]["naz_provadi"];
                         ds_tisk.Tables["Firma"].Rows[0]["nazev2"] = ds_tisk.Tables["Zakazka"].Rows[0]["naz2_provadi"];
                      }
                 break;
           }
           // The dataset passed in is modified in place and also returned.
           return ds_tisk;
        }

        /// <summary>
        /// pridani udaju o zhotoviteli, jestlize je zakazka typu dodavka, doplni se jiz do existujici tabulky provadi
        /// </summary>
        /// <param name="ds">dataSet s potrebymi daty pro tisk</param>
        /// <param name="typ_firmy">0 (investor), 1 (zhtovitel) </param>
        /// <returns></returns>
        protected DataSet pridejZhotovitele(DataSet ds, int typ_firmy)
        {
           // Fills the twelve zhotovitel columns of every ZP row according to typ_firmy. 0 clears
           // them, 1 copies the first Firma row, 2 copies the first Zakazka row's provadi columns,
           // and 3 copies each ZP row's own provadi columns. Any other value leaves them as they
           // are. The ZP table must have all twelve columns.
           if (typ_firmy == 0)
              //jedna se o investori, proto -> jinak neni co doplnovat
              foreach (DataRow row in ds.Tables["ZP"].Rows)
              {
                 row["zn_zhotovitel"] = DBNull.Value;
                 row["naz_zhotovitel"] = DBNull.Value;
                 row["naz2_zhotovitel"] = DBNull.Value;
                 row["ico_zhotovitel"] = DBNull.Value;
                 row["dic_zhotovitel"] = DBNull.Value;
                 row["ulice_zhotovitel"] = DBNull.Value;
                 row["mesto_zhotovitel"] = DBNull.Value;
                 row["psc_zhotovitel"] = DBNull.Value;
                 row["jmeno_zhotovitel"] = DBNull.Value;
                 row["prijmeni_zhotovitel"] = DBNull.Value;
                 row["titul_pred_zhotovitel"] = DBNull.Value;
                 row["titul_za_zhotovitel"] = DBNull.Value;
              }

           // The row-count check skips case 1 when Firma is empty instead of throwing on Rows[0].
           if (typ_firmy == 1 && ds.Tables["Firma"].Rows.Count > 0)
           {
              //jedna se o firmu, ktera dalc nemá zastupce (zavod)
              DataRow row1 = ds.Tables["Firma"].Rows[0];

              foreach (DataRow row2 in ds.Tables["ZP"].Rows)
              {
                 row2["zn_zhotovitel"] = row1["znacka"];
                 row2["naz_zhotovitel"] = row1["nazev"];
                 row2["naz2_zhotovitel"] = row1["nazev2"];
                 row2["ico_zhotovitel"] = row1["ico"];
                 row2["dic_zhotovitel"] = row1["dic"];
                 row2["ulice_zhotovitel"] = row1["ulice"];
                 row2["mesto_zhotovitel"] = row1["mesto"];
                 row2["psc_zhotovitel"] = row1["psc"];
                 row2["jmeno_zhotovitel"] = row1["jmeno"];
                 row2["prijmeni_zhotovitel"] = row1["prijmeni"];
                 row2["titul_pred_zhotovitel"] = row1["titul_pred"];
                 row2["titul_za_zhotovitel"] = row1["titul_za"];
              }

           }

           // The same guard applies to Zakazka for case 2.
           if (typ_firmy == 2 && ds.Tables["Zakazka"].Rows.Count > 0)
           {
              DataRow row1 = ds.Tables["Zakazka"].Rows[0];

              foreach (DataRow row2 in ds.Tables["ZP"].Rows)
              {
                 row2["zn_zhotovitel"] = row1["zn_provadi"];
                 row2["naz_zhotovitel"] = row1["naz_provadi"];
                 row2["naz2_zhotovitel"] = row1["naz2_provadi"];
                 row2["ico_zhotovitel"] = row1["ico_provadi"];
                 row2["dic_zhotovitel"] = row1["dic_provadi"];
                 row2["ulice_zhotovitel"] = row1["ulice_provadi"];
                 row2["mesto_zhotovitel"] = row1["mesto_provadi"];
                 row2["psc_zhotovitel"] = row1["psc_provadi"];
                 row2["jmeno_zhotovitel"] = row1["jmeno_provadi"];
                 row2["prijmeni_zhotovitel"] = row1["prijmeni_provadi"];
                 row2["titul_pred_zhotovitel"] = row1["titul_pred_provadi"];
                 row2["titul_za_zhotovitel"] = row1["titul_za_provadi"];
              }

           }

           // Case 3 needs no other table, because each row copies from its own provadi columns.
           if (typ_firmy == 3)
           {
              foreach (DataRow row2 in ds.Tables["ZP"].Rows)
              {
                 row2["zn_zhotovitel"] = row2["zn_provadi"];
                 row2["naz_zhotovitel"] = row2["naz_provadi"];
                 row2["naz2_zhotovitel"] = row2["naz2_provadi"];
                 row2["ico_zhotovitel"] = row2["ico_provadi"];
                 row2["dic_zhotovitel"] = row2["dic_provadi"];
                 row2["ulice_zhotovitel"] = row2["ulice_provadi"];
                 row2["mesto_zhotovitel"] = row2["mesto_provadi"];
                 row2["psc_zhotovitel"] = row2["psc_provadi"];
                 row2["jmeno_zhotovitel"] = row2["jmeno_provadi"];
                 row2["prijmeni_zhotovitel"] = row2["prijmeni_provadi"];
                 row2["titul_pred_zhotovitel"] = row2["titul_pred_provadi"];
                 row2["titul_za_zhotovitel"] = row2["titul_za_provadi"];
              }

           }


           // ds is modified in place and returned for chaining.
           return ds;

        }

        /// <summary>
        /// pridani tabulky, informace se vezmou z tabulky c_utvar kde platí k_predvolby is null
        /// </summary>
        /// <param name="ds">dataSet s potrebymy daty pro tisk</param>
        /// <returns></returns>
        [Modify("PS", "11.10.2004", TypUpravy.Zmena, Popis = "server - opravena chyba pokud nebyl zadan zastupce na zavode")]
        protected DataSet pridejZavod(DataSet ds, IPrvek prvek)
        {
           // Walks up the parent chain and keeps the kod of the last element that still has a
           // parent, which is the topmost element below the root. If prvek itself has no parent,
           // k_zavod stays 0.
           int k_zavod = 0;
           while (prvek.Parent != null)
           {
              k_zavod = (int)prvek.VratVlastnosti(new string[] { "kod" }).Tables[0].Rows[0]["kod"];
              prvek = prvek.Parent;
           }

           // pokud existuje tabulka zakazka obsahující kod tvùrce zadávací dokumentace
           // tak se využivá pøednostnì
           if (ds.Tables.Contains("Zakazka") &&
              ds.Tables["Zakazka"].Columns.Contains("k_provadi") &&
              ds.Tables["Zakazka"].Rows.Count > 0 &&
              ds.Tables["Zakazka"].Rows[0]["k_provadi"] is int)
              k_zavod = Convert.ToInt32(ds.Tables["Zakazka"].Rows[0]["k_provadi"]);

           // The lookup is by k_zavod, either the tree-derived code or Zakazka.k_provadi when that
           // value is a boxed int. A DBNull or a non-int value keeps the tree code. Rows[0] is
           // read below, so a row with that kod must exist.
           DataSet ds_zavod = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_utvary",
              new string[] { "znacka", "nazev", "ico", "dic", "ulice", "mesto", "psc", "k_zastupce" }, "kod = " + k_zavod);
           
           // ds_zastupce stays null when the plant has no k_zastupce. In that case the person
           // columns added below keep DBNull.
           DataSet ds_zastupce = null;
           //doplnit udaje o pracovnikovi (zastupci)

           if (ds_zavod.Tables[0].Rows[0]["k_zastupce"] != DBNull.Value)
              ds_zastupce = modulAspeSpravce.AspeTabulky.VratDataTabulky("c_pracovnici",
                 new string[] { "jmeno", "prijmeni", "titul_pred", "titul_za" }, "kod = " + ds_zavod.Tables[0].Rows[0]["k_zastupce"]);
           
           // The five columns are added every time, so the Zavod table has the same shape whether
           // or not a representative exists.
           ds_zavod.Tables[0].Columns.Add("jmeno", typeof(string));
           ds_zavod.Tables[0].Columns.Add("prijmeni", typeof(string));
           ds_zavod.Tables[0].Columns.Add("titul_pred", typeof(string));
           ds_zavod.Tables[0].Columns.Add("titul_za", typeof(string));
           ds_zavod.Tables[0].Columns.Add("typ_firmy", typeof(int));

           if (ds_zastupce != null)
           {
              ds_zavod.Tables[0].Rows[0]["jmeno"] = ds_zastupce.Tables[0].Rows[0]["jmeno"];
              ds_zavod.Tables[0].Rows[0]["prijmeni"] = ds_zastupce.Tables[0].Rows[0]["prijmeni"];
              ds_zavod.Tables[0].Rows[0]["titul_pred"] = ds_zastupce.Tables[0].Rows[0]["titul_pred"];
              ds_zavod.Tables[0].Rows[0]["titul_za"] = ds_zastupce.Tables[0].Rows[0]["titul_za"];
           }

           // typ_firmy comes from modulAspeSpravce.TypFirmy rather than from the database row.
           ds_zavod.Tables[0].Rows[0]["typ_firmy"] = modulAspeSpravce.TypFirmy;

           // The table is renamed before the copy, and the copy is needed because ds_zavod still
           // owns the original. ds must not already contain a Zavod table.
           ds_zavod.Tables[0].TableName = "Zavod";

           ds.Tables.Add(ds_zavod.Tables["Zavod"].Copy());

           return ds;
        }
        #endregion


        #region metody pro rekurzivne zjisteni hodnot pro bilanci

        /// <summary>
        /// zjisti hodnoty z utvaru
        /// </summary>
        /// <param name="prvek"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        protected virtual DataSet zjistiZUtvaru(IPrvek prvek, DataSet ds)
        {
           // The tree traversal starts here and goes unit, construction, variant, stage, building
           // part, item. Each hook ignores elements of the wrong type and returns ds unchanged. ds
           // is passed down and reassigned from each call so that an override may return a
           // different DataSet. A unit with child units recurses only into those units, and its
           // constructions are visited only when it has no child units.
           if (prvek.TypPrvku == Enums.TYP_UZLU.Utvar)
           {
              //nejprve se musi rozhodnout zda u utvaru existuji dalsi utvary nebo stavby
              //protoze ty se musi sectu az ale nez se uloji vysledek utvaru
              IIterator podri = prvek.CreateChildIterator(Enums.TYP_UZLU.Utvar);
              //pokud chybi utvary, budu okamzite zjistovat ze staveb
              if (podri.Count == 0)
              {
                 // Constructions are read through the indexer podri2[i]. The other loops use
                 // CurrentItem and then Next, which relies on each new iterator starting at its
                 // first item.
                 IIterator podri2 = prvek.CreateChildIterator(Enums.TYP_UZLU.Stavba);
                 if (podri2.Count != 0)
                 {
                    for (int i = 0; i < podri2.Count; i++)
                    {
                       ds = zjistiZeStavby(podri2[i], ds);
                    }
                 }

              }
              else
              {
                 //tohle je rekurzivni volani pro utvary
                 for (int i = 0; i < podri.Count; i++)
                 {
                    // Next must follow CurrentItem on every pass, or the same child unit would be
                    // visited Count times.
                    ds = zjistiZUtvaru(podri.CurrentItem(), ds);
                    podri.Next();
                 }
              }


           }

           return ds;
        }

        /// <summary>
        /// postup v ramci stavby
        /// </summary>
        /// <param name="prvek"></param>
        /// <returns></returns>
        protected virtual DataSet zjistiZeStavby(IPrvek prvek, DataSet ds)
        {
           // Every variant of the construction is visited in iterator order.
           if (prvek.TypPrvku == Enums.TYP_UZLU.Stavba)
           {
              IIterator podri = prvek.CreateChildIterator(Enums.TYP_UZLU.Varianta);
              for (int i = 0; i < podri.Count; i++)
              {
                 ds = zjistiZVarianty(podri.CurrentItem(), ds);
                 podri.Next();
              }
           }
           return ds;
        }

        /// <summary>
        /// vetev roztadi na vsechny rozpocty 
        /// </summary>
        /// <param name="prvek"></param>
        /// <returns></returns>
        protected virtual DataSet zjistiZVarianty(IPrvek prvek, DataSet ds)
        {
           // Only top-level stages of the variant are passed on. Deeper stages are reached by
           // recursion in zjistiZObjektu.
           if (prvek.TypPrvku == Enums.TYP_UZLU.Varianta)
           {
              IIterator podri = prvek.CreateChildIterator(Enums.TYP_UZLU.Etapa);
              for (int i = 0; i < podri.Count; i++)
              {
                 ds = zjistiZObjektu(podri.CurrentItem(), ds);
                 podri.Next();
              }
           }
           return ds;
        }

        /// <summary>
        /// vrati se do dalsi etapy 
        /// </summary>
        /// <param name="prvek"></param>
        /// <returns></returns>
        protected virtual DataSet zjistiZObjektu(IPrvek prvek, DataSet ds)
        {
           // Sub-stages take precedence over building parts. A stage that has child stages
           // recurses into them only, and its own building parts are visited only when it has
           // none.
           if (prvek.TypPrvku == Enums.TYP_UZLU.Etapa)
           {
              IIterator podri = prvek.CreateChildIterator(Enums.TYP_UZLU.Etapa);
              //pokud etapa nema dalsi etapy --> pokracuji ve stavebnim dilu
              if (podri.Count == 0)
              {
                 IIterator podri2 = prvek.CreateChildIterator(Enums.TYP_UZLU.StavDil);
                 if (podri2.Count != 0)
                 {
                    for (int i = 0; i < podri2.Count; i++)
                    {
                       ds = zjistiZeStavDilu(podri2.CurrentItem(), ds);
                       podri2.Next();
                    }
                 }
              }
              else
              {
                 for (int i = 0; i < podri.Count; i++)
                 {
                    ds = zjistiZObjektu(podri.CurrentItem(), ds);
                    podri.Next();
                 }
              }
           }
           return ds;
        }

        /// <summary>
        /// tahle funkce prochazi do polozek
        /// </summary>
        /// <param name="prvek"></param>
        /// <returns></returns>
        protected virtual DataSet zjistiZeStavDilu(IPrvek prvek, DataSet ds)
        {
           // Each item of the building part is handed to zjistiZPolRoz.
           if (prvek.TypPrvku == Enums.TYP_UZLU.StavDil)
           {
              IIterator podri = prvek.CreateChildIterator(Enums.TYP_UZLU.Polozka);
              for (int i = 0; i < podri.Count; i++)
              {
                 ds = zjistiZPolRoz(podri.CurrentItem(), ds);
                 podri.Next();
              }
           }
           return ds;
        }

        /// <summary>
        /// na kazde polozce rozpoctu se provede tato funkce
        /// </summary>
        /// <param name="prvek"></param>
        /// <returns></returns>
        protected virtual DataSet zjistiZPolRoz(IPrvek prvek, DataSet ds)
        {
           // The leaf hook does nothing here and returns ds unchanged. Subclasses override it to
           // collect values per item.
           return ds;
        }

        #endregion

      /// <summary>
      /// zjisti polozky KV pro tabulku polozek rozpoctu
      /// </summary>
      /// <param name="polozkyROZ"></param>
      /// <param name="zvolenePKV"></param>
      /// <returns></returns>
      protected DataSet zjistiPolKV(DataTable polozkyROZ, int[] zvolenePKV)
      {
         // Builds a PolozkaKV table holding the PKV code, the item code, the unit price and the
         // price. It has one row per input item and selected PKV code that yields a value.
         string PolKVName = "PolozkaKV";
         string kodName = "kod";
         string kod_PRName = "k_pol_roz";
         string joc = "jedn_cena";
         string cena = "cena";
         DataSet ds_roz = new DataSet();        

         ds_roz.Tables.Add(PolKVName);
         ds_roz.Tables[PolKVName].Columns.Add(kodName, typeof(int));
         ds_roz.Tables[PolKVName].Columns.Add(kod_PRName, typeof(int));
         ds_roz.Tables[PolKVName].Columns.Add(joc, typeof(decimal));
         ds_roz.Tables[PolKVName].Columns.Add(cena, typeof(decimal));
         
         //zda uz byl zjisten typ ceny rozpoctu
         bool typPolRoz = false;
         
         //typ ceny rozpoctu
         int typCeny = 0;
               
         // The r_strom node is found by the item's record code and the node type r_polozky. Only
         // the first match is used, and an item with no node throws on Rows[0].
         foreach (DataRow row in polozkyROZ.Rows)
         {
            //najdu pozici polozky rozmistene v etape
            string prikaz = "select r_strom.kod, r_strom.k_predch from r_strom inner join c_typy_uzlu on c_typy_uzlu.kod = r_strom.k_typ_uzlu "
               + "where r_strom.k_vety = " + Convert.ToInt32(row["kod"]).ToString() + " and c_typy_uzlu.tabulka = 'r_polozky'";
            DataSet ds_pom = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(prikaz);
            IPrvek prvek = AspeVratInterface.VratIPrvek((int)ds_pom.Tables[0].Rows[0]["kod"], (int)ds_pom.Tables[0].Rows[0]["k_predch"]);

            // Rows whose element is not an item are skipped without output.
            if (prvek.TypPrvku == Enums.TYP_UZLU.Polozka)
            {
               // typ_ceny is read once, from the Varianta above the first item, and reused for
               // every later row. The code therefore treats all items in polozkyROZ as belonging
               // to the same variant.
               if (typPolRoz == false)
               {
                  //zjistim pri prvnim pruchodu typ ceny z varianty
                  IPrvek pom = prvek;
                  while (pom.TypPrvku != Enums.TYP_UZLU.Varianta)
                     pom = pom.Parent;
                  // typ_ceny must be stored as a byte for this unboxing to succeed.
                  typCeny = (byte)pom.VratVlastnosti(new string[] { "typ_ceny" }).Tables[0].Rows[0]["typ_ceny"];
                  typPolRoz = true;
               }
               
               //diferencni.typ_ceny = 2
               if (typCeny == 2)
               {
                  DataSet ds_pr = prvek.VratVlastnosti(new string[] { "joc", "jnc", "mnozstvi" });
                  foreach (int pkv in zvolenePKV)
                  {
                     DataRow row2 = ds_roz.Tables[PolKVName].NewRow();
                     // PKV codes other than these three produce no row, because the new row is
                     // created but never added.
                     switch (pkv)
                     {
                        case (int)Enums.PKV_Kod.Jednotkova_cena_nove:
                           row2[kodName] = pkv;
                           row2[kod_PRName] = (int)row["kod"];
                           row2[joc] = (decimal)ds_pr.Tables[0].Rows[0]["jnc"];
                           row2[cena] = (decimal)ds_pr.Tables[0].Rows[0]["jnc"] * (decimal)ds_pr.Tables[0].Rows[0]["mnozstvi"];
                           ds_roz.Tables[PolKVName].Rows.Add(row2);
                           break;

                        case (int)Enums.PKV_Kod.Jednotkova_Cena_Stare:
                           row2[kodName] = pkv;
                           row2[kod_PRName] = (int)row["kod"];
                           row2[joc] = (decimal)ds_pr.Tables[0].Rows[0]["joc"];
                           row2[cena] = (decimal)ds_pr.Tables[0].Rows[0]["joc"] * (decimal)ds_pr.Tables[0].Rows[0]["mnozstvi"];
                           ds_roz.Tables[PolKVName].Rows.Add(row2);
                           break;

                        case (int)Enums.PKV_Kod.Rozdil:
                           row2[kodName] = pkv;
                           row2[kod_PRName] = (int)row["kod"];
                           row2[joc] = (decimal)ds_pr.Tables[0].Rows[0]["joc"] - (decimal)ds_pr.Tables[0].Rows[0]["jnc"];
                           row2[cena] = ((decimal)ds_pr.Tables[0].Rows[0]["joc"] - (decimal)ds_pr.Tables[0].Rows[0]["jnc"]) * (decimal)ds_pr.Tables[0].Rows[0]["mnozstvi"];
                           ds_roz.Tables[PolKVName].Rows.Add(row2);
                           break;
                     }
                  }
               }
               else
               {
                  // For other price types, values come from the item's recapitulation table.
                  // Column 0 holds the PKV code, column 1 the unit price and column 2 the price,
                  // all read by position.
                  DataTable ds_cenyVRek =((IPolozkaRozpoctu)prvek).VratCenyVRekapitulacich();
                  foreach (int pkv in zvolenePKV)
                  {
                     foreach (DataRow row3 in ds_cenyVRek.Rows)
                     {
                        // Every recap row with a matching code is added. Duplicate codes in the
                        // recap table therefore produce duplicate output rows, ordered by item and
                        // then by the order of zvolenePKV.
                        if ((int)row3[0] == pkv)
                        {
                           DataRow row2 = ds_roz.Tables[PolKVName].NewRow();
                           row2[kodName] = pkv;
                           row2[kod_PRName] = (int)row["kod"];
                           row2[joc] = row3[1];
                           row2[cena] = row3[2];
                           ds_roz.Tables[PolKVName].Rows.Add(row2);
                        }
                     }
                  }
               }
            }
         }

         // An empty polozkyROZ or an empty zvolenePKV returns the table with its columns but no
         // rows.
         return ds_roz;
      }

    
	}
}
