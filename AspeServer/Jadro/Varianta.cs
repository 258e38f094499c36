/*
 * Runs the database work for one variant record and sends every statement or stored procedure
 * through modulAspeServer.modulAspeSpravce.AspeTabulky. It covers the disputed-quantity rows in
 * r_polozky_dod_kontrola, the phasing rows in r_polozky_fazovani, supplier and extra-data updates
 * on the contract, and checks on measurement protocols. Phasing works in two steps.
 * VratFazovaniOPD loads grid rows that keep the starting values in the cf_kod_puv and
 * cf_znacka_puv columns. After the caller edits vyber, cf_kod and cf_znacka, UlozFazovaniOPD
 * compares current against starting values to decide which rows to delete and insert again.
 * Addendum arguments of -1, -2 and -3 act as modes, and any other value is taken as a real
 * addendum key.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{

    public partial class Varianta : Trida, IVarianta
    {
        private bool Seldaro = false;
        /// <exclude />
        [Modify("AS", "1.10.2004", TypUpravy.Pridano)]
        private CKalkVzorec _KalkVzorec;
        private PocitadloOdhadovadloCen _PocitadloOdhadovadloCen;
        /// <summary>
        /// Builds the schedule children from the stage successors. A null code array gives an empty
        /// list. Each successor is converted with "as", so one that is not an IEtapa or
        /// IPrvekHarmonogram is added as a null entry and is not skipped.
        /// </summary>
        public override ArrayList ChildrenPH
        {
            get
            {
                ArrayList vysledek = new ArrayList();
                int[] kody = VratKodyNasledniku(TYP_UZLU.ETAPA);
                if (kody != null)
                {
                    foreach (int kod in kody)
                    {

                        var etapa = VratNaslednika(TYP_UZLU.ETAPA, kod) as IEtapa;
                        vysledek.Add(etapa as IPrvekHarmonogram);
                    }
                }
                return vysledek;
            }
        }

        /// <summary>
        /// Issues one delete per element, converting each with Convert.ToInt64. An empty list does
        /// nothing. An element that cannot be converted throws midway, and the deletes already sent
        /// stay done.
        /// </summary>
        public void SmazZpochybnenePolozky(ArrayList ArrKodyMazani)
        {
            foreach (object Zpochybneni in ArrKodyMazani)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                    "delete from r_polozky_dod_kontrola where kod=" + Convert.ToInt64(Zpochybneni), "r_polozky_dod_kontrola");
            }
        }

        /// <summary>
        /// Points the disputed-item row kod_polozky at the checking partner kod_Kontrola through
        /// its k_partner column.
        /// </summary>
        public void UpdateKontrolaZpochybnenePolozky(int kod_polozky, int kod_Kontrola)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                string.Format("update r_polozky_dod_kontrola set k_partner ={0} where kod={1}",
                    kod_Kontrola, kod_polozky), "r_polozky_dod_kontrola");
        }

        /// <summary>
        /// Sets the supplier on the contract that owns this variant. The contract is found by a
        /// subquery that reads k_zakazka from r_zakazky_var for KodVety.
        /// </summary>
        public void UpdateZakazkaDodavatel(int kod_dod)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                "UPDATE r_zakazky SET k_dodavatel = " + kod_dod
                + " WHERE kod = (SELECT k_zakazka FROM r_zakazky_var WHERE kod = " + KodVety + ")", "r_zakazky");
        }

        /// <summary>
        /// The column name goes inside brackets with any "]" doubled, so "a]b" becomes [a]]b]. The
        /// value goes inside quotes with any "'" doubled. A null datum writes an empty string.
        /// </summary>
        public void UpdateDatumDoplnUdajeVELNEVIO(int kod, string sloupec, string datum)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                "UPDATE r_zakazky_dopln_udaje SET [" + sloupec.Replace("]", "]]") + "] = '" + (datum ?? string.Empty).Replace("'", "''") + "'" + " WHERE kod = " + kod,
                "r_zakazky_dopln_udaje");
        }

        /// <summary>
        /// Returns the quantity held in r_polozky_dod for one item within one addendum.
        /// </summary>
        public DataSet VratMnozstviPolDodPodleKoduAZBV(int k_polozka, int k_dodatek)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "select mnozstvi from r_polozky_dod where k_polozka = " + k_polozka + "and k_dodatek = " + k_dodatek);
        }


        /// <summary>
        /// Gives the stage tree code to the first parameter of usp_VratDodatkyObjektu.
        /// UlozFazovaniOPD calls this method to list the addenda under an object.
        /// </summary>
        public DataSet VratDodatkyPodObjektem(int kodStromEtapy)
        {
            DataSet ds = new DataSet();
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_VratDodatkyObjektu");
            parametry[0].Value = kodStromEtapy;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("dbo.usp_VratDodatkyObjektu", parametry);

        }


        /// <summary>
        /// Passes this variant's _kod, the tree code, the addendum and a flag that chooses whether
        /// the checked or the unchecked disputed items are returned.
        /// </summary>
        public DataSet VratZpochybnenePolozkyKontrolovaneNEBONeKontrolovane(int kodStromEtapy, int dodatek,
            bool VratKontrolovane)
        {
            DataSet ds = new DataSet();
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyZpochybneneMnozstvi");
            parametry[0].Value = _kod;
            parametry[1].Value = kodStromEtapy;
            parametry[2].Value = dodatek;
            parametry[3].Value = VratKontrolovane;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyZpochybneneMnozstvi", parametry);
        }

        /// <summary>
        /// Inserts every row of dsNew through ZalozNovouVetu with the flag set, and always returns
        /// 0.
        /// </summary>
        public int UlozNoveZpochybnenePolozky(DataTable dsNew)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsNew, true);
            return 0;
        }

        /// <summary>
        /// Counts the items in all measurement protocols that belong to this variant.
        /// </summary>
        public bool JsouCerpanePOlozkyNaVAriante()
        {
            Object Cerpano = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
                "select count(*) from z_zjist_prot Z inner join z_polozky ZP on Z.kod = ZP.k_zjist_protokol where Z.k_varianta = " +
                _kod);

            // Only a boxed Int32 count is compared. Any other result, such as null or DBNull,
            // turns into -1 and the method returns false.
            if ((Cerpano is Int32 ? Convert.ToInt32(Cerpano) : -1) > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Loads the phasing rows for this variant, the tree node and the addendum. In modes -1 and
        /// -3 it merges the rows that share an item code into one row. Other values return a copy
        /// of the procedure result.
        /// </summary>
        public DataSet VratFazovaniOPD(int kodStromEtapy, int dodatek)
        {
            DataSet ds = new DataSet();
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyFazovani");
            parametry[0].Value = _kod;
            parametry[1].Value = kodStromEtapy;
            parametry[2].Value = dodatek;
            DataSet FA = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyFazovani", parametry);

            // In these modes the procedure can return several rows for one kod, one for each
            // distinct cf_kod_puv. Each kod is handled once, when its first row is met.
            if (dodatek == -1 || dodatek == -3)
            {
                ArrayList AlKodPol = new ArrayList();
                // Clone copies only the schema, so dttemp starts empty and receives one merged row
                // per item.
                DataTable dttemp = FA.Tables[0].Clone();

                foreach (DataRow item in FA.Tables[0].Rows)
                {
                    if (!AlKodPol.Contains(item["kod"]))
                    {
                        AlKodPol.Add(item["kod"]);
                        // The filter matches the current row as well. Its cf_kod_puv is already in
                        // ALF, so the inner loop skips it.
                        DataRow[] drr = FA.Tables[0].Select("kod =" + item["kod"]);
                        ArrayList ALF = new ArrayList();
                        dttemp.ImportRow(item);
                        // A cf_kod_puv that is not Int32, such as DBNull, counts as -1 for
                        // duplicate checks. This means all rows without a phase collapse into one
                        // entry.
                        ALF.Add(item["cf_kod_puv"] is Int32 ? Convert.ToInt32(item["cf_kod_puv"]) : -1);
                        foreach (DataRow drp in drr)
                        {
                            if (!ALF.Contains(drp["cf_kod_puv"] is Int32 ? Convert.ToInt32(drp["cf_kod_puv"]) : -1))
                            {
                                ALF.Add(drp["cf_kod_puv"] is Int32 ? Convert.ToInt32(drp["cf_kod_puv"]) : -1);
                                // Example: rows for kod 5 with marks "F01" (cf_kod_puv 3) and
                                // "F02" (cf_kod_puv 7) merge into "F01, F02" with both codes set
                                // to -100. The starting columns are set equal to the current ones,
                                // so UlozFazovaniOPD does not count the merged row as changed.
                                if (dttemp.Rows[dttemp.Rows.Count - 1]["cf_znacka"].ToString().Trim() != "")
                                {
                                    if (drp["cf_znacka"].ToString().Trim() != "")
                                    {
                                        dttemp.Rows[dttemp.Rows.Count - 1]["cf_znacka"] = dttemp.Rows[dttemp.Rows.Count - 1]["cf_znacka"].ToString().Trim() + ", " + drp["cf_znacka"].ToString().Trim();
                                        dttemp.Rows[dttemp.Rows.Count - 1]["cf_znacka_puv"] = dttemp.Rows[dttemp.Rows.Count - 1]["cf_znacka"];
                                        dttemp.Rows[dttemp.Rows.Count - 1]["cf_kod_puv"] = -100; //Muelformní značka v příkladu je značka F01 a F02
                                        dttemp.Rows[dttemp.Rows.Count - 1]["cf_kod"] = -100; //Muelformní značka v příkladu je značka F01 a F02
                                    }
                                }
                                else
                                {
                                    // When the merged row has no mark yet, it takes the first
                                    // non-empty one and both codes become -1000. Later marks then
                                    // go through the append branch and switch the codes to -100.
                                    if (drp["cf_znacka"].ToString().Trim() != "")
                                    {
                                        dttemp.Rows[dttemp.Rows.Count - 1]["cf_znacka"] = drp["cf_znacka"].ToString().Trim();
                                        dttemp.Rows[dttemp.Rows.Count - 1]["cf_znacka_puv"] = dttemp.Rows[dttemp.Rows.Count - 1]["cf_znacka"];
                                        dttemp.Rows[dttemp.Rows.Count - 1]["cf_kod_puv"] = -1000; //Muelformní značka v příkladu je značka F01 a F02
                                        dttemp.Rows[dttemp.Rows.Count - 1]["cf_kod"] = -1000; //Muelformní značka v příkladu je značka F01 a F02
                                    }
                                }
                            }
                        }
                    }


                }


                ds.Tables.Add(dttemp);
            }
            else
            {
                ds.Tables.Add(FA.Tables[0].Copy());
            }

            return ds;
        }

        /// <summary>
        /// Assigns phase kodfaze to every item that the procedure returns for the object, the
        /// variant and the period. Years are padded to four digits and months to two, so month 3 is
        /// sent as "03" and year 99 as "0099".
        /// </summary>
        public void HromadneFazovaniOPD(int rokOd, int rokDo, int mesicOd, int MesicDo, int kodfaze, bool prepisovat,
            int kodObjektu)
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkyProHromadneFazovani");
            parametry[0].Value = kodObjektu;
            parametry[1].Value = _kod;
            parametry[2].Value = prepisovat;
            parametry[3].Value = rokOd.ToString().PadLeft(4, '0');
            parametry[4].Value = mesicOd.ToString().PadLeft(2, '0');
            parametry[5].Value = rokDo.ToString().PadLeft(4, '0');
            parametry[6].Value = MesicDo.ToString().PadLeft(2, '0');
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkyProHromadneFazovani", parametry);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // With prepisovat set, the earlier phasing row is deleted first. That is the base
                // row when the item has no addendum, and otherwise the row linked to the item's
                // r_polozky_dod record for that addendum.
                if (prepisovat)
                {
                    if (dr["kod_dod"] == DBNull.Value)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                            "delete r_polozky_fazovani  where k_polozka = " + dr["kod_polozek"] +
                            " and k_pol_dod is null", "r_polozky_fazovani");
                    }
                    else
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                            "delete r_polozky_fazovani  where k_polozka = " + dr["kod_polozek"] +
                            " and k_pol_dod =(select kod from r_polozky_dod where k_polozka = " + dr["kod_polozek"] +
                            " and k_dodatek =" + dr["kod_dod"] + ")", "r_polozky_fazovani");
                    }
                }

                // Fills a default r_polozky_fazovani row with the item and the phase. When the
                // procedure row has an addendum, k_pol_dod is set to the matching r_polozky_dod
                // code looked up by VratHodnotu.
                DataSet drfazepol = modulAspeServer.modulAspeSpravce.AspeAspe.VytvorDefaultniVetu("r_polozky_fazovani");
                drfazepol.Tables[0].Rows[0]["k_polozka"] = dr["kod_polozek"];
                drfazepol.Tables[0].Rows[0]["k_faze"] = kodfaze;
                if (dr["kod_dod"] != DBNull.Value)
                {
                    drfazepol.Tables[0].Rows[0]["k_pol_dod"] = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu(
                        "kod", "r_polozky_dod",
                        "k_polozka=" + dr["kod_polozek"] + " and k_dodatek =" + dr["kod_dod"]);

                }


                modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(drfazepol);
            }
        }


        /// <summary>
        /// Saves the grid edits in two passes. It first deletes and inserts again the rows that are
        /// selected and changed. It then deletes the phasing that was removed. Each pass limits its
        /// deletes by kod_dodatku.
        /// </summary>
        public void UlozFazovaniOPD(DataSet ds, int kodfaze, int kod_dodatku, int kodObjektu)
        {
            // isnull turns a null and its starting null into equal values ('' or -1), so rows that
            // stay unphased are not picked. Merged rows from VratFazovaniOPD also pass as
            // unchanged unless they are edited.
            DataRow[] drc =
                ds.Tables[0].Select(
                    "((vyber = 1) and (((isnull(cf_znacka,'')<>isnull(cf_znacka_puv,'')) or (isnull(cf_kod,-1)<>isnull(cf_kod_puv,-1)))))");
            // Mode -3 replaces all phasing of the item. It inserts the default row plus one row
            // for each r_polozky_dod record of the item in every addendum under kodObjektu. The
            // addendum list is read again for each item.
            if (kod_dodatku == -3)
            {


                foreach (DataRow dritem in drc)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                        "delete r_polozky_fazovani  where k_polozka = " + Convert.ToInt64(dritem["kod"]),
                        "r_polozky_fazovani");

                    DataSet dt = VratDodatkyPodObjektem(kodObjektu);

                    DataSet ds3 = modulAspeServer.modulAspeSpravce.AspeAspe.VytvorDefaultniVetu("r_polozky_fazovani");
                    ds3.Tables[0].Rows[0]["k_polozka"] = dritem["kod"];
                    ds3.Tables[0].Rows[0]["k_faze"] = kodfaze;

                    foreach (DataRow idr in dt.Tables[0].Rows)
                    {
                        foreach (DataRow odr in
                            ProvedPrikazVracejiciData(
                                string.Format("select * from r_polozky_dod where k_polozka ={0} and k_dodatek ={1}",
                                    Convert.ToInt64(dritem["kod"]), idr["kod"])).Tables[0].Rows)
                        {
                            DataRow nr = ds3.Tables[0].NewRow();
                            nr["k_polozka"] = dritem["kod"];
                            nr["k_pol_dod"] = odr["kod"];
                            nr["k_faze"] = kodfaze;
                            ds3.Tables[0].Rows.Add(nr);
                        }
                    }

                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds3);
                }
            }
            else if (kod_dodatku == -2)
            {
                // Mode -2 replaces only the base row, the one where k_pol_dod is null, with a
                // single default row.
                foreach (DataRow dritem in drc)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                        "delete r_polozky_fazovani  where k_polozka = " + Convert.ToInt64(dritem["kod"]) +
                        " and k_pol_dod is null", "r_polozky_fazovani");
                    DataSet ds3 = modulAspeServer.modulAspeSpravce.AspeAspe.VytvorDefaultniVetu("r_polozky_fazovani");
                    ds3.Tables[0].Rows[0]["k_polozka"] = dritem["kod"];
                    ds3.Tables[0].Rows[0]["k_faze"] = kodfaze;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds3);
                }
            }
            else if (kod_dodatku == -1)
            {
                // Mode -1 replaces only the rows linked to addendum items. It keeps the base row
                // untouched.
                foreach (DataRow dritem in drc)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                        "delete r_polozky_fazovani  where k_polozka = " + Convert.ToInt64(dritem["kod"]) +
                        " and k_pol_dod is not null", "r_polozky_fazovani");

                    DataSet dt = VratDodatkyPodObjektem(kodObjektu);
                    DataSet ds4 = modulAspeServer.modulAspeSpravce.AspeAspe.VytvorDefaultniVetu("r_polozky_fazovani");
                    // Removing the template row keeps the schema of the default row but leaves
                    // only the addendum rows to insert.
                    ds4.Tables[0].Rows.Remove(ds4.Tables[0].Rows[0]);

                    foreach (DataRow idr in dt.Tables[0].Rows)
                    {
                        foreach (DataRow odr in
                            ProvedPrikazVracejiciData(
                                string.Format("select * from r_polozky_dod where k_polozka ={0} and k_dodatek ={1}",
                                    Convert.ToInt64(dritem["kod"]), idr["kod"])).Tables[0].Rows)
                        {
                            DataRow nr = ds4.Tables[0].NewRow();
                            nr["k_polozka"] = dritem["kod"];
                            nr["k_pol_dod"] = odr["kod"];
                            nr["k_faze"] = kodfaze;
                            ds4.Tables[0].Rows.Add(nr);
                        }
                    }

                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds4);
                }
            }
            else
            {
                // Any other value is a real addendum key. Only rows linked to this item's
                // r_polozky_dod records in that addendum are deleted and inserted again.
                foreach (DataRow dritem in drc)
                {
                    DataSet dt = ProvedPrikazVracejiciData(
                        string.Format("select * from r_polozky_dod where k_polozka ={0} and k_dodatek ={1}",
                            Convert.ToInt64(dritem["kod"]), kod_dodatku));

                    DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeAspe.VytvorDefaultniVetu("r_polozky_fazovani");
                    // The default row is removed here as well, so only the rows linked to the
                    // addendum are written.
                    ds2.Tables[0].Rows.Remove(ds2.Tables[0].Rows[0]);
                    foreach (DataRow dr in dt.Tables[0].Rows)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                            "delete r_polozky_fazovani where k_polozka = " + Convert.ToInt64(dritem["kod"]) + " and k_pol_dod =" +
                            dr["kod"], "r_polozky_fazovani");
                        foreach (DataRow rp in dt.Tables[0].Rows)
                        {
                            DataRow nrds2 = ds2.Tables[0].NewRow();
                            nrds2["k_polozka"] = dritem["kod"];
                            nrds2["k_pol_dod"] = rp["kod"];
                            nrds2["k_faze"] = kodfaze;
                            ds2.Tables[0].Rows.Add(nrds2);
                        }
                    }

                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2);
                }
            }

            //mazání přidaných pol
            drc = ds.Tables[0].Select("vyber = 0 and  cf_kod is null and cf_kod_puv is not null");
            // Second pass: rows left unselected that have lost their phase (cf_kod is null but
            // cf_kod_puv is set) are deleted with the same mode scope as above. Nothing is
            // inserted for them.
            if (kod_dodatku == -3)
            {
                foreach (DataRow dritem in drc)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                        "delete r_polozky_fazovani  where k_polozka = " + Convert.ToInt64(dritem["kod"]), "r_polozky_fazovani");
                }
            }
            else if (kod_dodatku == -2)
            {
                foreach (DataRow dritem in drc)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                        "delete r_polozky_fazovani  where k_polozka = " + Convert.ToInt64(dritem["kod"]) +
                        " and k_pol_dod is null", "r_polozky_fazovani");
                }
            }
            else if (kod_dodatku == -1)
            {
                foreach (DataRow dritem in drc)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                        "delete r_polozky_fazovani  where k_polozka = " + Convert.ToInt64(dritem["kod"]) +
                        " and k_pol_dod is not null", "r_polozky_fazovani");
                }
            }
            else
            {
                foreach (DataRow dritem in drc)
                {
                    DataSet dt = ProvedPrikazVracejiciData(
                        string.Format("select * from r_polozky_dod where k_polozka ={0} and k_dodatek ={1}",
                            Convert.ToInt64(dritem["kod"]), kod_dodatku));
                    foreach (DataRow dr in dt.Tables[0].Rows)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(
                            "delete r_polozky_fazovani where k_polozka = " + Convert.ToInt64(dritem["kod"]) + " and k_pol_dod =" +
                            dr["kod"], "r_polozky_fazovani");
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the protocol row exists and its k_tm_cerp_zp is filled. A missing
        /// row or a non-bool value returns false.
        /// </summary>
        public bool Je_ZP_z_TM(int k_zp)
        {
            var d = ProvedPrikazVracejiciData("SELECT CASE WHEN k_tm_cerp_zp IS NULL THEN CAST(0 AS BIT) ELSE CAST(1 AS BIT) END FROM z_zjist_prot WHERE kod = " + k_zp);
            if (d != null && d.Tables.Count > 0 && d.Tables[0].Rows.Count > 0
                && d.Tables[0].Rows[0][0] is bool && (bool)d.Tables[0].Rows[0][0]) return true;
            return false;
        }

        /// <summary>
        /// Looks at the protocols whose k_tm_cerp_zp points to k_zp. Sorting the bit in descending
        /// order puts any protocol with an invoice first, so TOP 1 is true when at least one such
        /// protocol has k_faktura.
        /// </summary>
        public bool Ma_ZP_TM_Fa(int k_zp)
        {
            var d = ProvedPrikazVracejiciData(string.Format("SELECT TOP 1 CASE WHEN k_faktura IS NULL THEN CAST(0 AS BIT) ELSE CAST(1 AS BIT) END bool FROM z_zjist_prot WHERE k_tm_cerp_zp = {0} ORDER BY bool DESC", k_zp));
            if (d != null && d.Tables.Count > 0 && d.Tables[0].Rows.Count > 0
                && d.Tables[0].Rows[0][0] is bool && (bool)d.Tables[0].Rows[0][0]) return true;
            return false;
        }

        #region IPrvek Members

        /// <summary>
        /// A variant has no schedule parent and is the root above its stages.
        /// </summary>
        public override IPrvekHarmonogram ParentPH
        {
            get { return null; }
        }

        #endregion


        #region IVarianta Members

        /// <summary>
        /// Calls the procedure with this variant's KodRStrom tree node.
        /// </summary>
        public DataSet VratDSNesouvisejicichPolozek()
        {
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(
                "usp_VratNesouvisejiciKamenyKLZPolStavby");
            parametry[0].Value = KodRStrom;
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(
                "usp_VratNesouvisejiciKamenyKLZPolStavby", parametry);
        }


        /// <summary>
        /// For each row, moves items from type kod_stara to kod_nova. The update covers only items
        /// found among the successors of KodRStrom returned by uf_Nasledniky with argument 15. The
        /// data returned by the call is not used.
        /// </summary>
        public void UpravKamenyKLNaPolozkachStavby(DataSet ds)
        {
            foreach (DataRow drr in ds.Tables[0].Rows)
            {
                ProvedPrikazVracejiciData("update r_polozky set k_typ_sr = " + Convert.ToInt64(drr["kod_nova"]) + " where k_typ_sr = " +
                                          Convert.ToInt64(drr["kod_stara"]) +
                                          " and kod in (select k_vety from uf_Nasledniky(" + KodRStrom + ",15))");
            }
        }

        #endregion

        #region IDatasety_KVSR Members

        /// <summary>
        /// These three members pass the call straight to AspeTabulky, and the methods above use
        /// them for ad-hoc SQL.
        /// </summary>
        public DataSet ProvedPrikazVracejiciData(string sql)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
        }

        public object ProvedPrikazVracejiciHodnotu(string sql)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
        }

        public object ProvedObecnyPrikaz(string prikaz, string tabulka)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(prikaz, tabulka);
        }

        #endregion
    }
}
