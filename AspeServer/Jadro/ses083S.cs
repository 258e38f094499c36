/*
 * Builds the DataSet behind a budget print with its amendments, starting from the tree element in
 * param[0] and a print type in param[3]. The method climbs from that element to its enclosing
 * VARIANTA node. It then runs one of two families of stored-procedure calls through the inherited
 * VratDataSet. Types 1, 3, 5, 6 and 7 call usp_TiskRoz2, attach object data to each amendment and
 * total the original prices. Types 8, 9 and 15–18 call a usp_TiskRozNavrhInvest2016 procedure,
 * derive current quantities per item, and may repeat the call with other amendment lists to fill
 * extra total columns in Soucty. A null param or a non-IPrvek param[0] throws AspeException with
 * BadParams.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Holds no state of its own; every call to GenerujData works only on its arguments and the
    /// inherited VratDataSet and pridejFirmu.
    /// </summary>
    class ses083S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        /// <summary>
        /// Besides the slots listed below, the first branch reads param[7] as a bool and passes
        /// param[8] through, and the second branch reads param[6] as an optional bool, so the
        /// caller must size the array to match the print type.
        /// </summary>
        public DataSet GenerujData(object[] param)
        {
            #region Parametry
            //param[0] ... stavba/varianta...
            //param[1] .. varianta
            //param[2] .. kody dodatku nebo null
            //param[3] .. tisak/seznam
            //param[4] .. kod dodatku pro ktery se tiskne sezn
            //param[5] .. datum predani pro MARK

            #endregion Parametry

            if (param != null)
            {
                // Any non-IPrvek first argument, including null, falls to the BadParams exception
                // at the end of this if.
                if (param[0] is IPrvek)
                {
                    IPrvek prvek = (IPrvek)param[0];

                    DataSet ds = new DataSet();
                    // param[3] must be a boxed int, otherwise the cast throws InvalidCastException
                    // before any database work is done.
                    int Typ = (int)param[3];
                    // Read from the starting element before the climb below, so the "kod" used
                    // later as paramTb[0] belongs to that element and not to the variant.
                    DataSet dsVlastnosti = prvek.VratVlastnosti(new string[] { "kod" });//ziskam pouze projekt nebo jeho jouble
                    //najdu stavbu
                    IPrvek puvodniPrvek = prvek;

                    // Stops at the first node, the element itself included, whose type is
                    // VARIANTA; puvodniPrvek keeps the starting node for the later checks that
                    // depend on where printing began.
                    while (prvek.TypPrvku != TYP_UZLU.VARIANTA)
                    {
                        prvek = prvek.Parent;
                    }

                    int KodProjektu = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kod from r_strom where k_typ_uzlu=11 and k_vety = " + ((IVarianta)prvek).KodVety.ToString());

                    // Two families of cases, each ending in its own return; a Typ matching neither
                    // leaves the switch and the method returns null.
                    switch (Typ)
                    {
                        case 1:
                        case 3://tisk rozpoctu pro MARK
                        case 5:
                        case 6:
                        case 7:
                            // Slot layout for usp_TiskRoz2: [0] variant record key, [1] amendment
                            // code or -1, [2] cut-off date or null, [3] constant 2, [4] 0 or 1
                            // from param[7], [5] param[8] passed through unchanged.
                            object[] paramTa = new object[6];
                            paramTa[0] = ((IVarianta)prvek).KodVety;
                            paramTa[1] = (int)param[4];
                            // In this branch param[5] must be a DateTime, while the other branch
                            // reads the same slot as an int; when it is null and the amendment has
                            // no approval value and param[7] is false, the code switches to the -1
                            // user and a fixed date, otherwise slot 2 stays null.
                            if (param[5] != null)
                            {
                                paramTa[2] = (DateTime)param[5];
                            }
                            else if (((IVarianta)prvek).VratHodnotuZJineTabulky((int)param[4], "r_dodatky", "schvaleno") == DBNull.Value && ((bool)param[7]) == false)	//nebyly zadany praametry pro slozeni seznamu
                            {
                                //-1 je id_user pro doprojektovani		
                                paramTa[1] = -1;
                                // The literal is parsed with the current culture, so its reading
                                // as day-month order depends on the server's culture settings.
                                paramTa[2] = Convert.ToDateTime("6.6.2059");
                            }
                            // param[7] must be a boxed bool here; true sends 0 in slot 4 and false
                            // sends 1.
                            if ((bool)param[7])
                            {
                                paramTa[4] = 0;
                            }
                            else
                            {
                                paramTa[4] = 1;
                            }
                            paramTa[3] = 2;//main projekt
                            paramTa[5] = param[8];

                            // The names are given to the returned tables in order, and all
                            // following code looks the tables up by these names, so the
                            // procedure's result order has to match this list.
                            ds = this.VratDataSet("usp_TiskRoz2", paramTa, "Zakazka", "Varianta", "Objekty", "KryciListy", "StavebniDily", "Polozky", "Dodatky", "PolozkyDodatku", "Soucty");

                            // Holds the sum of cenapuv over every Soucty row, e.g. rows of 100 and
                            // 250 give 350.
                            decimal CenaObektyVcetnePuvodnihoRozpoctu;
                            CenaObektyVcetnePuvodnihoRozpoctu = 0;
                            // For amendments with no approval value, this block zeroes the
                            // extra-work and reduced-work prices and copies dat_vyprac into
                            // schvaleno, so those rows print with zero change.
                            if (Typ == 4 || Typ == 9)
                            {
                                //mazu rozdelene dodatky které nejsou zatím schválené-to je pro pripad, kdy se posila cela dodatek v emailu a sloucis mi ho pro odeslání MARKu
                                //nejdriv mymazu obsah techle dodatku
                                if (((bool)param[7]))
                                {
                                    // Changing field values while looping over Rows is allowed
                                    // because no row is added or removed in this loop.
                                    foreach (DataRow drToDel in ds.Tables["Dodatky"].Rows)
                                    {
                                        if (drToDel["schvaleno"] == null || drToDel["schvaleno"] == DBNull.Value)
                                        {
                                            drToDel["cena_fakt_vice_prace"] = 0;
                                            drToDel["cena_fakt_mene_prace"] = 0;
                                            drToDel["schvaleno"] = drToDel["dat_vyprac"];
                                        }
                                    }
                                }
                            }

                            // A DBNull cenapuv makes the decimal cast throw, so the procedure must
                            // return a value in every Soucty row.
                            foreach (DataRow drS in ds.Tables["Soucty"].Rows)
                            {
                                CenaObektyVcetnePuvodnihoRozpoctu += (decimal)drS["cenapuv"];
                            }

                            // The total is written to the first Varianta row only, which assumes
                            // the procedure returned at least one variant row.
                            ds.Tables["Varianta"].Columns.Add("cenapuv", typeof(decimal));
                            ds.Tables["Varianta"].Rows[0]["cenapuv"] = CenaObektyVcetnePuvodnihoRozpoctu;
                            // These six columns start as DBNull and are filled per amendment in
                            // the loop below; rezerva is written only in the JRBU block further
                            // down.
                            ds.Tables["Dodatky"].Columns.Add("k_objektu", typeof(int));
                            ds.Tables["Dodatky"].Columns.Add("cislo_objektu", typeof(string));
                            ds.Tables["Dodatky"].Columns.Add("cislo_podobjektu", typeof(string));
                            ds.Tables["Dodatky"].Columns.Add("nazev_objektu", typeof(string));
                            ds.Tables["Dodatky"].Columns.Add("rezerva", typeof(decimal));
                            ds.Tables["Dodatky"].Columns.Add("zhotovitel", typeof(string));
                            //tohle musi byt kvuli tisku etapy, jinak vrati celej dodatek
                            foreach (DataRow dr in ds.Tables["Dodatky"].Rows)
                            {
                                // Finds the tree node of type 17 for this amendment, then its
                                // parent node; both queries must return a row, or Rows[0] throws.
                                DataSet dsTmp = ((IVarianta)prvek).ProvedPrikazVracejiciData("select * from r_strom where k_typ_uzlu = 17 and k_vety =" + dr["kod"]);
                                // The parent node found here is passed, with its own parent code,
                                // to VratIPrvek to get a live element that can be walked upward.
                                dsTmp = ((IVarianta)prvek).ProvedPrikazVracejiciData("select * from r_strom where  kod =" + dsTmp.Tables[0].Rows[0]["k_predch"]);
                                // The cast to IEtapa on the next lines requires this node to be an
                                // etapa-type element.
                                IPrvek prvTmp = ((IVarianta)prvek).VratIPrvek((int)dsTmp.Tables[0].Rows[0]["kod"], (int)dsTmp.Tables[0].Rows[0]["k_predch"]);
                                // Looks for this node's record among the Objekty rows; the loop
                                // below climbs while there is not exactly one match.
                                DataRow[] drsTmp = ds.Tables["Objekty"].Select("kod = " + ((IEtapa)prvTmp).KodVety);
                                // Taken from the lowest node before the climb, so the sub-object
                                // mark stays at this level while the object columns come from
                                // whichever ancestor matches.
                                dr["cislo_podobjektu"] = ((IEtapa)prvTmp).VratVlastnost("znacka");

                                // Stops at the first level with exactly one Objekty match, or when
                                // the next parent is the variant; in the second case drsTmp can
                                // still be empty, and drsTmp[0] below then throws.
                                while (drsTmp.Length != 1 && prvTmp.Parent.TypPrvku != TYP_UZLU.VARIANTA)
                                {
                                    prvTmp = prvTmp.Parent;
                                    drsTmp = ds.Tables["Objekty"].Select("kod = " + ((IEtapa)prvTmp).KodVety);
                                }
                                // The matched object row supplies the key, mark, name and
                                // contractor copied to the amendment.
                                dr["k_objektu"] = drsTmp[0]["kod"];
                                dr["cislo_objektu"] = drsTmp[0]["znacka"];
                                dr["nazev_objektu"] = drsTmp[0]["nazev"];
                                dr["zhotovitel"] = drsTmp[0]["dodavatel"];
                            }

                            //soucet JRBU
                            if (Typ == 4 || Typ == 2 || Typ == 9)
                            {
                                // Holds the JRBU group codes already merged, so each group is
                                // folded into a single row only once.
                                ArrayList alTmp = new ArrayList();
                                // Sorting by object and then sub-object number makes the first row
                                // met in each group the one that keeps the merged totals.
                                DataRow[] drsDodatky = ds.Tables["Dodatky"].Select("JRBU>0", "cislo_objektu,cislo_podobjektu ASC");
                                decimal CenaDodatkyVcetneJRBU;
                                CenaDodatkyVcetneJRBU = 0;
                                decimal CenaDodatkyRezervy;
                                CenaDodatkyRezervy = 0;

                                // Two variant-level totals, filled after the merge.
                                ds.Tables["Varianta"].Columns.Add("CenaJRBU", typeof(decimal));
                                ds.Tables["Varianta"].Columns.Add("CenaJRBURezerva", typeof(decimal));

                                foreach (DataRow dr in drsDodatky)
                                {
                                    // Only the first row of a group enters this block; later rows
                                    // of the same group are skipped here and folded into this one
                                    // below.
                                    if (!alTmp.Contains((int)dr["JRBU"]))
                                    {
                                        alTmp.Add((int)dr["JRBU"]);
                                        // The name gains the object number here, and gains one
                                        // more object number for each other member of the group.
                                        dr["nazev"] = dr["nazev"] + " " + dr["cislo_objektu"];
                                        // The result includes the current row itself, which the
                                        // kod comparison below skips.
                                        DataRow[] drs = ds.Tables["Dodatky"].Select("JRBU=" + dr["JRBU"]);
                                        try
                                        {
                                            // The reserve comes from r_dodatky_jrbu by group code;
                                            // a missing row or a DBNull value throws and falls to
                                            // the catch.
                                            dr["rezerva"] = Convert.ToDecimal(((IVarianta)prvek).ProvedPrikazVracejiciData("select rezerva from r_dodatky_jrbu where kod =" + dr["JRBU"]).Tables[0].Rows[0][0]);
                                        }
                                        catch
                                        {
                                            // Any failure of the lookup leaves a zero reserve, so
                                            // the reserve sum further down never meets a DBNull in
                                            // a group-head row.
                                            dr["rezerva"] = Decimal.Zero;
                                        }
                                        // Example: two rows with JRBU 5 and cena_fakt 100 and 40;
                                        // the first row becomes 140, and the second is marked -10
                                        // so later totals and removal skip it.
                                        foreach (DataRow drPripocitej in drs)
                                        {
                                            if ((int)dr["kod"] != (int)drPripocitej["kod"])
                                            {
                                                dr["nazev"] = dr["nazev"] + " " + drPripocitej["cislo_objektu"];
                                                dr["cena_fakt"] = (decimal)dr["cena_fakt"] + (decimal)drPripocitej["cena_fakt"];
                                                dr["cena_fakt_vice_prace"] = (decimal)dr["cena_fakt_vice_prace"] + (decimal)drPripocitej["cena_fakt_vice_prace"];
                                                dr["cena_fakt_mene_prace"] = (decimal)dr["cena_fakt_mene_prace"] + (decimal)drPripocitej["cena_fakt_mene_prace"];
                                                dr["cena_fakt_vice_prace_mena"] = (decimal)dr["cena_fakt_vice_prace_mena"] + (decimal)drPripocitej["cena_fakt_vice_prace_mena"];
                                                dr["cena_fakt_mene_prace_mena"] = (decimal)dr["cena_fakt_mene_prace_mena"] + (decimal)drPripocitej["cena_fakt_mene_prace_mena"];
                                                dr["cena_prov"] = (decimal)dr["cena_prov"] + (decimal)drPripocitej["cena_prov"];
                                                dr["cena_fakt_mena"] = (decimal)dr["cena_fakt_mena"] + (decimal)drPripocitej["cena_fakt_mena"];
                                                dr["cena_prov_mena"] = (decimal)dr["cena_prov_mena"] + (decimal)drPripocitej["cena_prov_mena"];
                                                dr["dph"] = (decimal)dr["dph"] + (decimal)drPripocitej["dph"];
                                                dr["dph_mena"] = (decimal)dr["dph_mena"] + (decimal)drPripocitej["dph_mena"];

                                                //oznaceni ze je dodatek JRBU normalniho dodatku
                                                drPripocitej["JRBU"] = -10;
                                            }
                                        }
                                    }
                                }

                                // Removes the rows marked with a negative JRBU; Select runs again
                                // after each removal so the array never holds a deleted row, and
                                // the loop ends once none are left.
                                if (Typ == 4 || Typ == 9)
                                {
                                    //smazani jrbu dodatku priclenenych jinam
                                    while (ds.Tables["Dodatky"].Select("JRBU<0").Length != 0)
                                    {
                                        ds.Tables["Dodatky"].Rows.Remove(ds.Tables["Dodatky"].Select("JRBU<0")[0]);
                                        ds.Tables["Dodatky"].AcceptChanges();
                                    }
                                }

                                //scitani celkove ceny jrbu dodatku
                                CenaDodatkyVcetneJRBU = 0;
                                // Only rows with a positive JRBU are counted, and after the merge
                                // these are the group heads alone, so merged amounts are not added
                                // twice.
                                foreach (DataRow dr in ds.Tables["Dodatky"].Rows)
                                {
                                    if ((int)dr["JRBU"] > 0)
                                    {
                                        CenaDodatkyVcetneJRBU += (decimal)dr["cena_fakt"];
                                        CenaDodatkyRezervy += (decimal)dr["rezerva"];
                                    }
                                }

                                // Both totals go onto the first Varianta row, next to cenapuv.
                                ds.Tables["Varianta"].Rows[0]["CenaJRBU"] = CenaDodatkyVcetneJRBU;
                                ds.Tables["Varianta"].Rows[0]["CenaJRBURezerva"] = CenaDodatkyRezervy;
                            }
                            return ds;
                        // Second family: budget-proposal and spreadsheet prints built on a
                        // ten-slot parameter array.
                        case 8://tisk navrhu rozpoctu
                        case 9://tisk do excelu
                        case 15://tisk do excelu schvalene dodatky
                        case 16://tisk do excelu neschválené pouze navrhovany stav
                        case 17:////tisk do excelu neschválené PRVNI sloupec PUVODNI CENA
                        case 18:////tisk do excelu neschválené
                            //param[0] ... stavba/varianta...
                            //param[1] .. varianta
                            //param[2] .. kody dodatku nebo null
                            //param[3] .. tisak/seznam
                            //param[4] .. kod dodatku pro ktery se tiskne sezn

                            object[] paramTb = new object[10];
                            if (Typ == 8)
                            {
                                paramTb[8] = 0;
                            }
                            else
                            {
                                paramTb[8] = 0;
                            }
                            // The first slot takes the kod of the element printing began from,
                            // read before the climb to the variant.
                            paramTb[0] = (int)dsVlastnosti.Tables[0].Rows[0]["kod"];
                            // param[1] must be a boxed int; the same value decides the table list
                            // further down.
                            paramTb[1] = (int)param[1];
                            paramTb[2] = null;

                            //ceny pro vsechny dodatky ( zatim bez secteni DPH )
                            ArrayList alCenySezn = new ArrayList();
                            SQLIntListCreator szp = new SQLIntListCreator();
                            // Builds two lists: szp is sent to the procedure now, and alCenySezn
                            // drives a second call that fills the _sezn totals.
                            if (param[2] != null)
                            {
                                // For spreadsheet types, param[6] decides which amendments are
                                // sent; print type 8 falls to default and sends every given code.
                                switch (Typ)
                                {
                                    case 9:
                                    case 15:
                                    case 16:
                                    case 17:
                                    case 18:
                                        // A true param[6] sends the printed amendment param[4]
                                        // plus those codes from param[2] linked to a JRBU
                                        // amendment, and keeps every code for the extra totals;
                                        // false sends and keeps all codes; a non-bool value
                                        // behaves like true but keeps none.
                                        if (param[6] is bool)
                                        {
                                            if ((bool)param[6])
                                            {
                                                szp.AddValue((int)param[4]);
                                                foreach (int i in (int[])param[2])
                                                {//zde to je kvuli tomu, aby se nasbiraly i vsechny jrbu dodatky pro soucet
                                                    alCenySezn.Add(i);
                                                    // A lookup that throws for a code simply leaves that
                                                    // code out of the list.
                                                    try//pokud by se odtud rusil dodatek, tak system chodnotu nenajde
                                                    {
                                                        if ((int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select isnull(k_dodatek_jrbu,0) from r_dodatky where kod=" + i) > 0)
                                                        {
                                                            szp.AddValue(i);
                                                        }
                                                    }
                                                    catch
                                                    { }
                                                }
                                            }
                                            else
                                            {
                                                foreach (int i in (int[])param[2])
                                                {
                                                    szp.AddValue(i);
                                                    alCenySezn.Add(i);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Same selection as the true case above, except that
                                            // alCenySezn stays empty, so the _sezn totals are not
                                            // filled.
                                            szp.AddValue((int)param[4]);
                                            foreach (int i in (int[])param[2])
                                            {//zde to je kvuli tomu, aby se nasbiraly i vsechny jrbu dodatky pro soucet
                                                try//pokud by se odtud rusil dodatek, tak system chodnotu nenajde
                                                {
                                                    if ((int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select isnull(k_dodatek_jrbu,0) from r_dodatky where kod=" + i) > 0)
                                                    {
                                                        szp.AddValue(i);
                                                    }
                                                }
                                                catch
                                                { }
                                            }
                                        }
                                        break;
                                    default:
                                        // Print type 8 sends every given amendment code without
                                        // checking for JRBU links.
                                        foreach (int i in (int[])param[2])
                                        {
                                            szp.AddValue(i);
                                        }
                                        break;
                                }
                                // Slot 2 stays null when param[2] is null, and the procedure then
                                // gets no amendment list.
                                paramTb[2] = szp.GetList();
                            }

                            // Unlike the first branch, param[5] here must be a boxed int, and it
                            // goes to slot 4.
                            if (param.Length > 5)
                            {
                                if (param[5] != null)
                                {
                                    paramTb[4] = (int)param[5];
                                }
                            }
                            paramTb[5] = 2;//main-projekt
                            // Flags whether printing started at the variant itself (1) or at a
                            // lower node (0).
                            paramTb[6] = (puvodniPrvek.TypPrvku == TYP_UZLU.VARIANTA) ? 1 : 0;
                            // param[4] must be a boxed int, since the cast runs unconditionally.
                            paramTb[7] = (int)param[4];//ktery dodatek se tiskne
                            // Only type 17 sends 0 in slot 9; every other type in this family
                            // sends 1.
                            if (Typ == 17)
                            {
                                paramTb[9] = 0;
                            }
                            else
                            {
                                paramTb[9] = 1;
                            }

                            string proc;
                            // Print type 8 uses its own procedure; the spreadsheet types share the
                            // other one.
                            if (Typ == 8)
                            {
                                proc = "usp_TiskRozNavrhInvest2016Pr8";
                            }
                            else
                            {
                                proc = "usp_TiskRozNavrhInvest2016";
                            }
                            // With param[1] equal to 0 all eleven table names are used; otherwise
                            // only seven are set, Soucty moves to index 6, and slots 7 to 10 stay
                            // null.
                            string[] tabulky = new string[11];
                            tabulky[0] = "Zakazka";
                            tabulky[1] = "Varianta";
                            tabulky[2] = "Objekty";
                            tabulky[3] = "KryciListy";
                            tabulky[4] = "StavebniDily";
                            tabulky[5] = "Polozky";
                            if ((int)param[1] == 0)
                            {
                                tabulky[6] = "Dodatky";
                                tabulky[7] = "PolozkyDodatku";
                                tabulky[8] = "Skupiny";
                                tabulky[9] = "Soucty";
                                tabulky[10] = "Kategorie";
                            }
                            else
                            {
                                tabulky[6] = "Soucty";
                            }
                            // The same procedure name and table list are reused for the extra
                            // total calls below, so those results have the same shape.
                            ds = this.VratDataSet(proc, paramTb, tabulky);
                            //vratim puvodni mnozstvi
                            if (ds.Tables.Count > 8 && ds.Tables[7].TableName == "PolozkyDodatku")
                            {
                                // Runs only when the amendment tables were returned, checked by
                                // the table count and by the name at index 7.
                                ds.Tables["Polozky"].Columns.Add("akt_mnozstvi", typeof(decimal));
                                ds.Tables["Polozky"].Columns.Add("mene_prace", typeof(decimal));
                                ds.Tables["Polozky"].Columns.Add("vice_prace", typeof(decimal));
                                // For each item, adds up the quantities of its amendment rows,
                                // leaving out rows with a JRBU link of 1 or more, and splits them
                                // by the sign of quantity times unit price.
                                foreach (DataRow dr in ds.Tables["Polozky"].Rows)
                                {
                                    decimal aktMnozstvi = 0;
                                    decimal vMenePraci = 0;
                                    decimal vViciPraci = 0;
                                    // The filter is built by string concatenation from the item
                                    // kod, so that kod must format as a plain number for the
                                    // expression to parse.
                                    foreach (DataRow drd in ds.Tables["PolozkyDodatku"].Select("k_polozka = " + dr["kod"] + " and k_dodatek_jrbu<1"))
                                    {
                                        // Non-decimal values such as DBNull are skipped and add
                                        // nothing.
                                        if (drd["mnozstvi"] is decimal)
                                        {
                                            aktMnozstvi += Convert.ToDecimal(drd["mnozstvi"]);
                                            // Example: quantity 3 at joc 10 gives 30 and adds 3 to
                                            // extra work; quantity -2 at joc 10 gives -20 and adds
                                            // -2 to reduced work; a product of exactly 0 also
                                            // counts as reduced work.
                                            if ((Convert.ToDecimal(drd["mnozstvi"]) * Convert.ToDecimal(drd["joc"])) > 0)
                                            {
                                                vViciPraci += Convert.ToDecimal(drd["mnozstvi"]);
                                            }
                                            else
                                            {
                                                vMenePraci += Convert.ToDecimal(drd["mnozstvi"]);
                                            }
                                        }

                                    }
                                    // With an original quantity of 5 and the amendments above,
                                    // akt_mnozstvi is 5 + 3 - 2 = 6; with no original quantity it
                                    // is the amendment sum alone.
                                    if (dr["mnozstvi_puv"] is decimal)
                                    {
                                        dr["akt_mnozstvi"] = Convert.ToDecimal(dr["mnozstvi_puv"]) + aktMnozstvi;
                                    }
                                    else
                                    {
                                        dr["akt_mnozstvi"] = aktMnozstvi;
                                    }
                                    dr["vice_prace"] = vViciPraci;
                                    dr["mene_prace"] = vMenePraci;
                                }
                            }
                            //secteni celkove ceny dodatku a celkove ceny stavby, pokud je w8 na dodatky
                            ds.Tables["Soucty"].Columns.Add("cena_S_dodatky_sezn", typeof(decimal));
                            // The eight _sezn columns are always added but are filled only when
                            // alCenySezn has codes; otherwise they stay DBNull.
                            ds.Tables["Soucty"].Columns.Add("cena_Jen_dodatky_sezn", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_meneprace_sezn", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_viceprace_sezn", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_S_dodatky_mena_sezn", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_Jen_dodatky_mena_sezn", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_viceprace_mena_sezn", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_meneprace_mena_sezn", typeof(decimal));
                            // Repeats the procedure call with only the kept amendment codes and
                            // copies the totals from the first Soucty row of that result into the
                            // first Soucty row of the main result.
                            if (alCenySezn.Count > 0)
                            {
                                szp = new SQLIntListCreator();
                                foreach (int i in alCenySezn)
                                {
                                    szp.AddValue(i);
                                }
                                paramTb[2] = szp.GetList();
                                DataSet dsCeny = this.VratDataSet(proc, paramTb, tabulky);
                                // Assumes the extra call returns at least one Soucty row; Rows[0]
                                // throws otherwise.
                                DataRow drCeny = dsCeny.Tables["Soucty"].Rows[0];
                                DataRow dr = ds.Tables["Soucty"].Rows[0];//soucet cen nad rámec standardu
                                dr["cena_S_dodatky_sezn"] = drCeny["CenaDod"];
                                dr["cena_S_dodatky_mena_sezn"] = drCeny["CenaDod_mena"];
                                dr["cena_Jen_dodatky_sezn"] = drCeny["CenaJenDod"];
                                dr["cena_Jen_dodatky_mena_sezn"] = drCeny["CenaJenDod_mena"];
                                dr["cena_meneprace_sezn"] = drCeny["CenaDod_meneprace"];
                                dr["cena_viceprace_sezn"] = drCeny["CenaDod_viceprace"];
                                dr["cena_viceprace_mena_sezn"] = drCeny["CenaDod_mena_viceprace"];
                                dr["cena_meneprace_mena_sezn"] = drCeny["CenaDod_mena_meneprace"];
                            }

                            // The second group of total columns is filled only when printing
                            // started at an ETAPA node; the two DPH columns are added but not
                            // filled here.
                            ds.Tables["Soucty"].Columns.Add("cena_S_dodatky", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_Jen_dodatky", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_viceprace", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_meneprace", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_S_dodatky_mena", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_Jen_dodatky_mena", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_viceprace_mena", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("cena_meneprace_mena", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("DPH_S_dodatky", typeof(decimal));
                            ds.Tables["Soucty"].Columns.Add("DPH_S_dodatky_mena", typeof(decimal));
                            // Repeats the procedure call with every amendment of the starting
                            // stage, taken from the second table of VratDodatky, to get its
                            // totals.
                            if (puvodniPrvek.TypPrvku == TYP_UZLU.ETAPA)
                            {//pridam objekt s dodatky
                                DataSet dsDo = ((IEtapa)puvodniPrvek).VratDodatky();
                                szp = new SQLIntListCreator();
                                // Each amendment kod is added as an object without an int cast,
                                // unlike the lists built above.
                                foreach (DataRow drDo in dsDo.Tables[1].Rows)
                                {//zde to je kvuli tomu, aby se nasbiraly i vsechny jrbu dodatky pro soucet
                                    szp.AddValue(drDo["kod"]);
                                }
                                paramTb[2] = szp.GetList();
                                DataSet dsCeny = this.VratDataSet(proc, paramTb, tabulky);

                                DataRow dr = ds.Tables["Soucty"].Rows[0];//soucet cen nad rámec standardu
                                // Every result row is copied onto the same target row, so when
                                // several rows come back the last one wins.
                                foreach (DataRow drCeny in dsCeny.Tables["Soucty"].Rows)
                                {
                                    dr["cena_S_dodatky"] = drCeny["CenaDod"];
                                    dr["cena_S_dodatky_mena"] = drCeny["CenaDod_mena"];
                                    dr["cena_Jen_dodatky"] = drCeny["CenaJenDod"];
                                    dr["cena_Jen_dodatky_mena"] = drCeny["CenaJenDod_mena"];
                                    dr["cena_meneprace"] = drCeny["CenaDod_meneprace"];
                                    dr["cena_viceprace"] = drCeny["CenaDod_viceprace"];
                                    dr["cena_viceprace_mena"] = drCeny["CenaDod_mena_viceprace"];
                                    dr["cena_meneprace_mena"] = drCeny["CenaDod_mena_meneprace"];
                                }
                            }
                            // The firm data is added to ds in place; the call's return value is
                            // not used here.
                            pridejFirmu(ds);
                            return ds;

                    }
                }
                else throw new AspeException(ErrorID.BadParams, SdileneObjekty.ChyboveHlaseni(ErrorID.BadParams));
            }
            else throw new AspeException(ErrorID.BadParams, SdileneObjekty.ChyboveHlaseni(ErrorID.BadParams));

            // Reached only when Typ matches none of the cases in the switch.
            return null;
        }

        #endregion


    }
}
