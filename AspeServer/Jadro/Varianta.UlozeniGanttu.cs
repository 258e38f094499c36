/*
 * Saves one variant's schedule changes in a single database transaction: shifts tm_pn_rozpis
 * dates, deletes rows, writes p_preruseni rows and their p_preruseni_vazby rows, then tm_cinnosti,
 * tm_potreby and tm_cinnosti_vazby rows, and finally passes the filtered preruseni list as XML to
 * usp_tm_UlozPreruseni. Rows not yet in the database carry zero or negative temporary codes. Each
 * insert returns the real code, which goes into noveKodyPreruseni, noveKodyCinnosti or
 * noveKodyPotreb for every later step that uses the temporary code. So the order of the sections
 * matters: p_preruseni before the rows pointing at it, parent tm_cinnosti before children,
 * tm_cinnosti before the tm_potreby under them, all of these before tm_cinnosti_vazby. Any
 * exception rolls everything back and is rethrown.
 */
#region Using

using AspeServer.Interface;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;


using System.Data.SqlClient;

using AspeServer.Interface.SharedDTO;
using System.ServiceModel;
using AspeSdilene.Enums;
using System.Windows.Forms;

#endregion

namespace AspeServer.Jadro
{
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        /// <summary>
        /// Metoda zajišťující nehazardní uložení dat do databáze, přes zahájení transakce
        /// </summary>
        public  void ulozGantt(List<SaveNode_Det_Dto> cinnosti, List<SaveNode_Det_Dto> vazby,
            List<SaveNode_Det_Dto> vazbyPotreby, List<SaveNode_Det_Dto> potreby, List<SaveNode_Det_Dto> novePotreby,
            List<Ciselnik_Preruseni_Det_Dto> ciselnikPreruseni, List<HGMPreruseniVazby> PreruseniVarianta,
            Dictionary<int, DateTime> kodyPotrebProFP, List<int> SmazanaPreruseniKalendar,
            List<NodeDeleteData> cinnostiSmaz, List<NodeDeleteData> potrebySmaz, List<HGMPreruseniRstrom> preruseni)
        {
            // The transaction opens before any write. It is committed only by PotvrdTransakci at
            // the very end and rolled back in the catch block, so a failure in any section,
            // including a missing key in one of the code maps, undoes every earlier write of this
            // call.
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
            try
            {
                DataSet dsFrom = new DataSet();
                // A null or empty kodyPotrebProFP skips the date shift entirely; each entry maps a
                // tm_potreby code (key) to the date its tm_pn_rozpis rows should start on (value).
                if (kodyPotrebProFP != null && kodyPotrebProFP.Count > 0)
                {
                    foreach (KeyValuePair<int, DateTime> kvp in kodyPotrebProFP)
                    {
                        // The batch finds the day difference between the earliest datum of that
                        // tm_potreby's tm_pn_rozpis rows and the target date, then adds it to
                        // every row, keeping the gaps between rows. Example: earliest datum 1.3.,
                        // target 5.3., so @posun = 4 and rows on 1.3. and 3.3. move to 5.3. and
                        // 7.3. The date is embedded as text and parsed with CONVERT style 104
                        // (dd.mm.yyyy), so its string form must match that style. With no rows,
                        // @posun stays NULL and the UPDATE matches nothing.
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("declare @posun int\r\n" +
                                    "                                    select top 1 @posun = DATEDIFF(dd, datum,CONVERT(datetime,'" + kvp.Value + "', 104))\r\n" +
                                    "                                    from tm_pn_rozpis \r\n" +
                                    "                                    where k_tm_potreba = " + kvp.Key + " order by datum \r\n" +
                                    "                                    update tm_pn_rozpis set datum = DATEADD(dd, @posun, datum)  where k_tm_potreba = " + kvp.Key, "tm_pn_rozpis");
                    }
                }

                // Filled after the p_preruseni inserts; maps each temporary negative p_preruseni
                // code to the code the database assigned, for every later link row that uses a
                // temporary k_preruseni.
                Dictionary<int, int> noveKodyPreruseni = new Dictionary<int, int>();
                // Deletions run first, so the rows and DTOs they remove are no longer sent in any
                // later section of this save.
                foreach (NodeDeleteData item in potrebySmaz)
                {
                    // The _NoTran variant is called, so the delete joins the transaction opened
                    // above instead of committing on its own.
                    this.smazPotrebu_NoTran(item.Kod, item.Razitko);
                    // Drops preruseni entries for the deleted tm_potreby code so they are not
                    // written by usp_tm_UlozPreruseni at the end. This RemoveAll mutates the
                    // caller's list.
                    preruseni.RemoveAll(X => X.KodVety == item.Kod);
                    // SingleOrDefault throws if two DTOs share the code, which rolls the save
                    // back. If none matches, Remove(null) finds nothing and the list stays
                    // unchanged.
                    potreby.Remove(potreby.SingleOrDefault(X => X.Kod == item.Kod));
                }
                // kCins and kPots collect, across all deleted tm_cinnosti, the codes of
                // tm_cinnosti and tm_potreby rows reported by smazCinnostTM_NoTran. The lists are
                // de-duplicated and used to strip preruseni entries for them.
                var kCins = new List<int>();
                var kPots = new List<int>();
                foreach (NodeDeleteData item in cinnostiSmaz)
                {
                    // Table 0 of the returned DataSet lists tm_cinnosti codes and table 1 lists
                    // tm_potreby codes, each in a "kod" column. A null result means nothing
                    // further is stripped beyond the entry for item.Kod itself.
                    var dataTuple = this.smazCinnostTM_NoTran(item.Kod, item.Razitko, item.Subcinnosti);
                    // Matches on KodVety only, whatever TypUzlu the entry has.
                    preruseni.RemoveAll(X => X.KodVety == item.Kod);
                    if (dataTuple != null)
                    {
                        // The int casts assume "kod" holds Int32 values; the Contains checks keep
                        // each code once even when several deleted nodes report it.
                        foreach (DataRow dr in dataTuple.Tables[0].Rows)
                            if (!kCins.Contains((int)dr["kod"]))
                                kCins.Add((int)dr["kod"]);
                        foreach (DataRow dr in dataTuple.Tables[1].Rows)
                            if (!kPots.Contains((int)dr["kod"]))
                                kPots.Add((int)dr["kod"]);
                        // Removes entries whose type and code match a collected code, so a
                        // tm_potreby code equal to a tm_cinnosti code is not removed by mistake.
                        // Because kCins and kPots keep growing, each pass also re-checks codes
                        // from earlier items.
                        preruseni.RemoveAll(X => (X.TypUzlu == (short)TYP_UZLU.PR_Cinnost && kCins.Contains(X.KodVety)) || (X.TypUzlu == (short)TYP_UZLU.PR_Potreba && kPots.Contains(X.KodVety)));
                    }
                }

                #region Ulozeni ciselniku prerusenych

                // Holds p_preruseni rows to insert (negative Kod); dtsUpdateCPreruseni below holds
                // changed existing rows. The update set has no typ_preruseni, weekday, zakladni or
                // jednoraz columns, so those fields are never changed for existing rows.
                DataSet dtsNoveCPreruseni = new DataSet();
                dtsNoveCPreruseni.Tables.Add("p_preruseni");
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("kod", typeof(Int32));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("znacka", typeof(string));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("nazev", typeof(string));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("typ_preruseni", typeof(byte));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("den", typeof(Int32));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("mesic", typeof(Int32));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("rok", typeof(Int32));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("weekday", typeof(Int32));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("delka", typeof(Int32));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("zakladni", typeof(Boolean));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("jednoraz", typeof(Boolean));
                dtsNoveCPreruseni.Tables["p_preruseni"].Columns.Add("razitko", typeof(byte[]));

                DataSet dtsUpdateCPreruseni = new DataSet();
                dtsUpdateCPreruseni.Tables.Add("p_preruseni");
                dtsUpdateCPreruseni.Tables["p_preruseni"].Columns.Add("kod", typeof(Int32));
                dtsUpdateCPreruseni.Tables["p_preruseni"].Columns.Add("znacka", typeof(string));
                dtsUpdateCPreruseni.Tables["p_preruseni"].Columns.Add("nazev", typeof(string));
                dtsUpdateCPreruseni.Tables["p_preruseni"].Columns.Add("den", typeof(Int32));
                dtsUpdateCPreruseni.Tables["p_preruseni"].Columns.Add("mesic", typeof(Int32));
                dtsUpdateCPreruseni.Tables["p_preruseni"].Columns.Add("rok", typeof(Int32));
                dtsUpdateCPreruseni.Tables["p_preruseni"].Columns.Add("delka", typeof(Int32));
                dtsUpdateCPreruseni.Tables["p_preruseni"].Columns.Add("razitko", typeof(byte[]));

                // Each DTO goes to at most one of the two sets: Kod < 0 means insert, and a
                // positive Kod with Zmeneno set means update. A positive unchanged entry, or Kod
                // == 0, is not written.
                foreach (Ciselnik_Preruseni_Det_Dto dto in ciselnikPreruseni)
                {
                    // The insert row keeps the temporary negative code in "kod"; the database code
                    // comes back from ZalozNovouVetu below.
                    if (dto.Kod < 0)
                    {
                        DataRow dr = dtsNoveCPreruseni.Tables["p_preruseni"].Rows.Add();
                        dr["kod"] = dto.Kod;
                        // A missing znacka is stored as "-" rather than NULL, both here and for
                        // updates.
                        if (dto.Znacka == null)
                            dr["znacka"] = "-";
                        else
                            dr["znacka"] = dto.Znacka;
                        dr["nazev"] = dto.Nazev;
                        // For den, mesic, rok and weekday, a null value and 0 are both stored as
                        // DBNull. Example: Den = 0 and Mesic = 5 gives den NULL and mesic 5.
                        if (dto.Den.HasValue)
                        {
                            if (dto.Den.Value != 0)
                                dr["den"] = dto.Den;
                            else
                                dr["den"] = DBNull.Value;
                        }
                        else
                            dr["den"] = DBNull.Value;
                        if (dto.Mesic.HasValue)
                        {
                            if (dto.Mesic.Value != 0)
                                dr["mesic"] = dto.Mesic;
                            else
                                dr["mesic"] = DBNull.Value;
                        }
                        else
                            dr["mesic"] = DBNull.Value;
                        if (dto.Rok.HasValue)
                        {
                            if (dto.Rok.Value != 0)
                                dr["rok"] = dto.Rok;
                            else
                                dr["rok"] = DBNull.Value;
                        }
                        else
                            dr["rok"] = DBNull.Value;
                        if (dto.WeekDay.HasValue)
                        {
                            if (dto.WeekDay.Value != 0)
                                dr["weekday"] = dto.WeekDay;
                            else
                                dr["weekday"] = DBNull.Value;
                        }
                        else
                            dr["weekday"] = DBNull.Value;
                        // delka comes from Trvani and typ_preruseni is 1 when Typ is true,
                        // otherwise 0.
                        dr["delka"] = dto.Trvani;
                        dr["typ_preruseni"] = (dto.Typ ? 1 : 0);
                        // New entries from this save are always stored with zakladni = false.
                        dr["zakladni"] = false;
                        dr["jednoraz"] = dto.Jednoraz;
                        // Inserts take Razitko, while the update branch below takes RazitkoUloz.
                        dr["razitko"] = dto.Razitko;
                    }
                    else
                    {
                        // Only existing entries flagged Zmeneno reach dtsUpdateCPreruseni.
                        if (dto.Zmeneno)
                        {
                            DataRow dr = dtsUpdateCPreruseni.Tables["p_preruseni"].Rows.Add();
                            dr["kod"] = dto.Kod;
                            if (dto.Znacka == null)
                                dr["znacka"] = "-";
                            else
                                dr["znacka"] = dto.Znacka;
                            dr["nazev"] = dto.Nazev;
                            if (dto.Den.HasValue)
                            {
                                if (dto.Den.Value != 0)
                                    dr["den"] = dto.Den;
                                else
                                    dr["den"] = DBNull.Value;
                            }
                            else
                                dr["den"] = DBNull.Value;
                            if (dto.Mesic.HasValue)
                            {
                                if (dto.Mesic.Value != 0)
                                    dr["mesic"] = dto.Mesic;
                                else
                                    dr["mesic"] = DBNull.Value;
                            }
                            else
                                dr["mesic"] = DBNull.Value;
                            if (dto.Rok.HasValue)
                            {
                                if (dto.Rok.Value != 0)
                                    dr["rok"] = dto.Rok;
                                else
                                    dr["rok"] = DBNull.Value;
                            }
                            else
                                dr["rok"] = DBNull.Value;
                            dr["delka"] = dto.Trvani;
                            // RazitkoUloz is the value sent with the update of an existing
                            // p_preruseni row.
                            dr["razitko"] = dto.RazitkoUloz;
                        }
                    }
                }

                // Changed existing rows are written before the new ones. Both calls pass false, as
                // do the other writes inside this transaction.
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dtsUpdateCPreruseni, false);

                // noveKody[0] is read as one assigned code per inserted row, in row order.
                int[][] noveKody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dtsNoveCPreruseni, false);
                // iNoveKody pairs the i-th temporary code with noveKody[0][i]. This works because
                // the rows were added by walking ciselnikPreruseni in order with the same Kod < 0
                // filter. Example: Kod -1 and -2 with noveKody[0] = {101, 102} gives {-1 → 101, -2
                // → 102}. Duplicate negative codes would throw on Add.
                int iNoveKody = 0;
                ciselnikPreruseni
                    .Where(X => X.Kod < 0)
                    .ToList()
                    .ForEach(X => { noveKodyPreruseni.Add(X.Kod, noveKody[0][iNoveKody]); ++iNoveKody; });
                #endregion
                // Deletes p_preruseni_vazby rows by code. Each row is read first so its kod and
                // razitko are what gets passed to SmazVety; an unknown id yields an empty table.
                foreach (int id in SmazanaPreruseniKalendar)
                {
                    var dataToDelete = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, razitko FROM p_preruseni_vazby WHERE kod = " + id);
                    // The query result is renamed to the table it came from before SmazVety
                    // receives it; every later delete in this method does the same.
                    dataToDelete.Tables[0].TableName = "p_preruseni_vazby";
                    modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dataToDelete, false);
                }

                #region Ulozeni zmeny pro tm_cinnost

                // Collects updates of existing tm_cinnosti rows across the loop below and writes
                // them in one AktualizujVety call after it. Columns not defined here, such as
                // k_predch and k_varianta, are not part of the update.
                DataSet dsCinnostiUpdate = new DataSet();
                dsCinnostiUpdate.Tables.Add("tm_cinnosti");
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("kod");
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns["kod"].DataType = typeof(int);
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("znacka");
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns["znacka"].DataType = typeof(string);
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("nazev", typeof(string));
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("zahajeni");
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns["zahajeni"].DataType = typeof(DateTime);
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("delka");
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns["delka"].DataType = typeof(int);
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("rezim_auto", typeof(bool));
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("k_mj", typeof(int));
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("mnozstvi", typeof(decimal));
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("razitko");
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns["razitko"].DataType = typeof(byte[]);
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("proc_hotovo");
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns["proc_hotovo"].DataType = typeof(decimal);
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("proc_prostaveno");
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns["proc_prostaveno"].DataType = typeof(decimal);
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("index_pozice", typeof(string));
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("OC_vynos", typeof(decimal));
                dsCinnostiUpdate.Tables["tm_cinnosti"].Columns.Add("NC", typeof(decimal));

                // One shared dataset for p_preruseni_vazby rows, reused by every section that
                // writes links. It holds a single row at a time: each row is added, written, and
                // the table is cleared again.
                DataSet dsVazbyPreruseniUpdate = new DataSet();
                dsVazbyPreruseniUpdate.Tables.Add("p_preruseni_vazby");
                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Columns.Add("kod", typeof(int));
                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Columns.Add("k_varianta", typeof(int));
                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Columns.Add("k_preruseni", typeof(int));
                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Columns.Add("k_cinnost", typeof(int));
                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Columns.Add("k_rstrom", typeof(int));
                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Columns.Add("k_tm_cinnost", typeof(int));
                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Columns.Add("k_tm_potreba", typeof(int));
                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Columns.Add("razitko", typeof(byte[]));

                // Uložení změn v přerušení
                foreach (HGMPreruseniVazby dto in PreruseniVarianta)
                {
                    // Link rows from PreruseniVarianta: k_varianta is filled only when
                    // dto.Varianta is set. k_rstrom, k_cinnost and k_tm_cinnost are NULL, and
                    // k_tm_potreba is never assigned, so it stays NULL too.
                    DataRow dr = dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Add();
                    if (dto.Varianta)
                        dr["k_varianta"] = this.KodVety;
                    // A positive Kod means the link already exists; zero or negative becomes
                    // DBNull, which below selects an insert instead of an update.
                    if (dto.Kod > 0)
                        dr["kod"] = dto.Kod;
                    else
                        dr["kod"] = DBNull.Value;
                    // A zero or negative K_Preruseni must be one of the temporary codes inserted
                    // above. Otherwise the dictionary lookup throws KeyNotFoundException and the
                    // whole save rolls back.
                    if (dto.K_Preruseni > 0)
                        dr["k_preruseni"] = dto.K_Preruseni;
                    else
                        dr["k_preruseni"] = noveKodyPreruseni[dto.K_Preruseni];
                    dr["k_rstrom"] = DBNull.Value;
                    dr["k_cinnost"] = DBNull.Value;
                    dr["k_tm_cinnost"] = DBNull.Value;
                    if (dto.Razitko != null)
                        dr["razitko"] = dto.Razitko;
                    else
                        dr["razitko"] = DBNull.Value;

                    // Each row is sent on its own and the table is cleared right after, so the
                    // next iteration does not insert or update the same row again.
                    if (dr["kod"] == DBNull.Value)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsVazbyPreruseniUpdate, false);
                        dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                    }
                    else
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsVazbyPreruseniUpdate, false);
                        dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                    }
                }

                // Uložení změn v činnostech
                foreach (SaveNode_Det_Dto itemCinnost in cinnosti.Where(x => x.Kod > 0))
                {
                    // Only tm_cinnosti DTOs with Kod > 0 are handled here; zero or negative codes
                    // are inserted in the next region.
                    System.Data.DataRow newRow = dsCinnostiUpdate.Tables[0].Rows.Add();

                    newRow["kod"] = itemCinnost.Kod;
                    newRow["znacka"] = itemCinnost.Znacka;
                    newRow["nazev"] = itemCinnost.Nazev;
                    newRow["zahajeni"] = itemCinnost.Zahajeni;
                    // delka is taken from the DTO only for PR_Cinnost; any other Typ_Cinnosti
                    // stores 1.
                    newRow["delka"] = (itemCinnost.Typ_Cinnosti == TYP_UZLU.PR_Cinnost ? itemCinnost.Delka : 1);
                    newRow["rezim_auto"] = itemCinnost.RezimAuto;
                    newRow["mnozstvi"] = itemCinnost.Mnozstvi;
                    newRow["proc_hotovo"] = itemCinnost.Hotovo;
                    newRow["proc_prostaveno"] = itemCinnost.Prostaveno;
                    // k_mj is left DBNull unless positive.
                    if (itemCinnost.k_mj > 0)
                        newRow["k_mj"] = itemCinnost.k_mj;
                    newRow["index_pozice"] = itemCinnost.Index;
                    newRow["razitko"] = itemCinnost.Razitko;
                    newRow["OC_vynos"] = itemCinnost.OC;
                    newRow["NC"] = itemCinnost.NC_Plan;

                    // Links of this tm_cinnosti row get k_tm_cinnost = its own code, with the same
                    // insert/update choice on kod and the same lookup of temporary k_preruseni
                    // codes as the links above.
                    foreach (HGMPreruseniVazby dtoPreruseni in itemCinnost.Preruseni)
                    {
                        DataRow dr = dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Add();

                        if (dtoPreruseni.Kod > 0)
                            dr["kod"] = dtoPreruseni.Kod;
                        else
                            dr["kod"] = DBNull.Value;
                        if (dtoPreruseni.K_Preruseni > 0)
                            dr["k_preruseni"] = dtoPreruseni.K_Preruseni;
                        else
                            dr["k_preruseni"] = noveKodyPreruseni[dtoPreruseni.K_Preruseni];
                        dr["k_tm_cinnost"] = itemCinnost.Kod;
                        dr["k_cinnost"] = DBNull.Value;
                        dr["k_rstrom"] = DBNull.Value;
                        if (dtoPreruseni.Razitko != null)
                            dr["razitko"] = dtoPreruseni.Razitko;
                        else
                            dr["razitko"] = DBNull.Value;

                        if (dr["kod"] == DBNull.Value)
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsVazbyPreruseniUpdate, false);
                            dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                        }
                        else
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsVazbyPreruseniUpdate, false);
                            dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                        }
                    }

                    // SmazanaPreruseni holds p_preruseni_vazby codes to delete for this row; null
                    // means none.
                    if (itemCinnost.SmazanaPreruseni != null)
                    {
                        foreach (int item in itemCinnost.SmazanaPreruseni)
                        {
                            DataSet dataToDelete = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, razitko FROM p_preruseni_vazby WHERE kod = " + item);
                            dataToDelete.Tables[0].TableName = "p_preruseni_vazby";
                            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dataToDelete);
                        }
                    }

                    // SmazaneVazby holds tm_cinnosti_vazby codes to delete. They are removed here,
                    // before the new and changed tm_cinnosti_vazby rows are written near the end.
                    if (itemCinnost.SmazaneVazby != null)
                    {
                        foreach (int item in itemCinnost.SmazaneVazby)
                        {
                            DataSet dataToDelete = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, razitko FROM tm_cinnosti_vazby WHERE kod = " + item);
                            dataToDelete.Tables[0].TableName = "tm_cinnosti_vazby";
                            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dataToDelete, false);
                        }
                    }
                }
                // Writes every tm_cinnosti update gathered in the loop at once, after all link
                // rows for those tm_cinnosti have already been sent.
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsCinnostiUpdate, false);
                #endregion

                #region ulozeni novych tm_cinnosti

                // Insert set for new tm_cinnosti; each row is inserted on its own so its new code
                // can be read back at once and used by the rows that follow.
                DataSet tm_noves = new DataSet();
                tm_noves.Tables.Add("tm_cinnosti");
                tm_noves.Tables["tm_cinnosti"].Columns.Add("kod");
                tm_noves.Tables["tm_cinnosti"].Columns["kod"].DataType = typeof(int);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("k_predch");
                tm_noves.Tables["tm_cinnosti"].Columns["k_predch"].DataType = typeof(int);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("znacka");
                tm_noves.Tables["tm_cinnosti"].Columns.Add("nazev", typeof(string));
                tm_noves.Tables["tm_cinnosti"].Columns["znacka"].DataType = typeof(string);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("zahajeni");
                tm_noves.Tables["tm_cinnosti"].Columns["zahajeni"].DataType = typeof(DateTime);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("delka");
                tm_noves.Tables["tm_cinnosti"].Columns["delka"].DataType = typeof(int);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("razitko");
                tm_noves.Tables["tm_cinnosti"].Columns["razitko"].DataType = typeof(byte[]);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("k_varianta");
                tm_noves.Tables["tm_cinnosti"].Columns.Add("mnozstvi", typeof(decimal));
                tm_noves.Tables["tm_cinnosti"].Columns.Add("k_mj", typeof(int));
                tm_noves.Tables["tm_cinnosti"].Columns["k_varianta"].DataType = typeof(int);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("rezim_auto", typeof(bool));
                tm_noves.Tables["tm_cinnosti"].Columns.Add("typ_cinnosti");
                tm_noves.Tables["tm_cinnosti"].Columns["typ_cinnosti"].DataType = typeof(byte);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("index_pozice");
                tm_noves.Tables["tm_cinnosti"].Columns["index_pozice"].DataType = typeof(string);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("proc_hotovo");
                tm_noves.Tables["tm_cinnosti"].Columns["proc_hotovo"].DataType = typeof(decimal);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("proc_prostaveno");
                tm_noves.Tables["tm_cinnosti"].Columns["proc_prostaveno"].DataType = typeof(decimal);
                tm_noves.Tables["tm_cinnosti"].Columns.Add("OC_vynos", typeof(decimal));
                tm_noves.Tables["tm_cinnosti"].Columns.Add("NC", typeof(decimal));

                // New rows are taken in Index order so a parent normally comes before its
                // children. When a child is reached, its parent's real code is then already in
                // noveKodyCinnosti.
                var noveCinnosti = cinnosti.Where(x => x.Kod <= 0).OrderBy(X => X.Index);
                // Maps temporary tm_cinnosti codes to the codes assigned on insert. It is used for
                // k_predch, new tm_potreby, preruseni entries and tm_cinnosti_vazby endpoints.
                Dictionary<int, int> noveKodyCinnosti = new Dictionary<int, int>();

                foreach (SaveNode_Det_Dto dto in noveCinnosti)
                {
                    // Clearing at the start also drops a row left from the previous iteration when
                    // that one ended in continue.
                    tm_noves.Tables["tm_cinnosti"].Rows.Clear();
                    System.Data.DataRow newRow = tm_noves.Tables[0].Rows.Add();
                    newRow["kod"] = dto.Kod;
                    // k_predch rules: null stores DBNull, a positive value is an existing row, and
                    // a zero or negative value must already be in noveKodyCinnosti. Example:
                    // K_Predch -1 earlier inserted as 540 stores 540.
                    if (!dto.K_Predch.HasValue)
                    {
                        newRow["k_predch"] = DBNull.Value;
                    }
                    else if (dto.K_Predch.Value > 0)
                    {
                        newRow["k_predch"] = dto.K_Predch;
                    }
                    else if (noveKodyCinnosti.ContainsKey(dto.K_Predch.Value))
                    {
                        newRow["k_predch"] = noveKodyCinnosti[dto.K_Predch.Value];
                    }
                    else
                    {
                        // An unresolved temporary parent skips this DTO without inserting it. Its
                        // code never enters noveKodyCinnosti, so later lookups of that code, such
                        // as in tm_cinnosti_vazby endpoints, throw and roll back.
                        continue;
                    }
                    newRow["znacka"] = dto.Znacka;
                    newRow["nazev"] = dto.Nazev;
                    if (dto.Mnozstvi != null)
                        newRow["mnozstvi"] = dto.Mnozstvi;
                    newRow["zahajeni"] = dto.Zahajeni;
                    if (dto.k_mj.HasValue && dto.k_mj.Value > 0)
                        newRow["k_mj"] = dto.k_mj;
                    // As for updates, delka is kept only for PR_Cinnost and is 1 otherwise.
                    // typ_cinnosti below is 0 for PR_Cinnost and 1 for every other type.
                    newRow["delka"] = (dto.Typ_Cinnosti == TYP_UZLU.PR_Cinnost ? dto.Delka : 1);
                    newRow["razitko"] = dto.Razitko;
                    newRow["k_varianta"] = this.KodVety;
                    newRow["typ_cinnosti"] = (dto.Typ_Cinnosti == TYP_UZLU.PR_Cinnost ? 0 : 1);
                    newRow["rezim_auto"] = dto.RezimAuto;
                    newRow["index_pozice"] = dto.Index;
                    newRow["proc_hotovo"] = dto.Hotovo;
                    newRow["proc_prostaveno"] = dto.Prostaveno;
                    newRow["OC_vynos"] = dto.OC;
                    newRow["NC"] = dto.NC_Plan;

                    // Inserts the single row and records its code from noveKody[0][0]. A duplicate
                    // temporary Kod throws on Add.
                    noveKodyCinnosti.Add(dto.Kod, modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(tm_noves, false)[0][0]);
                    // Rewrites KodVety of preruseni entries of type PR_Cinnost that still carry a
                    // temporary code now mapped. Example: KodVety -3 becomes 612 once -3 was
                    // inserted as 612. Entries without a mapping keep their negative code.
                    preruseni.Where(X => X.KodVety < 0 && X.TypUzlu == (short)TYP_UZLU.PR_Cinnost).ToList().ForEach(X => X.KodVety = noveKodyCinnosti.Keys.Any(Y => Y == X.KodVety) ? noveKodyCinnosti[X.KodVety] : X.KodVety);

                    // Link rows for the new tm_cinnosti use the freshly assigned code from
                    // noveKodyCinnosti as k_tm_cinnost.
                    foreach (HGMPreruseniVazby dtoPreruseni in dto.Preruseni)
                    {
                        DataRow dr = dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Add();

                        if (dtoPreruseni.Kod > 0)
                            dr["kod"] = dtoPreruseni.Kod;
                        else
                            dr["kod"] = DBNull.Value;
                        if (dtoPreruseni.K_Preruseni > 0)
                            dr["k_preruseni"] = dtoPreruseni.K_Preruseni;
                        else
                            dr["k_preruseni"] = noveKodyPreruseni[dtoPreruseni.K_Preruseni];
                        dr["k_tm_cinnost"] = noveKodyCinnosti[dto.Kod];
                        dr["k_cinnost"] = DBNull.Value;
                        dr["k_rstrom"] = DBNull.Value;
                        if (dtoPreruseni.Razitko != null)
                            dr["razitko"] = dtoPreruseni.Razitko;
                        else
                            dr["razitko"] = DBNull.Value;

                        if (dr["kod"] == DBNull.Value)
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsVazbyPreruseniUpdate, false);
                            dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                        }
                        else
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsVazbyPreruseniUpdate, false);
                            dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                        }
                    }
                    // Leaves the table empty after a successful insert.
                    tm_noves.Tables["tm_cinnosti"].Rows.Clear();
                }
                #endregion


                #region ulozeni existujicich tm_cinnosti - potreby

                //existujici potreby
                DataSet tm_potreby = new DataSet();
                // Updates for tm_potreby DTOs with TypUlozeni true. Rows are collected through the
                // loop and written together after it.
                tm_potreby.Tables.Add("tm_potreby");
                tm_potreby.Tables["tm_potreby"].Columns.Add("kod");
                tm_potreby.Tables["tm_potreby"].Columns["kod"].DataType = typeof(int);
                tm_potreby.Tables["tm_potreby"].Columns.Add("znacka");
                tm_potreby.Tables["tm_potreby"].Columns["znacka"].DataType = typeof(string);
                tm_potreby.Tables["tm_potreby"].Columns.Add("nazev", typeof(string));
                tm_potreby.Tables["tm_potreby"].Columns.Add("zahajeni");
                tm_potreby.Tables["tm_potreby"].Columns["zahajeni"].DataType = typeof(DateTime);
                tm_potreby.Tables["tm_potreby"].Columns.Add("delka");
                tm_potreby.Tables["tm_potreby"].Columns["delka"].DataType = typeof(int);
                tm_potreby.Tables["tm_potreby"].Columns.Add("rezim_auto", typeof(bool));
                tm_potreby.Tables["tm_potreby"].Columns.Add("dz", typeof(string));
                tm_potreby.Tables["tm_potreby"].Columns.Add("k_typ_pkv", typeof(int));
                tm_potreby.Tables["tm_potreby"].Columns.Add("k_mj", typeof(int));
                tm_potreby.Tables["tm_potreby"].Columns.Add("mnozstvi", typeof(decimal));
                tm_potreby.Tables["tm_potreby"].Columns.Add("produktivita", typeof(decimal));
                tm_potreby.Tables["tm_potreby"].Columns.Add("JNC", typeof(decimal));
                tm_potreby.Tables["tm_potreby"].Columns.Add("NC_plan", typeof(decimal));
                tm_potreby.Tables["tm_potreby"].Columns.Add("Faktor", typeof(decimal));
                tm_potreby.Tables["tm_potreby"].Columns.Add("razitko");
                tm_potreby.Tables["tm_potreby"].Columns["razitko"].DataType = typeof(byte[]);
                tm_potreby.Tables["tm_potreby"].Columns.Add("index_pozice", typeof(string));
                tm_potreby.Tables["tm_potreby"].Columns.Add("proc_hotovo");
                tm_potreby.Tables["tm_potreby"].Columns["proc_hotovo"].DataType = typeof(decimal);
                
                // The potreby list has already lost the DTOs removed by the deletion step at the
                // start.
                foreach (SaveNode_Det_Dto itemExPot in potreby.Where(x => x.TypUlozeni == true))
                {
                    System.Data.DataRow newRow = tm_potreby.Tables[0].Rows.Add();
                    newRow["kod"] = itemExPot.Kod;
                    newRow["znacka"] = itemExPot.Znacka;
                    newRow["nazev"] = itemExPot.Nazev;
                    newRow["zahajeni"] = itemExPot.Zahajeni;
                    newRow["delka"] = itemExPot.Delka;
                    newRow["rezim_auto"] = itemExPot.RezimAuto;
                    newRow["razitko"] = itemExPot.Razitko;
                    newRow["dz"] = itemExPot.DZ;
                    newRow["NC_plan"] = itemExPot.NC_Plan;
                    newRow["index_pozice"] = itemExPot.Index;
                    // k_typ_pkv and k_mj are written only when positive, and the nullable numbers
                    // only when set; otherwise they stay DBNull in the row sent to AktualizujVety.
                    if (itemExPot.k_typ_pkv > 0)
                        newRow["k_typ_pkv"] = itemExPot.k_typ_pkv;
                    if (itemExPot.k_mj > 0)
                        newRow["k_mj"] = itemExPot.k_mj;
                    if (itemExPot.Mnozstvi != null)
                        newRow["mnozstvi"] = itemExPot.Mnozstvi;
                    if (itemExPot.Produktivita != null)
                        newRow["produktivita"] = itemExPot.Produktivita;
                    if (itemExPot.JNC != null)
                        newRow["JNC"] = itemExPot.JNC;
                    if (itemExPot.Faktor != null)
                        newRow["Faktor"] = itemExPot.Faktor;
                    newRow["proc_hotovo"] = itemExPot.Hotovo;

                    // Unlike the tm_cinnosti loops, Preruseni may be null here and is then
                    // skipped. Link rows take k_tm_potreba = this row's code.
                    if (itemExPot.Preruseni != null)
                    {
                        foreach (HGMPreruseniVazby dtoPreruseni in itemExPot.Preruseni)
                        {
                            DataRow dr = dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Add();

                            if (dtoPreruseni.Kod > 0)
                                dr["kod"] = dtoPreruseni.Kod;
                            else
                                dr["kod"] = DBNull.Value;
                            if (dtoPreruseni.K_Preruseni > 0)
                                dr["k_preruseni"] = dtoPreruseni.K_Preruseni;
                            else
                                dr["k_preruseni"] = noveKodyPreruseni[dtoPreruseni.K_Preruseni];

                            dr["k_tm_potreba"] = itemExPot.Kod;
                            dr["k_cinnost"] = DBNull.Value;
                            dr["k_rstrom"] = DBNull.Value;
                            if (dtoPreruseni.Razitko != null)
                                dr["razitko"] = dtoPreruseni.Razitko;
                            else
                                dr["razitko"] = DBNull.Value;

                            if (dr["kod"] == DBNull.Value)
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsVazbyPreruseniUpdate, false);
                                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                            }
                            else
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsVazbyPreruseniUpdate, false);
                                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                            }
                        }
                    }


                    // Deletions of p_preruseni_vazby and tm_cinnosti_vazby rows for this
                    // tm_potreby row follow the same read-then-delete pattern as for tm_cinnosti.
                    if (itemExPot.SmazanaPreruseni != null)
                    {
                        foreach (int item in itemExPot.SmazanaPreruseni)
                        {
                            DataSet dataToDelete = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, razitko FROM p_preruseni_vazby WHERE kod = " + item);
                            dataToDelete.Tables[0].TableName = "p_preruseni_vazby";
                            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dataToDelete, false);
                        }
                    }

                    if (itemExPot.SmazaneVazby != null)
                    {
                        foreach (int item in itemExPot.SmazaneVazby)
                        {
                            DataSet dataToDelete = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, razitko FROM tm_cinnosti_vazby WHERE kod = " + item);
                            dataToDelete.Tables[0].TableName = "tm_cinnosti_vazby";
                            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dataToDelete, false);
                        }
                    }
                }
                // One write for all rows gathered in the loop above.
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(tm_potreby, false);
                #endregion

                #region ulozeni novych tm_cinnosti - potreby

                //nove potreby
                DataSet tm_noveP = new DataSet();
                // Rows for potreby DTOs with TypUlozeni false. Every field is copied as it is,
                // without the positive/non-null checks used for TypUlozeni true, and the set is
                // written with AktualizujVety.
                tm_noveP.Tables.Add("tm_potreby");
                tm_noveP.Tables["tm_potreby"].Columns.Add("kod");
                tm_noveP.Tables["tm_potreby"].Columns["kod"].DataType = typeof(int);
                tm_noveP.Tables["tm_potreby"].Columns.Add("znacka");
                tm_noveP.Tables["tm_potreby"].Columns["znacka"].DataType = typeof(string);
                tm_noveP.Tables["tm_potreby"].Columns.Add("nazev", typeof(string));
                tm_noveP.Tables["tm_potreby"].Columns.Add("zahajeni");
                tm_noveP.Tables["tm_potreby"].Columns["zahajeni"].DataType = typeof(DateTime);
                tm_noveP.Tables["tm_potreby"].Columns.Add("delka");
                tm_noveP.Tables["tm_potreby"].Columns["delka"].DataType = typeof(int);
                tm_noveP.Tables["tm_potreby"].Columns.Add("rezim_auto", typeof(bool));
                tm_noveP.Tables["tm_potreby"].Columns.Add("razitko");
                tm_noveP.Tables["tm_potreby"].Columns["razitko"].DataType = typeof(byte[]);
                tm_noveP.Tables["tm_potreby"].Columns.Add("index_pozice");
                tm_noveP.Tables["tm_potreby"].Columns["index_pozice"].DataType = typeof(string);
                tm_noveP.Tables["tm_potreby"].Columns.Add("proc_hotovo");
                tm_noveP.Tables["tm_potreby"].Columns["proc_hotovo"].DataType = typeof(decimal);
                tm_noveP.Tables["tm_potreby"].Columns.Add("dz", typeof(string));
                tm_noveP.Tables["tm_potreby"].Columns.Add("k_typ_pkv", typeof(int));
                tm_noveP.Tables["tm_potreby"].Columns.Add("mnozstvi", typeof(decimal));
                tm_noveP.Tables["tm_potreby"].Columns.Add("k_mj", typeof(int));
                tm_noveP.Tables["tm_potreby"].Columns.Add("produktivita", typeof(decimal));
                tm_noveP.Tables["tm_potreby"].Columns.Add("jnc", typeof(decimal));
                tm_noveP.Tables["tm_potreby"].Columns.Add("nc_plan", typeof(decimal));
                tm_noveP.Tables["tm_potreby"].Columns.Add("faktor", typeof(decimal));

                foreach (SaveNode_Det_Dto item in potreby.Where(x => x.TypUlozeni == false))
                {
                    System.Data.DataRow newRow = tm_noveP.Tables[0].Rows.Add();
                    newRow["kod"] = item.Kod;
                    newRow["znacka"] = item.Znacka;
                    newRow["nazev"] = item.Nazev;
                    newRow["zahajeni"] = item.Zahajeni;
                    newRow["delka"] = item.Delka;
                    newRow["rezim_auto"] = item.RezimAuto;
                    newRow["razitko"] = item.Razitko;
                    newRow["index_pozice"] = item.Index;
                    newRow["proc_hotovo"] = item.Hotovo;
                    newRow["dz"] = item.DZ;
                    // k_typ_pkv, k_mj and the numeric fields are assigned directly here, including
                    // null values.
                    newRow["k_typ_pkv"] = item.k_typ_pkv;
                    newRow["mnozstvi"] = item.Mnozstvi;
                    newRow["k_mj"] = item.k_mj;
                    newRow["produktivita"] = item.Produktivita;
                    newRow["jnc"] = item.JNC;
                    newRow["nc_plan"] = item.NC_Plan;
                    newRow["faktor"] = item.Faktor;
                    // The deletion lists of this row are processed only inside this block, so they
                    // run only when Preruseni is not null.
                    if (item.Preruseni != null)
                    {
                        foreach (HGMPreruseniVazby dtoPreruseni in item.Preruseni)
                        {
                            DataRow dr = dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Add();

                            if (dtoPreruseni.Kod > 0)
                                dr["kod"] = dtoPreruseni.Kod;
                            else
                                dr["kod"] = DBNull.Value;
                            if (dtoPreruseni.K_Preruseni > 0)
                                dr["k_preruseni"] = dtoPreruseni.K_Preruseni;
                            else
                                dr["k_preruseni"] = noveKodyPreruseni[dtoPreruseni.K_Preruseni];

                            dr["k_tm_potreba"] = item.Kod;
                            dr["k_cinnost"] = DBNull.Value;
                            dr["k_rstrom"] = DBNull.Value;
                            if (dtoPreruseni.Razitko != null)
                                dr["razitko"] = dtoPreruseni.Razitko;
                            else
                                dr["razitko"] = DBNull.Value;

                            if (dr["kod"] == DBNull.Value)
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsVazbyPreruseniUpdate, false);
                                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                            }
                            else
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsVazbyPreruseniUpdate, false);
                                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                            }
                        }

                        // SmazanaPreruseni and SmazaneVazby delete p_preruseni_vazby and
                        // tm_cinnosti_vazby rows by code, as in the sections above.
                        if (item.SmazanaPreruseni != null)
                        {
                            foreach (int i in item.SmazanaPreruseni)
                            {
                                DataSet dataToDelete = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, razitko FROM p_preruseni_vazby WHERE kod = " + i);
                                dataToDelete.Tables[0].TableName = "p_preruseni_vazby";
                                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dataToDelete);
                            }
                        }

                        if (item.SmazaneVazby != null)
                        {
                            foreach (int i in item.SmazaneVazby)
                            {
                                DataSet dataToDelete = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, razitko FROM tm_cinnosti_vazby WHERE kod = " + i);
                                dataToDelete.Tables[0].TableName = "tm_cinnosti_vazby";
                                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dataToDelete);
                            }
                        }
                    }
                }
                // Writes all rows collected for TypUlozeni false together.
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(tm_noveP, false);
                #endregion



                #region ulozeni tm_cinnosti a OC - nove

                // Maps temporary tm_potreby codes from novePotreby to assigned codes. Used for
                // their link rows, preruseni entries and tm_cinnosti_vazby endpoints.
                Dictionary<int, int> noveKodyPotreb = new Dictionary<int, int>();
                // Each novePotreby DTO becomes one tm_potreby row tied through k_tm_cinnost to an
                // existing tm_cinnosti row or to one inserted earlier in this save.
                DataSet tm_noveEX = new DataSet();

                tm_noveEX.Tables.Add("tm_potreby");
                tm_noveEX.Tables["tm_potreby"].Columns.Add("kod");
                tm_noveEX.Tables["tm_potreby"].Columns["kod"].DataType = typeof(int);
                tm_noveEX.Tables["tm_potreby"].Columns.Add("k_tm_cinnost");
                tm_noveEX.Tables["tm_potreby"].Columns["k_tm_cinnost"].DataType = typeof(int);
                tm_noveEX.Tables["tm_potreby"].Columns.Add("znacka");
                tm_noveEX.Tables["tm_potreby"].Columns["znacka"].DataType = typeof(string);
                tm_noveEX.Tables["tm_potreby"].Columns.Add("nazev", typeof(string));
                tm_noveEX.Tables["tm_potreby"].Columns.Add("zahajeni");
                tm_noveEX.Tables["tm_potreby"].Columns["zahajeni"].DataType = typeof(DateTime);
                tm_noveEX.Tables["tm_potreby"].Columns.Add("delka");
                tm_noveEX.Tables["tm_potreby"].Columns["delka"].DataType = typeof(int);
                tm_noveEX.Tables["tm_potreby"].Columns.Add("nc_plan");
                tm_noveEX.Tables["tm_potreby"].Columns["nc_plan"].DataType = typeof(decimal);
                tm_noveEX.Tables["tm_potreby"].Columns.Add("razitko");
                tm_noveEX.Tables["tm_potreby"].Columns["razitko"].DataType = typeof(byte[]);
                tm_noveEX.Tables["tm_potreby"].Columns.Add("rezim_auto", typeof(bool));
                tm_noveEX.Tables["tm_potreby"].Columns.Add("dz", typeof(string));
                tm_noveEX.Tables["tm_potreby"].Columns.Add("k_typ_pkv", typeof(int));
                tm_noveEX.Tables["tm_potreby"].Columns.Add("k_mj", typeof(int));
                tm_noveEX.Tables["tm_potreby"].Columns.Add("mnozstvi", typeof(decimal));
                tm_noveEX.Tables["tm_potreby"].Columns.Add("produktivita", typeof(decimal));
                tm_noveEX.Tables["tm_potreby"].Columns.Add("JNC", typeof(decimal));
                tm_noveEX.Tables["tm_potreby"].Columns.Add("Faktor", typeof(decimal));
                tm_noveEX.Tables["tm_potreby"].Columns.Add("index_pozice", typeof(string));
                tm_noveEX.Tables["tm_potreby"].Columns.Add("proc_hotovo");
                tm_noveEX.Tables["tm_potreby"].Columns["proc_hotovo"].DataType = typeof(decimal);
                tm_noveEX.Tables["tm_potreby"].Columns.Add("typ_potreby", typeof(int));

                foreach (SaveNode_Det_Dto item in novePotreby)
                {
                    // The row is added before it is known whether the parent resolves.
                    DataRow tmpDRnew = tm_noveEX.Tables[0].Rows.Add();
                    // K_Predch resolution: positive is an existing tm_cinnosti code, otherwise it
                    // must be in noveKodyCinnosti. K_Predch must be non-null, because the second
                    // branch reads .Value.
                    if ((item.K_Predch ?? 0) > 0)
                    {
                        tmpDRnew["k_tm_cinnost"] = item.K_Predch;
                    }
                    else if (noveKodyCinnosti.ContainsKey(item.K_Predch.Value))
                    {
                        tmpDRnew["k_tm_cinnost"] = noveKodyCinnosti[item.K_Predch.Value];
                    }
                    else
                    {
                        // An unresolved parent skips the insert, so the code is not added to
                        // noveKodyPotreb and later lookups of it throw.
                        continue;
                    }

                    tmpDRnew["dz"] = item.DZ;
                    tmpDRnew["kod"] = item.Kod;
                    tmpDRnew["znacka"] = item.Znacka;
                    tmpDRnew["nazev"] = item.Nazev;
                    tmpDRnew["zahajeni"] = item.Zahajeni;
                    tmpDRnew["delka"] = item.Delka;
                    tmpDRnew["rezim_auto"] = item.RezimAuto;
                    tmpDRnew["razitko"] = item.Razitko;
                    tmpDRnew["dz"] = item.DZ;
                    tmpDRnew["NC_plan"] = item.NC_Plan;
                    tmpDRnew["index_pozice"] = item.Index;
                    if (item.k_typ_pkv != null)
                        tmpDRnew["k_typ_pkv"] = item.k_typ_pkv;
                    if (item.k_mj != null)
                        tmpDRnew["k_mj"] = item.k_mj;
                    if (item.Mnozstvi != null)
                        tmpDRnew["mnozstvi"] = item.Mnozstvi;
                    if (item.Produktivita != null)
                        tmpDRnew["produktivita"] = item.Produktivita;
                    if (item.JNC != null)
                        tmpDRnew["JNC"] = item.JNC;
                    if (item.Faktor != null)
                        tmpDRnew["Faktor"] = item.Faktor;
                    // typ_potreby is 1 only for PR_Potreba_TM and 0 for every other Typ_Cinnosti.
                    if (item.Typ_Cinnosti == TYP_UZLU.PR_Potreba_TM)
                        tmpDRnew["typ_potreby"] = 1;
                    else
                        tmpDRnew["typ_potreby"] = 0;
                    tmpDRnew["proc_hotovo"] = item.Hotovo;

                    // Inserts the row and records the assigned code under the temporary one; a
                    // duplicate Kod throws on Add.
                    noveKodyPotreb.Add(item.Kod, modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(tm_noveEX, false)[0][0]);
                    // Same KodVety rewrite as for tm_cinnosti, here for preruseni entries of type
                    // PR_Potreba with a temporary code that now has a mapping.
                    preruseni.Where(X => X.KodVety < 0 && X.TypUzlu == (short)TYP_UZLU.PR_Potreba).ToList().ForEach(X => X.KodVety = noveKodyPotreb.Keys.Any(Y => Y == X.KodVety) ? noveKodyPotreb[X.KodVety] : X.KodVety);

                    if (item.Preruseni != null)
                    {
                        foreach (HGMPreruseniVazby dtoPreruseni in item.Preruseni)
                        {
                            DataRow dr = dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Add();

                            if (dtoPreruseni.Kod > 0)
                                dr["kod"] = dtoPreruseni.Kod;
                            else
                                dr["kod"] = DBNull.Value;
                            if (dtoPreruseni.K_Preruseni > 0)
                                dr["k_preruseni"] = dtoPreruseni.K_Preruseni;
                            else
                                dr["k_preruseni"] = noveKodyPreruseni[dtoPreruseni.K_Preruseni];

                            // The link points at the newly assigned tm_potreby code, not at the
                            // temporary one.
                            dr["k_tm_potreba"] = noveKodyPotreb[item.Kod];
                            dr["k_cinnost"] = DBNull.Value;
                            dr["k_rstrom"] = DBNull.Value;
                            if (dtoPreruseni.Razitko != null)
                                dr["razitko"] = dtoPreruseni.Razitko;
                            else
                                dr["razitko"] = DBNull.Value;

                            if (dr["kod"] == DBNull.Value)
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsVazbyPreruseniUpdate, false);
                                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                            }
                            else
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsVazbyPreruseniUpdate, false);
                                dsVazbyPreruseniUpdate.Tables["p_preruseni_vazby"].Rows.Clear();
                            }
                        }
                    }
                    // Empties the insert table after a row has been inserted.
                    tm_noveEX.Tables[0].Rows.Clear();
                }
                #endregion

                // Every tm_cinnosti_vazby row is written only here, after all tm_cinnosti and
                // tm_potreby inserts, so every temporary endpoint code can be resolved.
                List<SaveNode_Det_Dto> vsechnyVazby = new List<SaveNode_Det_Dto>();
                vsechnyVazby.AddRange(vazby);
                vsechnyVazby.AddRange(vazbyPotreby);

                // zpracVazby records each ID already handled, so a link reached again through
                // another node's Vazby list is written once. Two new links sharing the same
                // temporary ID are also treated as one.
                List<int> zpracVazby = new List<int>();
                // VytvorDefaultniVetu is used for the tm_cinnosti_vazby table layout; its rows are
                // cleared so d starts empty and holds only inserts.
                DataSet d = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("tm_cinnosti_vazby");
                d.Tables[0].Rows.Clear();
                // dOld uses the same layout and collects links with a positive ID, to be updated.
                DataSet dOld = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("tm_cinnosti_vazby");
                dOld.Tables[0].Rows.Clear();

                foreach (SaveNode_Det_Dto itemVazba in vsechnyVazby)
                    foreach (Dependency_Det_Dto vazbaOdpad in itemVazba.Vazby)
                    {
                        if (!zpracVazby.Contains(vazbaOdpad.ID))
                        {
                            System.Data.DataRow r;
                            // The row is created from the table it will be added to: a positive ID
                            // goes to dOld, anything else to d.
                            if (vazbaOdpad.ID > 0)
                                r = dOld.Tables[0].NewRow();
                            else
                                r = d.Tables[0].NewRow();
                            r["kod"] = vazbaOdpad.ID;
                            r["typ_vazby"] = (byte)vazbaOdpad.DependencyType;
                            // PR_Cinnost as start type resolves both ends as tm_cinnosti,
                            // PR_Potreba resolves both as tm_potreby, and any other start type
                            // decides each end on its own through IsPotrebaStart and IsPotrebaEnd.
                            // Only the matching _A/_B columns are filled.
                            if (vazbaOdpad.StartNodeTyp == TYP_UZLU.PR_Cinnost)
                            {
                                if (vazbaOdpad.StartNodeKodRStrom > 0)
                                    r["k_tm_cinnost_A"] = vazbaOdpad.StartNodeKodRStrom;
                                else
                                    r["k_tm_cinnost_A"] = noveKodyCinnosti[vazbaOdpad.StartNodeKodRStrom];
                                if (vazbaOdpad.EndNodeKodRStrom > 0)
                                    r["k_tm_cinnost_B"] = vazbaOdpad.EndNodeKodRStrom;
                                else
                                    r["k_tm_cinnost_B"] = noveKodyCinnosti[vazbaOdpad.EndNodeKodRStrom];
                            }
                            else if (vazbaOdpad.StartNodeTyp == TYP_UZLU.PR_Potreba)
                            {
                                // Negative endpoint codes go through noveKodyPotreb. Example:
                                // EndNodeKodRStrom -4 inserted as 733 stores k_tm_potreba_B = 733.
                                // An unmapped code throws KeyNotFoundException.
                                if (vazbaOdpad.StartNodeKodRStrom > 0)
                                    r["k_tm_potreba_A"] = vazbaOdpad.StartNodeKodRStrom;
                                else
                                    r["k_tm_potreba_A"] = noveKodyPotreb[vazbaOdpad.StartNodeKodRStrom];
                                if (vazbaOdpad.EndNodeKodRStrom > 0)
                                    r["k_tm_potreba_B"] = vazbaOdpad.EndNodeKodRStrom;
                                else
                                    r["k_tm_potreba_B"] = noveKodyPotreb[vazbaOdpad.EndNodeKodRStrom];
                            }
                            else
                            {
                                // Mixed link: each end is a tm_potreby row or a tm_cinnosti row
                                // according to its own flag. Example: IsPotrebaStart true and
                                // IsPotrebaEnd false fills k_tm_potreba_A and k_tm_cinnost_B.
                                if (vazbaOdpad.IsPotrebaStart)
                                {
                                    if (vazbaOdpad.StartNodeKodRStrom > 0)
                                        r["k_tm_potreba_A"] = vazbaOdpad.StartNodeKodRStrom;
                                    else
                                        r["k_tm_potreba_A"] = noveKodyPotreb[vazbaOdpad.StartNodeKodRStrom];

                                }
                                else
                                {
                                    if (vazbaOdpad.StartNodeKodRStrom > 0)
                                        r["k_tm_cinnost_A"] = vazbaOdpad.StartNodeKodRStrom;
                                    else
                                        r["k_tm_cinnost_A"] = noveKodyCinnosti[vazbaOdpad.StartNodeKodRStrom];
                                }

                                if (vazbaOdpad.IsPotrebaEnd)
                                {
                                    if (vazbaOdpad.EndNodeKodRStrom > 0)
                                        r["k_tm_potreba_B"] = vazbaOdpad.EndNodeKodRStrom;
                                    else
                                        r["k_tm_potreba_B"] = noveKodyPotreb[vazbaOdpad.EndNodeKodRStrom];

                                }
                                else
                                {
                                    if (vazbaOdpad.EndNodeKodRStrom > 0)
                                        r["k_tm_cinnost_B"] = vazbaOdpad.EndNodeKodRStrom;
                                    else
                                        r["k_tm_cinnost_B"] = noveKodyCinnosti[vazbaOdpad.EndNodeKodRStrom];
                                }
                            }
                            // min_odstup takes Delay; razitko is sent with the row to the same
                            // writes as other tables.
                            r["min_odstup"] = vazbaOdpad.Delay;
                            r["razitko"] = vazbaOdpad.Razitko;

                            // Routes by the kod just written, which is the link ID, matching the
                            // choice of table made when the row was created.
                            if (((int)r["kod"]) > 0)
                                dOld.Tables[0].Rows.Add(r);
                            else
                                d.Tables[0].Rows.Add(r);

                            // The ID is marked only after the row was built, so an exception
                            // before this point leaves nothing half-recorded in the list.
                            zpracVazby.Add(vazbaOdpad.ID);
                        }
                    }

                // New links are inserted before existing ones are updated; both run in the same
                // transaction.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(d, false);
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dOld, false);

                #region FP

                // Runs only when typ_tm_uroven of r_zakazky_var compares equal to 1. Equals on a
                // boxed value compares the type too, so the returned object must be an Int32 1.
                if (modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_tm_uroven", "r_zakazky_var").Equals(1))
                {
                    // Walks every DTO in cinnosti, new ones included. New ones still carry their
                    // temporary code, so the query below finds no tm_potreby rows for them.
                    foreach (SaveNode_Det_Dto itemCinnost in cinnosti)
                    {
                        // Loads the tm_potreby rows under this tm_cinnosti row with the columns
                        // that are overwritten here, plus kod and razitko for the update.
                        DataSet potr = ProvedPrikazVracejiciData("SELECT  kod, zahajeni, index_pozice, delka, rezim_auto, razitko FROM tm_potreby  WHERE k_tm_cinnost = " + itemCinnost.Kod);
                        potr.Tables[0].TableName = "tm_potreby";

                        // With no tm_potreby rows under this tm_cinnosti row, both the update and
                        // the stored procedure are skipped.
                        if (potr.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow newDRp in potr.Tables[0].Rows)
                            {
                                // Each tm_potreby row takes zahajeni, delka, rezim_auto and
                                // index_pozice from its tm_cinnosti DTO.
                                newDRp["zahajeni"] = itemCinnost.Zahajeni;
                                newDRp["delka"] = itemCinnost.Delka;
                                newDRp["rezim_auto"] = itemCinnost.RezimAuto;
                                newDRp["index_pozice"] = itemCinnost.Index;
                            }
                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(potr, false);
                            // usp_tm_LinRozpisPN runs after the update, with only its first
                            // parameter set to the tm_cinnosti code, so it works on the dates just
                            // written.
                            SqlParameter[] prms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_LinRozpisPN");
                            prms[0].Value = itemCinnost.Kod;
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_tm_LinRozpisPN", prms);
                        }
                    }

                }
                #endregion

                // Stays empty when no preruseni entries remain; usp_tm_UlozPreruseni is then still
                // called, with an empty string.
                string xml = "";

                // Keeps PR_Cinnost entries not in cinnostiSmaz and PR_Potreba entries not in
                // potrebySmaz; entries of any other TypUzlu are dropped. From here on preruseni is
                // a new list, while the earlier RemoveAll calls and KodVety rewrites changed the
                // caller's list.
                preruseni = preruseni.Where(X => (X.TypUzlu == (short)TYP_UZLU.PR_Cinnost && (!cinnostiSmaz.Any(Y => Y.Kod == X.KodVety))) || ((X.TypUzlu == (short)TYP_UZLU.PR_Potreba && !potrebySmaz.Any(Y => Y.Kod == X.KodVety)))).ToList();
                if (preruseni != null && preruseni.Count > 0)
                {
                    XmlDocument t = new XmlDocument();
                    // The whole list is serialized as one XML document by XmlSerializer and handed
                    // to the procedure as text.
                    XmlSerializer serializer = new XmlSerializer(typeof(List<HGMPreruseniRstrom>));
                    using (MemoryStream ms = new MemoryStream())
                    {
                        serializer.Serialize(ms, preruseni);
                        ms.Flush();
                        // The serializer leaves the stream at its end, so it must be rewound
                        // before XmlDocument.Load can read it.
                        ms.Seek(0, System.IO.SeekOrigin.Begin);
                        t.Load(ms);
                    }
                    xml = t.InnerXml;
                }

                // The procedure gets the XML as its first parameter and this variant's KodVety as
                // its second; its returned data is not used here.
                SqlParameter[] parms = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_tm_UlozPreruseni");
                parms[0].Value = xml;
                parms[1].Value = this.KodVety;
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_tm_UlozPreruseni", parms);
                // Commits only after every section and both stored procedures have run without an
                // exception.
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception ex)
            {
                // Rolls back all writes of this call. The plain throw rethrows the original
                // exception with its stack trace.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }
        }
    }
}
