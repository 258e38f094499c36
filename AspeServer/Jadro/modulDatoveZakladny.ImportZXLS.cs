/*
 * Imports a spreadsheet-shaped DataSet into a data base record tree inside one transaction. Rows
 * are typed by the "typ" column and nested by "uroven", and the codes of matched or created
 * records are written back into a "kod" column added to the input table. ImportDZzXLS first
 * creates or resolves the root d_str_dz record and the flagged units and partners. It then makes
 * one batch pass per stone type (H, P, S, O, M). A second pass walks all rows in file order with a
 * level stack to match or create nodes (U) and aggregations (A), and links nested items to their
 * parent aggregation through d_agregace_kalk. UpdateVet copies parsed values into records, cutting
 * strings to column lengths cached in dsImpConSl, and the PraceSTabJazyku overloads mirror name
 * and description into language tables.
 */
using AspeServer.Interface;
using System;
using System.Data;
using AspeSdilene.Enums;
using System.Collections;
using AspeShared;
using System.Windows.Forms;
using System.Linq;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Objektová vrstva pro práci s datovými základnami
    /// </summary>
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        #region Implementace Rozhranní
        /// <summary>
        /// importuje kameny z datového souboru
        /// </summary>
        /// <param name="kodDZ"></param>
        /// <param name="dsXLS"></param>
        /// <param name="znackaDZ"></param>
        /// <param name="pouzeUpdate"></param>
        /// <param name="kodKV"></param>
        /// <returns></returns>
        public bool ImportDZzXLS(int kodDZ, DataSet dsXLS, string znackaDZ, bool pouzeUpdate, int kodKV,
                                 DataTable dtMJ, DataTable dtPartneri, DataTable dtUtvary)
        {
            // Captured before kodDZ may be replaced by a newly created root, so update is true
            // only when the caller named an existing data base. It switches the passes below from
            // pure insertion to matching against stored records first.
            bool update = kodDZ > 0;
            // Both helper columns are added before the transaction starts, so table 0 must not
            // already contain kod or pozice; calling again with the same DataSet throws here with
            // nothing to roll back. kod receives database codes, and pozice numbers the rows
            // handled in the first pass.
            dsXLS.Tables[0].Columns.Add("kod", typeof(int));
            dsXLS.Tables[0].Columns.Add("pozice", typeof(int));
            try
            {
                // Every write below belongs to this one transaction: units, partners, nodes,
                // aggregations, stones, language rows and calculation lines. It is committed at
                // the end or rolled back in the catch.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                //načtu délky polí do tabulek, aby nedocházelo k chybám při insertu příliš dlouhých řetězců
                if (dsImpConSl == null)
                {
                    // Reads the name, type code and length of every column of the five record
                    // tables from the SQL Server system catalog. The result stays in dsImpConSl
                    // and is reused by later imports, so this query runs only while the cache is
                    // null.
                    string qObsah = "select tab.name as t_name,col.name,col.xtype,col.length from syscolumns col " +
                                    "inner join sysobjects tab on col.id = tab.id " +
                                    "where tab.name = 'd_agregace'" +
                                    "union " +
                                    "select tab.name as t_name,col.name,col.xtype,col.length from syscolumns col " +
                                    "inner join sysobjects tab on col.id = tab.id " +
                                    "where tab.name = 'd_hmoty'" +
                                    "union " +
                                    "select tab.name as t_name,col.name,col.xtype,col.length from syscolumns col " +
                                    "inner join sysobjects tab on col.id = tab.id " +
                                    "where tab.name = 'd_profese'" +
                                    "union " +
                                    "select tab.name as t_name,col.name,col.xtype,col.length from syscolumns col " +
                                    "inner join sysobjects tab on col.id = tab.id " +
                                    "where tab.name = 'd_stroje'" +
                                    "union " +
                                    "select tab.name as t_name,col.name,col.xtype,col.length from syscolumns col " +
                                    "inner join sysobjects tab on col.id = tab.id " +
                                    "where tab.name = 'd_ostatni'";
                    // This cache is what VratVelikostPole reads, so it must be filled before any
                    // UpdateVet call below.
                    dsImpConSl = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(qObsah);
                    // The composite key (table name, column name) lets VratVelikostPole find one
                    // column with Rows.Find.
                    dsImpConSl.Tables[0].PrimaryKey = new DataColumn[]{dsImpConSl.Tables[0].Columns["t_name"],
                                                                       dsImpConSl.Tables[0].Columns["name"]};
                }

                //pokud nemám zadánu DZ, založím ji
                DataSet dsStrom;
                // With no target data base, a new root d_str_dz record is created and saved at
                // once, and kodDZ switches to its code for every later insert.
                if (kodDZ <= 0)
                {
                    dsStrom = new DataSet();
                    // For d_str_dz the helper returns an already stored record read back from the
                    // database, so setting fields and calling AktualizujVety updates it rather
                    // than inserting.
                    DataRow drDZ = VratNovyRadekTabulky("d_str_dz",ref dsStrom);
                    kodDZ = (int)drDZ["kod"];
                    drDZ["znacka"] = znackaDZ.Trim();
                    drDZ["nazev"] = "XLS export";

                    //je importována cenová soustava dat. zákl. klik. přiřadím soustavě
                    if (kodKV > 0)
                        drDZ["k_kv"] = kodKV;

                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsStrom, false);
                    // update is already false here, so this only keeps pouzeUpdate consistent;
                    // every later check reads pouzeUpdate only together with update.
                    pouzeUpdate = false; //z toho důvodu, že se uložili jen DZ, ale žádýé agregace atd.
                }
                else
                {
                    //pokud mám zad. kod dz a zadaná KV je -1, tak se pokusím ji zjistit z databáze.
                    object objKV = modulAspeServer.modulAspeSpravce.AspeTabulky.
                                   ProvedPrikazVracejiciHodnotu("select k_kv from d_str_dz where kod=" + kodDZ);
                    // An existing data base takes its price system code from the stored root,
                    // overriding the kodKV argument. That code then selects the allowed item types
                    // loaded below.
                    if (objKV != null)
                        kodKV = (int)objKV;
                }

                #region vytvoření nových měrných jednotek z XLS
                // Runs before any PrvekImpXLS is built, so the dtMJ those objects receive already
                // holds the new codes in kod_nova. Only rows flagged vytvorit create a c_mj
                // record.
                foreach (DataRow drMJ in dtMJ.Rows)
                {
                    if ((bool)drMJ["vytvorit"])
                    {
                        DataSet dsMJ = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj");
                        dsMJ.Tables[0].Rows[0]["znacka"] = drMJ["mj"];
                        // ZalozNovouVetu returns codes per table and row; [0][0] is the code of
                        // the single new record.
                        drMJ["kod_nova"] = AspeSpravce.AspeTabulky.ZalozNovouVetu(dsMJ,false)[0][0];
                    }
                }
                #endregion
                #region vytvoření nových dodavatelů z XLS
                // Same as the units above: each partner row flagged vytvorit becomes a c_partneri
                // record with znacka, nazev and ico, and its code is stored in kod_nova before any
                // row is parsed.
                foreach (DataRow drPartneri in dtPartneri.Rows)
                {
                    if ((bool)drPartneri["vytvorit"])
                    {
                        DataSet dsPartneri = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_partneri");
                        dsPartneri.Tables[0].Rows[0]["znacka"] = drPartneri["znacka"];
                        dsPartneri.Tables[0].Rows[0]["nazev"] = drPartneri["nazev"];
                        dsPartneri.Tables[0].Rows[0]["ico"] = drPartneri["ico"];
                        drPartneri["kod_nova"] = AspeSpravce.AspeTabulky.ZalozNovouVetu(dsPartneri,false)[0][0];
                    }
                }
                #endregion

                //načtení z databáze typy položek použitelných u agregací
                DataSet dsTypyPolozekAgr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                                " select ckt.kod,ckt.znacka" + 
                                                " from c_kv_pkv " +
                                                " inner join c_kv_typy ckt on ckt.kod = k_typ_pkv" +
                                                " where k_kv = " + kodKV);

                //importuji kameny z dat. souboru
                if (dsXLS.Tables.Count > 0 && dsXLS.Tables[0].Rows.Count > 0)
                {
                    #region od nejvyssi urovne ke for, zalozim nutne tab. (pr. agregace2,3,4,...) vice kameny v ramci jednoho row nelze!!
                    //seřadím podle priority tabulek
                    string[] otabs = new string[]{"H","P","S","O","M"}; 
                    // Stone types are handled one at a time. Each type collects its new records in
                    // a fresh dsStrom and inserts them with a single ZalozNovouVetu call. A and U
                    // rows are not in this list and are left to the second pass.
                    foreach (string pkv in otabs)
                    {
                        int typID;
                        string tab;

                        //vezmu sl. PKV a vytvorim z nej "pole", jehoz jednotlive prvky projdu, najdu ty, co mu patri a na zaklade nich udelam insert
                        dsStrom = new DataSet();
                        
                        // P and M both map to d_profese, so their rows go into the same table but
                        // in separate batches.
                        CiselnikKamenuNazevKod(pkv, out typID, out tab);
                        // poradi receives one entry per handled row of this type, in table order.
                        // The entry is true when the row was matched in the database or queued for
                        // insert, and the earlier XLS row it duplicates otherwise.
                        // NastavKodyDoTabulky receives it together with the returned codes.
                        ArrayList poradi = new ArrayList();
                        // poz counts the rows queued or reused in this pass and is stored in
                        // pozice, so the duplicate search below can restrict itself to rows
                        // already handled.
                        int poz = -1;

                        foreach(DataRow dr in dsXLS.Tables[0].Rows)
                        {
                            // Rows that already carry a positive kod are skipped.
                            if (dr["kod"] == DBNull.Value || (int)dr["kod"] <= 0)
                            {
                                string tp = dr["typ"].ToString().Trim();

                                if (tp == pkv)
                                {
                                    // PrvekImpXLS parses the row with the lookup tables; its
                                    // fields feed UpdateVet and the duplicate filter below.
                                    PrvekImpXLS pr = new PrvekImpXLS(dr,dtMJ,dtPartneri,dtUtvary,dsTypyPolozekAgr);
                                    int uroven = (int)dr["uroven"];

                                    // In update mode only top-level rows (uroven 0) are matched
                                    // against the data base, by znacka and unit within kodDZ. A
                                    // match is updated in place and its language row refreshed,
                                    // and no new record is queued. A miss under pouzeUpdate skips
                                    // the row.
                                    if (update && uroven == 0)
                                    {
                                        DataRow drOUT;
                                        // The whole result set is returned so the found row can be
                                        // changed and saved back under the record table's name.
                                        DataSet ds = VyhledejKamenVDatabazi(pr, tab, kodDZ, out drOUT);

                                        if (drOUT != null)      //existuje u update vyhledávám jen nejvyšší úroveň
                                        {
                                            dr["kod"] = drOUT["kod"];
                                            poradi.Add(true);

                                            if (pr.uroven != 0) //vyhledávám jen nejvyšší úrovně, ostatní nemám uloženy v DB
                                                continue;

                                            UpdateVet(ref drOUT, pr);
                                            ds.Tables[0].TableName = tab;
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, false);
                                            // Refreshes the language row from the XLS row, whose
                                            // kod was just set.
                                            PraceSTabJazyku(dr,tab);
                                            continue;   //pokud k update došlo, jdu na další záznam
                                        }
                                        else if (pouzeUpdate) continue; //pokud jde zakázáno vytvářet nový záznam, pokračuju dál.
                                    }

                                    // In a new import every row of this type is inserted. In
                                    // update mode only top-level rows that were not found are
                                    // inserted, and only when pouzeUpdate is false. Nested rows in
                                    // update mode get no record here and are resolved later by
                                    // ZalozDAgregaceKalk.
                                    if (!update || (update && !pouzeUpdate && uroven == 0))
                                    {
                                        DataRow drOld = null;

                                        // poz advances before the duplicate check, so a reused row
                                        // also gets a position.
                                        poz = poz + 1;
                                        dr["pozice"] = poz;

                                        //provedu vyhledání kamene v datasetu (typ, znacka)
                                        if (pr.uroven > 0)
                                        {
                                            // Nested rows repeat the same stone under several
                                            // aggregations. A nested row equal on typ, znacka,
                                            // unit, item type and all supplier fields to a
                                            // top-level row, or to an earlier handled row, is not
                                            // inserted again. An empty field in the parsed row
                                            // matches null or empty in the table.
                                            string quer = "typ = '" + tp + "' AND znacka = '" + EscapujFiltr(pr.znacka) + "'";
                                            if (pr.mj != "") quer = quer + " AND mj = '" + pr.mj + "'";
                                            else quer = quer + " AND (mj is null OR mj = '')";
                                            if (pr.typ_pkv != "") quer = quer + " AND typ_pkv = '" + pr.typ_pkv + "'";
                                            else quer = quer + " AND (typ_pkv is null OR typ_pkv = '')";
                                            if (pr.typ_dodavatele != DBNull.Value && pr.typ_dodavatele != null && pr.typ_dodavatele.ToString().Trim() != "")
                                                quer = quer + " AND dodavatel_typ = '" + pr.typ_dodavatele + "'";
                                            else quer = quer + " AND dodavatel_typ is null";
                                            if (pr.dodavatel_znacka != "") quer = quer + " AND dodavatel_znacka = '" + EscapujFiltr(pr.dodavatel_znacka) + "'";
                                            else quer = quer + " AND (dodavatel_znacka is null OR dodavatel_znacka = '')";
                                            if (pr.dodavatel_nazev != "") quer = quer + " AND dodavatel_nazev = '" + EscapujFiltr(pr.dodavatel_nazev) + "'";
                                            else quer = quer + " AND (dodavatel_nazev is null OR dodavatel_nazev = '')";
                                            if (pr.dodavatel_ico != "") quer = quer + " AND dodavatel_ico = '" + EscapujFiltr(pr.dodavatel_ico) + "'";
                                            else quer = quer + " AND (dodavatel_ico is null OR dodavatel_ico = '')";
                                            
                                            // Sorting by uroven puts a top-level match first.
                                            // Example: rows H "X" at uroven 0 and H "X" at uroven
                                            // 2 with equal fields give one queued record and
                                            // poradi [true, first row].
                                            DataRow[] drs = dsXLS.Tables[0].Select(quer + " AND (uroven = 0 OR pozice < " + poz + ")", "uroven");
                                            if (drs.Length > 0)
                                            {
                                                poradi.Add(drs[0]);
                                                continue;
                                            }
                                        }

                                        // The new row takes its schema from VytvorDefaultniVetu,
                                        // is filled by UpdateVet, tied to kodDZ and added to the
                                        // batch.
                                        drOld = VratNovyRadekTabulky(tab,ref dsStrom);

                                        UpdateVet(ref drOld, pr);
                                        drOld["k_dz"] = kodDZ;

                                        dsStrom.Tables[tab].Rows.Add(drOld);
                                        poradi.Add(true);
                                    }
                                }
                            }
                        }

                        // Runs only when something was queued. Codes come back in row order,
                        // PraceSTabJazyku writes them into dsStrom and adds language rows, and
                        // NastavKodyDoTabulky receives the codes with dsXLS and poradi.
                        if (dsStrom.Tables.Count >0 && dsStrom.Tables[0].Rows.Count > 0)
                        {
                            int[][] kody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsStrom, false);
                            PraceSTabJazyku(dsStrom, kody, tab);
                            NastavKodyDoTabulky(kody, pkv, ref dsXLS, poradi);
                        }
                    }
                    #endregion

                    #region tady projdu a zaplním kazdej vyssicislo stromu + zalozim vysi agregace potřebně k cenovým soustavám
                    // order is a stack of (type, code) pairs for the current path, with the root
                    // at index 0 and the item of level k at index k+1. After trimming to uroven+1
                    // entries, its last entry is the parent of the current row. Example: rows
                    // U(0), A(1), H(2) leave [root, U, A]. A following A(1) trims this to [root,
                    // U], so its parent is the U.
                    ArrayList order = new ArrayList();
                    order.Add(new stTYPaKOD("U",kodDZ));
                    {
                        DataSet dsU = new DataSet();
                        DataSet dsA = new DataSet();
                        // Remembers the aggregation whose breakdown was last cleared with
                        // OdstranData, so consecutive stone rows under one parent clear it only
                        // once.
                        int k_vyssiAgr = -1;
                        //ukládání dalších úrovní nově vytvořeného stromu. Hledám neníně agregace
                        int nejnizsiAgr = -1;
                        // File order defines the tree: a row's parent is the nearest earlier row
                        // with a smaller level.
                        for(int i = 0; i < dsXLS.Tables[0].Rows.Count; i++)
                        {
                            DataRow dr = dsXLS.Tables[0].Rows[i];
                            string typ = dr["typ"].ToString().Trim();
                            // A missing level counts as 0.
                            int uroven = dr["uroven"] == DBNull.Value ? 0 : (int)dr["uroven"];

                            // Example: if an A at level 1 is skipped, the following rows at levels
                            // 2 and 3 are ignored, and the next row at level 1 is handled again.
                            if (nejnizsiAgr >= 0 && uroven > nejnizsiAgr) continue;
                            
                            nejnizsiAgr = -1;
                            if (typ == "U")
                            {
                                // VratNovyRadekTabulky replaces dsU anyway with a DataSet holding
                                // only the new node.
                                dsU.Clear();
                                int type = order.Count - 1;    //odtud číst musím, chci znát až k těm uzlům, jdu od nejvyššího
                                // RemoveRange leaves uroven+1 entries. When uroven is deeper than
                                // the stack, nothing is removed and the last entry becomes the
                                // parent.
                                if (uroven < type)
                                {
                                    order.RemoveRange(uroven + 1, type - uroven);
                                    type = order.Count - 1;
                                }
                                stTYPaKOD stk = (stTYPaKOD)order[type];

                                // A node hangs only under another node or the root, so aggregation
                                // entries are stepped over downward until a U is reached. The root
                                // at index 0 is a U.
                                while (stk._typ != "U")
                                {
                                    type = type - 1;
                                    stk = (stTYPaKOD)order[type];
                                }
                                int kodStr = -1;
                                PrvekImpXLS pr = new PrvekImpXLS(dr,dtMJ,dtPartneri,dtUtvary,dsTypyPolozekAgr);

                                // In update mode an existing node is found by znacka, nazev and
                                // parent. It is reused as stored, without its fields being
                                // overwritten. Apostrophes are doubled for the SQL literal.
                                if (update)
                                    {
                                    string o = "select * from d_str_dz where znacka ='" + pr.znacka.Replace("'", "''") + "' AND " +
                                               "nazev ='" + pr.nazev.Replace("'", "''") + "' AND k_predch =" + stk._kod;
                                    DataSet dsStr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(o);
                                    if (dsStr != null && dsStr.Tables.Count > 0 && dsStr.Tables[0].Rows.Count > 0)
                                        kodStr = (int)dsStr.Tables[0].Rows[0]["kod"];
            }
                                // A node not found under pouzeUpdate is skipped together with its
                                // subtree.
                                if (update && pouzeUpdate && kodStr == -1)  //chceme update, ale úzel pro update nenalezen, a není povoleno zakládání nových
                                {
                                    nejnizsiAgr = uroven;
                                    continue;
                                }
                                else if (kodStr == -1)
                                {
                                    // Creates the node under its parent through ZalozAgregaci,
                                    // then fills its fields; the row's popis goes into the text
                                    // column.
                                    DataRow drOUN = VratNovyRadekTabulky("d_str_dz", ref dsU, stk._kod);
                                    kodStr = (int)drOUN["kod"];
                                    drOUN["k_predch"] = stk._kod;
                                    drOUN["znacka"] = pr.znacka;
                                    drOUN["nazev"] = pr.nazev;
                                    drOUN["text"] = pr.popis;

                                    modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsU, false);
                                    // The language helper takes nazev, and popis only if the node
                                    // table has such a column.
                                    PraceSTabJazyku(drOUN,"d_str_dz");
                                }

                                // The node's code goes into the XLS row and is pushed as the
                                // parent for deeper rows.
                                stk = new stTYPaKOD("U",kodStr);
                                dr["kod"] = kodStr;
                                order.Add(stk);
                            }
                            else if (typ == "A")
                            {
                                int a_kode = -1;
                                k_vyssiAgr = -1;
                                byte specRada = 0;
                                // specRada becomes 2 when the next row is deeper, that is, when
                                // this aggregation has children in the file. It is passed to
                                // PrvekImpXLS and also decides whether a stored typ_ceny of 2 is
                                // kept.
                                if (i + 1 < dsXLS.Tables[0].Rows.Count)
                                {
                                    DataRow dd = dsXLS.Tables[0].Rows[i + 1];

                                    if ((dd["uroven"] == DBNull.Value ? 0 : (int)dd["uroven"]) > uroven)
                                        specRada = 2;
                                }

                                PrvekImpXLS pr = new PrvekImpXLS(dr, dtMJ, dtPartneri, dtUtvary, dsTypyPolozekAgr, specRada);
                                int type = order.Count - 1;    //odtud číst musím, chci znát až k těm uzlům, jdu od nejvyššího
                                if (uroven < type)
                                {
                                    order.RemoveRange(uroven + 1, type - uroven);
                                    type = order.Count - 1;
                                }
                                
                                stTYPaKOD stk = (stTYPaKOD)order[type];
                                int kodUzlu;
                                // kodUzlu is the nearest node above. Every aggregation is stored
                                // under it, even when its direct parent is another aggregation.
                                if (stk._typ != "U")
                                {
                                    stTYPaKOD stk2 = stk;
                                    while (stk2._typ != "U")
                                    {
                                        type = type - 1;
                                        stk2 = (stTYPaKOD)order[type];
                                    }
                                    kodUzlu = stk2._kod;
                                }
                                else
                                    kodUzlu = stk._kod;

                                // Looks for an aggregation already imported from an earlier row
                                // with the same znacka, varianta, nazev, unit, item type and
                                // supplier fields. "kod is not null" limits the search to rows
                                // that already have a code, and the first hit is reused.
                                string quer = "kod is not null AND znacka = '" + EscapujFiltr(pr.znacka) + "'";
                                
                                if (pr.varianta != "") 
                                    quer = quer + " AND varianta = '" + EscapujFiltr(pr.varianta) + "'";
                                else quer = quer + " AND (varianta is null OR varianta = '')";
                                if (pr.nazev != "") 
                                    quer = quer + " AND nazev = '" + pr.nazev.Replace("'","''") + "'";    // u kap. 821 je jméno v uvozovkách
                                else quer = quer + " AND (nazev is null OR nazev = '')";
                                if (pr.mj != "") 
                                    quer = quer + " AND mj = '" + EscapujFiltr(pr.mj) + "'";
                                else quer = quer + " AND (mj is null OR mj = '')";
                                if (pr.typ_pkv != "") 
                                    quer = quer + " AND typ_pkv = '" + pr.typ_pkv + "'";
                                else quer = quer + " AND (typ_pkv is null OR typ_pkv = '')";
                                if (pr.typ_dodavatele != DBNull.Value && pr.typ_dodavatele != null && pr.typ_dodavatele.ToString().Trim() != "")
                                    quer = quer + " AND dodavatel_typ = '" + pr.typ_dodavatele + "'";
                                else quer = quer + " AND dodavatel_typ is null";
                                if (pr.dodavatel_znacka != "") 
                                    quer = quer + " AND dodavatel_znacka = '" + EscapujFiltr(pr.dodavatel_znacka) + "'";
                                else quer = quer + " AND (dodavatel_znacka is null OR dodavatel_znacka = '')";
                                if (pr.dodavatel_nazev != "") 
                                    quer = quer + " AND dodavatel_nazev = '" + EscapujFiltr(pr.dodavatel_nazev) + "'";
                                else quer = quer + " AND (dodavatel_nazev is null OR dodavatel_nazev = '')";
                                if (pr.dodavatel_ico != "") 
                                    quer = quer + " AND dodavatel_ico = '" + EscapujFiltr(pr.dodavatel_ico) + "'";
                                else quer = quer + " AND (dodavatel_ico is null OR dodavatel_ico = '')";

                                DataRow[] drs = dsXLS.Tables[0].Select(quer);
                                if (drs.Length > 0)
                                    a_kode = (int)drs[0]["kod"];
                                   

                                // In update mode, a stored aggregation with the same znacka and
                                // varianta under kodUzlu takes precedence over the XLS match. It
                                // is overwritten with this row's values, and its code is used.
                                if(update)
                                {
                                    string o = "select * from d_agregace where znacka ='" + pr.znacka.Replace("'", "''") + "' AND " +
                                               "varianta ='" + pr.varianta.Replace("'", "''") + "' AND k_str_dz =" + kodUzlu;
                                    DataSet dsLo = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(o);
                                    if (dsLo != null && dsLo.Tables.Count > 0 && dsLo.Tables[0].Rows.Count > 0)
                                    {
                                        DataRow drAgr = dsLo.Tables[0].Rows[0];
                                        // A stored typ_ceny of 2 survives the update only when the
                                        // row has no children; otherwise the value parsed by
                                        // PrvekImpXLS is written.
                                        if ((byte)drAgr["typ_ceny"] == 2 && specRada == 0) pr.typ_ceny = 2;
                                        a_kode = (int)drAgr["kod"];
                                        UpdateVet(ref drAgr, pr);
                                        dsLo.Tables[0].TableName = "d_agregace";
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsLo, false);
                                }
                                }

                                // When there is still no code, the aggregation and its subtree are
                                // skipped under pouzeUpdate; otherwise the aggregation is inserted
                                // under kodUzlu and kodDZ.
                                if (a_kode == -1)
                                {
                                    if (update && pouzeUpdate)
                                    {
                                        nejnizsiAgr = uroven;
                                        continue;
                                    }
                                    // dsA is reused across rows, and clearing it drops the
                                    // previous insert, so ZalozNovouVetu sees only this row.
                                    dsA.Clear();
                                    DataRow drOUA = VratNovyRadekTabulky("d_agregace", ref dsA);
                                    UpdateVet(ref drOUA, pr);
                                    drOUA["k_str_dz"] = kodUzlu;
                                    drOUA["k_dz"] = kodDZ;

                                    dsA.Tables["d_agregace"].Rows.Add(drOUA);
                                    int[][] kody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsA, false);
                                    a_kode = kody[0][0];
                                    dr["kod"] = a_kode;
                                    // The language row takes nazev and popis from the XLS row,
                                    // whose kod was set just before.
                                    PraceSTabJazyku(dr,"d_agregace");
                                }
                                // Set again so that a reused or updated aggregation also carries
                                // its code, not only a new one.
                                dr["kod"] = a_kode;

                                // An aggregation whose parent is another aggregation is also
                                // recorded as a calculation line of that parent.
                                if (stk._typ == "A")
                                {
                                    if(uroven > 0)
                                    {                                     
                                        
                                        int type2 = order.Count - 1;    //od tadyma ctu az po urovne vyse, pak prestanu
                                        if (uroven < type2)
                                        {
                                            order.RemoveRange(uroven + 1, type2 - uroven);
                                            type2 = order.Count - 1;
                                        }

                                        stk = (stTYPaKOD)order[type2];
                                        if (stk._typ == "A")
                                        {
                                            // Reparsed without specRada for the calculation line.
                                            pr = new PrvekImpXLS(dr,dtMJ,dtPartneri,dtUtvary,dsTypyPolozekAgr);
                                            // When k_vyssiAgr does not already name the parent,
                                            // the parent's calculation breakdown is cleared with
                                            // OdstranData and the parent is remembered.
                                            if (k_vyssiAgr != stk._kod)
                                            {
                                                k_vyssiAgr = stk._kod;
                                                OdstranData("Cely_Rozpad_Kalkulace", k_vyssiAgr);
                                            }
                                        }
                                    }

                                    // Writes the d_agregace_kalk line that links this aggregation,
                                    // whose code is now in dr, to its parent.
                                    ZalozDAgregaceKalk(stk._kod, dr, pr, update, kodDZ);
                                }

                                // Pushed so that deeper rows see this aggregation as their parent.
                                stk = new stTYPaKOD("A",a_kode);
                                order.Add(stk);
                            }
                            else if(uroven>0)
                            {
                                // Stones at level 0 were handled in the first pass. Nested stones
                                // become calculation lines of their parent aggregation and are
                                // never pushed, so consecutive stones share the same parent.
                                // Stones whose parent is a node are not processed here.
                                int type2 = order.Count - 1;    //od tadyma ctu az po urovne vyse, pak prestanu
                                if (uroven < type2)
                                {
                                    order.RemoveRange(uroven + 1, type2 - uroven);
                                    type2 = order.Count - 1;
                                }

                                stTYPaKOD stk = (stTYPaKOD)order[type2];

                                if (stk._typ == "A")
                                {
                                    PrvekImpXLS pr = new PrvekImpXLS(dr,dtMJ,dtPartneri,dtUtvary,dsTypyPolozekAgr);
                                    if (k_vyssiAgr != stk._kod)
                                    {
                                        k_vyssiAgr = stk._kod;
                                        // The first stone under a new parent clears that parent's
                                        // breakdown with OdstranData before its line is written.
                                        OdstranData("Cely_Rozpad_Kalkulace", k_vyssiAgr);
                                    }
                                    ZalozDAgregaceKalk(stk._kod, dr, pr, update, kodDZ);
                                }
                            }
                        }
                    }
                    #endregion
                }
                // Reached only if nothing threw; commits every write of this call.
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                return true;
            }
            catch (Exception ex)
            {
                // Rolls back every database write of this call, though codes already written into
                // dsXLS stay. The rethrown Exception carries the original's full ToString text,
                // with type and stack trace, as its message; the original type is not kept.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw new Exception(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Maps a record table to its language table (name plus "_jazyk", returned through tab) and
        /// to the foreign key column there. For any other table sl stays empty and tab is
        /// unchanged, which callers treat as no language table. Example: d_hmoty gives
        /// d_hmoty_jazyk and k_hmota.
        /// </summary>
        private void VratNazevASloupecTabulkyJazyku(ref string tab,out string sl)
        {
            sl = "";
            switch (tab)
            {
                case "d_hmoty":
                    sl = "k_hmota";
                    break;

                case "d_stroje":
                    sl = "k_stroj";
                    break;

                case "d_profese":
                    sl = "k_profese";
                    break;

                case "d_ostatni":
                    sl = "k_ostatni";
                    break;

                case "d_agregace":
                    sl = "k_agregace";
                    break;

                case "d_str_dz":
                    sl = "k_str_dz";
                    break;

                default:
                    return;
            }
            tab = tab + "_jazyk";
        }

        /// <summary>
        /// Zajišťuje založení vět do tabulek jazyků pokud daný kamen nemá aktuálně nadefinováno pole v tabulce jazyků. S tím 
        /// ale počítá ve fázi kdy zakládá záznamy a ne při update. Oddělená funkce je z důvodu aby se nezakládali prázdné
        /// záznamy, pokud nemám nastaveno pole nazev a popis v DB XLS, protože xls nemá tuto informaci.
        /// </summary>
        /// <param name="tab"></param>
        private void PraceSTabJazyku(DataSet ds, int[][] kody, string tab)
        {
            string sl;
            VratNazevASloupecTabulkyJazyku(ref tab,out sl);

            if (sl == "")
                return;
                        
            // The "kod = 0" query only supplies the language table's columns; Clear drops any row
            // it returned, so the table starts empty.
            DataSet dsLanguage = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from " + tab + " where kod = 0");
            dsLanguage.Tables[0].TableName = tab;
            dsLanguage.Clear();
            // Rows of ds.Tables[0] and entries of kody[0] must line up by index, as they do when
            // kody comes from ZalozNovouVetu on the same DataSet.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                DataRow dr = ds.Tables[0].Rows[i];
                string nazev = dr["nazev"].ToString().Trim();
                string popis = dr.Table.Columns.Contains("popis") && dr["popis"] != DBNull.Value ? dr["popis"].ToString().Trim() : "";

                // A row with neither name nor description gets no language row, and its code is
                // not written back here either.
                if (nazev != "" || popis != "")
                {
                    DataRow drNew = dsLanguage.Tables[0].NewRow();
                    dr["kod"] = kody[0][i];

                    drNew[sl] = kody[0][i];
                    drNew["nazev"] = nazev;
                    if (popis != "")
                        drNew["popis"] = popis;
                    // Language 1 is the only language this import writes.
                    drNew["k_jazyk"] = 1;
                    dsLanguage.Tables[0].Rows.Add(drNew);                }

            }

            if (dsLanguage.Tables[0].Rows.Count > 0)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsLanguage, false);
            }
        }

        private void PraceSTabJazyku(DataRow dr, string tab)
        {
            string sl;
            VratNazevASloupecTabulkyJazyku(ref tab, out sl);
            string nazev = dr["nazev"] == DBNull.Value ? "" : dr["nazev"].ToString().Trim();
            string popis = dr.Table.Columns.Contains("popis") && dr["popis"] != DBNull.Value ? dr["popis"].ToString().Trim() : "";

            // && binds tighter than ||, so this returns when there is no language table or when
            // both texts are empty.
            if (sl == "" || nazev == "" && popis == "")
                return;

            // Looks for the language 1 row of this record; dr must already hold its kod. The row
            // is updated if found and inserted otherwise. An empty popis never clears a stored
            // description.
            string q = " select * from " + tab + " where k_jazyk = 1 AND " + sl + " = " + dr["kod"];
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(q);
            ds.Tables[0].TableName = tab;
            if (ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].Rows[0]["nazev"] = nazev;
                if (popis != "")
                    ds.Tables[0].Rows[0]["popis"] = popis;
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, false);
                            }
            else 
            {
                DataRow drNew = ds.Tables[0].NewRow();

                drNew["nazev"] = nazev;
                if (popis != "")
                    drNew["popis"] = popis;
                drNew["k_jazyk"] = 1;
                drNew[sl] = (int)dr["kod"];
                ds.Tables[0].Rows.Add(drNew);

                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false);
            }
            
                                        
        }

        /// <summary>
        /// Returns a column length from dsImpConSl, so ImportDZzXLS must have filled the cache
        /// first. A column not found yields 3. M maps to d_profese like P, and any unlisted type
        /// falls to d_ostatni.
        /// </summary>
        private int VratVelikostPole(string typ, string sloupec)
        {
            int i = 3;
            string tab;

            if (typ == "A")
                tab = "d_agregace";
            else if (typ == "H")
                tab = "d_hmoty";
            else if (typ == "P")
                tab = "d_profese";
            else if (typ == "M")
                tab = "d_profese";
            else if (typ == "S")
                tab = "d_stroje";
            else tab = "d_ostatni";

            // Rows.Find uses the (t_name, name) key set when the cache was loaded.
            DataRow dr = dsImpConSl.Tables[0].Rows.Find(new object[] { tab, sloupec });
            if (dr != null)
                i = Convert.ToInt32(dr["length"]);

            return i;
        }

        /// <summary>
        /// Ořízne řetězec co na velikost odpovídající databázi dat. zákl.
        /// </summary>
        /// <param name="co"></param>
        /// <param name="typ"></param>
        /// <param name="odkud"></param>
        private string UpravString(string co,string typ,string odkud)
        {
            co = co.Trim();

            int i = VratVelikostPole(typ,odkud);

            // Trims, then shortens the value when it is longer than the length from
            // VratVelikostPole. A length of zero or less leaves it whole.
            if (i > 0 && co.Length > i)
                co = co.Substring(0, i - 1);

            return co;
        }

        /// <summary>
        /// Zdvojí apostrofy v hodnotě pro výraz filtru DataTable
        /// </summary>
        private static string EscapujFiltr(object hodnota)
        {
            // Used in DataTable.Select filter strings, where a quote inside a literal is written
            // twice. A null value becomes an empty string.
            return Convert.ToString(hodnota).Replace("'", "''");
        }

        /// <summary>
        /// Nastaví proměnné do datového řádku
        /// </summary>
        /// <param name="drOUT"></param>
        /// <param name="pr"></param>
        private void UpdateVet(ref DataRow drOUT, PrvekImpXLS pr)
        {
            // Aggregations store the two prices in joc and jnc and also carry varianta and
            // typ_ceny; other types use jc and pc.
            if (pr.typ == "A")
            {
                drOUT["varianta"] = this.UpravString(pr.varianta,pr.typ,"varianta");
                drOUT["joc"] = pr.jc;
                drOUT["jnc"] = pr.pc;
                drOUT["typ_ceny"] = pr.typ_ceny;
            }
            else
            {
                drOUT["jc"] = pr.jc;
                drOUT["pc"] = pr.pc;
            }
            // H keeps the number in sklad_cislo; every other type writes the same value into
            // evid_cislo.
            if (pr.typ == "H")
                drOUT["sklad_cislo"] = this.UpravString(pr.sklad_cislo, pr.typ, "sklad_cislo");
            else drOUT["evid_cislo"] = this.UpravString(pr.sklad_cislo,pr.typ,"evid_cislo");

            if (pr.typ == "A" || pr.typ == "H")
            {
                drOUT["jhm1"] = pr.jhm1;
                drOUT["jhm2"] = pr.jhm2;
            }

            // Text fields are trimmed and cut to the target table's column length.
            drOUT["znacka"] = this.UpravString(pr.znacka,pr.typ,"znacka");
            drOUT["nazev"] = this.UpravString(pr.nazev,pr.typ,"nazev");
            drOUT["popis"] = this.UpravString(pr.popis,pr.typ,"popis");

            // Unit and item type are written only when resolved to a positive code, so an update
            // otherwise keeps the stored value.
            if (pr.k_mj > 0)
                drOUT["k_mj"] = pr.k_mj;
            if (pr.k_typ_pkv > 0)
                drOUT["k_typ_pkv"] = pr.k_typ_pkv;

            // Supplier type is written for A, H and O, and the supplier code only when positive.
            if (pr.typ == "A" || pr.typ == "H" || pr.typ == "O")
            {
                drOUT["typ_dodavatele"] = pr.typ_dodavatele;
                if (pr.kod_dodavatele > 0)
                    drOUT["k_dodavatel"] = pr.kod_dodavatele;
            }
            drOUT["procento"] = pr.procento;
            drOUT["typ_sazby"] = pr.typ_sazby;
        }

        /// <summary>
        /// Vrátí enum z typu PKV pomocí enum ze struktury
        /// </summary>
        /// <param name="pkv"></param>
        /// <returns></returns>
        private void CiselnikKamenuNazevKod(string pkv, out int typ_ciselniku, out string tab)
        {
            // Maps a type letter to its record table and a numeric type, which ZalozDAgregaceKalk
            // stores as typ_ciselniku. Unknown letters, including U, give an empty table name and
            // -1.
            switch (pkv)
            {
                case "A":
                    tab = "d_agregace";
                    typ_ciselniku = 1;
                    break;

                case "H":
                    tab = "d_hmoty";
                    typ_ciselniku = 2;
                    break;

                case "P":
                case "M":
                    tab = "d_profese";
                    typ_ciselniku = 3;
                    break;

                case "S":
                    tab = "d_stroje";
                    typ_ciselniku = 4;
                    break;

                case "O":
                    tab = "d_ostatni";
                    typ_ciselniku = 5;
                    break;

                default:
                    tab = "";
                    typ_ciselniku = -1;
                    break;
            }
        }

        /// <summary>
        /// provede vyhledání kamene v databázi z daného PrvekImpXLS
        /// </summary>
        /// <param name="pr"></param>
        private DataSet VyhledejKamenVDatabazi(PrvekImpXLS pr, string tab, int kodDZ, out DataRow drPKV)
        {
            drPKV = null;
            string quer = "";
            // Matches by data base, znacka and unit, where a missing unit matches only null; the
            // first row wins. The DataSet is returned so the caller can modify drPKV and save it
            // with AktualizujVety.
            quer = " select * from " + tab + " where k_dz = " + kodDZ;
            quer = quer + " AND znacka = '" + pr.znacka.Replace("'", "''") + "' ";
            if (pr.k_mj > 0)
                quer = quer + " AND k_mj = " + pr.k_mj;
            else quer += " AND k_mj is null";
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(quer);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                drPKV = ds.Tables[0].Rows[0];

            return ds;
        }

        /// <summary>
        /// Pokud je to třeba, vytvoří záznam do tabulek d_agregace_kalk.
        /// </summary>
        /// <param name="k_agregace"></param>
        /// <param name="dr"></param>
        /// <param name="pr"></param>
        /// <param name="update"></param>
        /// <param name="kodDZ"></param>
        private void ZalozDAgregaceKalk(int k_agregace, DataRow dr, PrvekImpXLS pr, bool update, int kodDZ)
        {
            DataSet dsA = new DataSet();
            DataRow drOUA = null;
            // kodP is the child's code from the XLS row, or -1 when the row has none, as with
            // nested stones in update mode.
            int kC, kodP = dr["kod"] != DBNull.Value ? (int)dr["kod"] : -1;


            this.CiselnikKamenuNazevKod(pr.typ, out kC, out string tab);

            
            // Types without a table, such as U, produce no line.
            if (kC < 0) return;
            
            // A child without a code is looked up in the data base by znacka and unit and inserted
            // with its language rows if missing. The code is used only for this link and is not
            // written back to dr.
            if(kodP == -1 && kC > 0)
            {
                this.VyhledejKamenVDatabazi(pr, tab, kodDZ, out DataRow drOUT);

                if (drOUT != null)  //existuje u update vyhledávám jen nejvyšší úroveň
                {
                    kodP = (int)drOUT["kod"];
                }
                else
                {
                    DataSet ds = new DataSet();
                    drOUA = VratNovyRadekTabulky(tab,ref ds);
                    this.UpdateVet(ref drOUA, pr);
                    drOUA["k_dz"] = kodDZ;

                    ds.Tables[tab].Rows.Add(drOUA);
                    int[][] kody = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false);
                    kodP = kody[0][0];
                    
                    this.PraceSTabJazyku(ds, kody,tab);
                }
            }

            drOUA = null;
            DataSet dsLo = null;
            bool update3 = false;

            // In update mode, an existing line for the same parent, type and child is reused and
            // overwritten; otherwise a new line is inserted.
            if (update)
            {
                string o = "select * from d_agregace_kalk where typ_ciselniku =" + kC + " AND k_agregace =" + k_agregace;
                if (kodP != -1)
                    o = o + " AND k_pol_dz =" + kodP;
                dsLo = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(o);
                if (dsLo != null && dsLo.Tables.Count > 0 && dsLo.Tables[0].Rows.Count > 0)
                {
                    drOUA = dsLo.Tables[0].Rows[0];
                    dsLo.Tables[0].TableName = "d_agregace_kalk";
                    update3 = true;
                }
            }

            // dsA stays empty when a stored line is reused; otherwise VratNovyRadekTabulky gives
            // it the d_agregace_kalk schema.
            if (drOUA == null)
                drOUA = VratNovyRadekTabulky("d_agregace_kalk", ref dsA);

            drOUA["k_agregace"] = k_agregace;
            drOUA["typ_ciselniku"] = kC;
            if (pr.k_typ_pkv > 0)
                drOUA["k_typ_pkv"] = pr.k_typ_pkv;
            if(pr.k_mj > 0)
                drOUA["k_mj"] = pr.k_mj;

            drOUA["typ_dodavatele"] = pr.typ_dodavatele;
            if (pr.kod_dodavatele > 0)
                drOUA["k_dodavatel"] = pr.kod_dodavatele;

            if(kodP != -1)
                drOUA["k_pol_dz"] = kodP;

            drOUA["typ_vykon"] = pr.typ_vykon;
            drOUA["faktor"] = pr.faktor;
            drOUA["norma"] = pr.norma;
            drOUA["jc"] = pr.jc;

            // A reused line is saved through its own DataSet; a new line must first be added to
            // dsA.
            if (update3)
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsLo, false);
            else
            {
                dsA.Tables["d_agregace_kalk"].Rows.Add(drOUA);
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsA, false);
            }
        }

        private DataRow VratNovyRadekTabulky(string nazev, ref DataSet ds)
        {
            // Passes -1 as parent, which is how the root data base node is created.
            return this.VratNovyRadekTabulky(nazev, ref ds, -1);
        }

        private DataRow VratNovyRadekTabulky(string nazev, ref DataSet ds, int k_predch)
        {
            // For d_str_dz a record is created at once by ZalozAgregaci under k_predch and read
            // back, and ds is replaced by a DataSet holding only that row. The returned row is
            // already stored, so callers save changes with AktualizujVety.
            if (nazev == "d_str_dz")
            {
                int k = ZalozAgregaci(TYP_UZLU.STROM, k_predch, false);
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("d_str_dz", new string[] { "*" }, "kod =" + k);
                ds.Tables[0].TableName = nazev;
                return ds.Tables[nazev].Rows[0];
            }
            else
            {
                // For other tables the returned row is detached, and the caller must add it to
                // ds.Tables[nazev]. The schema comes from VytvorDefaultniVetu and is cloned into
                // ds only once, so later calls reuse the same table.
                if (ds.Tables.Contains(nazev))
                    return ds.Tables[nazev].NewRow();
                else
                {
                    DataSet dsT = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(nazev);
                    dsT.Tables[0].TableName = nazev;
                    ds.Tables.Add(dsT.Tables[nazev].Clone());
                    return ds.Tables[nazev].NewRow();
                }
            }
        }
    }
}
