/*
 * Builds the data set for a calculation printout of chosen budget items in one variant.
 * GenerujData first loads the formula-computed calculation types of the variant's formula into
 * dsVyscitaneVzorcemPolozky. That query must run before the item loop, because
 * ZjistiKalkPolzPolRoz reads the field to merge each item and its calculation rows into one
 * DataSet. For each item the loop also stores four coefficients in a separate koef table, looked
 * up first for the item's stage and then for rows with no stage. Afterwards the merged tables are
 * renamed, calculation rows get sort values from UpravPoleTrid and items get a k_stav_dilu code,
 * and the result of pridejFirmu, the used-type list and the koef table complete the set. The
 * tree-walking helpers turn node properties into Zakazka, Varianta, Objekty, KryciListy and
 * StavebniDily tables.
 */
using System;
using System.Data;
using System.Collections;
using AspeSdilene;

using AspeServer.Interface ;
using AspeSdilene.Enums ;


namespace AspeServer.Jadro
{
	/// <summary>
	/// Instances keep state between calls. dsVyscitaneVzorcemPolozky is replaced on every
	/// GenerujData call, while the counter i keeps falling across calls.
	/// </summary>
	[Modify("PS", "8.11.2004", TypUpravy.Kontrola, Popis="server - Opis kalkulace")]
    [Modify("PS", "11.11.2004", TypUpravy.Uprava, Popis="zjistovani kalkulovanych polozek podle typu vstupniho prvku")]
    class ses057S : JednoduchaTrida, AspeServer.Interface.ITisk
	{
        /// <summary>
        /// Holds the c_kv_pkv rows with typ_vypoctu = 1 for the current formula (k_typ_pkv, znacka,
        /// nazev), ordered by setrid. ZjistiKalkPolzPolRoz adds calculation rows in this order.
        /// </summary>
        DataSet dsVyscitaneVzorcemPolozky;

        /// <summary>
        /// Expects param[0] as IVarianta, param[1] as an ArrayList of item codes, and param[2] to
        /// param[5] as type codes for the four coefficient kinds marked by the comments below,
        /// which fill RS, RV, Zisk and Odvody. A null param throws NullParameter, and an element of
        /// the wrong type fails at its cast.
        /// </summary>
        public System.Data.DataSet GenerujData(object[] param) 
		{
            if (param != null)
			{
            
                IVarianta var = (IVarianta)param[0];

                // Read first because the formula code is concatenated into the WHERE clause. Here
                // k_kv comes from the variant's own property, while the typy_pol query further
                // down uses var.KalkVzorec.k_kv.
                int k_kv = (int)var.VratVlastnost("k_kv");

                //pp polozky
                dsVyscitaneVzorcemPolozky = var.ProvedPrikazVracejiciData("SELECT c_kv_pkv.k_typ_pkv, c_kv_typy.znacka, c_kv_typy.nazev   "
                    + "FROM c_kv_pkv INNER JOIN c_kv_typy ON c_kv_pkv.k_typ_pkv = c_kv_typy.kod "
                    + "WHERE (c_kv_pkv.typ_vypoctu = 1)"
                    + "and (c_kv_pkv.k_kv = " +
                        k_kv.ToString().Trim() + ") ORDER BY c_kv_pkv.setrid ");



                ArrayList idecka = (ArrayList)param[1];
            
                System.Data.DataSet ds = new DataSet();
                // Holds one row per item code with the four coefficients; a column whose lookup
                // finds nothing stays DBNull. The table goes into the result last, under the name
                // koef.
                DataTable dtRozsireni = new DataTable("koef");

                dtRozsireni.Columns.Add("k_polozka", typeof(int));
                dtRozsireni.Columns.Add("RS", typeof(decimal));
                dtRozsireni.Columns.Add("RV", typeof(decimal));
                dtRozsireni.Columns.Add("Zisk", typeof(decimal));
                dtRozsireni.Columns.Add("Odvody", typeof(decimal));

                foreach (int idecko in idecka)
                {
                    // VratPolozkuRozpoctu needs the item's predecessor code from r_strom together
                    // with the item code.
                    int kodPred = (int)var.VratHodnotuZJineTabulky(idecko, "r_strom", "k_predch");
                    IPolozkaRozpoctu pol = var.VratPolozkuRozpoctu(idecko, kodPred); 

                    if (ds == null)
                    {
                        ProjdiVzhuru(ds, pol);
                    }

                    // Merges this item's own row and its calculation rows into ds; the return
                    // value can be ignored because ds is changed in place.
                    ZjistiKalkPolzPolRoz(pol, ds);
					DataRow Rozsireni = dtRozsireni.NewRow();
					Rozsireni["k_polozka"] = pol.KodVety;
					dtRozsireni.Rows.Add(Rozsireni);


                    //prime naklady
                    DataSet dsKoef = var.ProvedPrikazVracejiciData("select koef from r_kv_koef where k_etapa = " + pol.k_etapa + " and k_vzorec in  (select kod from r_kv_vzorce where k_pkv in (select kod from c_kv_pkv where k_typ_pkv=" + System.Convert.ToInt32(param[2]) + ") and k_varianta=" + var.KodVety + ")");
                    // The coefficient comes from r_kv_koef rows whose formula belongs to this
                    // variant and to a c_kv_pkv row of the type in param[2], limited to the item's
                    // stage. Only the first returned row is used.
                    if (dsKoef != null && dsKoef.Tables.Count > 0 && dsKoef.Tables[0].Rows.Count > 0)
                    {
                        // Unboxing to decimal requires koef to come back as a decimal; a DBNull
                        // value would throw InvalidCastException here.
                        Rozsireni["RS"] = (decimal)dsKoef.Tables[0].Rows[0]["koef"];                       
                    }
                    else
                    {
                        // Falls back to rows with k_etapa null, valid for any stage. Example:
                        // stage 4 has no RS coefficient but a null-stage row holds 1.1, so RS
                        // becomes 1.1; if neither lookup finds a row, RS stays DBNull.
                        dsKoef = var.ProvedPrikazVracejiciData("select koef from r_kv_koef where k_etapa is null and k_vzorec in  (select kod from r_kv_vzorce where k_pkv in (select kod from c_kv_pkv where k_typ_pkv=" + System.Convert.ToInt32(param[2]) + ") and k_varianta=" + var.KodVety + ")");
                        if (dsKoef != null && dsKoef.Tables.Count > 0 && dsKoef.Tables[0].Rows.Count > 0)
                        {
                            Rozsireni["RS"] = (decimal)dsKoef.Tables[0].Rows[0]["koef"];
                        }
                    }


                    //Rezijni naklady
                    dsKoef = var.ProvedPrikazVracejiciData("select koef from r_kv_koef where k_etapa = " + pol.k_etapa + " and k_vzorec in  (select kod from r_kv_vzorce where k_pkv in (select kod from c_kv_pkv where k_typ_pkv=" + System.Convert.ToInt32(param[3]) + ") and k_varianta=" + var.KodVety + ")");
                    // Same two-step lookup as RS, with param[3] choosing the type for RV.
                    if (dsKoef != null && dsKoef.Tables.Count > 0 && dsKoef.Tables[0].Rows.Count > 0)
                    {
                        Rozsireni["RV"] = (decimal)dsKoef.Tables[0].Rows[0]["koef"];
                    }
                    else
                    {
                        dsKoef = var.ProvedPrikazVracejiciData("select koef from r_kv_koef where k_etapa is null and k_vzorec in  (select kod from r_kv_vzorce where k_pkv in (select kod from c_kv_pkv where k_typ_pkv=" + System.Convert.ToInt32(param[3]) + ") and k_varianta=" + var.KodVety + ")");
                        if (dsKoef != null && dsKoef.Tables.Count > 0 && dsKoef.Tables[0].Rows.Count > 0)
                        {
                           Rozsireni["RV"] = (decimal)dsKoef.Tables[0].Rows[0]["koef"];
                        }
                    }

                    //Zisk
                    dsKoef = var.ProvedPrikazVracejiciData("select koef from r_kv_koef where k_etapa = " + pol.k_etapa + " and k_vzorec in  (select kod from r_kv_vzorce where k_pkv in (select kod from c_kv_pkv where k_typ_pkv=" + System.Convert.ToInt32(param[4]) + ") and k_varianta=" + var.KodVety + ")");
                    // Same two-step lookup, with param[4] choosing the type for Zisk.
                    if (dsKoef != null && dsKoef.Tables.Count > 0 && dsKoef.Tables[0].Rows.Count > 0)
                    {
                        Rozsireni["Zisk"] = (decimal)dsKoef.Tables[0].Rows[0]["koef"];
                    }
                    else
                    {
                        dsKoef = var.ProvedPrikazVracejiciData("select koef from r_kv_koef where k_etapa is null and k_vzorec in  (select kod from r_kv_vzorce where k_pkv in (select kod from c_kv_pkv where k_typ_pkv=" + System.Convert.ToInt32(param[4]) + ") and k_varianta=" + var.KodVety + ")");
                        if (dsKoef != null && dsKoef.Tables.Count > 0 && dsKoef.Tables[0].Rows.Count > 0)
                        {
                            Rozsireni["Zisk"] = (decimal)dsKoef.Tables[0].Rows[0]["koef"];                          
                        }
                    }


                    //Odvody
                    dsKoef = var.ProvedPrikazVracejiciData("select koef from r_kv_koef where k_etapa = " + pol.k_etapa + " and k_vzorec in  (select kod from r_kv_vzorce where k_pkv in (select kod from c_kv_pkv where k_typ_pkv=" + System.Convert.ToInt32(param[5]) + ") and k_varianta=" + var.KodVety + ")");
                    // Same two-step lookup, with param[5] choosing the type for Odvody.
                    if (dsKoef != null && dsKoef.Tables.Count > 0 && dsKoef.Tables[0].Rows.Count > 0)
                    {
                         Rozsireni["Odvody"] = (decimal)dsKoef.Tables[0].Rows[0]["koef"];
                    }
                    else
                    {
                        dsKoef = var.ProvedPrikazVracejiciData("select koef from r_kv_koef where k_etapa is null and k_vzorec in  (select kod from r_kv_vzorce where k_pkv in (select kod from c_kv_pkv where k_typ_pkv=" + System.Convert.ToInt32(param[5]) + ") and k_varianta=" + var.KodVety + ")");
                        if (dsKoef != null && dsKoef.Tables.Count > 0 && dsKoef.Tables[0].Rows.Count > 0)
                        {
                            Rozsireni["Odvody"] = (decimal)dsKoef.Tables[0].Rows[0]["koef"];
                        }
                    }
                }

                // These tables exist only once at least one item has been merged. With an empty
                // item list the renames and the steps below are skipped.
                if (ds.Tables.Contains("r_polozky"))
                {
                // ZjistiKalkPolzPolRoz merged the item and calculation tables under the names
                // r_polozky and r_polozky_kalk; they are renamed here for the report.
                ds.Tables["r_polozky"].TableName = "Polozky";
                ds.Tables["r_polozky_kalk"].TableName = "Kalkulace";
                // UpravPoleTrid writes nonDB_setrid into the rows it reads and returns a new table
                // with the same schema and name, holding imported copies.
                DataTable dtP = UpravPoleTrid(ds.Tables["Kalkulace"], var);
                PridejKodStavDilu(ds.Tables["Polozky"]);
                // Kalkulace is emptied so that merging dtP back by table name refills it, rather
                // than adding the copies next to the original rows.
                ds.Tables["Kalkulace"].Clear();
                ds.Merge(dtP.Copy());
                }


                // pridejFirmu returns a DataSet, and that result replaces ds for the remaining
                // steps.
                ds = this.pridejFirmu(ds);


                // 7.4.2006 pridani seznamu pouzitych typu polozek kalkulace
                DataSet typyPolozek = var.ProvedPrikazVracejiciData("select * from c_kv_typy where typ_ciselniku<>0 and kod in (select k_typ_pkv from c_kv_pkv where k_kv=" + var.KalkVzorec.k_kv + " and typ_vypoctu = 0)");
                // Lists the types with typ_ciselniku other than 0 that the formula uses in rows
                // with typ_vypoctu = 0. The table is copied because a DataTable can belong to only
                // one DataSet, and Tables.Add would throw otherwise.
                typyPolozek.Tables[0].TableName = "typy_pol";
                ds.Tables.Add(typyPolozek.Tables["typy_pol"].Copy());

                

                // dtRozsireni was never part of another DataSet, so it can be added directly.
                ds.Tables.Add(dtRozsireni);

                return ds;
            }
            else
			{
                throw new AspeSdilene.AspeException(ErrorID.NullParameter, AspeServer.SdileneObjekty.ChyboveHlaseni(ErrorID.NullParameter));
			}
		}


        /// <summary>
        /// Falling counter for the kod of the calculation rows built in ZjistiKalkPolzPolRoz. The
        /// first row gets -1 and the next -2, and counting continues across items and calls, so one
        /// instance never hands out the same code twice.
        /// </summary>
        int i = -1;

        /// <summary>
        /// Takes the item's properties (Tables[0]), its calculated rows (Tables[2]) and its
        /// recapitulation prices. For each formula-computed type, in setrid order, every price row
        /// whose kod equals the type code becomes a calculation row with quantity 1 and level 1. It
        /// carries the type's name and mark, the item's unit and the price's jc and cena. Example:
        /// with types 7 and 9 and a single price row of kod 9, one row named after type 9 is added.
        /// </summary>
        private DataSet ZjistiKalkPolzPolRoz(IPrvek prvek, DataSet ds)
        {
            DataSet dsPol = ((IPolozkaRozpoctu)prvek).VratVlastnostiSkalkulovanePolozky();
            DataSet dsRozpecko = new DataSet();
            dsRozpecko.Tables.Add(((IPolozkaRozpoctu)prvek).VratCenyVRekapitulacich());
            

            foreach (DataRow vykyt in dsVyscitaneVzorcemPolozky.Tables[0].Rows)
            {
                // The filter matches on the recap table's kod column, so a type with no price row
                // adds nothing.
                foreach (DataRow polecko in dsRozpecko.Tables[0].Select("kod=" + vykyt["k_typ_pkv"]))
                {
                    DataRow nove = dsPol.Tables[2].NewRow();
                    nove["kod"] = i--;
                    // Only the first row of Tables[0] is read; it is taken as the single item
                    // these rows belong to.
                    nove["k_polozka"] = dsPol.Tables[0].Rows[0]["kod"];
                    nove["nazev"] = vykyt["nazev"];
                    nove["nonDB_mnozstvi_celkem"] = 1;
                    nove["mnozstvi"] = 1;
                    nove["nonDB_mn_na_j_agr"] = 1;
                    nove["k_typ_pkv-c_kv_typy-znacka"] = vykyt["znacka"];
                    nove["k_mj-c_mj-znacka"] = dsPol.Tables[0].Rows[0]["k_mj-c_mj-znacka"];
                    nove["Tree-Level"] = 1;
                    nove["k_typ_pkv"] = vykyt["k_typ_pkv"];

                    nove["nonDB_cena_jnc"] = polecko["jc"];
                    nove["jc"] = polecko["jc"];
                    nove["nonDB_Cena_Celkem"] = polecko["cena"];
                    

                    dsPol.Tables[2].Rows.Add(nove);
                }
            }


            if (dsPol != null)
            {
                // Merge adds tables that ds does not have yet and otherwise appends rows to the
                // table of the same name, so successive items collect in the same two tables.
                ds.Merge(dsPol.Tables[0]);
                ds.Merge(dsPol.Tables[2]);
            }

            return ds;
        }

        /// <summary>
        /// Gives each calculation row the position its type has in the formula's order.
        /// PouziteTypyDlePoradi returns a SortedList keyed by type code; a row whose k_typ_pkv is a
        /// key gets the mapped value in nonDB_setrid, and other rows keep theirs. Example: if type
        /// 12 maps to 3, a row of type 12 ends with nonDB_setrid 3. Input rows are changed in place
        /// before ImportRow copies them into an empty clone.
        /// </summary>
        private DataTable UpravPoleTrid(DataTable dtI, IVarianta var)
        {
            System.Collections.SortedList slPouziteTypy = var.KalkVzorec.PouziteTypyDlePoradi();
            
            DataTable dtO = dtI.Clone();

            for (int i = 0; i < dtI.Rows.Count; i++)
            {
                if ((dtI.Rows[i]["k_typ_pkv"] != System.DBNull.Value) && slPouziteTypy.Contains(dtI.Rows[i]["k_typ_pkv"]))
                {
                    dtI.Rows[i]["nonDB_setrid"] = slPouziteTypy[dtI.Rows[i]["k_typ_pkv"]];
                }
                dtO.ImportRow(dtI.Rows[i]);
            }

            return dtO;
        }

        /// <summary>
        /// Adds column k_stav_dilu and fills it per row with one scalar query, which passes the
        /// row's kod to the database functions uf_VratKodRStrom and uf_VratPredchudceStrom.
        /// Columns.Add throws on an existing name, so the method can run only once per table.
        /// </summary>
        private DataTable PridejKodStavDilu(DataTable dt)
        {
            dt.Columns.Add("k_stav_dilu", typeof(int));
            int vratKod = 0;

            for(int i = 0; i < dt.Rows.Count; i++)
            {
                vratKod = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format("select dbo.uf_VratPredchudceStrom(dbo.uf_VratKodRStrom({0}, 15), 14, null, null)", dt.Rows[i]["kod"]));
                dt.Rows[i]["k_stav_dilu"] = vratKod;

            }

            return dt;
        }

        /// <summary>
        /// Calls VratVlastnostiPlusPredch in the upward direction, first on the given node and then
        /// on each parent in turn. The StavSOCCelek node is processed too, and it ends the walk.
        /// </summary>
        private DataSet ProjdiVzhuru(DataSet ds, IPrvek prvek)
        {
            bool voziVzhuru = true;

            while (voziVzhuru)
            {
                ds = this.VratVlastnostiPlusPredch(prvek, ds, true);
                if (prvek.TypPrvku != TYP_UZLU.StavSOCCelek)
                    prvek = prvek.Parent;
                else
                    voziVzhuru = false;
            }

            return ds;
        }

        #region pomocne metody
        /// <summary>
        /// Writes the parent node's kod into column nazevSloupce of the first row of ds.Tables[0],
        /// adding the int column first if it is missing. It therefore works both on fresh property
        /// sets and on ones that already have the column.
        /// </summary>
        private DataSet PridejKodPredchudce(IPrvek prvek, DataSet ds, string nazevSloupce)
        {
            if (!ds.Tables[0].Columns.Contains(nazevSloupce))
            {
                ds.Tables[0].Columns.Add(nazevSloupce, typeof(System.Int32));
            }

            DataSet dsParent = prvek.Parent.VratVlastnosti(new string[] { "kod" });
            ds.Tables[0].Rows[0][nazevSloupce] = dsParent.Tables[0].Rows[0]["kod"];

            return ds;
        }

        //pomocna metoda pro dohledani vlastnosti a kodu predchudce jak ve smeru nahoru ve smeru dolu
        private DataSet VratVlastnostiPlusPredch(IPrvek prvek, DataSet ds, bool smerVzhuru)
        {
            // Only Zakazka, ProjektovyDil and StavbaNebo_SO nodes change ds; any other node type
            // leaves it as it was.
            switch (prvek.TypPrvku)
            {
                // The node's own properties become the Varianta table and its parent's become the
                // Zakazka table. Tables.Add throws on a name already present, so one ds can pass
                // through this case only once.
                case TYP_UZLU.Zakazka:
                    DataSet dsVar = prvek.VratVlastnosti(new String[] { "kod", "znacka", "nazev" });
                    DataSet dsZak = prvek.Parent.VratVlastnosti(new String[] { "kod", "znacka", "nazev" });

                    dsZak.Tables[0].TableName = "Zakazka";
                    dsVar.Tables[0].TableName = "Varianta";

                    ds.Tables.Add(dsZak.Tables[0].Copy());
                    ds.Tables.Add(dsVar.Tables[0].Copy());


                    break;

                case TYP_UZLU.ProjektovyDil:

                    // Walking upward, the first ProjektovyDil goes into both Objekty and
                    // KryciListy, and each higher one replaces the Objekty row and repoints the
                    // KryciListy row. Example: part 20 under part 10 gives Objekty {20, k_predch
                    // 10} and KryciListy {20, k_predch 20}. Part 10 then leaves Objekty {10,
                    // k_predch = its parent} and KryciListy {20, k_predch 10}.
                    if (smerVzhuru)
                    {
                        DataSet dsEtapa = prvek.VratVlastnosti(new String[] { "kod", "znacka", "nazev" });

                        dsEtapa = PridejKodPredchudce(prvek, dsEtapa, "k_predch");

                        if (ds.Tables.Contains("KryciListy"))
                        {
                            // Objekty keeps a single row, the highest part reached so far.
                            ds.Tables["Objekty"].Clear();
                            ds.Tables["Objekty"].ImportRow(dsEtapa.Tables[0].Rows[0]);

                            ds.Tables["KryciListy"].Rows[0]["k_predch"] = ds.Tables["Objekty"].Rows[0]["kod"];
                        }
                        else
                        {

                            dsEtapa.Tables[0].TableName = "Objekty";
                            // The same property row is merged under two table names; in KryciListy
                            // its k_predch points to its own kod.
                            ds.Merge(dsEtapa.Tables[0].Copy());

                            dsEtapa.Tables[0].TableName = "KryciListy";
                            dsEtapa.Tables[0].Rows[0]["k_predch"] = dsEtapa.Tables[0].Rows[0]["kod"];
                            ds.Merge(dsEtapa.Tables[0].Copy());
                        }
                    }

                    else
                    {
                        DataSet dsEtapa = prvek.VratVlastnosti(new String[] { "kod", "znacka", "nazev" });

                        // Downward walk with Objekty present. Both tables get kod as primary key
                        // so that Rows.Find works and Merge updates a row with the same kod
                        // instead of appending one.
                        if (ds.Tables.Contains("Objekty"))
                        {
                            ds.Tables["Objekty"].PrimaryKey = new System.Data.DataColumn[] { ds.Tables["Objekty"].Columns["kod"] };
                            ds.Tables["KryciListy"].PrimaryKey = new System.Data.DataColumn[] { ds.Tables["KryciListy"].Columns["kod"] };

                            dsEtapa.Tables[0].Columns.Add("k_predch", typeof(System.Int32));
                            string polzKLZnacka = dsEtapa.Tables[0].Rows[0]["nazev"].ToString();


                            dsEtapa = this.PridejKodPredchudce(prvek, dsEtapa, "k_predch");

                            dsEtapa.Tables[0].TableName = "KryciListy";

                            // Under another part, the parent's KryciListy row gives way to this
                            // node's row. If the parent is in Objekty, k_predch stays the parent's
                            // kod. If the parent is only in KryciListy, the node takes over that
                            // row's k_predch, so every KryciListy row keeps pointing at an Objekty
                            // row.
                            if (prvek.Parent.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Zakazka)
                            {
                                DataRow foundKL = ds.Tables["Objekty"].Rows.Find((int)dsEtapa.Tables[0].Rows[0]["k_predch"]);
                                DataRow foundKLAppend = ds.Tables["KryciListy"].Rows.Find((int)dsEtapa.Tables[0].Rows[0]["k_predch"]);

                                if (foundKL != null)
                                {
                                    if (foundKLAppend != null)
                                        foundKLAppend.Delete();

                                    dsEtapa.Tables[0].Rows[0]["k_predch"] = foundKL["kod"];
                                }
                                else if (foundKLAppend != null)
                                {
                                    dsEtapa.Tables[0].Rows[0]["k_predch"] = foundKLAppend["k_predch"];
                                    foundKLAppend.Delete();
                                }
                            }
                            else
                            {
                                // Directly under the Zakazka the node also becomes an Objekty row,
                                // and its KryciListy row points to itself.
                                dsEtapa.Tables[0].TableName = "Objekty";
                                ds.Merge(dsEtapa.Tables[0].Copy());

                                dsEtapa.Tables[0].TableName = "KryciListy";
                                dsEtapa.Tables[0].Rows[0]["k_predch"] = dsEtapa.Tables[0].Rows[0]["kod"];
                            }

                            ds.Merge(dsEtapa.Tables[0].Copy());
                        }
                        else
                        {
                            // First ProjektovyDil on the downward walk, stored as the same two
                            // rows as in the upward case.
                            dsEtapa.Tables[0].TableName = "Objekty";
                            dsEtapa = PridejKodPredchudce(prvek, dsEtapa, "k_predch");
                            ds.Merge(dsEtapa.Tables[0].Copy());

                            dsEtapa.Tables[0].TableName = "KryciListy";
                            dsEtapa.Tables[0].Rows[0]["k_predch"] = dsEtapa.Tables[0].Rows[0]["kod"];
                            ds.Merge(dsEtapa.Tables[0].Copy());
                        }
                    }
                    break;

                case TYP_UZLU.StavbaNebo_SO:
                    // A StavbaNebo_SO node becomes a StavebniDily row whose k_rozpoctu holds the
                    // parent's kod.
                    DataSet dsRozp = prvek.VratVlastnosti(new string[] { "kod", "znacka", "nazev" });
                    dsRozp.Tables[0].TableName = "StavebniDily";

                    dsRozp = this.PridejKodPredchudce(prvek, dsRozp, "k_rozpoctu");

                    ds.Merge(dsRozp.Tables[0].Copy());
                    break;
            }

            return ds;
        }

        /// <summary>
        /// Appends Kalkulace rows for each r_polozky_subd record of every Polozky row whose
        /// typ_ceny is the byte 0; DBNull or a value of another type skips the row. In the query,
        /// pkv_nazev is the type name for typ_pkv 3 or 4 and the fixed text otherwise. The supplier
        /// mark and name come from c_partneri for 3 and from c_utvary for 4, and are empty for
        /// anything else.
        /// </summary>
        private DataSet doplnDodRezim(DataSet ds)
        {
            string sql = "select "
                            + "s.procento, "
                            + "case isnull(k.typ_pkv,0) when 3 then k.nazev when 4 then k.nazev else " + '\x27' + "vlastní výkon" + '\x27' + " end as pkv_nazev, "
                            + "case isnull(k.typ_pkv,0) when 3 then p.znacka when 4 then u.znacka else " + '\x27' + '\x27' + " end as dod_znacka, "
                            + "case isnull(k.typ_pkv,0) when 3 then p.nazev when 4 then u.nazev else " + '\x27' + '\x27' + " end as dod_nazev "
                      + "from "
                            + "r_polozky_subd s left join c_kv_typy k on s.k_typ_pkv = k.kod left join c_partneri p on s.k_dodavatel = p.kod "
                            + "left join c_utvary u on s.k_dodavatel = u.kod "
                      + "where "
                            + "s.k_polozka = {0}";

            // secnuto starts at the largest kod already in Kalkulace, or at 1 when it is empty,
            // and rises by one per appended row.
            int secnuto = 1;
            DataRow[] radky = ds.Tables["Kalkulace"].Select("", "kod desc");

            if (radky.Length > 0)
                secnuto = (int)radky[0]["kod"];

            foreach (DataRow radek in ds.Tables["Polozky"].Rows)
            {
                if ((radek["typ_ceny"] is System.Byte) && ((byte)radek["typ_ceny"] == 0))
                {
                    // Runs one query per qualifying item; string.Format puts the item's kod into
                    // the {0} placeholder.
                    DataSet dsVratVarianty = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sql, radek["kod"]));

                    if ((dsVratVarianty != null) && (dsVratVarianty.Tables.Count > 0) && (dsVratVarianty.Tables[0].Rows.Count > 0))
                    {
                        foreach (DataRow r in dsVratVarianty.Tables[0].Rows)
                        {
                            
                            DataRow rkalk = ds.Tables["Kalkulace"].NewRow();

                            rkalk["kod"] = secnuto;
                            rkalk["k_polozka"] = radek["kod"];
                            rkalk["znacka"] = r["dod_znacka"];
                            rkalk["nazev"] = r["dod_nazev"];
                            rkalk["varianta"] = r["pkv_nazev"];
                            rkalk["procento"] = r["procento"];

                            ds.Tables["Kalkulace"].Rows.Add(rkalk);
                            secnuto++;
                        }
                    }
                }
            }

            return ds;
        }

        /// <summary>
        /// Adds the text column nonDB_dodavatel to Kalkulace, even when it has no rows, and fills
        /// it as "mark - name" of the supplier. The types with typ_pkv 3 or 4 and all partners and
        /// units are read once and then matched per row in memory. Rows without a supplier or type,
        /// or with no match, keep DBNull. Example: typ_pkv 3 with supplier 55 found as mark A1 and
        /// name Beta gives "A1 - Beta".
        /// </summary>
        private DataSet doplnDodavatele(DataSet ds)
        {
            ds.Tables["Kalkulace"].Columns.Add("nonDB_dodavatel", typeof(string));

            if (ds.Tables["Kalkulace"].Rows.Count == 0)
            {
                return ds;
            }

            DataSet dsTypy = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, typ_pkv from c_kv_typy where typ_pkv = 3 or typ_pkv = 4");

            if ((dsTypy != null) && (dsTypy.Tables.Count > 0) && (dsTypy.Tables[0].Rows.Count > 0))
            {
                DataSet dsPartneri = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, znacka, nazev from c_partneri");
                DataSet dsUtvary = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, znacka, nazev from c_utvary");

                foreach (DataRow r in ds.Tables["Kalkulace"].Rows)
                {
                    if ((r["k_dodavatel"] != System.DBNull.Value) && (r["k_typ_pkv"] != System.DBNull.Value))
                    {
                        DataRow[] result = dsTypy.Tables[0].Select("kod = " + r["k_typ_pkv"].ToString());

                        if (result.Length > 0)
                        {
                            DataRow[] found;

                            // typ_pkv is unboxed as a byte, so the column has to come back with
                            // byte values; 3 searches partners and 4 searches units by
                            // k_dodavatel.
                            switch ((byte)result[0]["typ_pkv"])
                            {
                                case 3:
                                    //partner
                                    found = dsPartneri.Tables[0].Select("kod = " + r["k_dodavatel"].ToString());
                                    break;
                                case 4:
                                    //utvar
                                    found = dsUtvary.Tables[0].Select("kod = " + r["k_dodavatel"].ToString());
                                    break;
                                default:
                                    continue;
                            }

                            if (found.Length > 0)
                            {
                                r["nonDB_dodavatel"] = found[0]["znacka"] + " - " + found[0]["nazev"];
                            }
                        }
                    }
                }
            }

            return ds;
        }

        #endregion


    }
}
