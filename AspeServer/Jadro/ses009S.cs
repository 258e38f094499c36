/*
 * Builds report data by running the stored procedure usp_limitka once per requested tree-node code
 * and merging the per-code results into one returned dataset. Depending on param[7], each code
 * either gets its r_polozky_kalk and r_polozky_kalk_rozpis rows added, or its subtree is walked
 * down to budget items to add computed Limitka rows priced from each item's recap. The walk only
 * happens when the requested PKV list and the procedure's PouzitePKV rows differ in count.
 * GenerujData keeps the current dataset, the grouping level and the PKV lists in fields that
 * ProjdiItepaciObject, ProjdiIteraci and NaplnLimitkyPodlePolozkyRozpoctu then read and fill.
 * Those helpers therefore only work after GenerujData has set the fields for the current code.
 */
using System;
using System.Data;

using AspeShared;
using AspeServer.Interface;

using AspeSdilene;
using AspeSdilene.Enums;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Summary description for ses009.
    /// </summary>
    [Modify("AB", "20.10.2004", TypUpravy.Soubor, Popis = "server - Limitky")]
    internal class ses009S: JednoduchaTrida,ITisk
    {
        
        public ses009S()
        {}
        /// <summary>
        /// Dataset returned by usp_limitka for the code being processed; replaced on each loop
        /// pass, and the traversal helpers add rows to its Objekty, KryciListy, StavebniDily,
        /// Polozky and Limitka tables.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Accumulates all per-code datasets; created on the first pass as a schema copy of ds,
        /// with kod primary keys on some tables so later merges update rows with equal kod instead
        /// of repeating them.
        /// </summary>
        private DataSet dsRet;
        /// <summary>
        /// Rows (k_typ_pkv, znacka, nazev) of c_kv_pkv with typ_vypoctu = 1 for the variant's k_kv;
        /// used both to choose which requested PKV types get computed rows and to label those rows.
        /// </summary>
        private DataSet dsVyscitaneVzorcemPolozky;

        /// <summary>
        /// Copy of the PKV type codes passed in param[5].
        /// </summary>
        private System.Collections.ArrayList seznamPKV;
        /// <summary>
        /// Subset of seznamPKV, in the same order, whose codes also occur in
        /// dsVyscitaneVzorcemPolozky; each entry yields one computed Limitka row or quantity per
        /// budget item.
        /// </summary>
        private System.Collections.ArrayList KodyDoopocitanychPKV;
        /// <summary>
        /// Largest kod in c_kv_pkv plus 100, stored as k_predch of the added PouzitePKV row with
        /// kod -1.
        /// </summary>
        private int maxPkV;
        /// <summary>
        /// Grouping level from param[1]; values 0 to 4 decide which of k_etapa, k_rozpocet, k_sd
        /// and k_vety are set on computed Limitka rows and compared when merging them, each higher
        /// level adding one more key.
        /// </summary>
        private int uroven_group;
        /// <summary>
        /// Expects param[0] as one int or an int[] of codes, param[1] to param[4] and param[6] as
        /// ints, param[5] as an int[] or null, and an optional bool in param[7]. A null param or a
        /// null param[0] raises errInvalidPars.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                if (param[0] != null)
                {
                    // Reset so that results from an earlier call on this instance are not merged
                    // into this one.
                    ds = null;
                    dsRet = null;
                    object[] pole = new object[8];

                    //param[0] -- kod variant
                    pole[1] = (int)param[1];
                    uroven_group = (int)param[1];
                    //param[1] -- uroven group
                    pole[2] = (int)param[2];
                    //param[2] -- uroven vypocet jednotkove ceny
                    pole[3] = (int)param[3];
                    //param[3] -- uroven vypocet NR
                    pole[4] = (int)param[4];
                    //param[4] -- uroven vypocet PM
                    SQLIntListCreator pomocna = new SQLIntListCreator();
                    int[] inty;
                    // A null param[5] leaves slot 5 null; otherwise the PKV codes reach the
                    // procedure as the list text built by SQLIntListCreator.
                    if (param[5] != null)
                    {
                        foreach (int i in (int[])param[5])
                        {
                            pomocna.AddValue(i);
                        }
                        pole[5] = pomocna.GetList();
                    }
                    pole[6] = (int)param[6];
                    // Without a param[7], slot 7 of the procedure arguments is 0.
                    if (param.Length > 7)
                    {
                        pole[7] = param[7];
                    }
                    else
                    {
                        pole[7] = 0;
                    }
                    string proc = "usp_limitka";
                    // Names given, in order, to the tables the procedure returns; the merge below
                    // treats index 0 apart and sets primary keys through indices 1, 2, 3 and 6.
                    string[] polenazev = { "ZakazkaVarianta", "Objekty", "KryciListy", "StavebniDily", "Polozky", "Limitka", "PouzitePKV", "CoKCemu" };
                    // A single int is wrapped into an array so one loop serves both forms of
                    // param[0].
                    if (param[0] is int)
                    {
                        inty = new int[] { (int)param[0] };
                    }
                    else
                    {
                        inty = (int[])param[0];
                    }
                    foreach (int i in inty)
                    {
                        pole[0] = i;
                        // Each code gets its own procedure call and its own ds, with the code
                        // passed in slot 0.
                        ds = this.VratDataSet(proc, pole, polenazev);

                        // With param[7] true the calculation rows of the node's items are loaded
                        // instead of walking the tree; param[5] must then be non-null, since it is
                        // enumerated without a check.
                        if (param.Length >= 8 && (bool)param[7])
                        {
                            string podminka = "";
                            podminka = string.Format(" k_vety = {0} and k_typ_uzlu = {1}", i, (int)param[6]);

                            // Looks up the r_strom kod of the node with this record code and node
                            // type param[6]; that kod is the root passed to uf_nasledniky.
                            int idVarianty = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "r_strom", podminka);
                            // Restricts to calculation rows whose k_polozka is the record code of
                            // one of that node's tuPRVEKPOL successors.
                            podminka = string.Format(" k_polozka = any(select k_vety from uf_nasledniky({0},{1}))",idVarianty, (int)TYP_UZLU.tuPRVEKPOL);
                            string pkv = "";
                            // Builds an OR chain of type tests; param[5] = {3, 7} gives "
                            // k_typ_pkv = 3 or  k_typ_pkv = 7".
                            foreach (int k in (int[])param[5])
                            {
                                if (pkv != "")
                                {
                                    pkv += " or ";
                                }
                                pkv += " k_typ_pkv = " + k;
                            }
                            podminka += " and (" + pkv + ")";
                            DataSet tmpDs = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_kalk", new string[] { "*" }, podminka);
                            // Renamed before the merge so it lands in ds as its own polozky_kalk
                            // table.
                            tmpDs.Tables[0].TableName = "polozky_kalk";
                            ds.Merge(tmpDs.Tables[0]);

                            // Reuses the whole filter above as a subquery, so breakdown rows are
                            // fetched for the same calculation rows just loaded.
                            podminka = " k_polozka_kalk = any (select kod from r_polozky_kalk where " + podminka + ")";
                            tmpDs = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_kalk_rozpis", new string[] { "*" }, podminka);
                            tmpDs.Tables[0].TableName = "polozky_kalk_rozpis";
                            ds.Merge(tmpDs.Tables[0]);
                        }
                        else
                        {
                            seznamPKV = new System.Collections.ArrayList();

                            foreach (int j in (int[])param[5])
                            {
                                seznamPKV.Add(j);
                            }
                            // Computed rows are only added when the count of requested PKV types
                            // differs from the count of PouzitePKV rows returned; with equal
                            // counts ds is merged as the procedure returned it.
                            if (seznamPKV.Count != ds.Tables["PouzitePKV"].Rows.Count)
                            {
                                IPrvek dsVarIPrvek = null;
                                int jjm = (int)param[6];

                                IPrvek dsVarIPrvek2;
                                IVarianta ivar;
                                int t;
                                DataRow dr;

                                // Resolves the tree node for this code into an IPrvek for the four
                                // node types handled here; for any other param[6] dsVarIPrvek
                                // stays null.
                                switch (jjm)
                                {
                                    case (int)TYP_UZLU.tuPOLOZKAROZPOCTU:
                                        // Reads kod and k_predch of the r_strom row with this
                                        // record code and type; only the first row is used, so the
                                        // query must find one.
                                        DataSet tmpDs =
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Concat(
                                                "select kod, k_predch from r_strom where k_typ_uzlu = ", (int)TYP_UZLU.tuPOLOZKAROZPOCTU,
                                                " and k_vety=", i));
                                        dsVarIPrvek = AspeVratInterface.VratIPrvek(TYP_UZLU.tuPOLOZKAROZPOCTU,
                                            (int)tmpDs.Tables[0].Rows[0]["kod"], (int)tmpDs.Tables[0].Rows[0]["k_predch"]);
                                        break;
                                    case (int)TYP_UZLU.tuITERACE:
                                        tmpDs = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Concat(
                                                "select kod, k_predch from r_strom where k_typ_uzlu = ", (int)TYP_UZLU.tuITERACE,
                                                " and k_vety=", i));
                                        dsVarIPrvek = AspeVratInterface.VratIPrvek(TYP_UZLU.tuITERACE,
                                            (int)tmpDs.Tables[0].Rows[0]["kod"], (int)tmpDs.Tables[0].Rows[0]["k_predch"]);
                                        break;                                    
                                    case (int)TYP_UZLU.tuOBJEKTY:
                                        tmpDs = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Concat(
                                            "select kod, k_predch from r_strom where k_typ_uzlu = ", (int)TYP_UZLU.tuOBJEKTY,
                                            " and k_vety=", i));
                                        dsVarIPrvek = AspeVratInterface.VratIPrvek(TYP_UZLU.tuOBJEKTY,
                                            (int)tmpDs.Tables[0].Rows[0]["kod"], (int)tmpDs.Tables[0].Rows[0]["k_predch"]);
                                        break;
                                    case (int)TYP_UZLU.tuETAPA:
                                        tmpDs = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Concat(
                                            "select kod, k_predch from r_strom where k_typ_uzlu = ", (int)TYP_UZLU.tuETAPA,
                                            " and k_vety=", i));
                                        dsVarIPrvek = AspeVratInterface.VratIPrvek(TYP_UZLU.tuETAPA,
                                            (int)tmpDs.Tables[0].Rows[0]["kod"], (int)tmpDs.Tables[0].Rows[0]["k_predch"]);
                                        break;
                                }

                                // Climbs parents up to the variant node, whose k_kv selects the
                                // PKV definitions queried next.
                                dsVarIPrvek2 = dsVarIPrvek;
                                while (dsVarIPrvek2.TypPrvku != TYP_UZLU.tuVARIANTA)
                                {
                                    dsVarIPrvek2 = dsVarIPrvek2.Parent;
                                }

                                ivar = (IVarianta)dsVarIPrvek2;
                                t = (int)ivar.VratVlastnost("k_kv");

                                // Loads the variant's c_kv_pkv entries with typ_vypoctu = 1,
                                // joined to c_kv_typy for znacka and nazev, ordered by setrid.
                                dsVyscitaneVzorcemPolozky = ivar.ProvedPrikazVracejiciData("SELECT c_kv_pkv.k_typ_pkv, c_kv_typy.znacka, c_kv_typy.nazev   FROM c_kv_pkv INNER JOIN c_kv_typy ON c_kv_pkv.k_typ_pkv = c_kv_typy.kod " +
                                    "WHERE (c_kv_pkv.typ_vypoctu = 1)" +
                                    "and (c_kv_pkv.k_kv = " + t.ToString().Trim() + ")" + " ORDER BY c_kv_pkv.setrid ");

                                // checked makes the +100 raise OverflowException instead of
                                // wrapping when max(kod) is near int.MaxValue.
                                maxPkV = checked((int)ivar.ProvedPrikazVracejiciData("SELECT max(kod) from c_kv_pkv").Tables[0].Rows[0][0] + 100);

                                // Adds a PouzitePKV row with kod -1, the same value written as
                                // k_typ_pkv on computed Limitka rows; since dsRet keys PouzitePKV
                                // on kod, this row appears once however many codes are processed.
                                dr = ds.Tables["PouzitePKV"].NewRow();
                                dr["znacka"] = "ZZZZZZZZZZZZZZZ";
                                dr["popis"] = "ZZZZZZZZZZZZZZZ";
                                dr["kod"] = -1;
                                dr["k_predch"] = maxPkV;
                                dr["nazev"] = "Ostatní naklady a zisk";
                                ds.Tables["PouzitePKV"].Rows.Add(dr);

                                KodyDoopocitanychPKV = new System.Collections.ArrayList();

                                // Keeps the requested types that have a typ_vypoctu = 1 entry;
                                // seznamPKV {3, 7, 9} with entries for 7 and 9 gives {7, 9}.
                                for (int j = 0; j < seznamPKV.Count; j = checked(j + 1))
                                {
                                    int typPKV = (int)seznamPKV[j];
                                    if (dsVyscitaneVzorcemPolozky.Tables[0].Select("k_typ_pkv = " + typPKV).Length > 0)
                                    {
                                        KodyDoopocitanychPKV.Add(typPKV);
                                    }
                                }                                

                                jjm = (int)param[6];
                                // Walks down from the resolved node: a budget item is handled
                                // directly, an iteration node through its child items, and object
                                // and stage nodes through catalogs and building parts.
                                switch (jjm)
                                {
                                    case (int)TYP_UZLU.tuPOLOZKAROZPOCTU:
                                        IPolozkaRozpoctu ipol = ivar.VratPolozkuRozpoctu(((PolozkaRozpoctu)dsVarIPrvek).KodRStrom, ((PolozkaRozpoctu)dsVarIPrvek).KodPredchudceRStrom);
                                        NaplnLimitkyPodlePolozkyRozpoctu(ipol);
                                        break;
                                    case (int)TYP_UZLU.tuITERACE:
                                        ProjdiIteraci(dsVarIPrvek);
                                        break;
                                    case (int)TYP_UZLU.tuOBJEKTY:
                                        ProjdiItepaciObject(dsVarIPrvek);
                                        break;
                                    case (int)TYP_UZLU.tuETAPA:
                                        ProjdiItepaciObject(dsVarIPrvek);
                                        break;
                                }
                            }
                        }
                        // On the first code dsRet takes the schema of ds, and ZakazkaVarianta rows
                        // come from this first code only, since the loop below skips that table.
                        if (dsRet == null)
                        {
                            dsRet = ds.Clone();
                            dsRet.Merge(ds.Tables[polenazev[0]]);
                            // Primary keys on kod make later merges update Objekty, KryciListy,
                            // StavebniDily and PouzitePKV rows shared by several codes instead of
                            // adding them again; Polozky and Limitka have none, so their rows are
                            // appended for each code.
                            dsRet.Tables[polenazev[1]].PrimaryKey = new DataColumn[] { dsRet.Tables[polenazev[1]].Columns["kod"] };
                            dsRet.Tables[polenazev[2]].PrimaryKey = new DataColumn[] { dsRet.Tables[polenazev[2]].Columns["kod"] };
                            dsRet.Tables[polenazev[3]].PrimaryKey = new DataColumn[] { dsRet.Tables[polenazev[3]].Columns["kod"] };
                            dsRet.Tables[polenazev[6]].PrimaryKey = new DataColumn[] { dsRet.Tables[polenazev[6]].Columns["kod"] };
                        }
                        // Every other table is merged for each code, including polozky_kalk and
                        // polozky_kalk_rozpis when they were loaded.
                        foreach (DataTable dt in ds.Tables)
                        {
                            if (dt.TableName != polenazev[0])
                            {
                                dsRet.Merge(dt);
                            }
                        }

                    }
                    dsRet = this.pridejFirmu(dsRet);
                    return dsRet;
                }

                throw new AspeException(ErrorID.errInvalidPars, SdileneObjekty.ChyboveHlaseni(ErrorID.errInvalidPars));
            }

            throw new AspeException(ErrorID.errInvalidPars, SdileneObjekty.ChyboveHlaseni(ErrorID.errInvalidPars));
        }

        /// <summary>
        /// Descends recursively through tuKATALOG children; building-part children are only
        /// visited, through ProjdiIteraci, at a node that has no catalog children.
        /// </summary>
        private void ProjdiItepaciObject(IPrvek II)
        {
            IIterator ii = II.CreateChildIterator(TYP_UZLU.tuKATALOG);
            if (ii.Count != 0)
            {
                for (int j = 0; j < ii.Count; j = checked(j + 1))
                {
                    IPrvek ipol = ii.CurrentItem();
                    ProjdiItepaciObject(ipol);
                    ii.Next();
                }
            }
            else
            {
                ii = II.CreateChildIterator(TYP_UZLU.tuSTAVEBNIDIL);
                if (ii.Count != 0)
                {
                    for (int j = 0; j < ii.Count; j = checked(j + 1))
                    {
                        IPrvek ipol = ii.CurrentItem();
                        ProjdiIteraci(ipol);
                        ii.Next();
                    }                    
                }

            }

        }

        /// <summary>
        /// Passes each tuPRVEKPOL child, cast to IPolozkaRozpoctu, to
        /// NaplnLimitkyPodlePolozkyRozpoctu; used for iteration nodes and for building parts.
        /// </summary>
        private void ProjdiIteraci(IPrvek II)
        {
            IIterator ii = II.CreateChildIterator(TYP_UZLU.tuPRVEKPOL);
            if (ii.Count != 0)
            {
                for (int j = 0; j < ii.Count; j = checked(j + 1))
                {
                    IPolozkaRozpoctu ipol = (IPolozkaRozpoctu)ii.CurrentItem();
                    NaplnLimitkyPodlePolozkyRozpoctu(ipol);
                    ii.Next();
                }
            }
        }        

        /// <summary>
        /// For one budget item, adds or accumulates one Limitka row per code in
        /// KodyDoopocitanychPKV, priced from the item's recap, and makes sure the item, its
        /// building part, the ancestor just above that part and the object ancestor have rows in
        /// Polozky, StavebniDily, KryciListy and Objekty. Which key columns the row gets depends on
        /// uroven_group.
        /// </summary>
        private void NaplnLimitkyPodlePolozkyRozpoctu(IPolozkaRozpoctu IpolT)
        {
            DataTable tabRek = IpolT.VratCenyVRekapitulacich();//vrati PKV, popis, cena pro 1 ks, celkova cena
            DataRow dr;
            IPrvek iprvkek;
            bool konecObjekty, konecKrycListy;
            DataRow[] findRow;
            string zna = String.Empty;

            // The unit znacka comes from c_mj through k_mj; any failure is swallowed and leaves mj
            // as an empty string.
            try
            {
                zna = ((IRstrom) IpolT).VratHodnotuZJineTabulky(
                    (int)((IRstrom)IpolT).VratVlastnost("k_mj"), 
                    "c_mj", "znacka").ToString().Trim();
            }
            catch
            {}
            for (int i = 0; i < KodyDoopocitanychPKV.Count; i = checked(i + 1))
            {
                //najde pkv stejnym kodem, jako je na vazbe v pp a vrati ho
                DataRow[] pomPole = tabRek.Select("kod=" + KodyDoopocitanychPKV[i].ToString());
                // Takes the first matching recap row; the recap must hold a row for every code in
                // KodyDoopocitanychPKV, or the index throws.
                DataRow drTab = pomPole[0];

                dr = ds.Tables["Limitka"].NewRow();//vytvori radek ds limitka

                // k_typ_pkv -1 marks computed rows and ties them to the PouzitePKV row with kod
                // -1; the merge filter below only matches rows carrying it.
                dr["k_typ_pkv"] = -1;
                // Each item contributes quantity 1 at its recap price, so the unit price and the
                // starting total are both cena.
                dr["mnozstvi_potreby"] = 1;
                dr["celk_cena"] = drTab["cena"];
                dr["jc_potreby"] = drTab["cena"];
                dr["mj"] = zna;
                
                
                // A match is certain here, because KodyDoopocitanychPKV only holds codes found in
                // dsVyscitaneVzorcemPolozky.
                dr["znacka_potreby"] = dsVyscitaneVzorcemPolozky.Tables[0].Select("k_typ_pkv=" + KodyDoopocitanychPKV[i].ToString())[0]["znacka"];
                dr["nazev_potreby"] = dsVyscitaneVzorcemPolozky.Tables[0].Select("k_typ_pkv=" + KodyDoopocitanychPKV[i].ToString())[0]["nazev"];

                // Key columns left unset stay null, which the level filter below relies on through
                // its "is null" tests.
                if (uroven_group > 3)
                {
                    dr["k_vety"] = IpolT.KodVety;
                }

                iprvkek = IpolT;

                // Both branches add the item to Polozky only when no row has its code yet; the
                // empty-table branch just skips the Select.
                if (ds.Tables["Polozky"].Rows.Count > 0)
                {
                    if (ds.Tables["Polozky"].Select("kod=" + ((IPolozkaRozpoctu)iprvkek).KodVety.ToString()).Length == 0)
                    {
                        DataRow dr2 = ds.Tables["Polozky"].NewRow();
                        dr2["kod"] = ((IPolozkaRozpoctu)iprvkek).KodVety;
                        dr2["znacka"] = ((IPolozkaRozpoctu)iprvkek).VratVlastnost("znacka");
                        // znacka is read outside the try; a failure on a later property leaves the
                        // remaining columns unset, but the row is still added.
                        try
                        {
                            dr2["nazev"] = ((IPolozkaRozpoctu)iprvkek).VratVlastnost("nazev");
                            dr2["zahajeni"] = ((IPolozkaRozpoctu)iprvkek).VratVlastnost("zahajeni");
                            dr2["dokonceni"] = ((IPolozkaRozpoctu)iprvkek).VratVlastnost("dokonceni");
                            dr2["mnozstvi"] = ((IPolozkaRozpoctu)iprvkek).VratVlastnost("mnozstvi");
                        }
                        catch
                        {
                        }
                        ds.Tables["Polozky"].Rows.Add(dr2);
                    }
                }
                else
                {
                    DataRow dr2 = ds.Tables["Polozky"].NewRow();
                    dr2["kod"] = ((IPolozkaRozpoctu)iprvkek).KodVety;
                    dr2["znacka"] = ((IPolozkaRozpoctu)iprvkek).VratVlastnost("znacka");
                    try
                    {
                        dr2["nazev"] = ((IPolozkaRozpoctu)iprvkek).VratVlastnost("nazev");
                        dr2["zahajeni"] = ((IPolozkaRozpoctu)iprvkek).VratVlastnost("zahajeni");
                        dr2["dokonceni"] = ((IPolozkaRozpoctu)iprvkek).VratVlastnost("dokonceni");
                        dr2["mnozstvi"] = ((IPolozkaRozpoctu)iprvkek).VratVlastnost("mnozstvi");
                    }
                    catch
                    {
                    }
                    ds.Tables["Polozky"].Rows.Add(dr2);
                }
                // Climbs from the item to its enclosing tuSTAVEBNIDIL node; the casts below expect
                // that node to implement IStavebniDil.
                while (iprvkek.TypPrvku != TYP_UZLU.tuSTAVEBNIDIL)
                {
                    iprvkek = iprvkek.Parent;
                }

                //naplneni SD - srazi se to vcetne ostatnich PKV
                if (ds.Tables["StavebniDily"].Rows.Count > 0)
                {
                    if (ds.Tables["StavebniDily"].Select("kod=" + ((IStavebniDil)iprvkek).KodVety.ToString()).Length == 0)
                    {
                        DataRow dr2 = ds.Tables["StavebniDily"].NewRow();
                        dr2["kod"] = ((IStavebniDil)iprvkek).KodVety;
                        dr2["znacka"] = ((IStavebniDil)iprvkek).VratVlastnost("znacka");
                        dr2["nazev"] = ((IStavebniDil)iprvkek).VratVlastnost("nazev");
                        ds.Tables["StavebniDily"].Rows.Add(dr2);
                    }
                }
                else
                {
                    DataRow dr2 = ds.Tables["StavebniDily"].NewRow();
                    dr2["kod"] = ((IStavebniDil)iprvkek).KodVety;
                    dr2["znacka"] = ((IStavebniDil)iprvkek).VratVlastnost("znacka");
                    dr2["nazev"] = ((IStavebniDil)iprvkek).VratVlastnost("nazev");
                    ds.Tables["StavebniDily"].Rows.Add(dr2);
                }

                if (uroven_group > 2)
                {
                    dr["k_sd"] = ((IStavebniDil)iprvkek).KodVety;
                }
                konecObjekty = false;
                konecKrycListy = false;

                // Climbs further until both entries are settled. The first ancestor above the
                // building part is always taken as the KryciListy entry, since every branch sets
                // konecKrycListy on the first pass; the object search goes on until an ancestor is
                // already in Objekty or its parent is the variant.
                while (konecKrycListy == false || konecObjekty == false)
                {
                    iprvkek = iprvkek.Parent;

                    //naplneni KL - srazi se to vcetne ostatnich PKV
                    if (konecKrycListy == false && ds.Tables["KryciListy"].Rows.Count > 0)
                    {
                        if (ds.Tables["KryciListy"].Select("kod=" + ((IEtapa)iprvkek).KodVety.ToString()).Length != 0)
                        {
                            konecKrycListy = true;
                            if (uroven_group > 1)
                            {
                                dr["k_rozpocet"] = ((IEtapa)iprvkek).KodVety;
                            }
                        }
                        else
                        {
                            konecKrycListy = true;
                            DataRow dr2 = ds.Tables["KryciListy"].NewRow();
                            dr2["kod"] = ((IEtapa)iprvkek).KodVety;
                            dr2["znacka"] = ((IEtapa)iprvkek).VratVlastnost("znacka");
                            dr2["nazev"] = ((IEtapa)iprvkek).VratVlastnost("nazev");
                            ds.Tables["KryciListy"].Rows.Add(dr2);
                            if (uroven_group > 1)
                            {
                                dr["k_rozpocet"] = ((IEtapa)iprvkek).KodVety;
                            }
                        }
                    }
                    else if (konecKrycListy == false)
                    {
                        konecKrycListy = true;
                        DataRow dr2 = ds.Tables["KryciListy"].NewRow();
                        dr2["kod"] = ((IEtapa)iprvkek).KodVety;
                        dr2["znacka"] = ((IEtapa)iprvkek).VratVlastnost("znacka");
                        dr2["nazev"] = ((IEtapa)iprvkek).VratVlastnost("nazev");
                        ds.Tables["KryciListy"].Rows.Add(dr2);
                        if (uroven_group > 1)
                        {
                            dr["k_rozpocet"] = ((IEtapa)iprvkek).KodVety;
                        }
                    }

                    //naplneni objektu - srazi se to vcetne ostatnich PKV
                    if (ds.Tables["Objekty"].Rows.Count > 0)
                    {
                        // On the first pass this is the same ancestor just used for KryciListy, so
                        // a node directly under the variant becomes both entries.
                        if (ds.Tables["Objekty"].Select("kod=" + ((IEtapa)iprvkek).KodVety.ToString()).Length != 0)
                        {
                            konecObjekty = true;
                            if (uroven_group > 0)
                            {
                                dr["k_etapa"] = ((IEtapa)iprvkek).KodVety;
                            }
                        }
                        else if (iprvkek.Parent.TypPrvku == TYP_UZLU.tuVARIANTA)
                        {
                            konecObjekty = true;
                            DataRow dr2 = ds.Tables["Objekty"].NewRow();
                            dr2["kod"] = ((IEtapa)iprvkek).KodVety;
                            dr2["znacka"] = ((IEtapa)iprvkek).VratVlastnost("znacka");
                            dr2["nazev"] = ((IEtapa)iprvkek).VratVlastnost("nazev");
                            ds.Tables["Objekty"].Rows.Add(dr2);
                            if (uroven_group > 0)
                            {
                                dr["k_etapa"] = ((IEtapa)iprvkek).KodVety;
                            }
                        }
                    }
                    else if (iprvkek.Parent.TypPrvku == TYP_UZLU.tuVARIANTA)
                    {
                        konecObjekty = true;
                        DataRow dr2 = ds.Tables["Objekty"].NewRow();
                        dr2["kod"] = ((IEtapa)iprvkek).KodVety;
                        dr2["znacka"] = ((IEtapa)iprvkek).VratVlastnost("znacka");
                        dr2["nazev"] = ((IEtapa)iprvkek).VratVlastnost("nazev");
                        ds.Tables["Objekty"].Rows.Add(dr2);
                        if (uroven_group > 0)
                        {
                            dr["k_etapa"] = ((IEtapa)iprvkek).KodVety;
                        }
                    }
                }
                // The decimal text is turned to a dot form because Select expressions read numeric
                // literals with a dot, while ToString may give a comma under the current culture.
                String filter = "(k_typ_pkv = -1) and (jc_potreby=" + (dr["jc_potreby"].ToString().Trim().Replace(",", ".")) + ") and (znacka_potreby='" + dr["znacka_potreby"].ToString().Trim() + "')";
                // Adds key tests for uroven_group; at level 2 a computed row merges with one of
                // the same price and znacka in the same k_etapa and k_rozpocet, whatever its
                // building part or item. Values outside 0 to 4 add no key test.
                switch (uroven_group)
                {
                    case 4:
                        //podminka ve tvaru - (k_etapa='') and (k_rozpocet='') and (k_sd='') and (k_vety='')
                        filter += " and (k_etapa=" + dr["k_etapa"] + ") and (k_rozpocet=" + dr["k_rozpocet"] + ") and (k_sd=" + dr["k_sd"] + ") and (k_vety=" + dr["k_vety"] + ")";
                        break;
                    case 3:
                        //podminka ve tvaru - (k_etapa='') and (k_rozpocet='') and (k_sd='') and (k_vety is null)
                        filter += " and (k_etapa=" + dr["k_etapa"] + ") and (k_rozpocet=" + dr["k_rozpocet"] + ") and (k_sd=" + dr["k_sd"] + ") and (k_vety is null)";
                        break;
                    case 2:
                        //podminka ve tvaru - (k_etapa='') and (k_rozpocet='') and (k_sd is null) and (k_vety is null)
                        filter += " and (k_etapa=" + dr["k_etapa"] + ") and (k_rozpocet=" + dr["k_rozpocet"] + ") and (k_sd is null) and (k_vety is null)";
                        break;
                    case 1:
                        //podminka ve tvaru - (k_etapa='') and (k_rozpocet is null) and (k_sd is null) and (k_vety is null)
                        filter += " and (k_etapa=" + dr["k_etapa"] + ") and (k_rozpocet is null) and (k_sd is null) and (k_vety is null)";
                        break;
                    case 0:
                        //podminka ve tvaru - (k_etapa is null) and (k_rozpocet is null) and (k_sd is null) and (k_vety is null)
                        filter += " and (k_etapa is null) and (k_rozpocet is null) and (k_sd is null) and (k_vety is null)";
                        break;
                }
                findRow = ds.Tables["Limitka"].Select(filter);
                // With no match the new row is added; otherwise the first match's quantity grows
                // by 1 and its total is recomputed as quantity times unit price, e.g. two items
                // priced 250 in one group give quantity 2 and celk_cena 500. The casts need
                // decimal-typed columns.
                if (findRow.Length < 1)
                {
                    ds.Tables["Limitka"].Rows.Add(dr);
                }
                else
                {
                    findRow[0]["mnozstvi_potreby"] = (decimal)findRow[0]["mnozstvi_potreby"] + (decimal)dr["mnozstvi_potreby"];
                    findRow[0]["celk_cena"] = (decimal)findRow[0]["mnozstvi_potreby"] * (decimal)dr["jc_potreby"];
                }
            }
        }

    }
}
