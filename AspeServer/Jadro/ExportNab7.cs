/*
 * Reads rows from r_zakazky, r_zakazky_var, r_strom, r_etapy_var and related catalogue and
 * monitoring tables through the AspeTabulky helper of a modulSpravce, and returns them as DataSets
 * or DataTables for a remoting client. VratDSProExport is the main path. It starts from one
 * r_zakazky row and adds the variant row, then runs stored procedures and ad-hoc SQL for the
 * chosen objects, their descendant r_etapy_var rows, monitoring data and partner rows. It gathers
 * each result as a copied, renamed table in one DataSet. VratObjektyVarianty repeats the same
 * descendant walk for all objects of a variant and filters the result. Queries go partly through
 * the spravce given to the constructor and partly, as in VratZnackuVarianty and the
 * stored-procedure calls, through the static modulAspeServer.modulAspeSpravce.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Text;
using System.Data;


using AspeServer.Interface;

using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    public class ExportNab7 : RemotingObject, IExportNab7
    {
        #region Promenne
        
        /// <summary>
        /// Supplies the AspeTabulky used by most table reads here; it is set only by the
        /// constructor.
        /// </summary>
        private modulSpravce spravce;

        /// <summary>
        /// Captured from the static modulAspeServer.modulAspeSpravce when the instance is created;
        /// only VratZnackuVarianty reads it.
        /// </summary>
        private modulSpravce threadSpravce = modulAspeServer.modulAspeSpravce;

        #endregion

        #region Konstruktor

        public ExportNab7(modulSpravce _spravce)
        {
            spravce = _spravce;
        }
        #endregion



        /// <summary>
        /// No filter is passed to VratDataTabulky, only the three columns kod, znacka and nazev.
        /// </summary>
        public DataSet VratSeznamZakazek()
        {
            return spravce.AspeTabulky.VratDataTabulky("r_zakazky",
                new string[] { "kod", "znacka", "nazev" });
        }

        /// <summary>
        /// Filters r_zakazky_var on k_zakazka; the fourth column is computed per row by
        /// dbo.uf_VratKodRStrom and aliased kod_r_strom.
        /// </summary>
        public DataSet VratSeznamVariant(int kodZakazky)
        {
            return spravce.AspeTabulky.VratDataTabulky("r_zakazky_var",
                new string[] { "kod", "znacka", "nazev", "dbo.uf_VratKodRStrom(kod,'r_zakazky_var') as kod_r_strom" },
                string.Format("k_zakazka={0}", kodZakazky));
        }

        /// <summary>
        /// Vrátí strukturu předchůdců každé položky rozpočtu
        /// </summary>
        /// <param name="kodPolozky">kod položky rozpočtu</param>
        /// <param name="kodVarianty">kod varianty</param>
        /// <returns>DataSet</returns>
        public DataSet VratStrukturuPredchudcu(int kodPolozky, int kodVarianty)
        {
            IVarianta varianta = (IVarianta)AspeVratInterface.VratIPrvek(TYP_UZLU.VARIANTA, kodVarianty);
            int kodRS = varianta.KodRStrom;

            int kodEtapy = 0;

            // Looks up the R_STROM row whose k_typ_uzlu is 15 and whose k_vety is kodPolozky; that
            // row's kod, not kodPolozky itself, is what goes to the stored procedure.
            DataSet ds = spravce.AspeTabulky.VratDataTabulky("R_STROM", new string[] { "kod" }, "k_typ_uzlu = 15 AND k_vety = " + kodPolozky);

            // With no matching row the method throws with the localized
            // strNenalezenaPolozkaRozpoctu text, before any procedure runs.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                kodEtapy = (int)ds.Tables[0].Rows[0]["kod"];
            }
            else
            {
                throw new Exception(StringResource.LoadString("strNenalezenaPolozkaRozpoctu"));
            }

            const string PROC = "usp_VratStrukturuPredchudcu";

            SqlParameter[] par;

            // VratStoredParams returns the procedure's parameter array, so values are set by
            // position: the R_STROM kod first, then 0.
            par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(PROC);
            par[0].Value = kodEtapy;
            par[1].Value = 0;

            DataSet returnDS = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(PROC, par);

            if (returnDS != null && returnDS.Tables.Count > 0)
            {    //Prida do vraceneho DS informaci o skutecnem typu vazby polozky
                // Appends k_typ_uzlu to the procedure's first table and fills it with one R_STROM
                // lookup per row on that row's kod; rows with no match keep DBNull.
                returnDS.Tables[0].Columns.Add("k_typ_uzlu", typeof(int));

                foreach (DataRow row in returnDS.Tables[0].Rows)
                {
                    DataSet dsTyp = spravce.AspeTabulky.VratDataTabulky("R_STROM", new string[] { "k_typ_uzlu" }, "kod = " + row["kod"]);
                    if (dsTyp != null && dsTyp.Tables.Count > 0 && dsTyp.Tables[0].Rows.Count > 0)
                    {
                        row["k_typ_uzlu"] = dsTyp.Tables[0].Rows[0]["k_typ_uzlu"];
                    }
                }
            }


            // No column is added when the procedure returns null or no tables, and that result is
            // passed back as is.
            return returnDS;
        }


        [ModifyAttribute("Eva", "16.01.2006", TypUpravy.Add)]
        public DataSet VratDSProExport(int kodZakazky, int kodVarianty, ArrayList zvoleneObjekty)
        {

            #region pomocné proměnné
            DataSet DSEtapy;
            DataTable tabStavDily, tabEtapy, tabDodatky, tabPolozkyDod;
            // Every table below is added as a Copy because a DataTable cannot belong to two
            // DataSets at once.
            DataSet DS = new DataSet("export_nabidky");
            // The code below reads Rows[0] of this result, so kodZakazky must match an existing
            // r_zakazky row.
            DataSet DSTemp = spravce.AspeTabulky.VratDataTabulky("r_zakazky", 
                new string[] {"*"}, string.Format("kod={0}",kodZakazky));

            // Collects one "znacka~nazev" line per c_utvary ancestor; each line is inserted at
            // position 0, so the topmost ancestor ends up first.
            StringBuilder sbUtvary = new StringBuilder(257);

            // konverze projektujiciho utvaru
            if (DSTemp.Tables["r_zakazky"].Rows[0]["k_provadi"] is int)
            {
                // Walks c_utvary up through k_predch until it is DBNull. For example, k_provadi 7
                // whose row has k_predch 3, and row 3 with k_predch DBNull, gives
                // "zn3~naz3\nzn7~naz7\n".
                object k_utvar = (int)DSTemp.Tables["r_zakazky"].Rows[0]["k_provadi"];
                do
                {
                    DataSet tempUtvar = spravce.AspeTabulky.VratDataTabulky("c_utvary", new string[] { "kod", "k_predch", "znacka", "nazev" },
                        "kod = " + k_utvar);
                    sbUtvary.Insert(0, string.Format("{0}~{1}\n", tempUtvar.Tables[0].Rows[0]["znacka"],
                        tempUtvar.Tables[0].Rows[0]["nazev"]));
                    if (tempUtvar != null && tempUtvar.Tables[0].Rows.Count > 0)
                        k_utvar = tempUtvar.Tables[0].Rows[0]["k_predch"];
                    else
                        k_utvar = DBNull.Value;


                } while (k_utvar != DBNull.Value);
            }

            // Inserted after the walk, so this line always comes first, even when k_provadi is not
            // an int and the chain is empty.
            sbUtvary.Insert(0, "TYP_DODAVATELE=1\n");
            // The chain is written into a new utvary column of the r_zakazky row before the table
            // is copied into DS.
            DSTemp.Tables["r_zakazky"].Columns.Add("utvary", typeof(string));
            DSTemp.Tables["r_zakazky"].Rows[0]["utvary"] = sbUtvary.ToString();
            // konec konverze



            DS.Tables.Add(DSTemp.Tables[0].Copy());

            DSTemp = spravce.AspeTabulky.VratDataTabulky("r_zakazky_var", 
                new string[] { "*"}, string.Format("kod={0}",kodVarianty));
            DS.Tables.Add(DSTemp.Tables[0].Copy());


            // Finds the variant's r_strom node; kod_rs stays -1 when there is none and is later
            // passed to usp_SoucetCenRstrom.
            DSTemp = spravce.AspeTabulky.VratDataTabulky("r_strom", 
                new string[] {"*"}, 
                string.Format("(k_vety={0})AND(k_typ_uzlu={1})", kodVarianty, (int)TYP_UZLU.VARIANTA));
            int kod_rs = -1;
            if (DSTemp.Tables["r_strom"].Rows.Count > 0) 
                kod_rs = (int)DSTemp.Tables["r_strom"].Rows[0]["kod"];

            // Only the schema of the default r_etapy_var row is wanted; clearing its rows leaves
            // an empty table to fill below.
            DSEtapy = spravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
            DSEtapy.Tables[0].Rows.Clear();

            IVarianta var = spravce.VratVariantu(kodVarianty);
            // kodEVar uses the same filter as kod_rs, read through VratHodnotu, and is the first
            // parameter of usp_VratDataZvolenychObjektuEx7.
            int kodEVar =
                (int)spravce.AspeTabulky.VratHodnotu("kod", "r_strom",
                String.Format("k_typ_uzlu = {0} and k_vety = {1}", (int)TYP_UZLU.VARIANTA, kodVarianty));

            #endregion


            #region zvolené objekty
            // Each element of zvoleneObjekty is unboxed to int in the foreach, so the list must
            // hold only ints.
            SQLIntListCreator objIds = new SQLIntListCreator();

            SqlParameter[] par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratDataZvolenychObjektuEx7");

            foreach (int kod in zvoleneObjekty)
            {
                objIds.AddValue(kod);
            }
            par[0].Value = kodEVar;
            par[1].Value = objIds.GetList();
            // The result is used by position and needs five tables: table 0 lists the chosen
            // objects, and tables 1 to 4 are renamed r_stav_dily, r_polozky, r_dodatky and
            // r_polozky_dod.
            DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratDataZvolenychObjektuEx7", par);

            ds1.Tables[0].TableName = "Etapy1";

            int[] kodys;

            // kodys keeps each chosen object's k_vety in procedure order; an object's index i
            // later becomes k_predch of its descendants.
            kodys = new int[ds1.Tables[0].Rows.Count];
            int k = 0;
            foreach (DataRow row in ds1.Tables[0].Rows)
            {
                kodys[k] = (int)row["k_vety"];
                k++;
            }
            tabStavDily = ds1.Tables[1]; tabStavDily.TableName = "r_stav_dily";
            tabEtapy = ds1.Tables[2]; tabEtapy.TableName = "r_polozky";
            tabDodatky = ds1.Tables[3]; tabDodatky.TableName = "r_dodatky";
            tabPolozkyDod = ds1.Tables[4]; tabPolozkyDod.TableName = "r_polozky_dod";
            #endregion

            #region etapy
            string[] fieldNames = new string[] { "*" };

            if (kodys != null)
            {
                // Rows are added by ItemArray, i.e. by column position into the default schema;
                // codes with no r_etapy_var row are skipped.
                foreach (int kody in kodys)
                {
                    DataSet dst = spravce.AspeTabulky.VratDataTabulky("r_etapy_var",
                            fieldNames, string.Format("kod = {0}", kody));
                    if (dst != null && dst.Tables.Count > 0 && dst.Tables[0].Rows.Count > 0)
                    {
                        DSEtapy.Tables[0].Rows.Add(dst.Tables[0].Rows[0].ItemArray);
                    }
                }
            }


            // Added after the object rows, so those rows keep DBNull in k_predch while descendant
            // rows get an index or -1.
            DSEtapy.Tables[0].Columns.Add("k_predch", typeof(int));
            if (kodys != null)
            {
                for (int i = 0; i < kodys.Length; i++)
                {
                    // The batch resolves the object's r_strom kod and lists rows from
                    // dbo.uf_nasledniky, passing the OBJEKT type code as its second argument.
                    string cmd = string.Format("declare @kodR int;select @kodR = kod from r_strom where k_vety = {0} and k_typ_uzlu = {1};select * from dbo.uf_nasledniky(@kodR,{1})",
                        kodys[i], (int)TYP_UZLU.OBJEKT);
                    DataSet tmp = spravce.AspeTabulky.ProvedPrikazVracejiciData(cmd);

                    // Results with at most one row are skipped.
                    if (tmp.Tables[0].Rows.Count > 1)
                    {
                        foreach (DataRow row in tmp.Tables[0].Rows)
                        {
                            // Only descendants whose r_strom kod the caller also chose are added.
                            if (zvoleneObjekty.Contains((int)row["kod"]))
                            {
                                DataSet dst = spravce.AspeTabulky.VratDataTabulky("r_etapy_var",
                                    fieldNames, string.Format("kod = {0}", row["k_vety"]));
                                if (dst != null && dst.Tables.Count > 0 && dst.Tables[0].Rows.Count > 0)
                                {
                                    DataRow newRow = DSEtapy.Tables[0].Rows.Add(dst.Tables[0].Rows[0].ItemArray);
                                    // Rows with no child in the same result get the object's index
                                    // i, others -1. Example: for object i=2 with A (kod 10) and B
                                    // (kod 11, k_predch 10), A gets -1 and B gets 2.
                                    if (tmp.Tables[0].Select(string.Format("k_predch = {0}", row["kod"])).Length == 0)
                                        newRow["k_predch"] = i;
                                    else
                                        newRow["k_predch"] = -1; //soucet ktery ma v projektu jiny nadrizeny soucet

                                }
                            }
                        }
                    }
                }
            }
            #endregion

            // Tables are added after the r_zakazky and r_zakazky_var copies; r_polozky and
            // r_polozky_dod must both be in DS before the relation below.
            DS.Tables.Add(DSEtapy.Tables[0].Copy());
            DS.Tables.Add(tabDodatky.Copy());
            DS.Tables.Add(tabStavDily.Copy());
            DS.Tables.Add(tabEtapy.Copy());
            DS.Tables.Add(tabPolozkyDod.Copy());

            // DataRelation creates constraints by default, so Add throws if r_polozky.kod has
            // duplicates or an r_polozky_dod.k_polozka has no matching r_polozky row.
            DataColumn polozkyPrimKey = DS.Tables["r_polozky"].Columns["kod"];
            DataColumn polozkyForKey = DS.Tables["r_polozky_dod"].Columns["k_polozka"];
            DataRelation polozkyRel =
                new DataRelation("PolozkyDodatky", polozkyPrimKey, polozkyForKey);
            DS.Relations.Add(polozkyRel);

            DS.Tables.Add(((IRstrom)var).SoucetCenRstrom().Copy());

            #region monitoring

            //kod aktivniho monitoringu
            string cmd1 = string.Format("select * from m_monitoring where k_zakazka = {0};select m_monitoring_polozky.*, c_mj.znacka as mj from m_monitoring_polozky left join c_mj on m_monitoring_polozky.k_mj = c_mj.kod where k_monitoring = any(select kod from m_monitoring where k_zakazka = {0})", kodZakazky);
            // Two result sets: the m_monitoring rows of kodZakazky, and all their
            // m_monitoring_polozky rows with the c_mj znacka joined in as mj.
            DataSet mon = spravce.AspeTabulky.ProvedPrikazVracejiciData(cmd1);
            mon.Tables[0].TableName = "m_monitoring";
            mon.Tables[1].TableName = "m_monitoring_polozky";
            DS.Tables.Add(mon.Tables[0].Copy());
            DS.Tables.Add(mon.Tables[1].Copy());
            // Only the first m_monitoring row's kod is used; with none, -1 is passed to
            // usp_VratTabDNCEx7.
            int kod_monit = -1;
            if (mon != null && mon.Tables[0].Rows.Count > 0)
                kod_monit = (int)mon.Tables[0].Rows[0]["kod"]; //aktivnini monitoring               

            mon = spravce.AspeTabulky.ProvedPrikazVracejiciData("exec usp_VratTabDNCEx7 " + kod_monit.ToString());
            mon.Tables[0].TableName = "m_monitoring_dnc";
            DS.Tables.Add(mon.Tables[0].Copy());
            #endregion


            DS.Tables.Add(spravce.AspeTabulky.VratDataTabulky("c_skp", new string[] { "*" }).Tables[0].Copy());
            DS.Tables.Add(spravce.AspeTabulky.VratDataTabulky("c_mj", new string[] { "*" }).Tables[0].Copy());

            // Gathers the c_partneri rows referenced by the r_zakazky investor; under the
            // variant's r_strom node (type 11), by r_etapy_var projektant, investor and dodavatel
            // columns; and by r_polozky_subd dodavatel where the c_kv_typy typ_pkv is 3 or 4.
            // UNION drops duplicate codes.
            string cmdPartneri = string.Format(@"declare @kod int; select @kod = kod from r_strom where k_vety = {1} and k_typ_uzlu = 11;
	select * from c_partneri where 
		kod in (select k_investor  as k_p from r_zakazky where kod = {0} 
			union select distinct k_projektant as k_p from r_etapy_var inner join uf_nasledniky(@kod, 12) st on r_etapy_var.kod = st.k_vety 
			union select distinct k_investor as k_p from r_etapy_var inner join uf_nasledniky(@kod, 12) st on r_etapy_var.kod = st.k_vety
			union select distinct k_dodavatel as k_p from r_etapy_var inner join uf_nasledniky(@kod, 12) st on r_etapy_var.kod = st.k_vety 
			union select distinct k_dodavatel  as k_p from r_polozky_subd
				inner join c_kv_typy t on t.kod = r_polozky_subd.k_typ_pkv 
				inner join uf_nasledniky(@kod, 15) st on r_polozky_subd.k_polozka = st.k_vety 
				where t.typ_pkv in (3,4))", kodZakazky, kodVarianty);
            DataSet dsPartneri = spravce.AspeTabulky.ProvedPrikazVracejiciData(cmdPartneri);
            dsPartneri.Tables[0].TableName = "c_partneri";
            DS.Tables.Add(dsPartneri.Tables[0].Copy());
            DS.Tables.Add((spravce.AspeTabulky.VratDataTabulky("c_sr_typy", new string[] { "*" }).Tables[0].Copy())); // typy stavebnich radu
            DS.Tables.Add((spravce.AspeTabulky.VratDataTabulky("c_kv_typy", new string[] { "*" }).Tables[0].Copy())); // typy karet vazeb


            //Desky c.3
            SqlParameter[] ipar = new SqlParameter[2];

            // Parameters are built by hand with explicit names instead of through
            // VratStoredParams; @iKodStrom may be -1 when the variant node was not found.
            ipar[0] = new SqlParameter("@iKodStrom", SqlDbType.Int);
            ipar[0].Value = kod_rs;
            ipar[0].Direction = ParameterDirection.Input;
            ipar[1] = new SqlParameter("@iBezMezisouctu", SqlDbType.Int);
            ipar[1].Value = 0;
            ipar[1].Direction = ParameterDirection.Input;
            DSTemp = spravce.AspeTabulky.ProvedProceduruVracejiciData("usp_SoucetCenRstrom", ipar);
            if (DSTemp != null && DSTemp.Tables.Count > 0)
            {
                DSTemp.Tables[0].TableName = "soucet1";
                // The totals table is added under the name soucet1 only when the procedure
                // returned one.
                DS.Tables.Add(DSTemp.Tables[0].Copy());

            }
            // Reached only on the success path; an exception earlier in the method skips this
            // call.
            spravce.AspeTabulky.TimeOutReset();

            return DS;
        }

        /// <summary>
        /// Recursively descends r_strom through k_predch with one query per node. Only leaf rows
        /// are copied: OBJEKT leaves to dtEtapy, POLOZKA leaves to dtPolozky. Both tables need
        /// r_strom's column order, since ItemArray is added by position.
        /// </summary>
        private void vratVsechnyObjektyZakazky(DataRow kod, DataTable dtEtapy, DataTable dtPolozky)
        {
            DataSet ds = spravce.AspeTabulky.VratDataTabulky("r_strom", new string[] { "*" }, string.Format("(k_predch={0})", kod["kod"]));

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                vratVsechnyObjektyZakazky(dr, dtEtapy, dtPolozky);
            }

            if (ds.Tables[0].Rows.Count == 0 && (int)kod["k_typ_uzlu"] == (int)TYP_UZLU.OBJEKT)
            {
                dtEtapy.Rows.Add(kod.ItemArray);
            }
            if (ds.Tables[0].Rows.Count == 0 && (int)kod["k_typ_uzlu"] == (int)TYP_UZLU.POLOZKA)
            {
                dtPolozky.Rows.Add(kod.ItemArray);
            }
        }

        /// <summary>
        /// Gets the znacka of the r_zakazky row that owns variant kod_v with one scalar subquery;
        /// null comes back only when the call returns null, and any other value goes through
        /// ToString.
        /// </summary>
        public string VratZnackuVarianty(int kod_v)
        {
            string strCommand = "SELECT znacka from r_zakazky" + 
                " WHERE (kod = (SELECT k_zakazka from r_zakazky_var WHERE kod= " + 
                kod_v.ToString() + "))";

            object kod_z = threadSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(strCommand);

            if(kod_z == null)
                return null;
            return kod_z.ToString();
        }

        /// <summary>
        /// Builds the same object and descendant rows as VratDSProExport but for every object the
        /// variant reports, then drops the rows marked -1.
        /// </summary>
        public DataTable VratObjektyVarianty(int k_varianta)	
        {

            DataSet DSEtapy;

            DSEtapy = spravce.AspeTabulky.VytvorDefaultniVetu("r_etapy_var");
            DSEtapy.Tables[0].Rows.Clear();

            IVarianta var = spravce.VratVariantu(k_varianta);
            // The object codes come from the variant itself here, not from a caller's selection.
            int[] kodys = var.VratKodyEtap();

            #region etapy
            string[] fieldNames = new string[] { "*" };

            if (kodys != null)
            {
                foreach (int kody in kodys)
                {
                    DataSet dst = spravce.AspeTabulky.VratDataTabulky("r_etapy_var",
                            fieldNames, string.Format("kod = {0}", kody));
                    if (dst != null && dst.Tables.Count > 0 && dst.Tables[0].Rows.Count > 0)
                    {
                        DSEtapy.Tables[0].Rows.Add(dst.Tables[0].Rows[0].ItemArray);
                    }
                }
            }


            DSEtapy.Tables[0].Columns.Add("k_predch", typeof(int));
            if (kodys != null)
            {
                for (int i = 0; i < kodys.Length; i++)
                {
                    string cmd = string.Format("declare @kodR int;select @kodR = kod from r_strom where k_vety = {0} and k_typ_uzlu = {1};select * from dbo.uf_nasledniky(@kodR,{1})",
                        kodys[i], (int)TYP_UZLU.OBJEKT);
                    DataSet tmp = spravce.AspeTabulky.ProvedPrikazVracejiciData(cmd);

                    if (tmp.Tables[0].Rows.Count > 1)
                    {
                        // Unlike VratDSProExport, each descendant row is added with no check
                        // against a chosen list.
                        foreach (DataRow row in tmp.Tables[0].Rows)
                        {
                            DataSet dst = spravce.AspeTabulky.VratDataTabulky("r_etapy_var",
                                fieldNames, string.Format("kod = {0}", row["k_vety"]));
                            if (dst != null && dst.Tables.Count > 0 && dst.Tables[0].Rows.Count > 0)
                            {
                                DataRow newRow = DSEtapy.Tables[0].Rows.Add(dst.Tables[0].Rows[0].ItemArray);
                                if (tmp.Tables[0].Select(string.Format("k_predch = {0}", row["kod"])).Length == 0)
                                    newRow["k_predch"] = i;
                                else
                                    newRow["k_predch"] = -1; //soucet ktery ma v projektu jiny nadrizeny soucet

                            }
                        }
                    }
                }
            }
            #endregion

            // Clone copies only the schema. ImportRow keeps the object rows (DBNull k_predch) and
            // descendants with an index, and skips those marked -1.
            DataTable DS = DSEtapy.Tables[0].Clone();

            foreach (DataRow row in DSEtapy.Tables[0].Rows)
            {
                if (!(row["k_predch"] is int) || (int)row["k_predch"] >= 0)
                {
                    DS.ImportRow(row);
                }
            }

            return DS;
        }
    }
}
