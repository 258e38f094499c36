/*
 * Maintenance operations for code lists and related records. Most of them go through the shared
 * modulAspeSpravce.AspeTabulky data layer, using plain table reads, SQL built by string
 * concatenation, and stored procedure calls. Each procedure call fetches its parameter array with
 * VratStoredParams, fills values by position and then executes. Table edits delete rows first and
 * then insert rows, after renaming the caller's DataTable to the target table. Merging duplicates
 * is a two-step flow: a query lists duplicate groups with an initially false vybrano flag, then a
 * Zamen method passes the chosen codes and the target code to a procedure inside a transaction.
 * Other members open domain objects by code, check configuration (default formulas, KV
 * completeness, missing classification types) and adjust protocol tax fields.
 */
using System.Linq;
using System;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Aldemex.Dms.DataLayer;
using ICSharpCode.SharpZipLib.Zip;

namespace AspeServer.Jadro
{
    public partial class modulAspe : Modul, ImodulAspe
    {
        /// <summary>
        /// Passes MODULY.JADRO to the Modul base constructor and does nothing else.
        /// </summary>
        public modulAspe()
            : base(MODULY.JADRO)
        {
        }

        /// <summary>
        /// Returns true only when all four code columns in the first g_param row are non-null and
        /// each matches an existing row: the two KV columns in c_kv_seznam, the two SR columns in
        /// c_sr_seznam. The checks run in that order and stop at the first failure. If the g_param
        /// read returns null, no check runs and the result is true. An empty g_param table throws
        /// on Rows[0].
        /// </summary>
        public bool JsouDefaultniVzorce()
        {
            int kodNastaveni = -1;
            DataSet ds;
            DataSet dsGP = AspeSpravce.AspeTabulky.VratDataTabulky("g_param", new string[1] { "*" });
            if (dsGP != null)
            {
                if (dsGP.Tables[0].Rows[0]["k_kv_nerozvinuty"] != DBNull.Value)
                {
                    kodNastaveni = Convert.ToInt32(dsGP.Tables[0].Rows[0]["k_kv_nerozvinuty"]);
                    // The stored code becomes a "kod = N" filter, so a value of 5 gives "kod = 5".
                    // A null DataSet and a zero-row result both count as a missing setting.
                    ds = AspeSpravce.AspeTabulky.VratDataTabulky("c_kv_seznam", new string[] { "*" }, string.Format("kod = {0}", kodNastaveni));
                    if (ds == null || ds.Tables[0].Rows.Count == 0)
                        return false;
                }
                else
                    return false;

                kodNastaveni = -1;
                if (dsGP.Tables[0].Rows[0]["k_kv_rozvinuty"] != DBNull.Value)
                {
                    kodNastaveni = Convert.ToInt32(dsGP.Tables[0].Rows[0]["k_kv_rozvinuty"]);
                    ds = AspeSpravce.AspeTabulky.VratDataTabulky("c_kv_seznam", new string[] { "*" }, string.Format("kod = {0}", kodNastaveni));
                    if (ds == null || ds.Tables[0].Rows.Count == 0)
                        return false;
                }
                else
                    return false;

                kodNastaveni = -1;
                if (dsGP.Tables[0].Rows[0]["k_sr_nerozvinuty"] != DBNull.Value)
                {
                    kodNastaveni = Convert.ToInt32(dsGP.Tables[0].Rows[0]["k_sr_nerozvinuty"]);
                    ds = AspeSpravce.AspeTabulky.VratDataTabulky("c_sr_seznam", new string[] { "*" }, string.Format("kod = {0}", kodNastaveni));
                    if (ds == null || ds.Tables[0].Rows.Count == 0)
                        return false;
                }
                else
                    return false;

                kodNastaveni = -1;
                if (dsGP.Tables[0].Rows[0]["k_sr_rozvinuty"] != DBNull.Value)
                {
                    kodNastaveni = Convert.ToInt32(dsGP.Tables[0].Rows[0]["k_sr_rozvinuty"]);
                    ds = AspeSpravce.AspeTabulky.VratDataTabulky("c_sr_seznam", new string[] { "*" }, string.Format("kod = {0}", kodNastaveni));
                    if (ds == null || ds.Tables[0].Rows.Count == 0)
                        return false;
                }
                else
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Calls dbo.usp_VratTypValorizaciVarianty with the variant code in the first parameter.
        /// Any exception, including one from fetching the parameters, is swallowed and null is
        /// returned, so callers must treat null as failure rather than as an empty result.
        /// </summary>
        public DataSet VratTypValorizaci(int kodVarianty)
        {
            DataSet ds = null;

            try
            {
                string csNazevParam = "dbo.usp_VratTypValorizaciVarianty";
                SqlParameter[] parametry = modulAspeSpravce.AspeTabulky.VratStoredParams(csNazevParam);
                parametry[0].Value = kodVarianty;

                ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(csNazevParam, parametry);
            }
            catch
            { }
            return ds;
        }

        /// <summary>
        /// Same pattern as VratTypValorizaci, calling dbo.usp_VratValorizacniZP. Every failure is
        /// swallowed and shows up only as a null return.
        /// </summary>
        public DataSet VratValorizacniProtokoly(int kodVarianty)
        {
            DataSet ds = null;

            try
            {
                string csNazevParam = "dbo.usp_VratValorizacniZP";
                SqlParameter[] parametry = modulAspeSpravce.AspeTabulky.VratStoredParams(csNazevParam);
                parametry[0].Value = kodVarianty;

                ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(csNazevParam, parametry);
            }
            catch
            { }
            return ds;
        }

        /// <summary>
        /// Calls usp_UdajeDoStromu with -1 in positions 3 and 4. The other overload fills those
        /// positions with uzivatel and kodModulu. Both enums are sent as their int values.
        /// </summary>
        public DataSet DataDoStromu(int kod, TYP_UZLU typ, KODY_STROMU modul)
        {
            string csNazevStored = "usp_UdajeDoStromu";
            SqlParameter[] arrParams = modulAspeSpravce.AspeTabulky.VratStoredParams(csNazevStored);
            arrParams[0].Value = kod;
            arrParams[1].Value = (int)typ;
            arrParams[2].Value = (int)modul;
            arrParams[3].Value = -1;
            arrParams[4].Value = -1;
            return modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(csNazevStored, arrParams);
        }

        /// <summary>
        /// Same procedure, with caller-supplied values in positions 3 and 4. The argument order
        /// must match the order of the array returned by VratStoredParams.
        /// </summary>
        public DataSet DataDoStromu(int kod, TYP_UZLU typ, KODY_STROMU modul, int uzivatel, int kodModulu)
        {
            string csNazevStored = "usp_UdajeDoStromu";
            SqlParameter[] arrParams = modulAspeSpravce.AspeTabulky.VratStoredParams(csNazevStored);
            arrParams[0].Value = kod;
            arrParams[1].Value = (int)typ;
            arrParams[2].Value = (int)modul;
            arrParams[3].Value = uzivatel;
            arrParams[4].Value = kodModulu;
            return modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(csNazevStored, arrParams);
        }



        /// <summary>
        /// Finds the r_strom row with k_typ_uzlu = 17 and k_vety equal to kodDod, then passes that
        /// row's k_predch, not its own kod, to uf_Predchudci. If no row matches, the scalar
        /// subquery yields NULL. If more than one row matches, SQL Server rejects the subquery.
        /// </summary>
        public DataSet VratStrukturuPredchudcuDodatek(int kodDod)
        {
            return modulAspeSpravce.AspeTabulky.
                ProvedPrikazVracejiciData(
                "SELECT * FROM uf_Predchudci((SELECT k_predch FROM r_strom WHERE k_typ_uzlu = 17 AND k_vety = " + kodDod + "))");
        }

        /// <summary>
        /// Resolves the protocol's k_etapa through z_zjist_prot, then finds the r_strom row with
        /// k_typ_uzlu = 12 for that k_vety. Unlike the Dodatek variant above, it passes that row's
        /// own kod to uf_Predchudci.
        /// </summary>
        public DataSet VratStrukturuPredchudcuZP(int kodZP)
        {
            return modulAspeSpravce.AspeTabulky.
                ProvedPrikazVracejiciData(
                "SELECT * FROM uf_Predchudci((SELECT kod FROM r_strom WHERE k_typ_uzlu = 12 AND k_vety = (SELECT k_etapa FROM z_zjist_prot WHERE kod = " + kodZP + ")))");
        }

        /// <summary>
        /// Applies calendar edits to r_kalendar, deleting first and then inserting. Either table
        /// may be null or empty and is then skipped. Both tables are renamed in place, so the
        /// caller's DataTable objects keep the name r_kalendar afterwards.
        /// </summary>
        public void ZmenyVKalendari(DataTable dtSmaz, DataTable dtZaloz)
        {
            if (dtSmaz != null && dtSmaz.Rows.Count > 0)
            {
                dtSmaz.TableName = "r_kalendar";
                DataSet dsSmaz = new DataSet();
                // SmazVety takes a DataSet, which is why the table is wrapped here. A DataTable
                // can belong to only one DataSet, so dtSmaz must not already sit in another one,
                // or Add throws.
                dsSmaz.Tables.Add(dtSmaz);
                modulAspeSpravce.AspeTabulky.SmazVety(dsSmaz);
            }
            if (dtZaloz != null && dtZaloz.Rows.Count > 0)
            {
                dtZaloz.TableName = "r_kalendar";
                modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dtZaloz, true);
            }
        }


        /// <summary>
        /// Returns every row and column of c_kalendare with no filter. The method below does the
        /// same for r_kalendar.
        /// </summary>
        public System.Data.DataSet VratDataProKalendar()
        {
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from c_kalendare");
        }

        public System.Data.DataSet VratDataProRKalendar()
        {
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_kalendar");
        }

        /// <summary>
        /// Same delete-then-insert pattern as ZmenyVKalendari, targeting c_kalendare. The caller's
        /// tables are renamed in place.
        /// </summary>
        public void ZmenyVC_Kalendare(System.Data.DataTable dtSmaz, System.Data.DataTable dtZaloz)
        {
            if (dtSmaz != null && dtSmaz.Rows.Count > 0)
            {
                dtSmaz.TableName = "c_kalendare";
                DataSet ds = new DataSet();
                ds.Tables.Add(dtSmaz);
                modulAspeSpravce.AspeTabulky.SmazVety(ds);
            }
            if (dtZaloz != null && dtZaloz.Rows.Count > 0)
            {
                dtZaloz.TableName = "c_kalendare";
                modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dtZaloz, true);
            }
        }


        #region Svatky

        /// <summary>
        /// Returns the whole c_svatky table, which is the source that ZmenyDatabazeSvatku writes
        /// back to.
        /// </summary>
        public DataSet VratDataSvatky()
        {
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from c_svatky");
        }


        /// <summary>
        /// Same delete-then-insert pattern, targeting c_svatky. Null or empty tables are skipped
        /// independently of each other.
        /// </summary>
        public void ZmenyDatabazeSvatku(DataTable dtSmaz, DataTable dtZaloz)
        {
            if (dtSmaz != null && dtSmaz.Rows.Count > 0)
            {
                dtSmaz.TableName = "c_svatky";
                DataSet ds = new DataSet();
                ds.Tables.Add(dtSmaz);
                modulAspeSpravce.AspeTabulky.SmazVety(ds);
            }
            if (dtZaloz != null && dtZaloz.Rows.Count > 0)
            {
                dtZaloz.TableName = "c_svatky";
                modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dtZaloz, true);
            }
        }


        #endregion



        public void UlozDokument(DataSet ds)
        {
        }

        /// <summary>
        /// Returns kod and k_vety for every r_strom row with k_typ_uzlu = 11. OtevriPrvniVarianatu
        /// reads k_vety using the same filter.
        /// </summary>
        public DataSet VratKodVsechVariant()
        {
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, k_vety FROM r_strom WHERE k_typ_uzlu=11");
        }

        /// <summary>
        /// Runs usp_vp_aktualizuj with the variant code followed by the fixed arguments null, 2 and
        /// 1. The call goes through the data-returning method and its result is discarded.
        /// </summary>
        public void AktualizujVP(int kod_varianty)
        {
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("EXEC usp_vp_aktualizuj " + Convert.ToString(kod_varianty) + ", null, 2, 1");
        }

        /// <summary>
        /// Returns the result of usp__TEST_TELDAREL_matrice unchanged.
        /// </summary>
        public DataSet dsNekonzistentniTELDAREL_StavbaVarianta_MARICE()
        {
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("EXEC usp__TEST_TELDAREL_matrice");
        }

        /// <summary>
        /// Lists distinct k_isprofond/znacka pairs whose rok lies in the inclusive range from _od
        /// to _do. It returns null instead of an empty DataSet when nothing matches. The query
        /// result is used without a null check, so a null from the data layer throws here.
        /// </summary>
        public DataSet VratSeznamIsprofondProTisk1_13(int _od, int _do)
        {
            var ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                @"select distinct k_isprofond, znacka from uv_r_zakazky_zarad_plan_utvar where rok >= " + _od + " and rok <= " + _do);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            { return ds; }
            return null;
        }

        /// <summary>
        /// Assigns _od, _do and k_isprofond by position to the procedure's parameters. Like the
        /// method above, it returns null when the first table has no rows.
        /// </summary>
        public DataSet VratSeznamInvestoruProTisk1_13(DateTime _od, DateTime _do, int k_isprofond)
        {
            var parms = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_vrat_seznam_investoru_velnevio");
            parms[0].Value = _od;
            parms[1].Value = _do;
            parms[2].Value = k_isprofond;
            var ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_vrat_seznam_investoru_velnevio", parms);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            { return ds; }
            return null;
        }

        /// <summary>
        /// Wraps the row code in a "kod = N" condition. OverUzivatele runs before the read in both
        /// overloads, so anything it throws stops the query.
        /// </summary>
        public DataSet VratVlastnostiZTabulky(string csNazevTabulky, int iKodRadku, string[] pole)
        {
            OverUzivatele();

            string podminka = string.Format("kod = {0}", iKodRadku);
            return modulAspeSpravce.AspeTabulky.VratDataTabulky(csNazevTabulky, pole, podminka);
        }

        /// <summary>
        /// Passes the caller's condition to the data layer unchanged, so the caller must supply
        /// valid SQL.
        /// </summary>
        public DataSet VratVlastnostiZTabulky(string csNazevTabulky, string[] pole, string podminka)
        {
            OverUzivatele();
            return modulAspeSpravce.AspeTabulky.VratDataTabulky(csNazevTabulky, pole, podminka);
        }
         /// <summary>
         /// Lists every c_mj row whose znacka is non-null, with a vybrano bit that starts as false.
         /// dupl counts self-join pairs, not rows. A znacka shared by 3 rows yields 3 × 3 = 9
         /// pairs, so each of those rows gets dupl 9, while a unique znacka gives 1. Rows with a
         /// NULL znacka fail the equality join and are left out.
         /// </summary>
         public DataSet VratDataTabMJSDupl()
        {
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select a.dupl,CAST(0 AS BIT) as vybrano, MJ2.kod,MJ2.znacka,MJ2.nazev   from (select COUNT(*) as dupl, MJ1.znacka from c_mj MJ1 inner join c_mj MJ2 on MJ1.znacka=MJ2.znacka group by MJ1.znacka) a inner join c_mj MJ2 on a.znacka=MJ2.znacka");
        }

        /// <summary>
        /// Sends kodZam in the first parameter and the selected codes as an int list in the second
        /// to usp_UpdateMJPoZamene inside a transaction. It returns string.Empty on success, or the
        /// exception message after rolling back.
        /// </summary>
        public string ZamenDuplZaznamyVMJ(ArrayList SeznArr, int kodZam)
        {
            SqlParameter[] spole = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_UpdateMJPoZamene");
            spole[0].Value = kodZam;

            SQLIntListCreator creator = new SQLIntListCreator();
            // The list is filled only when the second parameter slot is non-null. Convert.ToInt32
            // runs on each item before the transaction starts, so a non-numeric item throws
            // straight to the caller with no rollback needed.
            if (spole[1] != null)
            {
                foreach (var item in SeznArr)
                {
                    creator.AddValue(Convert.ToInt32(item));
                }

                spole[1].Value = creator.GetList();
            }


            try
            {
                modulAspeSpravce.AspeTabulky.ZacniTransakci();
                modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_UpdateMJPoZamene", spole);
                modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception a)
            {
                // The rollback comes before returning the message, so no transaction stays open.
                // Errors are reported as text and not rethrown.
                modulAspeSpravce.AspeTabulky.ZrusTransakci();
                return a.Message;
            }

            return string.Empty;
        }


        #region Partneri hromadna uprava duplicit

        /// <summary>
        /// Picks the grouping key for partner duplicates. When both flags are set, rows group by
        /// znacka and nazev together; znacka alone groups by znacka; every other case, including
        /// both flags false, groups by nazev. dupl is again the square of the group size, so two
        /// partners with the same nazev each get dupl 4.
        /// </summary>
        public DataSet VratDataTabPArtneriSDupl(bool znacka, bool nazev)
        {
            // This empty DataSet is always replaced, because each of the three branches assigns a
            // new result.
            DataSet ds = new DataSet();

            if (znacka && nazev)
            {
                ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select a.dupl,CAST(0 AS BIT) as vybrano, MJ2.kod,MJ2.znacka,MJ2.nazev, MJ2.ulice,MJ2.mesto,MJ2.psc, MJ2.ico,MJ2.dic    from (select COUNT(*) as dupl, MJ1.znacka, MJ1.nazev from c_partneri MJ1 inner join c_partneri MJ2 on MJ1.znacka=MJ2.znacka and MJ1.nazev=MJ2.nazev group by MJ1.znacka, MJ1.nazev) a inner join c_partneri MJ2 on a.znacka=MJ2.znacka and a.nazev=MJ2.nazev");
            }

            else if (znacka)
            {
                ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select a.dupl,CAST(0 AS BIT) as vybrano, MJ2.kod,MJ2.znacka,MJ2.nazev, MJ2.ulice,MJ2.mesto,MJ2.psc, MJ2.ico,MJ2.dic    from (select COUNT(*) as dupl, MJ1.znacka from c_partneri MJ1 inner join c_partneri MJ2 on MJ1.znacka=MJ2.znacka group by MJ1.znacka) a inner join c_partneri MJ2 on a.znacka=MJ2.znacka");
            }

            else
            {
                ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select a.dupl,CAST(0 AS BIT) as vybrano, MJ2.kod,MJ2.znacka,MJ2.nazev, MJ2.ulice,MJ2.mesto,MJ2.psc, MJ2.ico,MJ2.dic    from (select COUNT(*) as dupl, MJ1.nazev from c_partneri MJ1 inner join c_partneri MJ2 on MJ1.nazev=MJ2.nazev group by MJ1.nazev) a inner join c_partneri MJ2 on a.nazev=MJ2.nazev");
            }

            return ds;
        }

        /// <summary>
        /// Partner counterpart of ZamenDuplZaznamyVMJ, calling usp_UpdatePartneriPoZamene. It uses
        /// the same parameter order and transaction handling, and returns the message on failure or
        /// string.Empty on success.
        /// </summary>
        public string ZamenDuplZaznamyVPartneri(ArrayList SeznArr, int kodZam)
        {
            SqlParameter[] spole = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_UpdatePartneriPoZamene");
            spole[0].Value = kodZam;

            SQLIntListCreator creator = new SQLIntListCreator();
            if (spole[1] != null)
            {
                foreach (var item in SeznArr)
                {
                    creator.AddValue(Convert.ToInt32(item));
                }

                spole[1].Value = creator.GetList();
            }


            try
            {
                modulAspeSpravce.AspeTabulky.ZacniTransakci();
                modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_UpdatePartneriPoZamene", spole);
                modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (Exception a)
            {
                modulAspeSpravce.AspeTabulky.ZrusTransakci();
                return a.Message;
            }

            return string.Empty;
        }


        /// <summary>
        /// Returns r_zakazky rows (kod, znacka, nazev) whose members in r_zakazky_clenove_sdruzeni
        /// include both kodZam and at least one of the codes to be merged. For example, kodyProZAm
        /// {5, 8} and kodZam 3 produce "IN (5,8)" and "= 3", matching rows where 3 and either 5 or
        /// 8 are both members.
        /// </summary>
        public DataSet KontrolaDuplicitPartneruSdruzenaStavba(ArrayList kodyProZAm, int kodZam)
        {
            string doMergeString = "";

            //v údajích sdružené stavby se budou mezi členy sdružení hledat partneři, kteří budou mergnuti
            //k partnerovi k nimž patří se hledají v údajích sdružené stavby
            foreach (int item in kodyProZAm)
            {
                doMergeString += item.ToString() + ",";
            }

            // Strips the trailing comma. An empty list leaves an empty string, and Substring(0,
            // -1) then throws ArgumentOutOfRangeException, so at least one code is required.
            doMergeString = doMergeString.Substring(0, doMergeString.Length - 1);

            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, znacka, nazev FROM r_zakazky" +
                " WHERE kod IN (SELECT k_zakazka FROM r_zakazky_clenove_sdruzeni WHERE k_partner IN (" + doMergeString + "))" +
                " AND kod IN (SELECT k_zakazka FROM r_zakazky_clenove_sdruzeni WHERE k_partner = " + kodZam.ToString() + ")");
        }

        #endregion


        /// <summary>
        /// Delegates to the data layer, which builds the new default row for the named table.
        /// </summary>
        public DataSet VytvorDefaultniVetu(string csNazevTabulky)
        {
            DataSet dsNovyZaznam = modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(csNazevTabulky);
            return dsNovyZaznam;
        }

        public object VratHodnotu(string pole, string nazev_tabulky, string podminka)
        {
            return modulAspeSpravce.AspeTabulky.VratHodnotu(pole, nazev_tabulky, podminka);
        }

        public object VratHodnotu(string pole, string nazev_tabulky)
        {
            return modulAspeSpravce.AspeTabulky.VratHodnotu(pole, nazev_tabulky);
        }

        /// <summary>
        /// Reads typ_firmy from g_param and maps DBNull to 0. Convert.ToInt32 also turns a null
        /// reference into 0.
        /// </summary>
        public int VratTypFirmy()
        {
            object iTypFirmy = modulAspeSpravce.AspeTabulky.VratHodnotu("typ_firmy", "g_param");
            if (iTypFirmy == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(iTypFirmy);
        }

        /// <summary>
        /// Opens the first c_utvary row whose k_predch is null or 0, falling back to code 1 when
        /// none is found. If several rows qualify, whichever the query returns first wins. The
        /// (int) cast requires the kod column to be an int.
        /// </summary>
        public IUtvar VratRootUtvar()
        {
            int kodRootUtvaru = 1;      //pro jistotu nastavim kod = 1, protože se může stát že ve starších DB se žádný Root útvar také nenajde

            DataSet ds = VratVlastnostiZTabulky("c_utvary", new string[] { "kod" }, "isnull(k_predch,0)=0");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                kodRootUtvaru = (int)ds.Tables[0].Rows[0]["kod"];

            return OtevriUtvar(kodRootUtvaru);
        }

        /// <summary>
        /// Uses "as", so a node of another type yields null. OtevriVariantu casts directly and
        /// would throw InvalidCastException instead.
        /// </summary>
        public IUtvar OtevriUtvar(int Kod)
        {
            return AspeVratInterface.VratIPrvek(TYP_UZLU.Utvar, Kod) as IUtvar;
        }

        public IZakazka OtevriZakazku(int Kod)
        {
            return AspeVratInterface.VratIPrvek(TYP_UZLU.Zakazka, Kod) as IZakazka;
        }

        public IVarianta OtevriVariantu(int Kod)
        {
            return (IVarianta)AspeVratInterface.VratIPrvek(TYP_UZLU.Varianta, Kod);
        }

        /// <summary>
        /// Takes k_vety from one r_strom row with k_typ_uzlu = 11, with the row chosen by the data
        /// layer. It returns null when nothing is found or the value is not a boxed int, such as
        /// DBNull.
        /// </summary>
        public IVarianta OtevriPrvniVarianatu()
        {
            IVarianta varianta = null;

            //najdu některou variantu v databázi
            object kodOtevVarianty = modulAspeSpravce.AspeTabulky.VratHodnotu("k_vety", "r_strom", "k_typ_uzlu = 11");
            if (kodOtevVarianty != null && kodOtevVarianty is int)
                varianta = OtevriVariantu((int)kodOtevVarianty);

            return varianta;
        }

        /// <summary>
        /// Builds a text report with one line per c_kv_seznam row, ordered by znacka. Each line
        /// lists the KV types for which usp_KontrolaKV reports a count of zero. Rows whose
        /// procedure call returns no tables produce no line.
        /// </summary>
        public string KontrolaKV()
        {
            string sVystup = string.Empty;
            string nazev;
            string znacka;
            Hashtable hash = new Hashtable();

            // Maps each enumeration value of c_kv_typy.typ_pkv to its trimmed popis, falling back
            // to the value's text when popis is null. A repeated hodnota would make Hashtable.Add
            // throw.
            DataSet dsTypy = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select hodnota, popis from s__vyctove_typy where tabulka = 'c_kv_typy' and sloupec = 'typ_pkv' order by hodnota");
            if (dsTypy != null && dsTypy.Tables.Count > 0 && dsTypy.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsTypy.Tables[0].Rows)
                {
                    string otvDotaz = dr["popis"] == DBNull.Value ? dr["hodnota"].ToString() : (string)dr["popis"];
                    hash.Add((int)dr["hodnota"], otvDotaz.Trim());
                }
            }

            DataSet dsKV = null;
            DataSet dsChyby = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, nazev, znacka from c_kv_seznam order by znacka");
            if (dsChyby != null && dsChyby.Tables.Count > 0)
            {
                SqlParameter[] sParam = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaKV");
                // The same parameter array is reused for every row, and only its first value
                // changes between calls.
                foreach (DataRow dr in dsChyby.Tables[0].Rows)
                {
                    sParam[0].Value = (int)dr["kod"];
                    dsKV = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_KontrolaKV", sParam);
                    if (dsKV != null && dsKV.Tables.Count > 0)
                    {
                        nazev = dr["nazev"] == DBNull.Value ? string.Empty : (string)dr["nazev"];
                        znacka = dr["znacka"] == DBNull.Value ? string.Empty : (string)dr["znacka"];
                        string cChyba = string.Empty;
                        foreach (DataRow drKV in dsKV.Tables[0].Rows)
                        {
                            // Each result row with pocet 0 appends its type description. A typ_kv
                            // missing from the map gives null from the Hashtable, which
                            // concatenation treats as empty, though the ", " separator is still
                            // added. With types 1 and 3 at zero, mapped to "A" and "C", the list
                            // becomes "A, C".
                            if ((int)drKV["pocet"]==0)
                            {
                                if (cChyba == string.Empty)
                                    cChyba += (string)hash[(int)drKV["typ_kv"]];
                                else
                                    cChyba += ", " + (string)hash[(int)drKV["typ_kv"]];
                            }
                        }
                        // A row with no zero-count types reads "OK". Otherwise the localized
                        // strChybi text is prefixed, giving a line such as "ZN - Name: " followed
                        // by strChybi and then "A, C".
                        if (cChyba == string.Empty)
                            cChyba = "OK";
                        else
                            cChyba = StringResource.LoadStringCLI("strChybi") + cChyba;
                        sVystup += znacka.Trim() + " - " + nazev.Trim() + ": " + cChyba + Environment.NewLine;
                    }
                }
            }

            return sVystup;
        }

        /// <summary>
        /// Returns one table with the schema of the usp_UdajeZatrideniSys result, holding the
        /// system classification rows not yet present in c_typy_zatrideni. Three types are always
        /// checked. More are checked when AspeSpravce.Renvevo or AspeSpravce.GARROLIX is set, or
        /// when the company type is STAVEBNI.
        /// </summary>
        public DataSet VratChybejiciTypyZatrideni()
        {
            DataSet dsChybejiciTypZatrideni = new DataSet();
            ArrayList arPouziteTypyZatrideni = vratPouziteTypyZatrideni();

            // vratTypZatrideni returns null when the procedure finds nothing, and this code
            // dereferences the row directly, so every requested type must exist.
            DataRow drZatoreni = vratTypZatrideni((int)Nastaveni.T_ZATORENI);

            // Only the schema of the first fetched row's table is cloned, and later rows are
            // copied in by ItemArray, so every procedure result must share that column layout.
            // ArrayList.Contains compares with Equals, so typ_zatrideni from both sources must
            // have the same CLR type to match.
            dsChybejiciTypZatrideni.Tables.Add(drZatoreni.Table.Clone());
            if (!arPouziteTypyZatrideni.Contains(drZatoreni["typ_zatrideni"]))
                dsChybejiciTypZatrideni.Tables[0].Rows.Add(drZatoreni.ItemArray);

            drZatoreni = vratTypZatrideni((int)Nastaveni.T_USER_HODINY);
            if (!arPouziteTypyZatrideni.Contains(drZatoreni["typ_zatrideni"]))
                dsChybejiciTypZatrideni.Tables[0].Rows.Add(drZatoreni.ItemArray);

            drZatoreni = vratTypZatrideni((int)Nastaveni.T_ADATA);
            if (!arPouziteTypyZatrideni.Contains(drZatoreni["typ_zatrideni"]))
                dsChybejiciTypZatrideni.Tables[0].Rows.Add(drZatoreni.ItemArray);

            if (AspeSpravce.Renvevo)
            {
                drZatoreni = vratTypZatrideni((int)Nastaveni.T_NAKLADY_NAVIC);
                if (!arPouziteTypyZatrideni.Contains(drZatoreni["typ_zatrideni"]))
                    dsChybejiciTypZatrideni.Tables[0].Rows.Add(drZatoreni.ItemArray);
            }

            if (AspeSpravce.GARROLIX)
            {
                drZatoreni = vratTypZatrideni((int)Nastaveni.T_M_GRAFIK);
                if (!arPouziteTypyZatrideni.Contains(drZatoreni["typ_zatrideni"]))
                    dsChybejiciTypZatrideni.Tables[0].Rows.Add(drZatoreni.ItemArray);

                drZatoreni = vratTypZatrideni((int)Nastaveni.T_M_DOUVSE);
                if (!arPouziteTypyZatrideni.Contains(drZatoreni["typ_zatrideni"]))
                    dsChybejiciTypZatrideni.Tables[0].Rows.Add(drZatoreni.ItemArray);
            }

            if (AspeSpravce.TypFirmy == TYP_FIRMY.STAVEBNI)
            {
                drZatoreni = vratTypZatrideni((int)Nastaveni.T_MATERIAL);
                if (!arPouziteTypyZatrideni.Contains(drZatoreni["typ_zatrideni"]))
                    dsChybejiciTypZatrideni.Tables[0].Rows.Add(drZatoreni.ItemArray);

                drZatoreni = vratTypZatrideni((int)Nastaveni.T_POMOCNY_MATER);
                if (!arPouziteTypyZatrideni.Contains(drZatoreni["typ_zatrideni"]))
                    dsChybejiciTypZatrideni.Tables[0].Rows.Add(drZatoreni.ItemArray);

                drZatoreni = vratTypZatrideni((int)Nastaveni.T_MECHAN_DODAVKA);
                if (!arPouziteTypyZatrideni.Contains(drZatoreni["typ_zatrideni"]))
                    dsChybejiciTypZatrideni.Tables[0].Rows.Add(drZatoreni.ItemArray);
            }

            return dsChybejiciTypZatrideni;
        }

        /// <summary>
        /// Returns the first row from usp_UdajeZatrideniSys for the given type, or null when the
        /// procedure returns no rows.
        /// </summary>
        private DataRow vratTypZatrideni(int typ)
        {
            SqlParameter[] param = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_UdajeZatrideniSys");
            param[0].Value = typ;
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_UdajeZatrideniSys", param);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0].Rows[0];
            else
                return null;
        }

        /// <summary>
        /// Collects the distinct typ_zatrideni values already stored in c_typy_zatrideni. The list
        /// is empty when the table has no rows or the query returns null.
        /// </summary>
        private ArrayList vratPouziteTypyZatrideni()
        {
            ArrayList arPouziteTypyZatrideni = new ArrayList();
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select distinct typ_zatrideni from c_typy_zatrideni");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                    arPouziteTypyZatrideni.Add(dr["typ_zatrideni"]);
            }

            return arPouziteTypyZatrideni;
        }

        /// <summary>
        /// Inserts the rows when the DataSet holds exactly one table, renaming that table in place.
        /// It returns true once ZalozNovouVetu returns, even for a zero-row table, and false for
        /// null or multi-table input.
        /// </summary>
        public bool ZapisChybejiciTypyZatrideni(DataSet dsTypy)
        {
            bool vystup = false;
            // nejdříve zkontroluji jestli mám data, a potom
            // jestli tabulka s daty pro zápis je pouze s tabulkou c_typy_zatrideni
            if (dsTypy != null && dsTypy.Tables.Count == 1)
            {
                dsTypy.Tables[0].TableName = "c_typy_zatrideni";
                modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsTypy, true);
                vystup = true;
            }

            return vystup;
        }

        /// <summary>
        /// Treats only categories with a null k_predch as roots. Unlike VratRootUtvar, a k_predch
        /// of 0 does not count here.
        /// </summary>
        public DataSet VratRootKategorii()
        {
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select kod, znacka, nazev from c_kategorie where k_predch is null");
        }

        /// <summary>
        /// Builds the protocol object through ZjistovaciProtokol.Create for the given code.
        /// </summary>
        public IZjistovaciProtokol OtevriZjistovaciProtokol(int Kod)
        {
            return ZjistovaciProtokol.Create(Kod);
        }

        /// <summary>
        /// Builds the object through ValorizacniZP.Create for the given code.
        /// </summary>
        public IValorizacniZP OtevriValorizacniZP(int Kod)
        {
            return ValorizacniZP.Create(Kod);
        }

        /// <summary>
        /// Vrátí helper. Po celou dobu je vrácen jeden a ten samý helper
        /// </summary>
        public IImportHelper VratImportHelper()
        {
            // The cached helper is reused only while its KodUzivatele matches the calling user. A
            // different caller gets a new helper that replaces the cached one, so users who
            // alternate calls keep receiving fresh helpers.
            if (_ih != null && _ih.KodUzivatele == SdileneObjekty.KodVolajicihoUzivatele)
                return _ih;
            _ih = new ImportHelper();
            return _ih;
        }

        /// <summary>
        /// Loads the protocol header, writes fixed strings into rok_dan_obdobi and
        /// mesic_dan_obdobi, and saves it with AktualizujVety. It then sets typ_sazby = 0 on every
        /// z_polozky row of that protocol. The item update runs even when no header row was found.
        /// </summary>
        public void NastaveniZPJakoStornoDPH(int kod)
        {
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from  z_zjist_prot where kod= " + kod);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].Rows[0]["rok_dan_obdobi"] = "2010";
                ds.Tables[0].Rows[0]["mesic_dan_obdobi"] = "00";
                ds.Tables[0].TableName = "z_zjist_prot";
                modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
            }

            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("update z_polozky set typ_sazby = 0 where k_zjist_protokol =" + kod);
        }

        /// <summary>
        /// Identical to NastaveniZPJakoStornoDPH except for the string written to rok_dan_obdobi.
        /// The item update likewise runs regardless of whether the header exists.
        /// </summary>
        public void NastaveniZPJakoStornoDPHv2(int kod)
        {
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from z_zjist_prot where kod= " + kod);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ds.Tables[0].Rows[0]["rok_dan_obdobi"] = "2013";
                ds.Tables[0].Rows[0]["mesic_dan_obdobi"] = "00";
                ds.Tables[0].TableName = "z_zjist_prot";
                modulAspeSpravce.AspeTabulky.AktualizujVety(ds);
            }

            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("update z_polozky set typ_sazby = 0 where k_zjist_protokol =" + kod);
        }


        /// <summary>
        /// Returns true when the protocol has at least one z_polozky row. All columns are fetched
        /// only to test whether the row count is nonzero.
        /// </summary>
        public bool ExistujeCerpNaZP(int kod)
        {
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM z_polozky WHERE k_zjist_protokol = " + kod);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }

            return false;
        }
    }
}
