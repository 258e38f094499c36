/*
 * Builds the data set for a calculation listing of one budget tree node. GenerujData first loads
 * the calculation types of the variant's scheme into a field. It then collects header rows walking
 * up from the node, and item and calculation rows walking down from it. In both directions
 * VratVlastnostiPlusPredch shapes the Objekty, KryciListy and StavebniDily tables. The calculation
 * rows are then cut to the requested nesting depth, given building-part keys and supplier text,
 * and optionally extended with sub-delivery rows. The negative-key counter i is instance state,
 * shared by all items and not reset between calls.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using static AspeServer.SdileneObjekty;

namespace AspeServer.Jadro
{
    [ModifyAttribute("XY", "8.11.2004", TypUpravy.Upraveno, Popis = "server - Opis kalkulace")]
    [ModifyAttribute("XY", "11.11.2004", TypUpravy.Zmeneno, Popis = "zjistovani kalkulovanych polozek podle typu vstupniho prvku")]
    internal class ses013S : JednoduchaTrida, ITisk
    {
        #region ITisk Members
        /// <summary>
        /// Holds rows (k_typ_pkv, znacka, nazev) of calculation types with typ_vypoctu = 1 for the
        /// variant's scheme k_kv, ordered by setrid. GenerujData fills it before any descent.
        /// ZjistiKalkPolzPolRoz turns each matching recap price into a calculation row.
        /// </summary>
        DataSet dsVyscitaneVzorcemPolozky;

        public DataSet GenerujData(object[] param)
        {
            if (param != null)
            {
                IPrvek prvek = param[0] as IPrvek;
                // Climbs parents up to the ZAKAZKA-type node, which is cast to IVarianta and read
                // for k_kv. The start node must be such a node or have one as an ancestor.
                IPrvek varianta = prvek;
                while (varianta.TypPrvku != TYP_UZLU.ZAKAZKA)
                {
                    varianta = varianta.Parent;
                }
                IVarianta varCastecna = (IVarianta) varianta;
                int kv = (int) ((IRstrom) varCastecna).VratVlastnost("k_kv");
                this.dsVyscitaneVzorcemPolozky = varCastecna.ProvedPrikazVracejiciData("SELECT c_kv_pkv.k_typ_pkv, c_kv_typy.znacka, c_kv_typy.nazev " +
                    "  FROM c_kv_pkv INNER JOIN c_kv_typy ON c_kv_pkv.k_typ_pkv = c_kv_typy.kod WHERE (c_kv_pkv.typ_vypoctu = 1)" +
                    "and (c_kv_pkv.k_kv = " + kv.ToString().Trim() + ") ORDER BY c_kv_pkv.setrid " );
                if (prvek != null)
                {
                    DataSet ds = new DataSet();
                    // Header tables come first. Zakazka, Varianta, Objekty, KryciListy and
                    // StavebniDily come from the upward walk, and the descent below adds to the
                    // same Objekty and KryciListy tables.
                    ds = ProjdiVzhuru(ds, prvek);
                
                    // ZAKAZKA and OBJEKT descend through objects, STEEL through its items, and a
                    // single budget item is handled by itself. Other types add no item data, yet
                    // the renames below need the r_polozky and r_polozky_kalk tables to be
                    // present.
                    switch (prvek.TypPrvku)
                    {
                        case TYP_UZLU.ZAKAZKA:
                            ds = ZjistiKalkPolzObj(prvek, ds);
                            break;
                        case TYP_UZLU.OBJEKT:
                            ds = ZjistiKalkPolzObj(prvek, ds);
                            break;
                        case TYP_UZLU.STEEL:
                            ds = ZjistiKalkPolzStav(prvek, ds);
                            break;
                        case TYP_UZLU.ZPOLOZKAROZPOCTU:
                            ds = ZjistiKalkPolzPolRoz(prvek, ds);
                            break;
                    }

                    ds.Tables["r_polozky"].TableName = "Polozky";
                    ds.Tables["r_polozky_kalk"].TableName = "Kalkulace";

                    DataTable dtVysledek = KalkBezRozpadu(ds.Tables["Kalkulace"]);
                    // param[1] counts levels including the top one, so hloubka is the number of
                    // extra levels. param[1] = 1 keeps only rows without k_predch; param[1] = 3
                    // also adds their children and grandchildren.
                    DataTable dtTemp = UpravPodleHloubkyVnoreni(ds.Tables["Kalkulace"], dtVysledek, (int)param[1] - 1); //param[1]-(int) je hloubka vnoreni
                    PridejKodStavDilu(ds.Tables["Polozky"]);
                    // Clear and Merge work together because dtTemp is cloned from the Kalkulace
                    // table and keeps its name. Merge therefore puts the selected rows back into
                    // that same table.
                    ds.Tables["Kalkulace"].Clear();
                    ds.Merge(dtTemp.Copy());
                    ds = pridejFirmu(ds);
                    // doplnDodavatele runs before doplnDodRezim, so sub-delivery rows get the
                    // nonDB_dodavatel column but no value in it.
                    ds = doplnDodavatele(ds);
                    // The flag is compared as text with exact case. Sub-delivery rows are added
                    // only when param[2].ToString() gives lower-case "true".
                    if (param[2].ToString().Equals("true"))
                    {
                        ds = doplnDodRezim(ds);
                    }
                    return ds;
                }
                else throw new AspeException(ErrorID.E_PARAM, ChyboveHlaseni(ErrorID.E_PARAM));
            }
            else throw new AspeException(ErrorID.E_PARAM, ChyboveHlaseni(ErrorID.E_PARAM));
            
        }

        /// <summary>
        /// Recursive descent below a contract or object. Child objects are recursed into, and
        /// building parts are read only when there are no child objects. Each child first gets its
        /// header rows in downward mode and then its items, so nested objects sit in Objekty and
        /// KryciListy before their parts do.
        /// </summary>
        private DataSet ZjistiKalkPolzObj(IPrvek prvek, DataSet ds)
        {
            IIterator objIt = prvek.CreateChildIterator(TYP_UZLU.OBJEKT);
            if (objIt.Count == 0)
            {
                IIterator stavIt = prvek.CreateChildIterator(TYP_UZLU.STEEL);
                if (stavIt.Count != 0)
                {
                    // CurrentItem reads the iterator and Next advances it once per pass. The loop
                    // counter only bounds the number of passes.
                    for (int i = 0; i < stavIt.Count; i++)
                    {
                        ds = VratVlastnostiPlusPredch(stavIt.CurrentItem(), ds, false);
                        ds = ZjistiKalkPolzStav(stavIt.CurrentItem(), ds);
                        stavIt.Next();
                    }
                }
            }
            else
            {
                for (int i = 0; i < objIt.Count; i++)
                {
                    ds = VratVlastnostiPlusPredch(objIt.CurrentItem(), ds, false);
                    ds = ZjistiKalkPolzObj(objIt.CurrentItem(), ds);
                    objIt.Next();
                }
            }
            return ds;
        }

        private DataSet ZjistiKalkPolzStav(IPrvek prvek, DataSet ds)
        {
            // Passes each budget item directly below a building part to ZjistiKalkPolzPolRoz, all
            // into the same ds.
            IIterator rozpIt = prvek.CreateChildIterator(TYP_UZLU.ZPOLOZKAROZPOCTU);
            if (rozpIt.Count != 0)
            {
                for (int i = 0; i < rozpIt.Count; i++)
                {
                    ds = ZjistiKalkPolzPolRoz(rozpIt.CurrentItem(), ds);
                    rozpIt.Next();
                }
            }
            return ds;
        }

        /// <summary>
        /// Reads one item's properties (table 0) and calculation rows (table 2), plus its recap
        /// prices. It adds one calculation row for every recap price whose kod equals a type in
        /// dsVyscitaneVzorcemPolozky. Merging both tables into ds accumulates the items across
        /// calls.
        /// </summary>
        private DataSet ZjistiKalkPolzPolRoz(IPrvek prvek, DataSet ds)
        {
            DataSet dsPol = ((IPolozkaRozpoctu)prvek).VratVlastnostiSkalkulovanePolozky();
            DataSet dsCR = new DataSet();
            dsCR.Tables.Add(((IPolozkaRozpoctu)prvek).VratCenyVRekapitulacich());
            foreach (DataRow drKV in this.dsVyscitaneVzorcemPolozky.Tables[0].Rows)
            {
                // Select filters the recap prices by type code, and each match gives its own row.
                foreach (DataRow rowCR in dsCR.Tables[0].Select("kod=" + drKV["k_typ_pkv"]))
                {
                    DataRow row = dsPol.Tables[2].NewRow();
                    // Keys come from the field i as -1, -2, -3 and so on across all items, so the
                    // added rows stay distinct from each other. k_predch is left unset, so
                    // KalkBezRozpadu treats these rows as top-level.
                    row["kod"] = i--;
                    row["k_polozka"] = dsPol.Tables[0].Rows[0]["kod"];
                    row["nazev"] = drKV["nazev"];
                    // Quantities are set to 1, while jc and the total cena are copied from the
                    // recap. The row thus shows the recap amount as a single unit.
                    row["nonDB_mnozstvi_celkem"] = 1;
                    row["mnozstvi"] = 1;
                    row["nonDB_mn_na_j_agr"] = 1;
                    row["k_typ_pkv-c_kv_typy-znacka"] = drKV["znacka"];
                    row["k_mj-c_mj-znacka"] = dsPol.Tables[0].Rows[0]["k_mj-c_mj-znacka"];
                    row["Tree-Level"] = 1;
                    row["k_typ_pkv"] = drKV["k_typ_pkv"];
                    row["nonDB_cena_jnc"] = rowCR["jc"];
                    row["jc"] = rowCR["jc"];
                    row["nonDB_Cena_Celkem"] = rowCR["cena"];
                    dsPol.Tables[2].Rows.Add(row);
                }
            }
            if (dsPol != null)
            {
                ds.Merge(dsPol.Tables[0]);
                ds.Merge(dsPol.Tables[2]);
            }
            return ds;
        }

        /// <summary>
        /// Counter for the keys of added calculation rows. It starts at -1, drops by one per row,
        /// and is not reset between calls on one instance.
        /// </summary>
        private int i = -1;

        /// <summary>
        /// Returns a table with the same columns that holds only rows whose k_predch is DBNull,
        /// i.e. the top level of the calculation tree. For rows 5 (no parent) and 7 (parent 5),
        /// only 5 is kept.
        /// </summary>
        private DataTable KalkBezRozpadu(DataTable dtI)
        {
            DataTable dtO = dtI.Clone();
            for (int i = 0; i < dtI.Rows.Count; i++)
            {
                if (dtI.Rows[i]["k_predch"] == DBNull.Value)
                {
                    dtO.ImportRow(dtI.Rows[i]);
                }

            }
            return dtO;
        }

        /// <summary>
        /// Widens the result level by level and changes dtO in place. dtTemp1 is the current level,
        /// starting with the top rows. Each pass adds to dtO and to the next level every dtI row
        /// whose k_predch, compared as a string, equals a current kod. With hloubka 2, top row 5,
        /// child 7 (k_predch 5) and grandchild 9 (k_predch 7), pass one adds 7 and pass two adds 9.
        /// When hloubka is 0 or less, nothing is added.
        /// </summary>
        private DataTable UpravPodleHloubkyVnoreni(DataTable dtI, DataTable dtO, int hloubka)
        {
            DataTable dtTemp1 = dtO.Copy();
            DataTable dtTemp2 = dtI.Clone();
            for (int i = 0; i < hloubka; i++)
            {
                for (int j = 0; j < dtI.Rows.Count; j++)
                {
                    for (int k = 0; k < dtTemp1.Rows.Count; k++)
                    {
                        if (dtTemp1.Rows[k]["kod"].ToString() == dtI.Rows[j]["k_predch"].ToString())
                        {
                            dtTemp2.ImportRow(dtI.Rows[j]);
                            dtO.ImportRow(dtI.Rows[j]);
                        }
                    }
                }
                // The rows found in this pass become the next level, and dtTemp2 is emptied to
                // collect the following one.
                dtTemp1 = dtTemp2.Copy();
                dtTemp2.Clear();
            }
            return dtO;
        }

        /// <summary>
        /// Fills a new k_stav_dilu column, changing the table in place. The type 15 r_strom node
        /// with k_vety equal to the item kod gives the parent code k_predch. The type 14 node with
        /// that kod then gives the building-part key in its k_vety. Each row costs two queries.
        /// </summary>
        private DataTable PridejKodStavDilu(DataTable dt)
        {
            dt.Columns.Add("k_stav_dilu", typeof(Int32));
            int k_aux = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int k_predch = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_predch", "r_strom", "k_vety = " + dt.Rows[i]["kod"].ToString() + " and k_typ_uzlu = 15");
                k_aux = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_vety", "r_strom", "kod = " + k_predch.ToString() + " and k_typ_uzlu = 14");
                dt.Rows[i]["k_stav_dilu"] = k_aux;
            }

            return dt;
        }

        /// <summary>
        /// Adds header rows in upward mode for the node and each ancestor, stopping after the first
        /// node of type K has been processed. konec being true means the walk continues.
        /// </summary>
        private DataSet ProjdiVzhuru(DataSet ds, IPrvek prvek)
        {
            bool konec = true;
            while (konec)
            {
                ds = VratVlastnostiPlusPredch(prvek, ds, true);
                if (prvek.TypPrvku != TYP_UZLU.K)
                {
                    prvek = prvek.Parent;
                }
                else konec = false;
            }
            return ds;
        }

        /// <summary>
        /// Adds the column to table 0 when it is missing and writes the parent's kod into that
        /// table's first row. The passed data set is changed and returned.
        /// </summary>
        private DataSet PridejKodPredchudce(IPrvek prvek, DataSet ds, string nazevSloupce)
        {

            if (!(ds.Tables[0].Columns.Contains(nazevSloupce)))
            {
                ds.Tables[0].Columns.Add(nazevSloupce, typeof(int));
            }
            DataSet dsAux = prvek.Parent.VratVlastnosti(new string[] { "kod" });
            ds.Tables[0].Rows[0][nazevSloupce] = dsAux.Tables[0].Rows[0]["kod"];
            return ds;
        }

        /// <summary>
        /// Adds one node's header rows to ds according to its type. smerVzhuru picks the upward or
        /// downward handling of objects, and budget items add nothing.
        /// </summary>
        private DataSet VratVlastnostiPlusPredch(IPrvek prvek, DataSet ds, bool smerVzhuru)
        {
            string[] atributeNames;
            switch (prvek.TypPrvku)
            {
                // The ZAKAZKA node is stored as Varianta and its parent as Zakazka. Tables.Add
                // throws on a name that already exists, and only the upward walk passes a ZAKAZKA
                // node here.
                case TYP_UZLU.ZAKAZKA:
                    atributeNames = new string[] {"kod", "znacka", "nazev"};
                    DataSet dsZakazka = prvek.VratVlastnosti(atributeNames);
                    DataSet dsVsechnyZakazky = prvek.Parent.VratVlastnosti(atributeNames);
                    dsVsechnyZakazky.Tables[0].TableName = "Zakazka";
                    dsZakazka.Tables[0].TableName = "Varianta";
                    ds.Tables.Add(dsVsechnyZakazky.Tables[0].Copy());
                    ds.Tables.Add(dsZakazka.Tables[0].Copy());
                    break;
                case TYP_UZLU.OBJEKT:
                    // Going upward, the first object met is the deepest one: it goes into Objekty,
                    // and into KryciListy with k_predch set to its own kod. Each higher object
                    // replaces the Objekty row and becomes the k_predch of the KryciListy row. For
                    // an item in object B inside A, this gives Objekty A and KryciListy B pointing
                    // to A.
                    if (smerVzhuru)
                    {
                        atributeNames = new string[] {"kod", "znacka", "nazev"};
                        DataSet dsObjekt = prvek.VratVlastnosti(atributeNames);
                        dsObjekt = PridejKodPredchudce(prvek, dsObjekt, "k_predch");
                        if (ds.Tables.Contains("KryciListy"))
                        {
                            ds.Tables["Objekty"].Clear();
                            ds.Tables["Objekty"].ImportRow(dsObjekt.Tables[0].Rows[0]);
                            ds.Tables["KryciListy"].Rows[0]["k_predch"] = ds.Tables["Objekty"].Rows[0]["kod"];
                        }
                        else
                        {
                            dsObjekt.Tables[0].TableName = "Objekty";
                            ds.Merge(dsObjekt.Tables[0].Copy());
                            dsObjekt.Tables[0].TableName = "KryciListy";
                            dsObjekt.Tables[0].Rows[0]["k_predch"] = dsObjekt.Tables[0].Rows[0]["kod"];
                            ds.Merge(dsObjekt.Tables[0].Copy());
                        }
                    }
                    else
                    {
                        atributeNames = new string[] {"kod", "znacka", "nazev"};
                        DataSet dsAux = prvek.VratVlastnosti(atributeNames);
                        // Downward with Objekty present, primary keys on kod let Rows.Find locate
                        // the parent.
                        if (ds.Tables.Contains("Objekty"))
                        {
                            ds.Tables["Objekty"].PrimaryKey = new DataColumn[] { ds.Tables["Objekty"].Columns["kod"] };
                            ds.Tables["KryciListy"].PrimaryKey = new DataColumn[] { ds.Tables["KryciListy"].Columns["kod"] };
                            dsAux.Tables[0].Columns.Add("k_predch",typeof(int));
                            string temp = dsAux.Tables[0].Rows[0]["nazev"].ToString();
                            dsAux = PridejKodPredchudce(prvek, dsAux, "k_predch");
                            // A child of the contract is a top-level object. It is merged into
                            // Objekty and becomes its own covering sheet.
                            if (prvek.Parent.TypPrvku == TYP_UZLU.ZAKAZKA)
                            {
                                dsAux.Tables[0].TableName = "Objekty";
                                ds.Merge(dsAux.Tables[0].Copy());
                                dsAux.Tables[0].TableName = "KryciListy";
                                dsAux.Tables[0].Rows[0]["k_predch"] = dsAux.Tables[0].Rows[0]["kod"];
                            }
                            dsAux.Tables[0].TableName = "KryciListy";
                            // For a nested object, the parent loses its KryciListy row and the
                            // child points at the top object. It points directly when the parent
                            // is in Objekty, or through the parent's k_predch when the parent was
                            // itself nested. A > B > C gives KryciListy C with k_predch A.
                            if (prvek.Parent.TypPrvku != TYP_UZLU.ZAKAZKA)
                            {
                                DataRow rowObjekt = ds.Tables["Objekty"].Rows.Find((int)dsAux.Tables[0].Rows[0]["k_predch"]);
                                DataRow rowKrycList = ds.Tables["KryciListy"].Rows.Find((int)dsAux.Tables[0].Rows[0]["k_predch"]);
                                if (rowObjekt != null)
                                {
                                    if (rowKrycList != null)
                                    {
                                        rowKrycList.Delete();
                                    }
                                    dsAux.Tables[0].Rows[0]["k_predch"] = rowObjekt["kod"];

                                }
                                else
                                {
                                    if (rowKrycList != null)
                                    {
                                        dsAux.Tables[0].Rows[0]["k_predch"] = rowKrycList["k_predch"];
                                        rowKrycList.Delete();
                                        
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no Objekty table yet, the object is handled as top-level, like
                            // a child of the contract.
                            dsAux.Tables[0].TableName = "Objekty";
                            dsAux = PridejKodPredchudce(prvek, dsAux, "k_predch");
                            ds.Merge(dsAux.Tables[0].Copy());
                            dsAux.Tables[0].TableName = "KryciListy";
                            dsAux.Tables[0].Rows[0]["k_predch"] = dsAux.Tables[0].Rows[0]["kod"];
                        }
                        // Where the kod primary key is set, Merge updates a row with an existing
                        // kod instead of adding a second one.
                        ds.Merge(dsAux.Tables[0].Copy());
                    }
                    break;
                case TYP_UZLU.STEEL:
                    atributeNames = new string[] {"kod", "znacka", "nazev"};
                    // Building parts are handled the same way in both directions: one StavebniDily
                    // row whose k_rozpoctu is the parent's kod.
                    DataSet dsStavebniDily = prvek.VratVlastnosti(atributeNames);
                    dsStavebniDily.Tables[0].TableName = "StavebniDily";
                    dsStavebniDily = PridejKodPredchudce(prvek, dsStavebniDily, "k_rozpoctu");
                    ds.Merge(dsStavebniDily.Tables[0].Copy());
                    break;
                case TYP_UZLU.ZPOLOZKAROZPOCTU:
                    break;
            }
            return ds;
        }

        /// <summary>
        /// For each item with a byte typ_ceny of 0, queries its sub-delivery shares and adds one
        /// Kalkulace row per share. Mark and name come from partners for type 3 and from units for
        /// type 4; other types get a fixed own-work label.
        /// </summary>
        private DataSet doplnDodRezim(DataSet ds)
        {
            string spr_kalkul_subd_vyber = "select s.procento, case isnull(k.typ_pkv,0) when 3 then k.nazev when 4 then k.nazev else 'vlastní výkon' end as pkv_nazev, " +
                    "case isnull(k.typ_pkv,0) when 3 then p.znacka when 4 then u.znacka else '' end as dod_znacka, " +
                    "case isnull(k.typ_pkv,0) when 3 then p.nazev when 4 then u.nazev else '' end as dod_nazev " +
                    "from r_polozky_subd s " +
                    "left join c_kv_typy k on s.k_typ_pkv = k.kod left join c_partneri p on s.k_dodavatel = p.kod left join c_utvary u on s.k_dodavatel = u.kod " +
                    "where s.k_polozka = {0}";
            // New keys continue below the smallest kod, so a minimum of -4 gives -5, -6 and so on.
            // An empty table starts at 1.
            int kod = 1;
            DataRow[] minKod = ds.Tables["Kalkulace"].Select("", "kod asc");
            if (minKod.Length != 0)
                kod = ((int)minKod[0]["kod"]) - 1;
            foreach (DataRow drPolozky in ds.Tables["Polozky"].Rows)
            {
                if ((drPolozky["typ_ceny"] is byte) &&  ((byte)drPolozky["typ_ceny"] == 0))
                {
                    DataSet dataDodavatele = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(spr_kalkul_subd_vyber, drPolozky["kod"]));

                    if ((dataDodavatele != null) && (dataDodavatele.Tables.Count > 0) && (dataDodavatele.Tables[0].Rows.Count > 0))
                    {
                        foreach (DataRow drDodavatele in dataDodavatele.Tables[0].Rows)
                        {
                            DataRow drVloz = ds.Tables["Kalkulace"].NewRow();
                            drVloz["kod"] = kod;
                            drVloz["k_polozka"] = drPolozky["kod"];
                            drVloz["znacka"] = drDodavatele["dod_znacka"];
                            drVloz["nazev"] = drDodavatele["dod_nazev"];
                            drVloz["varianta"] = drDodavatele["pkv_nazev"];
                            drVloz["procento"] = drDodavatele["procento"];
                            ds.Tables["Kalkulace"].Rows.Add(drVloz);
                            kod--;
                        }
                    }
                }
            }
            return ds;
        }

        private DataSet doplnDodavatele(DataSet ds)
        {
            // The column is added before the empty check, so it exists even when there are no
            // rows.
            ds.Tables["Kalkulace"].Columns.Add("nonDB_dodavatel", typeof(string));

            if (ds.Tables["Kalkulace"].Rows.Count == 0) { return ds; }
            // Only types 3 and 4 name a supplier. Partners and units are loaded once and then
            // searched in memory for each row.
            DataSet dataTypKalkulace = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, typ_pkv from c_kv_typy where typ_pkv = 3 or typ_pkv = 4");
            

            if ((dataTypKalkulace != null) && (dataTypKalkulace.Tables.Count > 0) && (dataTypKalkulace.Tables[0].Rows.Count > 0))
            {
            
                DataSet dataDodavatele = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, znacka, nazev from c_partneri");
                DataSet dataUtvary = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, znacka, nazev from c_utvary");


                foreach (DataRow drKalkulace in ds.Tables["Kalkulace"].Rows)
                {
                    if ((drKalkulace["k_dodavatel"] != DBNull.Value) && (drKalkulace["k_typ_pkv"] != DBNull.Value))
                    {
                        DataRow[] drTypPolozkyKalkulace = dataTypKalkulace.Tables[0].Select("kod = " + drKalkulace["k_typ_pkv"].ToString());
                        if (drTypPolozkyKalkulace.Length != 0)
                        {
                            DataRow[] drDodavatel;
                            // Type 3 resolves k_dodavatel among partners and type 4 among units.
                            // Any other value skips the row and leaves its text empty.
                            switch ((byte)drTypPolozkyKalkulace[0]["typ_pkv"])
                            {
                                case 3:
                                    drDodavatel = dataDodavatele.Tables[0].Select("kod = " + drKalkulace["k_dodavatel"].ToString());
                                    break;
                                case 4:
                                    drDodavatel = dataUtvary.Tables[0].Select("kod = " + drKalkulace["k_dodavatel"].ToString());
                                    break;
                                default:
                                    continue;
                            }
                            if (drDodavatel.Length != 0)
                            {
                                // Only the first match is used, as mark and name joined by " - ".
                                drKalkulace["nonDB_dodavatel"] = drDodavatel[0]["znacka"] + " - " + drDodavatel[0]["nazev"];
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
