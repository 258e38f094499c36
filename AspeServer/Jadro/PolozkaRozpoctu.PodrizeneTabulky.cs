/*
 * Loads, saves and recalculates the child tables and prices of a budget item through the shared
 * AspeTabulky manager, keyed by the item's KodVety. The loaders fetch rows filtered by k_polozka,
 * or an empty table built by VytvorDefaultniVetu when KodVety is -1. The savers split a
 * DataTable's pending changes by row state into deleted, modified and added sets, stamp the added
 * set with KodVety and pass each set to AspeTabulky along with the caller's NovaTransakce flag.
 * The price and quantity methods load the item's DataSet with VratVlastnostiProUdaje, change
 * quantities, shares and prices in it, may run PrepocetPR on it, and then write it back with
 * UlozVlastnosti.
 */
using System;
using System.Collections.Generic;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Data;
using System.Collections;

namespace AspeServer.Jadro {
    public partial class PolozkaRozpoctu : Trida, IPolozkaRozpoctu, IRstrom, Interface .IPrvek, IDatasety_KVSR {
        /// <summary>
        /// Sends breakdown rows in three groups: modified rows first, then deleted rows together
        /// with their r_polozky_kalk_rozpis rows, then added rows. GetChanges returns a copy
        /// holding only rows in the given state, so each group is sent separately and the caller's
        /// table is not changed by the key stamping below. The modified and deleted groups are sent
        /// outside the transaction that is opened for the inserts.
        /// </summary>
        bool UlozUdajeRozpadu( DataTable dtRozpad , bool NovaTransakce ) {
            bool ret = false;
            DataTable dtZmeny;
            DataSet dsRozpad = new DataSet();
            dtZmeny = dtRozpad.GetChanges( DataRowState.Modified );
            if (dtZmeny != null) {
                // Called on the modified copy before it is sent, and again on the added copy
                // further down.
                VymazJC_U_Agregaci( dtZmeny );
                dsRozpad.Tables.Add( dtZmeny.Copy() );
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsRozpad, NovaTransakce);
            }
            DataSet dsRozpadSmaz = new DataSet();
            dtZmeny = dtRozpad.GetChanges(DataRowState.Deleted);
            if (dtZmeny != null) {                
                // Fields of a Deleted row cannot be read, so the copy is restored to its original
                // values to get each row's kod.
                dtZmeny.RejectChanges();
                dsRozpadSmaz.Tables.Add( dtZmeny.Copy() );
                // The -1 seed lets every real code be appended with " OR ". For example, deleted
                // kods 5 and 8 give "k_polozka_kalk = -1 OR k_polozka_kalk = 5 OR k_polozka_kalk =
                // 8".
                String sKodPolozeSmaz = "k_polozka_kalk = -1";
                // This relies on the copied table keeping the name "r_polozky_kalk". The cast
                // throws if kod is not a boxed int.
                foreach(DataRow drkp in dsRozpadSmaz.Tables["r_polozky_kalk"].Rows) {
                    sKodPolozeSmaz += " OR k_polozka_kalk = " + ( int ) drkp["kod"];
                }
                DataSet djc = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky( "r_polozky_kalk_rozpis",
                    new string[] { "*" }, sKodPolozeSmaz );
                // Rozpis rows that point at the deleted breakdown rows are removed before the
                // breakdown rows themselves.
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety( djc, NovaTransakce );
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety( dsRozpadSmaz, NovaTransakce );
            }
            DataSet dsRozpadZalozVetu = new DataSet();
            dtZmeny = dtRozpad.GetChanges( DataRowState.Added );
            if (dtZmeny != null) {
                VymazJC_U_Agregaci( dtZmeny );
                foreach(DataRow dr in dtZmeny.Rows) {
                    // Added rows are tied to this item. A null jhm1 or jhm2 is replaced with 0
                    // before the insert.
                    dr[ "k_polozka" ] = KodVety;
                    if(dr["jhm1"] == DBNull.Value) dr["jhm1"] = 0;
                    if(dr["jhm2"] == DBNull.Value) dr["jhm2"] = 0;
                }
                dsRozpadZalozVetu.Tables.Add( dtZmeny.Copy() );
                // When NovaTransakce is set, the insert and the key replacement run in one
                // transaction here, so ZalozNovouVetu is called with false.
                if (NovaTransakce) modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                try {
                    int[][] KodyNovychVet = 
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsRozpadZalozVetu, false);
                    // The codes returned for the first table are handed to
                    // ReplaceNewNegativeWithReal together with the copied table that was inserted.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ReplaceNewNegativeWithReal(
                        dsRozpadZalozVetu.Tables[0], KodyNovychVet[0]);
                    if (NovaTransakce) modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                }
                catch (AspeException) {
                    if (NovaTransakce) modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    throw;
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns the razitko bytes of the r_polozky_kalk row with the given kod, or null when the
        /// column holds DBNull.
        /// </summary>
        byte[] VratRazitko_r_polozky_kalk( int kod ) {
            byte[] part_processed = null;
            object obj;
            obj = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu( "razitko", "r_polozky_kalk", "kod=" + kod.ToString() );
            if(obj != DBNull.Value) {
                part_processed = ( byte[] ) obj;
            }
            return part_processed;
        }
        /// <summary>
        /// Looks up k_ikona for a c_kv_typy code. It returns -1 when the value is DBNull, and the
        /// cast throws if the value is not a boxed int.
        /// </summary>
        public int KodIkonyPodleKVTypu(int k_typ_pkv) {
            int ret = -1;
            object obj = 
            modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_ikona", "c_kv_typy", "kod=" + k_typ_pkv.ToString());
            if (obj != DBNull.Value) {
                ret = (int)obj;
            }
            return ret;
        }
        /// <summary>
        /// Loads this item's waste rows and sets the k_polozka default so rows added by a caller
        /// point at the item. For a new item (KodVety -1) it returns an empty default table whose
        /// k_polozka default is -1, and Uloz_c_odpady later replaces that negative key with the
        /// real KodVety.
        /// </summary>
        DataTable Vrat_r_polozky_odpady() {
            DataSet ds = null;
            bool vytvorNova = false;
            if (KodVety > 0) {
                string[] sLookFor = { "*" };
                string sFilter = string.Format("k_polozka={0}", KodVety);
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_odpady", sLookFor, sFilter);
                ds.Tables[0].Columns["k_polozka"].DefaultValue = KodVety;
                if (ds == null)
                    vytvorNova = true;
            }
            if (vytvorNova || KodVety == -1) {
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_odpady");
                ds.Tables[0].Columns["k_polozka"].DefaultValue = -1;
                ds.Tables[0].Rows.Clear();
            }
            return ds.Tables[0];
        }
        /// <summary>
        /// Trims the incoming table to the columns of the default r_polozky_odpady schema, fills in
        /// real item keys, and then sends deletes, updates and inserts in that order. The result is
        /// true on every path that returns.
        /// </summary>
        bool Uloz_c_odpady(DataTable dt_Odpady, bool NovaTransakce) {
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_odpady");
            ArrayList arSmazSloupce = new ArrayList();
            DataTable dt;
            // Column names are compared after trimming on both sides. Any column that has no match
            // in the schema from VytvorDefaultniVetu is queued for removal so it is not sent to
            // the table.
            foreach (DataColumn dc in dt_Odpady.Columns) {
                string col = dc.ColumnName.Trim();
                bool jePuvodni = false;
                foreach (DataColumn dc_p in ds.Tables[0].Columns) {
                    if (col == dc_p.ColumnName.Trim()) {
                        jePuvodni = true;
                        break;
                    }
                }
                if (!jePuvodni)
                    arSmazSloupce.Add(col);
            }
            // Removal happens after the scan, because changing Columns while iterating it with
            // foreach would throw.
            foreach (string s in arSmazSloupce)
                dt_Odpady.Columns.Remove(s);
            foreach (DataRow dr in dt_Odpady.Rows) {
                // Deleted rows are skipped because reading their fields throws.
                if (dr.RowState == DataRowState.Deleted) continue;
                // Any negative key, such as the -1 default from Vrat_r_polozky_odpady, is replaced
                // with this item's KodVety. The rows are changed in the caller's table, before
                // GetChanges makes its copies.
                if (Convert.ToInt32(dr["k_polozka"]) < 0) {
                    dr["k_polozka"] = KodVety;
                }
            }
            ds = new DataSet();
            dt = dt_Odpady.GetChanges(DataRowState.Deleted);
            if (dt != null) {
                // The row values are restored so the delete can read each row's key values from
                // the copy.
                dt.RejectChanges();
                ds.Tables.Add(dt.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds, NovaTransakce);
            }
            ds = new DataSet();
            dt = dt_Odpady.GetChanges(DataRowState.Modified);
            if (dt != null) {
                ds.Tables.Add(dt.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, NovaTransakce);
            }
            ds = new DataSet();
            dt = dt_Odpady.GetChanges(DataRowState.Added);
            if (dt != null) {
                ds.Tables.Add(dt.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, NovaTransakce);
            }
            return true;
        }
        /// <summary>
        /// Loads this item's attribute rows, or an empty default table for a new item. The table
        /// name is set explicitly so the result is named r_polozky_atributy whichever branch
        /// produced it.
        /// </summary>
        DataTable Vrat_r_polozky_atributy() {
            DataSet ds = null;
            bool vytvorNova = false;
            if (KodVety > 0) {
                string[] sLookFor = { "*" };
                string sFilter = string.Format("k_polozka={0}", KodVety);
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_atributy", sLookFor, sFilter);
                if (ds == null)
                    vytvorNova = true;
            }
            if (vytvorNova || KodVety == -1) {
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_atributy");
                ds.Tables[0].Rows.Clear();
            }
            DataTable dt = ds.Tables[0];
            dt.TableName = "r_polozky_atributy";
            return dt;
        }
        /// <summary>
        /// Loads this item's KV price rows, or an empty default table for a new item, and makes
        /// k_typ_pkv the primary key so that Rows.Find can look up a row by type code. Setting the
        /// key throws if the loaded rows repeat a k_typ_pkv value or hold null in that column.
        /// </summary>
        public DataTable Vrat_r_kv_hodnoty() {
            DataSet ds = null;
            bool vytvorNova = false;
            if (KodVety > 0) {
                string[] sLookFor = { "*" };
                string sFilter = string.Format("k_polozka={0}", KodVety);
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_kv_hodnoty", sLookFor, sFilter);
                if (ds == null)
                    vytvorNova = true;
            }
            if (vytvorNova || KodVety == -1) {
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_hodnoty");
                ds.Tables[0].Rows.Clear();
            }
            DataTable dt = ds.Tables[0];
            dt.TableName = "r_kv_hodnoty";
            {
                System.Data.DataColumn[] dclPrimaryKeyCols = new System.Data.DataColumn[1];
                dclPrimaryKeyCols[0] = dt.Columns["k_typ_pkv"];
                dt.PrimaryKey = dclPrimaryKeyCols;
            }
            return dt;
        }
        /// <summary>
        /// Builds the same filtered or empty, k_typ_pkv-keyed table as the parameterless overload.
        /// </summary>
        public DataTable Vrat_r_kv_hodnoty(object obj_k_typ_pkv) {
            DataSet ds = null;
            bool vytvorNova = false;
            if (KodVety > 0) {
                string[] sLookFor = { "*" };
                string sFilter = string.Format("k_polozka={0}", KodVety);
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_kv_hodnoty", sLookFor, sFilter);
                if (ds == null)
                    vytvorNova = true;
            }
            if (vytvorNova || KodVety == -1) {
                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_kv_hodnoty");
                ds.Tables[0].Rows.Clear();
            }
            DataTable dt = ds.Tables[0];
            dt.TableName = "r_kv_hodnoty";
            {
                System.Data.DataColumn[] dclPrimaryKeyCols = new System.Data.DataColumn[1];
                dclPrimaryKeyCols[0] = dt.Columns["k_typ_pkv"];
                dt.PrimaryKey = dclPrimaryKeyCols;
            }
            return dt;
        }
        /// <summary>
        /// Drops zero-price rows, sends deletes and updates, makes sure a row exists for
        /// obj_k_typ_pkv, and then inserts the added rows. The result is true on every path that
        /// returns.
        /// </summary>
        bool Uloz_r_kv_hodnoty(DataTable dt_KVhodnot, bool NovaTransakce, 
            object obj_k_typ_pkv) {
            //pro jistotu důsledně odstraníme nulové JC
            for (int i = dt_KVhodnot.Rows.Count - 1;i >= 0; i--) {
                // The loop runs backwards because Delete on an Added row removes it from the
                // collection at once, which would shift the rows still to be visited.
                if (dt_KVhodnot.Rows[i].RowState != DataRowState.Deleted) {
                    // object.Equals with a boxed decimal compares values, so 0.00m also matches. A
                    // row of type obj_k_typ_pkv is kept even when its jc is zero.
                    if (object.Equals(dt_KVhodnot.Rows[i]["jc"], 0.0m)) {
                        if (!dt_KVhodnot.Rows[i]["k_typ_pkv"].Equals(obj_k_typ_pkv))
                            dt_KVhodnot.Rows[i].Delete();
                    }
                }
            }

            DataSet ds;
            DataTable dt;
            ds = new DataSet();
            dt = dt_KVhodnot.GetChanges(DataRowState.Deleted);
            if (dt != null) {
                dt.RejectChanges();
                ds.Tables.Add(dt.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds, NovaTransakce);
            }
            ds = new DataSet();
            dt = dt_KVhodnot.GetChanges(DataRowState.Modified);
            if (dt != null) {
                ds.Tables.Add(dt.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, NovaTransakce);
            }
            ds = new DataSet();
            // Select ignores deleted rows, so a missing or just-deleted row for this type gets a
            // new row. For example, with obj_k_typ_pkv 3 and no current row of type 3, a row with
            // k_typ_pkv 3 and jc 0 is added and inserted below.
            if (obj_k_typ_pkv != DBNull.Value)
                if (dt_KVhodnot.Select("k_typ_pkv=" + 
                    obj_k_typ_pkv.ToString()).Length == 0) {
                    DataRow dr = dt_KVhodnot.NewRow();
                    dr["k_typ_pkv"] = obj_k_typ_pkv;
                    dr["jc"] = 0.0m;
                    dt_KVhodnot.Rows.Add(dr);
                }
            dt = dt_KVhodnot.GetChanges(DataRowState.Added);
            if (dt != null) {

                // The key is set on the change copy only, so the rows in dt_KVhodnot keep their
                // original k_polozka.
                foreach (DataRow dr in dt.Rows) {
                    dr["k_polozka"] = KodVety;
                }
                ds.Tables.Add(dt.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, NovaTransakce);
            }
            return true;
        }
        /// <summary>
        /// Sends this item's attribute changes as deletes, updates and then inserts, with inserted
        /// rows stamped with KodVety. The result is true on every path that returns.
        /// </summary>
        bool Uloz_r_polozky_atributy(DataTable dt_Atributy, bool NovaTransakce) {
            DataSet ds;
            DataTable dt;
            ds = new DataSet();
            dt = dt_Atributy.GetChanges(DataRowState.Deleted);
            if (dt != null) {
                dt.RejectChanges();
                ds.Tables.Add(dt.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds, NovaTransakce);
            }
            ds = new DataSet();
            dt = dt_Atributy.GetChanges(DataRowState.Modified);
            if (dt != null) {
                ds.Tables.Add(dt.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, NovaTransakce);
            }
            ds = new DataSet();
            dt = dt_Atributy.GetChanges(DataRowState.Added);
            if (dt != null) {
                foreach (DataRow dr in dt.Rows) {
                    dr["k_polozka"] = KodVety;
                }
                ds.Tables.Add(dt.Copy());
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, NovaTransakce);
            }
            return true;
        }
        /// <summary>
        /// Adds display columns to the first table: znacka from c_kv_typy for k_typ_pkv, znacka
        /// from c_mj for k_mj, and an empty int column named kod-SD.
        /// </summary>
        private void PridejDalsiSloupce(DataSet ds) {
            DataTable dtMain = ds.Tables[0];
            PridejOdpovidajiSloupecTabulky(dtMain, "k_typ_pkv", "c_kv_typy", "znacka", typeof(string));
            PridejOdpovidajiSloupecTabulky(dtMain, "k_mj", "c_mj", "znacka", typeof(string));
            dtMain.Columns.Add("kod-SD", typeof(int));
        }
        /// <summary>
        /// Walks up the Parent chain to the nearest node of type Etapa and copies that node's
        /// k_typ_pkv into a new column on the first row. If no such node is found or it is not an
        /// IEtapa, the column stays DBNull. The first table must have at least one row when an
        /// etapa is found.
        /// </summary>
        private void Pridej_k_typ_pkv(DataSet ds) {
            IPrvek hledatTyp = this;
            while (hledatTyp != null && hledatTyp.TypPrvku != TYP_UZLU.Etapa) {
                hledatTyp = hledatTyp.Parent;
            }
            ds.Tables[0].Columns.Add("r_etapy_var-k_typ_pkv",typeof(int));
            IEtapa et = hledatTyp as IEtapa;
            if (et != null) {
                ds.Tables[0].Rows[0]["r_etapy_var-k_typ_pkv"] = et.VratVlastnost("k_typ_pkv");
            }            
        }
        /// <summary>
        /// Spreads the item quantity over the share rows in Tables[1], prices the r_polozky_subd
        /// rows, and sets the item's jnc. For example, mnozstvi 200, procento 25 and joc 40 give a
        /// share mnozstvi of 50 and a nonDB_oc of 2000. A kurz of -1 stops right after the shares
        /// are spread.
        /// </summary>
        public int PrepoctiAUlozPodilySubd(ref DataSet ds,decimal mnozstvi,decimal joc,decimal kurz) {
            int ret = 0;
            DataTable pdDt = ds.Tables[1];
            foreach (DataRow dr in pdDt.Rows) {
                decimal pocet = Convert.ToDecimal(dr["procento"]);
                dr["mnozstvi"] = mnozstvi * .01m * pocet;
                dr["nonDB_oc"] = mnozstvi * joc * .01m * pocet;
            }
            if (kurz == -1.0m) return 0;
            // The calculator comes from the item's variant and is used only for the first
            // r_polozky_subd row.
            IPocitadloOdhadovadloCen poc = PrislusnaVarianta.VratPocitadloOdhadovadloCen;
            foreach (DataRow dr in ds.Tables["r_polozky_subd"].Rows) {
                decimal procento = (decimal)dr["procento"];
                decimal mnoz = (decimal)dr["mnozstvi"];
                decimal jc ;
                // Only the first row gets a freshly computed jc. Each later row's nonDB_NC uses
                // the jc already stored in that row.
                if (ret == 0) { //jednou počítat jc - napevno to samé dál
                    // A copy of joc is passed by ref, so the call cannot change the joc argument.
                    decimal objJoc = joc;
                    jc = poc.VratNCvPrimychCenach(ref objJoc);
                    dr["jc"] = jc;
                    dr["nonDB_NC"] = (decimal)dr["mnozstvi"] * (decimal)dr["jc"];
                } else {
                    dr["nonDB_NC"] = (decimal)dr["mnozstvi"] * (decimal)dr["jc"];
                }
                ret++;
            }
            if (kurz == -1.0m) return 0;
            DataRow adr = ds.Tables[0].Rows[0]; //vlastnosti položky rozpočtu
            // jnc is the rounded sum of nonDB_NC divided by the item quantity; for example, 1500
            // over 200 gives 7.5 before RoundNorm. An empty or DBNull sum, a zero quantity or a
            // non-decimal value all give 0.
            object objJnc = pdDt.Compute("Sum(nonDB_NC)", "");
            if (objJnc != null && objJnc != DBNull.Value) {
                try {
                    adr["jnc"] = Roundy.RoundNorm((decimal)objJnc / (decimal)adr["mnozstvi"]);
                } catch (InvalidCastException) {
                    adr["jnc"] = 0.0m;
                } catch (DivideByZeroException) {
                    adr["jnc"] = 0.0m;
                }
            } else {
                adr["jnc"] = 0.0m;
            }
            return 0;
        }      
        /// <summary>
        /// Reprices the item with the current (Aktualni) price type for the given variant and saves
        /// the result. The grandparent node is passed as the etapa and becomes null if it is not an
        /// IEtapa. KompletKalkulaceModifikaci_dsMain changes ds in place, which is why it must run
        /// before UlozVlastnosti.
        /// </summary>
        public void ProvedPreceneniSNovymiKoeficienty( int iKodVarianty ) {
            DataSet ds = VratVlastnostiProUdaje();
            IEtapa etapa = Parent.Parent as IEtapa;
            TypCeny_Varianta jakedatacilove;
            PrepocetPR prepocig;
            jakedatacilove = TypCeny_Varianta.Aktualni;
            prepocig = new PrepocetPR( ds, iKodVarianty, etapa, jakedatacilove );
            prepocig.KompletKalkulaceModifikaci_dsMain();
            UlozVlastnosti( ds );
        }
        /// <summary>
        /// Collects only the kod and razitko of every row that belongs to the item, in eleven
        /// DataSets: subd, kalk_rozpis, kalk, kv_hodnoty, dod, z_polozky, r_vazby, r_popisy,
        /// atributy, the r_polozky row itself and the r_strom node. A caller that deletes in array
        /// order removes rozpis rows before their kalk rows and the item row before its tree node.
        /// </summary>
        [ModifyAttribute( "AB", "25.10.2004", TypUpravy.Doplneni, Popis = "pridano mazani ze z_polozky" )]
        [ModifyAttribute( "CD", "23.5.2005", TypUpravy.Doplneni, Popis = "pridano mazani z r_polozky_kalk_rozpis a upraveno poradi mazani" )]
        public static DataSet[] VratPolozkyProDeleteDS( int Kod_RS, int Kod_P_RS, int KodVety ) {
            DataSet[] ret = new DataSet[ 11 ];
            string sFilter = "";
            sFilter = string.Format( "k_polozka = {0}", KodVety );
            ret[ 0 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_polozky_subd", new string[ ] { "kod", "razitko" }, sFilter );
            // Picks the rozpis rows whose k_polozka_kalk equals the kod of any r_polozky_kalk row
            // of this item.
            sFilter = "k_polozka_kalk = any  (select kod from r_polozky_kalk where k_polozka = " + KodVety + ")";
            ret[ 1 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_polozky_kalk_rozpis", new string[ ] { "kod", "razitko" }, sFilter );
            sFilter = string.Format( "k_polozka = {0}", KodVety );
            ret[ 2 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_polozky_kalk", new string[ ] { "kod", "razitko" }, sFilter );
            sFilter = string.Format( "k_polozka = {0}", KodVety );
            ret[ 3 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_kv_hodnoty", new string[ ] { "kod", "razitko" }, sFilter );
            sFilter = string.Format( "k_polozka = {0}", KodVety );
            ret[ 4 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_polozky_dod", new string[ ] { "kod", "razitko" }, sFilter );
            sFilter = string.Format( "k_polozka = {0}", KodVety );
            ret[ 5 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "z_polozky", new string[ ] { "kod", "razitko" }, sFilter );
            //smazani nadbytecnych vazeb
            sFilter = string.Format( "k_strom_od = {0} AND k_strom_predch_od = {1} OR k_strom_do = {0} AND k_strom_predch_do = {1}",
                Kod_RS, Kod_P_RS );
            ret[ 6 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_vazby", new string[ ] { "kod", "razitko" }, sFilter );

            sFilter = string.Format( "k_strom = {0} AND k_strom_predch = {1}", Kod_RS, Kod_P_RS );
            ret[ 7 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_popisy", new string[ ] { "kod", "razitko" }, sFilter );
            sFilter = string.Format( "k_polozka = {0}", KodVety );
            ret[ 8 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_polozky_atributy", new string[ ] { "kod", "razitko" }, sFilter );
            sFilter = string.Format( "kod = {0}", KodVety );
            ret[ 9 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_polozky", new string[ ] { "kod", "razitko" }, sFilter );

            sFilter = string.Format( "kod={0} AND k_predch = {1}", Kod_RS, Kod_P_RS );
            ret[ 10 ] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
                "r_strom", new string[ ] { "kod", "razitko" }, sFilter );
            return ret;
        }
        //tato funkce má za cíl posílat do PrepocetPR data z dsMain a updatovat je zpět do dsMain
        //pokud je FixJOC, přenést do nového přepočtu
        public void PosliDataPolozkyKPrepoctu( DataSet dsMain ) {
            // When fix_cena is true, the stored joc is handed to the calculator as FixJOC.
            // Otherwise FixJOC stays DBNull.
            object fixjoc = System.DBNull.Value;
            if(object.Equals(dsMain.Tables["r_polozky"].Rows[0]["fix_cena"],true))
                fixjoc = dsMain.Tables["r_polozky"].Rows[0]["joc"];

            IVarianta Varianta = PrislusnaVarianta;
            int iKodVarianty = Varianta.KodVety;
            IPrvek etapa = PrislusnaEtapa;
            TypCeny_Varianta jakedatacilove = Varianta.TypCeny;

            // Uses the variant's own price type. dsMain is changed in place and is not saved here,
            // so the caller must save it.
            PrepocetPR pr = new PrepocetPR( dsMain, iKodVarianty, etapa, jakedatacilove );
            pr.FixJOC = fixjoc;
            pr.KompletKalkulaceModifikaci_dsMain();
        }
        /// <summary>
        /// Sets norma only on rows whose typ_vykon is a boxed byte 1; a 1 of another numeric type
        /// does not match.
        /// </summary>
        void ZmenNormuNaTypechVykonRozpadech( DataTable dt, decimal NovaNorma ) {
            foreach(DataRow dr in dt.Rows) {
                if(dr["typ_vykon"].Equals((byte)1)) { //pouze pro samostatnou mech.
                    dr["norma"] = NovaNorma;
                }
            }
        }
        public void AktualizujDleZmenyDennihoVykonu( decimal NovyPocetDnu ) {
            DataSet dsMain = VratVlastnostiProUdaje();
            // Daily output is quantity over days: 120 units over 4 days gives 30. A zero day
            // count throws, the exception is passed on to the caller, and nothing is saved.
            decimal ovl_denni_prac = (decimal)dsMain.Tables["r_polozky"].Rows[0]["mnozstvi"] / NovyPocetDnu;
            // When prebirat_vykon is true, the new daily output becomes the norma of the
            // qualifying breakdown rows.
            if (object.Equals(dsMain.Tables["r_polozky"].Rows[0]["prebirat_vykon"], true)) {
                ZmenNormuNaTypechVykonRozpadech(dsMain.Tables["r_polozky_kalk"], ovl_denni_prac);
            }
            dsMain.Tables["r_polozky"].Rows[0]["pocet_dnu"] = NovyPocetDnu;
            // Productivity is updated only when the variant's typ_stav is a boxed byte 0.
            if(object.Equals(PrislusnaVarianta.VratVlastnost("typ_stav"), (byte)0)) {
                dsMain.Tables["r_polozky"].Rows[0]["produktivita"] = ovl_denni_prac;
            }
            // For estimated-price items, breakdown quantities are recalculated from the first
            // r_polozky_subd row's quantity and the item is repriced before the save. That table
            // must hold at least one row.
            if(TypCeny == TypCeny_PR.OdhadovanehoCeniku) {
                PrevzetiRozpadu rorad = new PrevzetiRozpadu( this, dsMain.Tables["r_polozky_kalk"],
                (decimal)dsMain.Tables["r_polozky_subd"].Rows[0]["mnozstvi"] );
                rorad.DopocitejHodnotyMnozstvi();

                PosliDataPolozkyKPrepoctu( dsMain );
            }
            UlozVlastnosti( dsMain );
        }
        /// <summary>
        /// Sets a new quantity and cost price on the item and returns joc_mena when joc is
        /// recomputed, or otherwise the jnc_kc that was passed in. Tables[1] holds the share rows.
        /// If the first share is not exactly 100 and there are more rows, a later row with procento
        /// 100 becomes the pricing source. If no such row exists, only quantities change and no
        /// repricing is done.
        /// </summary>
        public decimal ZmenNaklCenuPRNaklad( decimal jnc_kc, decimal mnozstvi ) {
            decimal return_jnc_kc = jnc_kc;
            DataSet dsMain = VratVlastnostiProUdaje();
            DataRow dr = null;

            if(!object.Equals(dsMain.Tables[1].Rows[0]["procento"], 100.0m) && dsMain.Tables[1].Rows.Count > 1) {
                //najit odkud si kopirovat
                int jKde = 0;
                // jKde keeps the first row out of the search. For example, shares [0, 100] pick
                // the second row, while shares [60, 40] find no source.
                foreach(DataRow bdr in dsMain.Tables[1].Rows) {
                    if(jKde > 0 && object.Equals(bdr["procento"], 100.0m)) {
                        dr = bdr;
                        break;
                    }
                    jKde++;

                }
                //nebyl nalezen vhodny zdroj na "prevzeti"
                if(dr == null) {
                    // The item quantity is overwritten only when the item has no addenda rows and
                    // was not created by an addendum.
                    if(VratPocetPolozekDodatku() == 0 && !PolozkaZalozenaDodatkem()) {
                        dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
                        dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;
                    }
                    foreach(DataRow bdr in dsMain.Tables[1].Rows) {
                        decimal proc = 0.0m;
                        if(decimal.TryParse(bdr["procento"].ToString(),out proc)) {
                            // A share row gets its percentage of the new quantity; for example,
                            // shares 60 and 40 of a quantity of 50 give 30 and 20. Rows whose
                            // procento does not parse are left unchanged.
                            bdr["mnozstvi"] = proc / 100.0m * mnozstvi;
                        }
                    }
                    UlozVlastnosti( dsMain );
                    return jnc_kc;
                }
            }

            IVarianta Varianta = PrislusnaVarianta;
            decimal kurz = ( decimal ) Varianta.VratVlastnost( "kurz" );
            TypCeny_Varianta jakedatacilove = TypCeny_Varianta.Aktualni;
            PrepocetPR pr = new PrepocetPR( dsMain, Varianta.KodVety, PrislusnaEtapa, jakedatacilove );

            decimal joc = 0.0m;
            decimal objjnc_kc = jnc_kc;
            bool fix_joc = object.Equals(dsMain.Tables[0].Rows[0]["fix_cena"], true);
            // This path is taken when the first share is 100, when there is only one share row, or
            // when no share rows are found. The estimate uses the item's own k_typ_pkv, and the
            // cast throws if that value is DBNull.
            if(dr == null) {
                int k_typ_pkv = ( int ) dsMain.Tables[0].Rows[0]["k_typ_pkv"];
                decimal Akt_OdhadNC_p = 
                    pr.OdhadNaKon_NC_Zjednoduseny(dsMain.Tables[0].Rows[0]["k_typ_pkv"], ref objjnc_kc, out joc);
                dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
                if(VratPocetPolozekDodatku() == 0)
                    dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;
                dsMain.Tables[1].Rows[0]["mnozstvi"] = mnozstvi;
                if (!fix_joc) {
                    dsMain.Tables[0].Rows[0]["joc"] = joc;
                    // joc_mena is joc converted at the variant rate and rounded; for example, joc
                    // 250 at kurz 25 gives 10. A zero kurz throws. With fix_cena set, both joc and
                    // joc_mena keep their stored values.
                    dsMain.Tables[0].Rows[0]["joc_mena"] = return_jnc_kc = Roundy.RoundNorm(joc / kurz);
                }
                dsMain.Tables[0].Rows[0]["jnc"] = objjnc_kc;
                dsMain.Tables[1].Rows[0]["jc"] = objjnc_kc;

                // Find needs a primary key on Tables[3]. If no row has this type, the estimate is
                // not stored.
                DataRow addr = dsMain.Tables[3].Rows.Find(k_typ_pkv);
                if (addr != null) {
                    addr["jc"] = Roundy.RoundNorm(Akt_OdhadNC_p);
                }
            } else {
                // On the source-row path, all shares are rescaled and only the source row gets the
                // rounded estimate as its jc.
                int k_typ_pkv = ( int ) dr["k_typ_pkv"];
                decimal Akt_OdhadNC_p = pr.OdhadNaKon_NC_Zjednoduseny(k_typ_pkv, ref objjnc_kc, out joc);
                if(VratPocetPolozekDodatku() == 0) {
                    dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
                    dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;
                }
                foreach (DataRow bdr in dsMain.Tables[1].Rows) {
                    decimal proc = 0.0m;
                    if (decimal.TryParse(bdr["procento"].ToString(), out proc)) {
                        bdr["mnozstvi"] = proc / 100.0m * mnozstvi;
                    }
                }
                if (!fix_joc) {
                    dsMain.Tables[0].Rows[0]["joc"] = joc;
                    dsMain.Tables[0].Rows[0]["joc_mena"] = return_jnc_kc = Roundy.RoundNorm(joc / kurz);
                }
                dsMain.Tables[0].Rows[0]["jnc"] = objjnc_kc;
                dr["jc"] = Roundy.RoundNorm(Akt_OdhadNC_p);
            }
            UlozVlastnosti( dsMain );
            return return_jnc_kc;
        }
        /// <summary>
        /// Reprices the item with the contract (Smluvni) price type and returns the new joc_mena.
        /// </summary>
        public decimal ZmenNaklCenuVPC( decimal jnc_kc, decimal mnozstvi ) {
            decimal return_jnc_kc = jnc_kc;
            DataSet dsMain = VratVlastnostiProUdaje();
            IVarianta Varianta = PrislusnaVarianta;
            decimal kurz = ( decimal ) Varianta.VratVlastnost( "kurz" );
            TypCeny_Varianta jakedatacilove = TypCeny_Varianta.Smluvni;
            PrepocetPR pr = new PrepocetPR( dsMain, Varianta.KodVety, PrislusnaEtapa, jakedatacilove );
            // stara_jc keeps the price passed in, because VratOCvPC takes jnc_kc by ref. That
            // value is stored as jnc and as the jc of every share row at exactly 100 percent.
            decimal stara_jc = jnc_kc;
            decimal joc = pr.VratOCvPC( ref jnc_kc );
            dsMain.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
            if(VratPocetPolozekDodatku() == 0)
                dsMain.Tables[0].Rows[0]["mnozstvi_puv"] = mnozstvi;
            foreach(DataRow dr in dsMain.Tables[1].Rows) {
                decimal proc = 0.0m;
                if(decimal.TryParse(dr["procento"].ToString(),out proc)) {
                    dr["mnozstvi"] = proc / 100.0m * mnozstvi;
                }
                if(object.Equals(dr["procento"], 100.0m)) {
                    dr["jc"] = stara_jc;
                }
            }
            // Unlike ZmenNaklCenuPRNaklad, joc is overwritten here even when fix_cena is set.
            dsMain.Tables[0].Rows[0]["joc"] = joc;
            dsMain.Tables[0].Rows[0]["joc_mena"] = return_jnc_kc = Roundy.RoundNorm(joc / kurz);
            dsMain.Tables[0].Rows[0]["jnc"] = stara_jc;
            UlozVlastnosti( dsMain );
            return return_jnc_kc;
        }
        /// <summary>
        /// Recomputes the shares and prices from the item's stored mnozstvi and joc with the
        /// variant rate, saves the DataSet, and returns jnc_kc as it was passed in.
        /// </summary>
        public decimal ZmenNaklCenuVPCHZ( decimal jnc_kc, decimal mnozstvi, int Skupina ) {
            decimal return_jnc_kc = jnc_kc;
            DataSet dsMain = VratVlastnostiProUdaje();
            decimal kurz = ( decimal ) PrislusnaVarianta.VratVlastnost( "kurz" );
            PrepoctiAUlozPodilySubd( ref dsMain,Convert.ToDecimal(dsMain.Tables[0].Rows[0]["mnozstvi"]),
                Convert.ToDecimal(dsMain.Tables[0].Rows[0]["joc"]), kurz);
            UlozVlastnosti( dsMain );
            return return_jnc_kc;
        }
    }
}
