/*
 * Builds the DataSet for a printed report about a construction node and its contract addenda, and
 * picks one of two stored procedures by the report type in param[3]. Types 2 and 4 climb to the
 * enclosing TD node and call usp_TiskRoz2. They then attach each addendum to its nearest object
 * and merge addenda that share a JRBU code into one row. Other types call usp_TiskRozNavrhInvest,
 * sometimes again with other addendum lists, and copy the extra totals into new Soucty columns.
 * Both paths then pass the result through pridejFirmu and add each item's specifikace text from
 * r_polozky.
 */
using System;
using System.Collections;
using System.Data;

using System.Runtime.Remoting;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer;
using AspeServer.Interface;
using AspeShared;

namespace AspeServer.Jadro
{
    /// <summary>
    /// ses043S implements ITisk on top of JednoduchaTrida; its single method GenerujData returns
    /// the whole report DataSet or throws.
    /// </summary>
    [Modify("XY", "12.10.2004", TypUpravy.Uprava, Popis = "server - Soupis praci - opraveny parametry pro SQL")]
    [Modify("XY", "11.10.2004", TypUpravy.Uprava, Popis = "server - Soupis praci - sql vraci vice tabulek")]
    internal class ses043S : JednoduchaTrida, ITisk
    {
        /// <summary>
        /// param is positional: [0] the IPrvek node, [1] an int that picks the table set in the
        /// non-2/4 path, [2] an int[] of addendum codes or null, [3] the report type, [4] an
        /// addendum code looked up in r_dodatky, [5] a DateTime for types 2 and 4 or an int
        /// otherwise, [6] an optional bool, [7] a bool for types 2 and 4, [8] a value passed
        /// through to the procedure.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                IPrvek prvek = param[0] as IPrvek;
                if (prvek != null)
                {

                    // The node's own properties; both branches replace this DataSet with the
                    // procedure result, but the non-2/4 branch first reads the node's kod from its
                    // first row.
                    DataSet data = prvek.VratVlastnosti("kod");
                    int typHlaseni = (int)param[3];

                    // Types 2 and 4 share this path; type 4 additionally shows unapproved addenda
                    // as approved and deletes merged JRBU rows, while type 2 keeps them marked.
                    if (typHlaseni == 2 || typHlaseni == 4)
                    {
                        object[] hodnoty = new object[6];
                        IPrvek ip = prvek;
                        // The procedure is keyed by the enclosing TD node, so the code climbs from
                        // any deeper node; the node must be a TD node or have one as an ancestor,
                        // and ip is then used for all database queries below.
                        while (ip.TypPrvku != TYP_UZLU.TD)
                        {
                            ip = ip.Parent;
                        }
                        hodnoty[0] = ((IVarianta)ip).KodVety;
                        hodnoty[1] = (int)param[4];
                        // An explicit date in param[5] becomes the third procedure argument;
                        // otherwise hodnoty[2] stays null unless the case below applies.
                        if (param[5] != null)
                        { 
                            hodnoty[2] = (DateTime)param[5];
                        }
                        else if (((IVarianta) ip).VratHodnotuZJineTabulky ((int)param [4], "r_dodatky", "schvaleno") == DBNull.Value && (bool) param[7] == false)
                        {
                            // Reached when no date was given, the addendum in param[4] has no
                            // schvaleno value and param[7] is false: the addendum argument becomes
                            // -1 and a fixed date literal is passed instead.
                            hodnoty[1] = -1;
                            hodnoty[2] = Convert.ToDateTime("6.6.2059");

                        }

                        // param[7] true sends 0 as the state argument and false sends 1; the same
                        // flag gates the approve-all step for type 4 below.
                        if ((bool)param[7])
                        { //stav aktualni - 0, ostatni - 1
                            hodnoty[4] = 0; 
                        }
                        else
                        {
                            hodnoty[4] = 1; 
                        }
                        //11.10.2004
                        hodnoty[3] = 2;
                        hodnoty[5] = param[8];

                        // VratDataSet names the procedure's result sets in this order, and the
                        // code below looks up Varianta, Objekty, Dodatky and Soucty by these
                        // names.
                        string sp = "usp_TiskRoz2";
                        string[] nazTabulek = new string[]{
																				"Zakazka",
																				"Varianta",
																				"Objekty",
																				"KryciListy",
																				"StavebniDily",
																				"Polozky",
																				"Dodatky",
																				"PolozkyDodatku",
																				"Soucty"
                                                                            };
                        data = VratDataSet(sp, hodnoty, nazTabulek);

                        decimal cenaPuvodni;
                        cenaPuvodni = 0;                        

                        //schvali vse
                        if (typHlaseni == 4)
                        {
                            // For type 4 with param[7] true, every addendum row with no schvaleno
                            // value gets schvaleno set to its dat_vyprac date and its invoiced
                            // extra-work and less-work prices set to 0 in the returned DataSet.
                            if ((bool)param[7])
                            {
                                foreach (DataRow row in data.Tables["Dodatky"].Rows)
                                {
                                    if (row["schvaleno"] == null || row["schvaleno"] == DBNull.Value)
                                    {
                                        row["cena_fakt_vice_prace"] = 0;
                                        row["cena_fakt_mene_prace"] = 0;

                                        row["schvaleno"] = row["dat_vyprac"];
                                    }
                                }
                            }
                        }

                        // Sums cenapuv over all Soucty rows into a new column on the first
                        // Varianta row, so Varianta needs at least one row; with no Soucty rows
                        // the total is 0.
                        foreach (DataRow row in data.Tables["Soucty"].Rows)
                        {
                            cenaPuvodni += (decimal)row["cenapuv"];
                        }
                        data.Tables["Varianta"].Columns.Add("cenapuv", typeof(decimal));
                        data.Tables["Varianta"].Rows[0]["cenapuv"] = cenaPuvodni;

                        // Extra Dodatky columns, filled per row below from the object tree;
                        // rezerva is set only on the first row of each JRBU group.
                        data.Tables["Dodatky"].Columns.Add("k_objektu", typeof(int));
                        data.Tables["Dodatky"].Columns.Add("cislo_objektu", typeof(string));
                        data.Tables["Dodatky"].Columns.Add("cislo_podobjektu", typeof(string));
                        data.Tables["Dodatky"].Columns.Add("nazev_objektu", typeof(string));
                        data.Tables["Dodatky"].Columns.Add("rezerva", typeof(decimal));
                        data.Tables["Dodatky"].Columns.Add("zhotovitel", typeof(string));

                        // For each addendum, the loop finds its r_strom node (k_typ_uzlu 17,
                        // k_vety equal to the addendum kod), steps to that node's predecessor and
                        // loads it as an IPrvek so the object it belongs to can be found.
                        foreach (DataRow row in data.Tables["Dodatky"].Rows)
                        {
                            DataSet pom = ((IVarianta)ip).ProvedPrikazVracejiciData("select * from r_strom where k_typ_uzlu = 17 and k_vety =" + row["kod"]);

                            // k_predch holds the parent node's kod; the first query must return a
                            // row, otherwise Rows[0] throws.
                            pom = ((IVarianta)ip).ProvedPrikazVracejiciData("select * from r_strom where  kod =" + pom.Tables[0].Rows[0]["k_predch"]);

                            IPrvek ipom = ((IVarianta)ip).VratIPrvek((int)pom.Tables[0].Rows[0]["kod"], (int)pom.Tables[0].Rows[0]["k_predch"]);

                            // Objekty rows whose kod equals the parent node's KodVety; zero or
                            // several matches send the loop below further up the tree.
                            DataRow[] objekt = data.Tables["Objekty"].Select("kod = " + ((IEtapa)ipom).KodVety);
                            
                            // The sub-object number always comes from the addendum's immediate
                            // parent node, even when the matching object is found higher up.
                            row["cislo_podobjektu"] = ((IEtapa)ipom).VratVlastnost("znacka");

                            // Climbs until exactly one Objekty row matches, stopping before the TD
                            // node; e.g. for an addendum under a sub-object missing from Objekty
                            // whose parent object is present, cislo_objektu gets the parent
                            // object's znacka and cislo_podobjektu the sub-object's.
                            while (objekt.Length != 1 && ipom.Parent.TypPrvku != TYP_UZLU.TD)
                            {
                                ipom = ipom.Parent;
                                objekt = data.Tables["Objekty"].Select("kod = " + ((IEtapa)ipom).KodVety);
                            }
                            // objekt[0] -> nejblizsi objekt nebo podobjekt k dodatku JRBU
                            row["k_objektu"] = objekt[0]["kod"];
                            row["cislo_objektu"] = objekt[0]["znacka"];
                            row["nazev_objektu"] = objekt[0]["nazev"];
                            row["zhotovitel"] = objekt[0]["dodavatel"];
                        }

                        if (typHlaseni == 4 || typHlaseni == 2)
                        {

                            ArrayList seznamJRBU = new ArrayList();
                            // Addenda that belong to a JRBU group, sorted by object and then
                            // sub-object number, so the first row of each group in this order
                            // becomes its representative and the combined name lists the object
                            // numbers in this order.
                            DataRow[] jrbu = data.Tables["Dodatky"].Select("JRBU>0", "cislo_objektu,cislo_podobjektu ASC");

                            decimal cenaJRBU;
                            cenaJRBU = 0;
                            decimal rezerva;
                            rezerva = 0;

                            // Totals of the merged JRBU rows, written to the first Varianta row
                            // after the merge.
                            data.Tables["Varianta"].Columns.Add("CenaJRBU", typeof(decimal));
                            data.Tables["Varianta"].Columns.Add("CenaJRBURezerva", typeof(decimal));

                            foreach (DataRow row in jrbu)
                            {
                                // The JRBU value is read again from the row, so rows already
                                // folded into an earlier representative (now -10) are skipped;
                                // seznamJRBU also keeps each group to a single representative.
                                if ((int)row["JRBU"] > 0 && !seznamJRBU.Contains((int)row["JRBU"]))
                                {
                                    seznamJRBU.Add((int)row["JRBU"]);

                                    // The representative's name gets its own object number, then
                                    // each other member's number in the loop below; e.g. members
                                    // on objects SO01, SO02 and SO03 give the name followed by "
                                    // SO01 SO02 SO03".
                                    row["nazev"] = string.Concat(row["nazev"], " ", row["cislo_objektu"]);

                                    // All rows of the group, the representative included; it is
                                    // skipped below by comparing kod.
                                    DataRow[] dodatkyJRBU = data.Tables["Dodatky"].Select("JRBU=" + row["JRBU"]);
                                    try
                                    {
                                        // The group's reserve comes from r_dodatky_jrbu; a missing
                                        // row, a null value or any query error leaves 0.
                                        row["rezerva"] = Convert.ToDecimal(((IVarianta)ip).ProvedPrikazVracejiciData("select rezerva from r_dodatky_jrbu where kod =" + row["JRBU"]).Tables[0].Rows[0][0]);
                                    }
                                    catch
                                    {
                                        row["rezerva"] = 0;
                                    }

                                    // Each other member's money columns, the DPH and _mena
                                    // variants included, are added into the representative; the
                                    // casts need decimal values in all of them.
                                    foreach (DataRow rowJRBU in dodatkyJRBU)
                                    {
                                        if ((int)row["kod"] != (int)rowJRBU["kod"])
                                        {
                                            row["nazev"] = string.Concat(row["nazev"], " ", rowJRBU["cislo_objektu"]);
                                            row["cena_fakt"] = (decimal)row["cena_fakt"] + (decimal)rowJRBU["cena_fakt"];
                                            row["cena_fakt_vice_prace"] = (decimal)row["cena_fakt_vice_prace"] + (decimal)rowJRBU["cena_fakt_vice_prace"];
                                            row["cena_fakt_mene_prace"] = (decimal)row["cena_fakt_mene_prace"] + (decimal)rowJRBU["cena_fakt_mene_prace"];

                                            row["cena_fakt_vice_prace_mena"] = (decimal)row["cena_fakt_vice_prace_mena"] + (decimal)rowJRBU["cena_fakt_vice_prace_mena"];
                                            row["cena_fakt_mene_prace_mena"] = (decimal)row["cena_fakt_mene_prace_mena"] + (decimal)rowJRBU["cena_fakt_mene_prace_mena"];

                                            row["cena_prov"] = (decimal)row["cena_prov"] + (decimal)rowJRBU["cena_prov"];

                                            row["cena_fakt_mena"] = (decimal)row["cena_fakt_mena"] + (decimal)rowJRBU["cena_fakt_mena"];
                                            row["cena_prov_mena"] = (decimal)row["cena_prov_mena"] + (decimal)rowJRBU["cena_prov_mena"];

                                            row["dph"] = (decimal)row["dph"] + (decimal)rowJRBU["dph"];
                                            row["dph_mena"] = (decimal)row["dph_mena"] + (decimal)rowJRBU["dph_mena"];

                                            // -10 marks the row as merged, so it no longer passes
                                            // JRBU>0 checks, and type 4 deletes it below.
                                            rowJRBU["JRBU"] = -10;
                                        }
                                    }

                                }
                            }
                            if (typHlaseni == 4)
                            {
                                // Type 4 removes rows with negative JRBU one at a time, running
                                // the Select again after each removal until none is left; this
                                // also removes any row that arrived from the procedure with a
                                // negative JRBU, while type 2 keeps them all.
                                while (data.Tables["Dodatky"].Select("JRBU<0").Length != 0)
                                {
                                    data.Tables["Dodatky"].Rows.Remove(data.Tables["Dodatky"].Select("JRBU<0")[0]);
                                    data.Tables["Dodatky"].AcceptChanges();
                                }
                            }

                            // Only representatives still have JRBU>0 here, so each group counts
                            // once: e.g. two groups with merged cena_fakt 100 and 50 and reserves
                            // 10 and 0 give CenaJRBU 150 and CenaJRBURezerva 10.
                            cenaJRBU = 0;
                            foreach (DataRow row in data.Tables["Dodatky"].Rows)
                            {
                                if ((int)row["JRBU"] > 0)
                                {
                                    cenaJRBU += (decimal)row["cena_fakt"];
                                    rezerva += (decimal)row["rezerva"];
                                }
                            }

                            data.Tables["Varianta"].Rows[0]["CenaJRBU"] = cenaJRBU;
                            data.Tables["Varianta"].Rows[0]["CenaJRBURezerva"] = rezerva;


                        }


                    }//(typHlaseni == 2)
                    else
                    {
                       

                        //natahnuti ceny za dodatek

                        string[] nazvy;

                        // The other types pass nine arguments; the last is 1 only for type 3, and
                        // hodnoty[3] is never set, so it stays null.
                        object[] hodnoty = new object[9];
                        if (typHlaseni == 3)
                            hodnoty[8] = 1;
                        else
                            hodnoty[8] = 0;
                        
                        // The node's kod, taken from its property DataSet before data is replaced.
                        hodnoty[0] = (int)data.Tables[0].Rows[0]["kod"];
                        hodnoty[1] = (int)param[1];
                        hodnoty[2] = null;

                        ArrayList dodatkyJRBU = new ArrayList();

                        SQLIntListCreator slc = new SQLIntListCreator();

                        // Builds the addendum list argument from param[2]; with no codes
                        // hodnoty[2] stays null.
                        if (param[2] != null)
                        {
                            // Type 5 may add param[4] and keep only codes that belong to a JRBU
                            // group; param[6] chooses the variant.
                            if (typHlaseni == 5)
                            {
                                if (param[6] is bool)
                                {
                                    // param[6] true: the list gets param[4] plus only codes whose
                                    // k_dodatek_jrbu is above 0, while dodatkyJRBU keeps every
                                    // code for the second procedure run below; a failing lookup
                                    // just leaves the code out of the list.
                                    if ((bool)param[6])
                                        {
                                       
                                        slc.AddValue((int)param[4]);
                                        foreach (int kod in (int[])param[2])
                                        {
                                            dodatkyJRBU.Add(kod);    
                                            try
                                            {
                                                if ((int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select isnull(k_dodatek_jrbu,0) from r_dodatky where kod=" + kod) > 0)
                        {
                                                    slc.AddValue(kod);
                        }
                    }
                                            catch
                    {
                    }
                        }
                    }
                                    else
                                    {
                                        // param[6] false: every code goes into both lists
                                        // unfiltered.
                                        foreach (int kod in (int[])param[2])
                                        {
                                            slc.AddValue(kod);
                                            dodatkyJRBU.Add(kod);
                                        }
                                    }
                                }
                                else
                                {
                                    // param[6] missing or not a bool: the same filtering as the
                                    // true case, but dodatkyJRBU stays empty, so the second run
                                    // below does not happen.
                                    slc.AddValue((int)param[4]);
                                    foreach (int kod in (int[])param[2])
                                    {
                                        try
                                        {
                                            if ((int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select isnull(k_dodatek_jrbu,0) from r_dodatky where kod=" + kod) > 0)
                                            {
                                                slc.AddValue(kod);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Types other than 5 pass all codes unfiltered.
                                foreach (int kod in (int[])param[2])
                                {
                                    slc.AddValue(kod);
                                }
                            }
                            hodnoty[2] = slc.GetList();
                        }
                        // param[5] is optional here and must be an int when present; without it
                        // hodnoty[4] stays null.
                        if (param.Length > 5 && param[5] != null)
                        {
                            hodnoty[4] = (int)param[5];
                        }

                        hodnoty[5] = 2;
                        // 1 when the report is for a TD node itself, else 0.
                        hodnoty[6] = prvek.TypPrvku == TYP_UZLU.TD ? 1 : 0;
                        hodnoty[7] = (int)param[4];


                        string sp = "usp_TiskRozNavrhInvest";
                        // param[1] equal to 0 names the full ten tables, addenda and Kategorie
                        // included; any other value names seven tables, leaves the last three
                        // names null and puts Soucty seventh.
                        if ((int)param[1] == 0)
                        {                            
                            nazvy = new string[]{
							"Zakazka",
							"Varianta",
							"Objekty",
							"KryciListy",
							"StavebniDily",
							"Polozky",
							"Dodatky",
							"PolozkyDodatku",
							"Soucty",
							"Kategorie"};
                        }
                        else
                            nazvy = new string[]{
						"Zakazka",
						"Varianta",
						"Objekty",
						"KryciListy",
                        "StavebniDily",
						"Polozky",
						"Soucty",
						null,
						null,
						null
						};
                        //12.10.2004
                        data = VratDataSet(sp, hodnoty, nazvy);

                        // The Kategorie and PolozkyDodatku steps check the table at the expected
                        // position by name before changing it.
                        if (data.Tables.Count > 8)
                        {
                            if (data.Tables[9].TableName == "Kategorie")
                            {
                                // Collapses all category rows into one by appending the first
                                // column of row 1 to row 0 and removing row 1 until one row is
                                // left; i never changes because each removal shifts the next row
                                // to index 1, e.g. rows "A ", "B", "C" become "A, B, C".
                                if (data.Tables[9].Rows.Count > 1)
                                {
                                    int i = 1;
                                    while (data.Tables[9].Rows.Count > 1)
                                    {
                                        data.Tables[9].Rows[0][0] = data.Tables[9].Rows[0][0].ToString().Trim() + ", " + data.Tables[9].Rows[i][0].ToString().Trim();
                                        data.Tables[9].Rows.Remove(data.Tables[9].Rows[i]);
                                        data.Tables[9].AcceptChanges();
                                    }

                                }
                                else if (data.Tables[9].Rows.Count == 0)
                                {
                                    // With no categories, a single row with an empty znacka is
                                    // added so the report still finds one row.
                                    DataRow droww = data.Tables[9].NewRow();
                                    droww["znacka"] = "";
                                    data.Tables[9].Rows.Add(droww);
                                    data.Tables[9].AcceptChanges();
                                }
                            }

                            #region vyhledani FAKTUROVANYCH DODATKU
                            // For each item, derives its current quantity and the split into extra
                            // and reduced work from addendum item rows outside any JRBU group
                            // (k_dodatek_jrbu below 1).
                            if (data.Tables[7].TableName == "PolozkyDodatku")
                            {
                                
                                data.Tables["Polozky"].Columns.Add("akt_mnozstvi", typeof(decimal)); //aktualni skutecne vyplacene mnozstvi
                                data.Tables["Polozky"].Columns.Add("mene_prace", typeof(decimal));
                                data.Tables["Polozky"].Columns.Add("vice_prace", typeof(decimal));
                                foreach (DataRow row in data.Tables["Polozky"].Rows)
                                {
                                    decimal mnozstviDodatky; // mnozstvi vsech fakturovanych dodatku
                                    mnozstviDodatky = 0;
                                    decimal meneOrigin;
                                    meneOrigin = 0;
                                    decimal viceOrigin;
                                    viceOrigin = 0;

                                    foreach (DataRow polDod in data.Tables["PolozkyDodatku"].Select(
                                                                "k_polozka = " + row["kod"] + " and k_dodatek_jrbu<1"))
                                    {
                                        // Rows whose mnozstvi is DBNull or not a decimal are
                                        // ignored.
                                        if (polDod["mnozstvi"] is decimal)
                                        {
                                            // Each used row counts toward the total, and mnozstvi
                                            // times joc picks the bucket: positive is extra work,
                                            // zero or negative is reduced work; e.g. mnozstvi_puv
                                            // 10 with rows of +3 and -2 (joc 50 each) gives
                                            // akt_mnozstvi 11, vice_prace 3 and mene_prace -2.
                                            mnozstviDodatky = (decimal)mnozstviDodatky + Convert.ToDecimal(polDod["mnozstvi"]);

                                            //kontrola zda se jedna o vice prace nebo mene prace...
                                            if (Convert.ToDecimal(polDod["mnozstvi"]) * Convert.ToDecimal(polDod["joc"]) > (decimal)0)
                                            {
                                                viceOrigin = (decimal)viceOrigin + Convert.ToDecimal(polDod["mnozstvi"]);
                                            }
                                            else
                                            {
                                                meneOrigin = (decimal)meneOrigin + Convert.ToDecimal(polDod["mnozstvi"]);
                                            }
                                        }
                                    }
                                    //puvodni mnozstvi plus mnozstvi z dodatku
                                    if (row["mnozstvi_puv"] is decimal)
                                    {
                                        // An item without an original quantity gets only the sum
                                        // from the addenda.
                                        row["akt_mnozstvi"] = Convert.ToDecimal(row["mnozstvi_puv"]) + mnozstviDodatky;
                                    }
                                    else
                                        row["akt_mnozstvi"] = mnozstviDodatky;
                                    row["vice_prace"] = viceOrigin;
                                    row["mene_prace"] = meneOrigin;
                                }
                            }
                            #endregion

                        } 
                        // Totals for the type-5 addendum list; they are filled only when
                        // dodatkyJRBU has codes and otherwise stay DBNull.
                        data.Tables["Soucty"].Columns.Add("cena_S_dodatky_sezn", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_Jen_dodatky_sezn", typeof(decimal));

                        data.Tables["Soucty"].Columns.Add("cena_meneprace_sezn", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_viceprace_sezn", typeof(decimal));

                        data.Tables["Soucty"].Columns.Add("cena_S_dodatky_mena_sezn", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_Jen_dodatky_mena_sezn", typeof(decimal));

                        data.Tables["Soucty"].Columns.Add("cena_viceprace_mena_sezn", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_meneprace_mena_sezn", typeof(decimal));


                        //seznameni JRBU dodatku...
                        if (dodatkyJRBU.Count > 0)
                        {
                            // A second run of the same procedure with every code from param[2],
                            // unfiltered and without param[4]; all other arguments stay unchanged.
                            slc = new SQLIntListCreator(); ;
                            foreach (int kod in dodatkyJRBU)
                            {
                                slc.AddValue(kod);
                            }
                            hodnoty[2] = slc.GetList();

                            // Only the first Soucty row of that run is copied, into the first
                            // Soucty row of the main result.
                            DataRow roww = VratDataSet(sp, hodnoty, nazvy).Tables["Soucty"].Rows[0];
                            DataRow rowww = data.Tables["Soucty"].Rows[0];
                            rowww["cena_S_dodatky_sezn"] = roww["CenaDod"];
                            rowww["cena_S_dodatky_mena_sezn"] = roww["CenaDod_mena"];

                            rowww["cena_Jen_dodatky_sezn"] = roww["CenaJenDod"];
                            rowww["cena_Jen_dodatky_mena_sezn"] = roww["CenaJenDod_mena"];

                            rowww["cena_meneprace_sezn"] = roww["CenaDod_meneprace"];
                            rowww["cena_viceprace_sezn"] = roww["CenaDod_viceprace"];

                            rowww["cena_viceprace_mena_sezn"] = roww["CenaDod_mena_viceprace"];
                            rowww["cena_meneprace_mena_sezn"] = roww["CenaDod_mena_meneprace"];



                        }

                        // Totals with addenda; the values below are set only when the node is an
                        // ET node, otherwise these columns stay DBNull.
                        data.Tables["Soucty"].Columns.Add("cena_S_dodatky", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_Jen_dodatky", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_viceprace", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_meneprace", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_S_dodatky_mena", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_Jen_dodatky_mena", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_viceprace_mena", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("cena_meneprace_mena", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("DPH_S_dodatky", typeof(decimal));
                        data.Tables["Soucty"].Columns.Add("DPH_S_dodatky_mena", typeof(decimal));
                        // For an ET node the procedure runs again with the codes of all addenda in
                        // the second table from VratDodatky, in place of the param[2] list.
                        if (prvek.TypPrvku == TYP_UZLU.ET)
                        { //etapa - mozna jsou pridany dodatky
                            DataSet dodatky = ((IEtapa)prvek).VratDodatky();
                            slc = new SQLIntListCreator(); ;
                            foreach (DataRow row in dodatky.Tables[1].Rows)
                            {
                                slc.AddValue(row["kod"]);
                            }
                            hodnoty[2] = slc.GetList();

                            // Each Soucty row of that run overwrites the same target row, so the
                            // last one wins; with no rows the columns stay DBNull.
                            DataSet souctyDodatku = VratDataSet(sp, hodnoty, nazvy);
                            DataRow trowww = data.Tables["Soucty"].Rows[0];
                            foreach (DataRow row in souctyDodatku.Tables["Soucty"].Rows)
                            {
                                trowww["cena_S_dodatky"] = row["CenaDod"];
                                trowww["cena_S_dodatky_mena"] = row["CenaDod_mena"];

                                trowww["cena_Jen_dodatky"] = row["CenaJenDod"];
                                trowww["cena_Jen_dodatky_mena"] = row["CenaJenDod_mena"];

                                trowww["cena_meneprace"] = row["CenaDod_meneprace"];
                                trowww["cena_viceprace"] = row["CenaDod_viceprace"];

                                trowww["cena_viceprace_mena"] = row["CenaDod_mena_viceprace"];
                                trowww["cena_meneprace_mena"] = row["CenaDod_mena_meneprace"];
                            }
                        }
                    }
                    // pridejFirmu runs for every report type and its result replaces data; the
                    // check below tests that result for null before use.
                    data = pridejFirmu(data);

                    // Adds each item's r_polozky specifikace text by kod, one query per row; a
                    // DBNull value becomes an empty string through ToString.
                    if (data != null && data.Tables.Contains("Polozky"))
                    {
                        data.Tables["Polozky"].Columns.Add("specifikace", typeof(string));
                        for (int i = 0; i < data.Tables["Polozky"].Rows.Count; i++)
                        {
                            int kod = (int)data.Tables["Polozky"].Rows[i]["kod"];
                            object obj = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(@"specifikace",
                                                                  @"r_polozky", string.Format(@"kod = {0}", kod));
                            data.Tables["Polozky"].Rows[i]["specifikace"] = obj.ToString();
                        }
                        // Marks every added and edited row as unchanged before return; this runs
                        // only when a Polozky table exists.
                        data.AcceptChanges();
                    }

                    return data;
                }
            }

            // Reached only when param is null or param[0] is not an IPrvek.
            throw new AspeException(ErrorID.ZADAN_PRAZDNY_PARAMETR, SdileneObjekty.ChyboveHlaseni(ErrorID.ZADAN_PRAZDNY_PARAMETR));
        }


    }
}
