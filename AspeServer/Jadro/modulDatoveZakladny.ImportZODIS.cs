/*
 * Imports an ODIS export, delivered as a packed DataSet, into the database as a new DZ tree inside
 * one transaction. It first writes the top d_str_dz row and the measure units flagged in dtMJ,
 * then copies materials, professions, machines and other items, each row keeping the kod it was
 * given so that later rows can find it by znacka. The polozky_praci table is then walked twice.
 * The first pass creates the aggregations whose blocks hold no X rows. The second pass creates the
 * aggregations that point to other aggregations through X rows, resolved through a znacka-to-code
 * hashtable that both passes fill. Blocks whose sub-rows cannot be resolved are skipped and listed
 * in the returned messages; otherwise the list holds one success line, or one failure line after a
 * rollback.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System;

using AspeSdilene;
using AspeSdilene.Struct;

using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public partial class modulDatoveZakladny : Modul, ImodulDatoveZakladny
    {
        /// <summary>
        /// Provede import DZ z formátu ODIS
        /// </summary>
        public List<string> ImportDZzODIS(byte[] buffer, string znackaDZ, string nazevDZ, int kodKV, DataTable dtMJ)
        {
            // sezprav is the method's only output. It collects one line per unresolved sub-row of
            // a skipped aggregation, gets the success line at the end only if it is still empty,
            // and is replaced by a single failure line in the catch block.
            List<string> sezprav = new List<string>();
            try
            {
                // The transaction opened here is committed only after both passes over
                // polozky_praci have finished. Any exception on the way, including an index out of
                // range on an empty query result, lands in the catch block, which calls
                // ZrusTransakci instead.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                ExtraVelkyDataSet evds = new ExtraVelkyDataSet();
                // The method later reads the tables d_hmoty, d_profese, d_stroje, d_ostatni and
                // polozky_praci by name. A table missing from the unpacked DataSet makes the name
                // indexer return null, so the first .Rows access throws and the import is rolled
                // back.
                DataSet dsd = evds.VratRozbalenyDataset(buffer);

                DataSet dsdz = new DataSet();
                // VratNovyRadekTabulky hands back a row whose kod is already filled, so kdz is
                // known before the row is saved. The last argument is -1 for this top row. The
                // ceník rows below pass kdz, and the dílčí ceník rows pass cenik. kdz is also
                // written as k_dz into every item and aggregation.
                DataRow drdz = VratNovyRadekTabulky("d_str_dz", ref dsdz, -1);
                int kdz = (int)drdz["kod"];
                drdz["znacka"] = znackaDZ.Trim();
                drdz["nazev"] = nazevDZ.Trim();
                // k_kv is written only for a positive kodKV. With 0 or a negative value the column
                // keeps whatever the new row already holds. The same rule repeats for the ceník
                // and dílčí ceník rows.
                if (kodKV > 0)
                { drdz["k_kv"] = kodKV; }
                // The top row is stored with AktualizujVety, using the kod assigned above, before
                // any item row that carries kdz is written.
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsdz, false);

                // založit chybějící měrné jednotky
                foreach (DataRow drMJ in dtMJ.Rows)
                {
                    // Only rows flagged vytvorit get a new c_mj record, and its code is written
                    // back into the caller's dtMJ row as kod_nova. Every later unit lookup reads
                    // kod_nova by the mj text. Unflagged rows therefore need kod_nova already
                    // filled with an int, because the casts below expect one.
                    if ((bool)drMJ["vytvorit"])
                    {
                        DataSet dsMJ = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_mj");
                        dsMJ.Tables[0].Rows[0]["znacka"] = drMJ["mj"];
                        // ZalozNovouVetu returns a jagged array of codes, and [0][0] is taken as
                        // the new unit's code. The same indexing is used for each single-row
                        // insert further down.
                        drMJ["kod_nova"] = AspeSpravce.AspeTabulky.ZalozNovouVetu(dsMJ, false)[0][0];
                    }
                }

                // založit hmotné položky
                DataSet dshm = new DataSet(); 
                // Picks one type code for kodKV with typ_ciselniku 2 and typ_vypoctu 0. The number
                // 2 also marks material rows in d_agregace_kalk later. If the query returns no
                // row, Rows[0] throws on the first material and the whole import is rolled back.
                // With no materials, the result is never read.
                DataSet dstypSV1 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select top 1 t.kod from c_kv_pkv pkv inner join c_kv_typy t on t.kod = pkv.k_typ_pkv where pkv.k_kv = " + kodKV + " and t.typ_ciselniku = 2 and pkv.typ_vypoctu = 0");
                foreach (DataRow drDSD_hmoty in dsd.Tables["d_hmoty"].Rows)
                {
                    // The kod assigned here stays in dshm after the insert. It is what M sub-rows
                    // of polozky_praci later resolve to, by matching znacka in dshm.
                    DataRow drhm1 = VratNovyRadekTabulky("d_hmoty", ref dshm, -1);
                    drhm1["k_dz"] = kdz;
                    drhm1["znacka"] = drDSD_hmoty["znacka"].ToString().Trim();
                    drhm1["nazev"] = drDSD_hmoty["nazev"].ToString().Trim();
                    // An empty mj leaves k_mj unset. An mj text that has no row in dtMJ also
                    // leaves k_mj unset rather than failing. The first matching dtMJ row wins if
                    // the text occurs twice.
                    if (drDSD_hmoty["mj"].ToString().Trim() != "")
                    {
                        DataRow[] drchmj = dtMJ.Select("mj = '" + drDSD_hmoty["mj"].ToString().Trim() + "'");
                        if (drchmj.Length > 0)
                        { drhm1["k_mj"] = (int)drchmj[0]["kod_nova"]; }
                    }
                    drhm1["pc"] = drDSD_hmoty["pc"];
                    drhm1["jc"] = drDSD_hmoty["jc"];
                    drhm1["specifikace"] = drDSD_hmoty["specifikace"].ToString().Trim();
                    drhm1["jhm1"] = drDSD_hmoty["jhm1"];
                    // typ_sazby 2 and the single k_typ_pkv from the query above are the same for
                    // every material row.
                    drhm1["typ_sazby"] = 2;
                    drhm1["k_typ_pkv"] = dstypSV1.Tables[0].Rows[0]["kod"];
                    dshm.Tables["d_hmoty"].Rows.Add(drhm1);
                }
                // When the source table has no rows, VratNovyRadekTabulky is never called, so dshm
                // may hold no table at all. The Tables.Count test guards that case as well as an
                // empty table.
                if (dshm.Tables.Count > 0 && dshm.Tables[0].Rows.Count > 0)
                {
                    // All collected materials go in one ZalozNovouVetu call. The returned code
                    // array is passed with the table name to PraceSTabJazyku, and the other three
                    // item tables follow the same pairing.
                    Int32[][] intArrPkd = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dshm, false);
                    PraceSTabJazyku(dshm, intArrPkd, "d_hmoty");
                }

                // založit profese
                DataSet dsprof = new DataSet();
                // Same pattern for professions, with typ_ciselniku 3. The same number marks P rows
                // in d_agregace_kalk, and an empty query result throws on the first profession.
                DataSet dstypSP = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select top 1 t.kod from c_kv_pkv pkv inner join c_kv_typy t on t.kod = pkv.k_typ_pkv where pkv.k_kv = " + kodKV + " and t.typ_ciselniku = 3 and pkv.typ_vypoctu = 0");
                foreach (DataRow drDSD_profese in dsd.Tables["d_profese"].Rows)
                {
                    // Each profession keeps its kod in dsprof, which the P sub-rows later find by
                    // znacka.
                    DataRow drprof = VratNovyRadekTabulky("d_profese", ref dsprof, -1);
                    drprof["k_dz"] = kdz;
                    drprof["znacka"] = drDSD_profese["znacka"].ToString().Trim();
                    drprof["nazev"] = drDSD_profese["nazev"].ToString().Trim();
                    if (drDSD_profese["mj"].ToString().Trim() != "")
                    {
                        DataRow[] drcprmj = dtMJ.Select("mj = '" + drDSD_profese["mj"].ToString().Trim() + "'");
                        if (drcprmj.Length > 0)
                        { drprof["k_mj"] = (int)drcprmj[0]["kod_nova"]; }
                    }
                    drprof["pc"] = drDSD_profese["pc"];
                    drprof["jc"] = drDSD_profese["jc"];
                    drprof["typ_sazby"] = 2;
                    drprof["k_typ_pkv"] = dstypSP.Tables[0].Rows[0]["kod"];
                    dsprof.Tables["d_profese"].Rows.Add(drprof);
                }
                if (dsprof.Tables.Count > 0 && dsprof.Tables[0].Rows.Count > 0)
                {
                    Int32[][] intArrPrf = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsprof, false);
                    PraceSTabJazyku(dsprof, intArrPrf, "d_profese");
                }

                // založit stroje
                DataSet dsstroje = new DataSet();
                // Same pattern for machines, with typ_ciselniku 4, matching S rows in
                // d_agregace_kalk.
                DataSet dstypSS = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select top 1 t.kod from c_kv_pkv pkv inner join c_kv_typy t on t.kod = pkv.k_typ_pkv where pkv.k_kv = " + kodKV + " and t.typ_ciselniku = 4 and pkv.typ_vypoctu = 0");
                foreach (DataRow drDSD_stroje in dsd.Tables["d_stroje"].Rows)
                {
                    // Each machine keeps its kod in dsstroje, which the S sub-rows later find by
                    // znacka.
                    DataRow drst = VratNovyRadekTabulky("d_stroje", ref dsstroje, -1);
                    drst["k_dz"] = kdz;
                    drst["znacka"] = drDSD_stroje["znacka"].ToString().Trim();
                    drst["nazev"] = drDSD_stroje["nazev"].ToString().Trim();
                    if (drDSD_stroje["mj"].ToString().Trim() != "")
                    {
                        DataRow[] drcstmj = dtMJ.Select("mj = '" + drDSD_stroje["mj"].ToString().Trim() + "'");
                        if (drcstmj.Length > 0)
                        { drst["k_mj"] = (int)drcstmj[0]["kod_nova"]; }
                    }
                    drst["pc"] = drDSD_stroje["pc"];
                    drst["jc"] = drDSD_stroje["jc"];
                    drst["typ_sazby"] = 2;
                    drst["k_typ_pkv"] = dstypSS.Tables[0].Rows[0]["kod"];
                    dsstroje.Tables["d_stroje"].Rows.Add(drst);
                }
                if (dsstroje.Tables.Count > 0 && dsstroje.Tables[0].Rows.Count > 0)
                {
                    Int32[][] intArrStro = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsstroje, false);
                    PraceSTabJazyku(dsstroje, intArrStro, "d_stroje");
                }

                // založit ostatní
                DataSet dsostatni = new DataSet();
                // Same pattern for other items, with typ_ciselniku 5, matching O rows in
                // d_agregace_kalk.
                DataSet dstypSO = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select top 1 t.kod from c_kv_pkv pkv inner join c_kv_typy t on t.kod = pkv.k_typ_pkv where pkv.k_kv = " + kodKV + " and t.typ_ciselniku = 5 and pkv.typ_vypoctu = 0");
                foreach (DataRow drDSD_ostatni in dsd.Tables["d_ostatni"].Rows)
                {
                    // Each other item keeps its kod in dsostatni, which the O sub-rows later find
                    // by znacka.
                    DataRow drost = VratNovyRadekTabulky("d_ostatni", ref dsostatni, -1);
                    drost["k_dz"] = kdz;
                    drost["znacka"] = drDSD_ostatni["znacka"].ToString().Trim();
                    drost["nazev"] = drDSD_ostatni["nazev"].ToString().Trim();
                    if (drDSD_ostatni["mj"].ToString().Trim() != "")
                    {
                        DataRow[] drcmj = dtMJ.Select("mj = '" + drDSD_ostatni["mj"].ToString().Trim() + "'");
                        if (drcmj.Length > 0)
                        { drost["k_mj"] = (int)drcmj[0]["kod_nova"]; }
                    }
                    drost["pc"] = drDSD_ostatni["pc"];
                    drost["jc"] = drDSD_ostatni["jc"];
                    drost["typ_sazby"] = 2;
                    drost["k_typ_pkv"] = dstypSO.Tables[0].Rows[0]["kod"];
                    dsostatni.Tables["d_ostatni"].Rows.Add(drost);
                }
                if (dsostatni.Tables.Count > 0 && dsostatni.Tables[0].Rows.Count > 0)
                {
                    Int32[][] intArrOst = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsostatni, false);
                    PraceSTabJazyku(dsostatni, intArrOst, "d_ostatni");
                }

                // Maps the trimmed znacka of each created aggregation to its d_agregace code. Both
                // passes add to it, and the second pass resolves X sub-rows through it.
                Hashtable htKodAgregaci = new Hashtable();

                // založení kalk položek pro položky z ODIS
                String cenikODIS = "";
                // cenikODIS and cenikCastODIS hold the cenik and cenik_cast values for which
                // d_str_dz rows were last created, and cenik and ceniky hold their codes. None of
                // them is reset between the two passes, so the second pass compares against the
                // first pass's last values.
                String cenikCastODIS = "";
                int cenik = -1;
                int ceniky = -1;
                // agregace holds the code of the most recently created aggregation, and every kalk
                // row written afterwards attaches to it. It stays -1 until the first aggregation
                // is created.
                int agregace = -1;

                // projít položky ODIS
                for (int i = 0; i < dsd.Tables["polozky_praci"].Rows.Count; i++)
                {
                    // These seven typ values mark a header row, that is, one aggregation. Any
                    // following row with another typ (X, M, P, S, O or anything else) belongs to
                    // the block of the nearest header above it. A block ends at the next header or
                    // at the end of the table.
                    if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "HSV" || dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "MON" ||
                        dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "OST" || dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "PHH" ||
                        dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "PHP" || dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "PSV" ||
                        dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "INE")
                    {
                        // lzeEFC stays true only while the block has no sub-row. maX records an X
                        // sub-row. maChyby records a sub-row whose znacka is missing from the
                        // loaded items. vytvorit becomes true with the first sub-row and later
                        // decides typ_ceny. exchyby holds one message per missing sub-row.
                        bool lzeEFC = true;
                        bool maX = false;
                        bool maChyby = false;
                        bool vytvorit = false;
                        List<string> exchyby = new List<string>();

                        // zjisti počet dílčích položek ... 
                        for (int ii = i + 1; ii < dsd.Tables["polozky_praci"].Rows.Count; ii++)
                        {
                            if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "HSV" || dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "MON" ||
                                dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "OST" || dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "PHH" ||
                                dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "PHP" || dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "PSV" ||
                                dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "INE")
                            {   // nalezena další položka ODIS, končí kontrolu podpoložek předchozí ODIS
                                // When the block is empty or clean (no X, nothing missing), break
                                // leaves i on the header, so the outer loop steps onto the
                                // sub-rows next and writes their kalk rows. Otherwise i = ii - 1
                                // makes the outer i++ land on the next header and skip the block.
                                // Example: header at 0, M at 1, X at 2, header at 3 gives i = 2,
                                // and the outer loop continues at 3.
                                if (lzeEFC || !(maX || maChyby))
                                {
                                    break;
                                }
                                else
                                {
                                    i = ii - 1;
                                    break;
                                }
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "X")
                            {   // jde o výkon
                                // X sub-rows are not checked in this pass. Their presence alone
                                // sends the whole block, with all its sub-rows, to the second
                                // pass.
                                maX = true;
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "M")
                            {   // jde o materiál
                                // The M sub-row is looked up by znacka among the materials loaded
                                // above. A miss adds a line built from the header (i) and the
                                // sub-row (ii), for example DZ1/C1/01/123 - Wall (M77), where the
                                // bracketed znacka is the missing material.
                                if (dshm.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + "'").Length == 0)
                                {
                                    exchyby.Add(znackaDZ + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + " - " + dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim() + " (" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + ")");
                                    maChyby = true;
                                }
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "P")
                            {   // jde o profesi
                                // The same check for professions. One header can collect several
                                // lines, one for each missing sub-row.
                                if (dsprof.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + "'").Length == 0)
                                {
                                    exchyby.Add(znackaDZ + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + " - " + dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim() + " (" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + ")");
                                    maChyby = true;
                                }
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "S")
                            {   // jde o stroj
                                // The same check for machines, against dsstroje.
                                if (dsstroje.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + "'").Length == 0)
                                {
                                    exchyby.Add(znackaDZ + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + " - " + dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim() + " (" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + ")");
                                    maChyby = true;
                                }
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "O")
                            {   // jde o ostatní
                                // The same check for other items, against dsostatni.
                                if (dsostatni.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + "'").Length == 0)
                                {
                                    exchyby.Add(znackaDZ + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + " - " + dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim() + " (" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + ")");
                                    maChyby = true;
                                }
                            }

                            // At the end of the table no next header exists to trigger the skip. A
                            // block with X or errors therefore sets i to the last index here,
                            // which ends the outer loop. A clean last block leaves i alone, so its
                            // sub-rows are still walked.
                            if (ii + 1 == dsd.Tables["polozky_praci"].Rows.Count && (maX || maChyby)) { i = ii; }
                            // Runs after every sub-row, whatever its typ, so even a row of an
                            // unknown type makes the block non-empty and gives typ_ceny 2 below.
                            lzeEFC = false;
                            vytvorit = true;
                        }

                        // založit agregace a jejich kalk položky
                        if (maX || maChyby)
                        {
                            // In this pass only error blocks without X are final, and their
                            // messages go out now. Blocks with X are passed over silently, because
                            // the second pass repeats the whole check, including the X references,
                            // and reports them then.
                            if (maX == false)
                            {
                                foreach (string sCHYBA in exchyby)
                                {
                                    // The list is empty only before the first error, so the two
                                    // heading lines are added once. A non-empty list later
                                    // suppresses the success line.
                                    if (sezprav.Count == 0)
                                    { sezprav.Add("Při importu se vyskytly chyby v datech!"); sezprav.Add("Následující agregace nebyly importem založeny, neboť v číselnících nebyly nalezeny potřeby/agregace, které obsahují."); }
                                    sezprav.Add(sCHYBA);
                                }
                            }
                        }
                        else
                        {
                            // založit ceník
                            if (dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() != cenikODIS)
                            {
                                cenikODIS = dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim();
                                // založit položku ceníku
                                DataSet dseka = new DataSet();
                                // The ceník row is linked to kdz, and its kod goes into cenik.
                                // cenikCastODIS is set to the header's value right after, so a new
                                // ceník always gets its own dílčí ceník even if cenik_cast matches
                                // the previous one.
                                DataRow drcdzeka = VratNovyRadekTabulky("d_str_dz", ref dseka, kdz);
                                cenik = (int)drcdzeka["kod"];
                                drcdzeka["znacka"] = dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim();
                                drcdzeka["nazev"] = dsd.Tables["polozky_praci"].Rows[i]["nazev_c"].ToString().Trim();
                                if (kodKV > 0)
                                { drcdzeka["k_kv"] = kodKV; }
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dseka, false);
                                cenikCastODIS = dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim();

                                // založit položku dílčího ceníku
                                DataSet dscd = new DataSet();
                                // The dílčí ceník is linked to cenik. Its kod in ceniky becomes
                                // k_str_dz for this aggregation and for the following ones until
                                // cenik or cenik_cast changes.
                                DataRow drc = VratNovyRadekTabulky("d_str_dz", ref dscd, cenik);
                                ceniky = (int)drc["kod"];
                                drc["znacka"] = dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim();
                                drc["nazev"] = dsd.Tables["polozky_praci"].Rows[i]["nazev_cc"].ToString().Trim();
                                if (kodKV > 0)
                                { drc["k_kv"] = kodKV; }
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dscd, false);
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() != cenikCastODIS)
                            {
                                cenikCastODIS = dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim();

                                // založit položku dílčího ceníku
                                DataSet dscd = new DataSet();
                                DataRow drc = VratNovyRadekTabulky("d_str_dz", ref dscd, cenik);
                                ceniky = (int)drc["kod"];
                                drc["znacka"] = dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim();
                                drc["nazev"] = dsd.Tables["polozky_praci"].Rows[i]["nazev_cc"].ToString().Trim();
                                if (kodKV > 0)
                                { drc["k_kv"] = kodKV; }
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dscd, false);
                            }

                            // založit agregaci - jednu položku
                            DataSet dsa = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace");
                            // The aggregation is placed under the current dílčí ceník, and its
                            // prices are copied from the header row. fix_cena 1 and typ_sazby 2
                            // are the same for every aggregation the import creates.
                            dsa.Tables[0].Rows[0]["k_str_dz"] = ceniky;
                            dsa.Tables[0].Rows[0]["znacka"] = dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim();
                            dsa.Tables[0].Rows[0]["nazev"] = dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim();
                            dsa.Tables[0].Rows[0]["popis"] = dsd.Tables["polozky_praci"].Rows[i]["popis"].ToString().Trim();
                            // dtMJ.Select runs twice, once to test for a match and once to read
                            // kod_nova. An mj with no row in dtMJ leaves the default k_mj in
                            // place.
                            if (dtMJ.Select("mj = '" + dsd.Tables["polozky_praci"].Rows[i]["mj"].ToString().Trim() + "'").Length > 0)
                            {
                                dsa.Tables[0].Rows[0]["k_mj"] = dtMJ.Select("mj = '" + dsd.Tables["polozky_praci"].Rows[i]["mj"].ToString().Trim() + "'")[0]["kod_nova"];
                            }
                            dsa.Tables[0].Rows[0]["jhm1"] = dsd.Tables["polozky_praci"].Rows[i]["jhm1"];
                            dsa.Tables[0].Rows[0]["jhm2"] = dsd.Tables["polozky_praci"].Rows[i]["jhm2"];
                            dsa.Tables[0].Rows[0]["jnc"] = dsd.Tables["polozky_praci"].Rows[i]["jnc"];
                            dsa.Tables[0].Rows[0]["joc"] = dsd.Tables["polozky_praci"].Rows[i]["joc"];
                            dsa.Tables[0].Rows[0]["fix_cena"] = 1;
                            dsa.Tables[0].Rows[0]["typ_sazby"] = 2;
                            dsa.Tables[0].Rows[0]["k_dz"] = kdz;
                            // typ_ceny is 2 when the header had at least one sub-row and 0 when it
                            // stood alone.
                            if (vytvorit)
                            { dsa.Tables[0].Rows[0]["typ_ceny"] = 2; }
                            else
                            { dsa.Tables[0].Rows[0]["typ_ceny"] = 0; }
                            // The new code stays in agregace until the next aggregation is
                            // created. Every M, P, S or O row the outer loop meets meanwhile
                            // attaches its kalk row to it.
                            agregace = AspeSpravce.AspeTabulky.ZalozNovouVetu(dsa, false)[0][0];

                            // When two headers share a znacka, the first code is kept, and X
                            // references to that znacka resolve to the first aggregation.
                            if (!htKodAgregaci.ContainsKey(dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim()))
                            {
                                htKodAgregaci.Add(dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim(), agregace);
                            }

                            // Each aggregation also gets one d_agregace_jazyk row with k_jazyk 1,
                            // carrying the same nazev and popis.
                            DataSet dsav = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_jazyk");
                            dsav.Tables[0].Rows[0]["k_agregace"] = agregace;
                            dsav.Tables[0].Rows[0]["k_jazyk"] = 1;
                            dsav.Tables[0].Rows[0]["nazev"] = dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim();
                            dsav.Tables[0].Rows[0]["popis"] = dsd.Tables["polozky_praci"].Rows[i]["popis"].ToString().Trim();
                            AspeSpravce.AspeTabulky.ZalozNovouVetu(dsav, false);
                        } // maX || maChyby
                    }
                    else if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "M")
                    {
                        // založí se kalk položka daného typu
                        DataSet dsakm = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_kalk");
                        // M sub-rows are reached only inside clean blocks, whose scan has already
                        // found every material znacka in dshm, so the [0] index on the Select
                        // result has a match. typ_ciselniku 2 matches the material type query,
                        // faktor is 1 and norma takes mnozstvi.
                        dsakm.Tables[0].Rows[0]["typ_ciselniku"] = 2;
                        dsakm.Tables[0].Rows[0]["k_agregace"] = agregace;
                        dsakm.Tables[0].Rows[0]["faktor"] = 1;
                        dsakm.Tables[0].Rows[0]["norma"] = dsd.Tables["polozky_praci"].Rows[i]["mnozstvi"];
                        dsakm.Tables[0].Rows[0]["k_pol_dz"] = dshm.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + "'")[0]["kod"];
                        AspeSpravce.AspeTabulky.ZalozNovouVetu(dsakm, false);
                    }
                    else if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "P")
                    {
                        // založí se kalk položka daného typu
                        DataSet dsakp = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_kalk");
                        // The profession counterpart, with typ_ciselniku 3 and the code found in
                        // dsprof.
                        dsakp.Tables[0].Rows[0]["typ_ciselniku"] = 3;
                        dsakp.Tables[0].Rows[0]["k_agregace"] = agregace;
                        dsakp.Tables[0].Rows[0]["faktor"] = 1;
                        dsakp.Tables[0].Rows[0]["norma"] = dsd.Tables["polozky_praci"].Rows[i]["mnozstvi"];
                        dsakp.Tables[0].Rows[0]["k_pol_dz"] = dsprof.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + "'")[0]["kod"];
                        AspeSpravce.AspeTabulky.ZalozNovouVetu(dsakp, false);
                    }
                    else if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "S")
                    {
                        // založí se kalk položka daného typu
                        DataSet dsaks = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_kalk");
                        // The machine counterpart, with typ_ciselniku 4 and the code found in
                        // dsstroje.
                        dsaks.Tables[0].Rows[0]["typ_ciselniku"] = 4;
                        dsaks.Tables[0].Rows[0]["k_agregace"] = agregace;
                        dsaks.Tables[0].Rows[0]["faktor"] = 1;
                        dsaks.Tables[0].Rows[0]["norma"] = dsd.Tables["polozky_praci"].Rows[i]["mnozstvi"];
                        dsaks.Tables[0].Rows[0]["k_pol_dz"] = dsstroje.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + "'")[0]["kod"];
                        AspeSpravce.AspeTabulky.ZalozNovouVetu(dsaks, false);
                    }
                    else if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "O")
                    {
                        // založí se kalk položka daného typu
                        DataSet dsako = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_kalk");
                        // The other-item counterpart, with typ_ciselniku 5 and the code found in
                        // dsostatni.
                        dsako.Tables[0].Rows[0]["typ_ciselniku"] = 5;
                        dsako.Tables[0].Rows[0]["k_agregace"] = agregace;
                        dsako.Tables[0].Rows[0]["faktor"] = 1;
                        dsako.Tables[0].Rows[0]["norma"] = dsd.Tables["polozky_praci"].Rows[i]["mnozstvi"];
                        dsako.Tables[0].Rows[0]["k_pol_dz"] = dsostatni.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + "'")[0]["kod"];
                        AspeSpravce.AspeTabulky.ZalozNovouVetu(dsako, false);
                    }
                }

                // projít položky ODIS
                for (int i = 0; i < dsd.Tables["polozky_praci"].Rows.Count; i++)
                {
                    // The second pass repeats the block scan with the selection reversed. It
                    // creates only blocks that contain X and whose sub-rows, including the X
                    // references, all resolve.
                    if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "HSV" || dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "MON" ||
                        dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "OST" || dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "PHH" ||
                        dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "PHP" || dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "PSV" ||
                        dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "INE")
                    {
                        bool lzeEFC = true;
                        bool maX = false;
                        bool maChyby = false;
                        bool vytvorit = false;
                        List<string> exchyby = new List<string>();

                        // zjisti počet dílčích položek ... 
                        for (int ii = i + 1; ii < dsd.Tables["polozky_praci"].Rows.Count; ii++)
                        {
                            if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "HSV" || dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "MON" ||
                                dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "OST" || dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "PHH" ||
                                dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "PHP" || dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "PSV" ||
                                dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "INE")
                            {   // nalezena další položka ODIS, končí kontrolu podpoložek předchozí ODIS
                                // Break, which walks the sub-rows, when the block is empty or has
                                // X without errors; every other block is skipped. Empty blocks
                                // then fail the !maX test below and are ignored, since the first
                                // pass already created them. Example: header 0, M at 1, header 2
                                // gives i = 0 and a jump to 2.
                                if (lzeEFC || !(!maX || maChyby))
                                {
                                    break;
                                }
                                else
                                {
                                    i = ii - 1;
                                    break;
                                }
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "X")
                            {   // jde o výkon
                                maX = true;
                                // The X znacka must already be in htKodAgregaci, either from the
                                // first pass or from an X block created earlier in this pass. A
                                // reference to an X block further down the table, or to a skipped
                                // block, is reported as an error.
                                if (!htKodAgregaci.ContainsKey(dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim()))
                                {
                                    exchyby.Add(znackaDZ + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + " - " + dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim() + " (" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + ")");
                                    maChyby = true;
                                }
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "M")
                            {   // jde o materiál
                                // The M, P, S and O checks repeat the first pass, so an X block
                                // with a missing item is reported in this pass.
                                if (dshm.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + "'").Length == 0)
                                {
                                    exchyby.Add(znackaDZ + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + " - " + dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim() + " (" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + ")");
                                    maChyby = true;
                                }
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "P")
                            {   // jde o profesi
                                if (dsprof.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + "'").Length == 0)
                                {
                                    exchyby.Add(znackaDZ + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + " - " + dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim() + " (" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + ")");
                                    maChyby = true;
                                }
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "S")
                            {   // jde o stroj
                                if (dsstroje.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + "'").Length == 0)
                                {
                                    exchyby.Add(znackaDZ + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + " - " + dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim() + " (" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + ")");
                                    maChyby = true;
                                }
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[ii]["typ"].ToString().Trim() == "O")
                            {   // jde o ostatní
                                if (dsostatni.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + "'").Length == 0)
                                {
                                    exchyby.Add(znackaDZ + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() + "/" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + " - " + dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim() + " (" + dsd.Tables["polozky_praci"].Rows[ii]["znacka"].ToString().Trim() + ")");
                                    maChyby = true;
                                }
                            }

                            // The end-of-table skip, using this pass's condition, mirrors the
                            // first pass.
                            if (ii + 1 == dsd.Tables["polozky_praci"].Rows.Count && (!maX || maChyby)) { i = ii; }
                            lzeEFC = false;
                            vytvorit = true;
                        }

                        // založit agregace a jejich kalk položky
                        if (!maX || maChyby)
                        {
                            // Only X blocks report here. Blocks without X that had errors were
                            // already listed in the first pass, so no line appears twice.
                            if (maX)
                            {
                                foreach (string sCHYBA in exchyby)
                                {
                                    if (sezprav.Count == 0)
                                    { sezprav.Add("Při importu se vyskytly chyby v datech!"); sezprav.Add("Následující agregace nebyly importem založeny, neboť v číselnících nebyly nalezeny potřeby/agregace, které obsahují."); }
                                    sezprav.Add(sCHYBA);
                                }
                            }
                        }
                        else
                        {
                            // založit ceník
                            if (dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim() != cenikODIS)
                            {
                                cenikODIS = dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim();
                                // založit položku ceníku
                                DataSet dseka = new DataSet();
                                DataRow drcdzeka = VratNovyRadekTabulky("d_str_dz", ref dseka, kdz);
                                cenik = (int)drcdzeka["kod"];
                                drcdzeka["znacka"] = dsd.Tables["polozky_praci"].Rows[i]["cenik"].ToString().Trim();
                                drcdzeka["nazev"] = dsd.Tables["polozky_praci"].Rows[i]["nazev_c"].ToString().Trim();
                                if (kodKV > 0)
                                { drcdzeka["k_kv"] = kodKV; }
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dseka, false);
                                cenikCastODIS = dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim();

                                // založit položku dílčího ceníku
                                DataSet dscd = new DataSet();
                                DataRow drc = VratNovyRadekTabulky("d_str_dz", ref dscd, cenik);
                                ceniky = (int)drc["kod"];
                                drc["znacka"] = dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim();
                                drc["nazev"] = dsd.Tables["polozky_praci"].Rows[i]["nazev_cc"].ToString().Trim();
                                if (kodKV > 0)
                                { drc["k_kv"] = kodKV; }
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dscd, false);
                            }
                            else if (dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim() != cenikCastODIS)
                            {
                                cenikCastODIS = dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim();

                                // založit položku dílčího ceníku
                                DataSet dscd = new DataSet();
                                DataRow drc = VratNovyRadekTabulky("d_str_dz", ref dscd, cenik);
                                ceniky = (int)drc["kod"];
                                drc["znacka"] = dsd.Tables["polozky_praci"].Rows[i]["cenik_cast"].ToString().Trim();
                                drc["nazev"] = dsd.Tables["polozky_praci"].Rows[i]["nazev_cc"].ToString().Trim();
                                if (kodKV > 0)
                                { drc["k_kv"] = kodKV; }
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dscd, false);
                            }

                            // založit agregaci - jednu položku
                            DataSet dsa = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace");
                            dsa.Tables[0].Rows[0]["k_str_dz"] = ceniky;
                            dsa.Tables[0].Rows[0]["znacka"] = dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim();
                            dsa.Tables[0].Rows[0]["nazev"] = dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim();
                            dsa.Tables[0].Rows[0]["popis"] = dsd.Tables["polozky_praci"].Rows[i]["popis"].ToString().Trim();
                            if (dtMJ.Select("mj = '" + dsd.Tables["polozky_praci"].Rows[i]["mj"].ToString().Trim() + "'").Length > 0)
                            {
                                dsa.Tables[0].Rows[0]["k_mj"] = dtMJ.Select("mj = '" + dsd.Tables["polozky_praci"].Rows[i]["mj"].ToString().Trim() + "'")[0]["kod_nova"];
                            }
                            dsa.Tables[0].Rows[0]["jhm1"] = dsd.Tables["polozky_praci"].Rows[i]["jhm1"];
                            dsa.Tables[0].Rows[0]["jhm2"] = dsd.Tables["polozky_praci"].Rows[i]["jhm2"];
                            dsa.Tables[0].Rows[0]["jnc"] = dsd.Tables["polozky_praci"].Rows[i]["jnc"];
                            dsa.Tables[0].Rows[0]["joc"] = dsd.Tables["polozky_praci"].Rows[i]["joc"];
                            dsa.Tables[0].Rows[0]["fix_cena"] = 1;
                            dsa.Tables[0].Rows[0]["typ_sazby"] = 2;
                            dsa.Tables[0].Rows[0]["k_dz"] = kdz;
                            if (vytvorit)
                            { dsa.Tables[0].Rows[0]["typ_ceny"] = 2; }
                            else
                            { dsa.Tables[0].Rows[0]["typ_ceny"] = 0; }
                            // The new code becomes the target for this block's sub-rows and is
                            // registered so that later X blocks can reference it.
                            agregace = AspeSpravce.AspeTabulky.ZalozNovouVetu(dsa, false)[0][0];

                            if (!htKodAgregaci.ContainsKey(dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim()))
                            {
                                htKodAgregaci.Add(dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim(), agregace);
                            }

                            DataSet dsav = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_jazyk");
                            dsav.Tables[0].Rows[0]["k_agregace"] = agregace;
                            dsav.Tables[0].Rows[0]["k_jazyk"] = 1;
                            dsav.Tables[0].Rows[0]["nazev"] = dsd.Tables["polozky_praci"].Rows[i]["nazev"].ToString().Trim();
                            dsav.Tables[0].Rows[0]["popis"] = dsd.Tables["polozky_praci"].Rows[i]["popis"].ToString().Trim();
                            AspeSpravce.AspeTabulky.ZalozNovouVetu(dsav, false);
                        }
                    }
                    else if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "X")
                    {
                        // založit kalk položku subagregace
                        DataSet dsakm = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_kalk");
                        // An X sub-row becomes a kalk row with typ_ciselniku 1. Its k_pol_dz is
                        // the referenced aggregation's code from htKodAgregaci, whose presence the
                        // block scan has already confirmed.
                        dsakm.Tables[0].Rows[0]["typ_ciselniku"] = 1;
                        dsakm.Tables[0].Rows[0]["k_agregace"] = agregace;
                        dsakm.Tables[0].Rows[0]["faktor"] = 1;
                        dsakm.Tables[0].Rows[0]["norma"] = dsd.Tables["polozky_praci"].Rows[i]["mnozstvi"];
                        dsakm.Tables[0].Rows[0]["k_pol_dz"] = htKodAgregaci[dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim()];
                        AspeSpravce.AspeTabulky.ZalozNovouVetu(dsakm, false);
                    }
                    else if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "M")
                    {
                        // založí se kalk položka daného typu
                        DataSet dsakm = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_kalk");
                        // The M, P, S and O kalk rows are built as in the first pass and attach to
                        // the X block's aggregation now held in agregace.
                        dsakm.Tables[0].Rows[0]["typ_ciselniku"] = 2;
                        dsakm.Tables[0].Rows[0]["k_agregace"] = agregace;
                        dsakm.Tables[0].Rows[0]["faktor"] = 1;
                        dsakm.Tables[0].Rows[0]["norma"] = dsd.Tables["polozky_praci"].Rows[i]["mnozstvi"];
                        dsakm.Tables[0].Rows[0]["k_pol_dz"] = dshm.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + "'")[0]["kod"];
                        AspeSpravce.AspeTabulky.ZalozNovouVetu(dsakm, false);
                    }
                    else if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "P")
                    {
                        // založí se kalk položka daného typu
                        DataSet dsakp = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_kalk");
                        // The profession kalk row uses typ_ciselniku 3 and the code found in
                        // dsprof.
                        dsakp.Tables[0].Rows[0]["typ_ciselniku"] = 3;
                        dsakp.Tables[0].Rows[0]["k_agregace"] = agregace;
                        dsakp.Tables[0].Rows[0]["faktor"] = 1;
                        dsakp.Tables[0].Rows[0]["norma"] = dsd.Tables["polozky_praci"].Rows[i]["mnozstvi"];
                        dsakp.Tables[0].Rows[0]["k_pol_dz"] = dsprof.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + "'")[0]["kod"];
                        AspeSpravce.AspeTabulky.ZalozNovouVetu(dsakp, false);
                    }
                    else if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "S")
                    {
                        // založí se kalk položka daného typu
                        DataSet dsaks = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_kalk");
                        // The machine kalk row uses typ_ciselniku 4 and the code found in
                        // dsstroje.
                        dsaks.Tables[0].Rows[0]["typ_ciselniku"] = 4;
                        dsaks.Tables[0].Rows[0]["k_agregace"] = agregace;
                        dsaks.Tables[0].Rows[0]["faktor"] = 1;
                        dsaks.Tables[0].Rows[0]["norma"] = dsd.Tables["polozky_praci"].Rows[i]["mnozstvi"];
                        dsaks.Tables[0].Rows[0]["k_pol_dz"] = dsstroje.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + "'")[0]["kod"];
                        AspeSpravce.AspeTabulky.ZalozNovouVetu(dsaks, false);
                    }
                    else if (dsd.Tables["polozky_praci"].Rows[i]["typ"].ToString().Trim() == "O")
                    {
                        // založí se kalk položka daného typu
                        DataSet dsako = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("d_agregace_kalk");
                        // The other-item kalk row uses typ_ciselniku 5 and the code found in
                        // dsostatni.
                        dsako.Tables[0].Rows[0]["typ_ciselniku"] = 5;
                        dsako.Tables[0].Rows[0]["k_agregace"] = agregace;
                        dsako.Tables[0].Rows[0]["faktor"] = 1;
                        dsako.Tables[0].Rows[0]["norma"] = dsd.Tables["polozky_praci"].Rows[i]["mnozstvi"];
                        dsako.Tables[0].Rows[0]["k_pol_dz"] = dsostatni.Tables[0].Select("znacka = '" + dsd.Tables["polozky_praci"].Rows[i]["znacka"].ToString().Trim() + "'")[0]["kod"];
                        AspeSpravce.AspeTabulky.ZalozNovouVetu(dsako, false);
                    }
                }

                // Skipped aggregations do not stop the commit. Everything that resolved is stored,
                // and the skipped ones appear only as lines in sezprav.
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

                // The success line is added only when no error line was collected. The caller
                // therefore gets either error lines or this one line.
                if (sezprav.Count == 0)
                { sezprav.Add(znackaDZ + ": Import proběhl v pořádku!"); }

                return sezprav;
            }
            catch (Exception)
            {
                // Rolls back every write made since ZacniTransakci. The collected messages are
                // cleared, so the caller sees only the failure line, and the exception itself is
                // not passed on.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                sezprav.Clear();
                sezprav.Add(znackaDZ + ": Import se nezdařil!");
                return sezprav;
            }
        }
    }
}
