/*
 * Merges the selected TM requirements of the given activities into cumulative requirements, all
 * inside one transaction. Depending on a flag, it either creates one new activity that holds the
 * cumulative rows or adds cumulative rows under each listed activity. Requirements are grouped by
 * K_typ_pkv, and each cumulative row is priced in the unit marked 'KČ'. The codes of the source
 * requirements and of the new cumulative rows are then passed together to
 * usp_tm_PresunPotrebyDoKumulace. The remaining members forward version operations to VerzeTM or
 * run stored procedures keyed by this variant's KodVety.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using AspeSdilene;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using System.Linq;
using AspeServer.Jadro.Rozpocty.VerzeTM;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída představuje variantu rozpočtu
    /// </summary>
    public partial class Varianta : Trida, IVarianta, IRstrom, IPrvek, ISeleGrid, IDatasety_KVSR
    {
        /// <summary>
        /// Returns true on success; any failure rolls the transaction back and surfaces as an
        /// AspeException. zalozitNovou chooses the branch. novyKodPredch, novaZnacka, novyNazev and
        /// k_var are used only when a new activity is created, and cinnosti must hold at least one
        /// item.
        /// </summary>
        public bool VytvorKumulacePotreb( List<PotrebaTM_Kumulace_dto> vybrannePotreby, List<TreeStructure> cinnosti, bool zalozitNovou, int novyKodPredch, string novaZnacka, string novyNazev, int k_var = 0 )
        {
            // Builds the comma list used in SQL IN clauses, so activities with codes 5, 8 and 13
            // give "5,8,13". An empty list throws here, before any transaction is started.
            string seznamCinnosti = cinnosti[0].Kod + "";
            for ( int i = 1; i < cinnosti.Count; i++ )
            {
                seznamCinnosti = seznamCinnosti + "," + cinnosti[i].Kod;
            }

            try
            {
                // Every insert, update and procedure call below is committed together at the end
                // of the try block or rolled back in the catch.
                AspeTabulky.ZacniTransakci();

                // col collects the codes of the original requirements that were merged, and
                // col_new the codes of the newly inserted cumulative rows.
                List<int> col = new List<int>(), col_new = new List<int>();
                int id_kc = (int)AspeTabulky.VratHodnotu("kod", "c_mj", "znacka = 'KČ'"); //core j - proměnná pomáhající třídit kumulované potřeby podle jednotek               

                System.Data.DataSet kpZaloz, potrZaloz;
                int tm_cin_kod;

                if ( zalozitNovou )
                {
                    // The default tm_cinnosti row is filled in and inserted, and its code becomes
                    // the parent of every cumulative requirement in this branch.
                    kpZaloz = AspeTabulky.VytvorDefaultniVetu( "tm_cinnosti" );
                    System.Data.DataRow temp_cin = kpZaloz.Tables[0].Rows[0];

                    temp_cin["znacka"] = novaZnacka;
                    temp_cin["nazev"] = novyNazev;
                    temp_cin["k_predch"] = novyKodPredch;
                    temp_cin["k_varianta"] = k_var;
                    temp_cin["typ_cinnosti"] = 0;
                    temp_cin["k_mj"] = id_kc;
                    // The new activity's quantity in KČ is the total planned cost of all selected
                    // requirements, so 1200 and 300 give 1500.
                    temp_cin["mnozstvi"] = vybrannePotreby.Sum( p => p.NC_Plan );
                    temp_cin["OC_vynos"] = System.DBNull.Value;
                    temp_cin["zahajeni"] = cinnosti.First().Zahajeni;
                    // The duration counts both end days, so start day 10 and end day 12 give 2 + 1
                    // = 3. Only the first activity's dates are used.
                    temp_cin["delka"] = (cinnosti.First().Dokonceni - cinnosti.First().Zahajeni).Days + 1;
                    temp_cin["rezim_auto"] = 1;
                    temp_cin["err"] = 0;
                    tm_cin_kod = AspeTabulky.ZalozNovouVetu( kpZaloz )[0][0];

                    // The default dataset serves only as a table template. Its default row is
                    // cleared so that the single insert after the loop receives just the
                    // cumulative rows added here.
                    potrZaloz = AspeTabulky.VytvorDefaultniVetu( "tm_potreby" );
                    potrZaloz.Tables[0].TableName = "tm_potreby";
                    // Records which K_typ_pkv groups already have a pending row. null counts as
                    // its own group.
                    List<int?> usedK_typ_pkv = new List<int?>();
                    potrZaloz.Tables[0].Rows.Clear();

                    foreach ( PotrebaTM_Kumulace_dto pot in vybrannePotreby )
                    {
                        DataRow temp_potr = potrZaloz.Tables[0].NewRow();

                        // A null key needs IS NULL because "= NULL" matches no row in SQL.
                        string podminkaMern = pot.K_mj == null ? " pot.k_mj IS NULL " : " pot.k_mj = " + pot.K_mj;
                        string podminkaPKV = pot.K_typ_pkv == null ? " pot.k_typ_pkv IS NULL " : " pot.k_typ_pkv = " + pot.K_typ_pkv;

                        // For a group that already has a row, this requirement's NC_Plan is added
                        // to that row and no new row is created.
                        if ( usedK_typ_pkv.Contains( pot.K_typ_pkv ) )
                        {
                            foreach ( DataRow temp in potrZaloz.Tables[0].Rows )
                            {
                                // A row matches when both values are equal ints or when the row
                                // holds DBNull and the requirement's key is null.
                                if ( ( temp["k_typ_pkv"] is int && (int)temp["k_typ_pkv"] == pot.K_typ_pkv ) || ( temp["k_typ_pkv"] is DBNull && pot.K_typ_pkv == null ) )
                                {
                                    if ( temp["mnozstvi"] == System.DBNull.Value )
                                    {
                                        temp["mnozstvi"] = pot.NC_Plan;
                                    }
                                    else
                                    {
                                        // The earlier total is added to this requirement's
                                        // NC_Plan.
                                        temp["mnozstvi"] = Convert.ToDecimal( temp["mnozstvi"] ) + pot.NC_Plan; ;
                                    }
                                    // NC_plan is kept equal to mnozstvi because the row uses the
                                    // KČ unit with JNC 1.
                                    temp["nc_plan"] = temp["mnozstvi"];
                                }
                                
                                // The query finds original requirements under any listed activity
                                // that have this unit, group and mark. It runs once per pending
                                // row, so codes can repeat in col until the Distinct call further
                                // down.
                                foreach ( DataRow temp3 in AspeTabulky.ProvedPrikazVracejiciData( "SELECT kod from tm_potreby pot WHERE pot.k_tm_cinnost in (" + seznamCinnosti + ") AND " + podminkaMern + " AND " + podminkaPKV + " AND pot.znacka = '" + VratTextProSql( pot.Znacka ) + "'" ).Tables[0].Rows )
                                {
                                    col.Add( (int)temp3[0] );
                                }
                            }
                            continue;
                        }

                        temp_potr["k_tm_cinnost"] = tm_cin_kod;
                        // A requirement without a PKV mark is grouped under the literal mark "bez
                        // značky".
                        temp_potr["znacka"] = String.IsNullOrEmpty( pot.PKV ) ? "bez značky" : pot.PKV;
                        temp_potr["nazev"] = pot.PKV_nazev;
                        if ( pot.K_typ_pkv != null )
                        {
                            temp_potr["k_typ_pkv"] = pot.K_typ_pkv;
                            usedK_typ_pkv.Add( pot.K_typ_pkv );
                        }
                        else
                        {
                            temp_potr["k_typ_pkv"] = System.DBNull.Value;
                            usedK_typ_pkv.Add( null );
                        }
                        temp_potr["k_mj"] = id_kc;
                        temp_potr["mnozstvi"] = pot.NC_Plan;
                        temp_potr["NC_plan"] = pot.NC_Plan;
                        temp_potr["zahajeni"] = cinnosti.First().Zahajeni;
                        temp_potr["delka"] = (cinnosti.First().Dokonceni - cinnosti.First().Zahajeni).Days + 1;
                        // With JNC 1, quantity times unit price equals NC_plan.
                        temp_potr["JNC"] = 1;

                        potrZaloz.Tables[0].Rows.Add( temp_potr );
                        
                        foreach ( DataRow temp3 in AspeTabulky.ProvedPrikazVracejiciData( "SELECT kod from tm_potreby pot WHERE pot.k_tm_cinnost in (" + seznamCinnosti + ") AND " + podminkaMern + " AND " + podminkaPKV + " AND pot.znacka = '" + VratTextProSql( pot.Znacka ) + "'" ).Tables[0].Rows )
                        {
                            col.Add( (int)temp3[0] );
                        }
                    }
                    // All pending cumulative rows are inserted in one call, and the codes in the
                    // first element of the result are collected as the new cumulative rows.
                    foreach ( int temp in AspeTabulky.ZalozNovouVetu( potrZaloz )[0] )
                    {
                        col_new.Add( temp );
                    }


                    //distinct
                    string temp_col_new = "";
                    // Builds the comma list of new codes and drops any of them from col so that a
                    // cumulative row is not also passed as a source.
                    if ( col_new.Count > 0 )
                    {
                        temp_col_new = col_new[0] + "";
                        for ( int i = 1; i < col_new.Count; i++ )
                        {
                            temp_col_new = temp_col_new + "," + col_new[i];
                        }

                        foreach ( int item in col_new )
                        {
                            if ( col.Contains( item ) )
                                col.Remove( item );
                        }
                    }

                    // Removes repeated source codes collected by the per-row queries.
                    col = col.Distinct().ToList<int>();


                    //stored procedure  usp_tm_PresunPotrebyDoKumulace
                    if ( col.Count > 0 )
                    {
                        string col1 = col[0] + "";
                        for ( int i = 1; i < col.Count; i++ )
                        {
                            col1 = col1 + "," + col[i];
                        }
                        SqlParameter[] param = AspeTabulky.VratStoredParams( "usp_tm_PresunPotrebyDoKumulace" );
                        param[0].Value = col1;
                        param[1].Value = string.IsNullOrEmpty( temp_col_new ) ? "0" : temp_col_new;

                        AspeTabulky.ProvedProceduru( "usp_tm_PresunPotrebyDoKumulace", param );
                    }
                }
                else
                {
                    // In this branch each activity gets its own cumulative rows. Each row is
                    // inserted separately through this template dataset.
                    System.Data.DataSet temppotrZaloz = AspeTabulky.VytvorDefaultniVetu( "tm_potreby" );

                    foreach ( TreeStructure tempC in cinnosti )
                    {
                        // The group list is reset per activity, so the same K_typ_pkv gets one
                        // cumulative row in each activity.
                        List<int?> usedK_typ_pkv = new List<int?>();
                        foreach ( PotrebaTM_Kumulace_dto temptemp in vybrannePotreby )
                        {
                            DataRow temp = temppotrZaloz.Tables[0].NewRow();
                            // Clearing the table first means each insert call receives only the
                            // single row built for it. The row from NewRow is still detached, so
                            // Clear does not remove it.
                            temppotrZaloz.Tables[0].Rows.Clear();

                            String podminkaMerneJednotky = temptemp.K_mj == null ? " pot.k_mj IS NULL " : " pot.k_mj = " + temptemp.K_mj;
                            String podminkaPKV = temptemp.K_typ_pkv == null ? " pot.k_typ_pkv IS NULL " : " pot.k_typ_pkv = " + temptemp.K_typ_pkv;
                            // Unlike the new-activity branch, the condition is limited to this one
                            // activity.
                            String podminkaPotreby = "pot.k_tm_cinnost = " + tempC.Kod + " AND " + podminkaMerneJednotky + " AND " + podminkaPKV + " AND pot.znacka = '" + VratTextProSql( temptemp.Znacka ) + "'";
                            if ( usedK_typ_pkv.Contains( temptemp.K_typ_pkv ) )
                            {
                                foreach ( DataRow temp3 in AspeTabulky.ProvedPrikazVracejiciData( "SELECT kod, NC_plan from tm_potreby pot WHERE " + podminkaPotreby ).Tables[0].Rows )
                                {
                                    col.Add( (int)temp3[0] );
                                    // Later requirements in an already used group are added onto
                                    // the cumulative row of this activity that has that K_typ_pkv
                                    // and the 'KČ' unit. Decimal commas are replaced with dots so
                                    // the value is valid as an SQL literal.
                                    if ( temp3[1] is decimal )
                                        AspeTabulky.ProvedObecnyPrikaz( "UPDATE pot SET pot.NC_plan = pot.NC_plan + " + ((decimal)temp3[1]).ToString().Replace( ",", "." ) + ", pot.mnozstvi = pot.mnozstvi + " + ((decimal)temp3[1]).ToString().Replace( ",", "." ) + " FROM tm_potreby pot WHERE pot.k_tm_cinnost = " + tempC.Kod + " AND " + podminkaPKV + " AND pot.k_mj = " + id_kc + " AND pot.kod IN (" + string.Join( ",", col_new ) + ")", "tm_potreby" );
                                }
                                continue;
                            }

                            // A cumulative row is created only if this activity has at least one
                            // matching original requirement. Otherwise the group stays unused, and
                            // a later requirement of the same group can still create the row.
                            if ( (int)AspeTabulky.ProvedPrikazVracejiciHodnotu( "SELECT count(*) from tm_potreby pot WHERE " + podminkaPotreby ) > 0 )
                            {
                                temp["k_tm_cinnost"] = tempC.Kod;
                                temp["znacka"] = String.IsNullOrEmpty( temptemp.PKV ) ? "bez značky" : temptemp.PKV;
                                temp["nazev"] = temptemp.PKV_nazev;
                                if ( temptemp.K_typ_pkv != null )
                                {
                                    temp["k_typ_pkv"] = temptemp.K_typ_pkv;
                                    usedK_typ_pkv.Add( (int?)temp["k_typ_pkv"] );
                                }
                                else
                                {
                                    temp["k_typ_pkv"] = System.DBNull.Value;
                                    usedK_typ_pkv.Add( null );
                                }
                                temp["k_mj"] = id_kc;
                                // The sum covers only planned costs in this unit with this mark and
                                // K_typ_pkv. A NULL sum
                                // would fail the decimal cast.
                                decimal sumaNcPlan = (decimal)AspeTabulky.ProvedPrikazVracejiciHodnotu( "SELECT sum(NC_plan) from tm_potreby pot WHERE " + podminkaPotreby );
                                // Matching planned costs of 200 and 50 give 250, which is stored
                                // as both quantity and NC_plan.
                                temp["mnozstvi"] = sumaNcPlan;
                                temp["NC_plan"] = sumaNcPlan;
                                temp["zahajeni"] = tempC.Zahajeni;
                                // The duration is taken from this activity's own dates and counts
                                // both end days.
                                temp["delka"] = (tempC.Dokonceni - tempC.Zahajeni).Days + 1;
                                temp["JNC"] = 1;

                                temppotrZaloz.Tables[0].Rows.Add( temp );
                                // The row is inserted immediately so that its code is already in
                                // col_new when later requirements of the same group update it.
                                col_new.Add( AspeTabulky.ZalozNovouVetu( temppotrZaloz )[0][0] );

                                // The merged originals are recorded so the procedure can move them
                                // under the cumulative rows.
                                foreach ( DataRow temp3 in AspeTabulky.ProvedPrikazVracejiciData( "SELECT kod from tm_potreby pot WHERE " + podminkaPotreby ).Tables[0].Rows )
                                {
                                    col.Add( (int)temp3[0] );
                                }
                            }
                        }

                    }
                    // Same list building and filtering as in the new-activity branch.
                    String temp_col_new = "";
                    if ( col_new.Count > 0 )
                    {
                        temp_col_new = col_new[0] + "";
                        for ( int i = 1; i < col_new.Count; i++ )
                        {
                            temp_col_new = temp_col_new + "," + col_new[i];
                        }
                        foreach ( int item in col_new )
                        {
                            if ( col.Contains( item ) )
                                col.Remove( item );
                        }
                    }
                    if ( col.Count > 0 )
                    {
                        String temp_col = col[0] + "";
                        for ( int i = 1; i < col.Count; i++ )
                        {
                            temp_col = temp_col + "," + col[i];
                        }
                        // Parameter order matches the other call: source codes first, then new
                        // cumulative codes or "0".
                        SqlParameter[] param = AspeTabulky.VratStoredParams( "usp_tm_PresunPotrebyDoKumulace" );
                        param[0].Value = temp_col;
                        param[1].Value = string.IsNullOrEmpty( temp_col_new ) ? "0" : temp_col_new;


                        AspeTabulky.ProvedProceduru( "usp_tm_PresunPotrebyDoKumulace", param );
                    }
                }
                // Committed only after the procedure has run, so the inserted rows and the moved
                // requirements succeed or fail together.
                AspeTabulky.PotvrdTransakci();
            }
            catch ( System.Exception ex )
            {
                // Only the message is carried into the AspeException, which is raised with
                // ErrorID.GeneralError after the rollback.
                string error = ex.Message;

                AspeTabulky.ZrusTransakci();
                throw new AspeException( ErrorID.GeneralError, error );
            }
            // This is the only return path, so failures are reported solely through exceptions.
            return true;
        }

        /// <summary>
        /// Doubles apostrophes so the text can sit inside an SQL string literal. null becomes an
        /// empty string, so a null mark is compared with ''.
        /// </summary>
        private static string VratTextProSql( string hodnota )
        {
            return hodnota == null ? "" : hodnota.Replace( "'", "''" );
        }

        /// <summary>
        /// Forwards to VerzeTM with the order code and the original variant code.
        /// </summary>
        public int VytvorNovouVerziTM( int k_zakazka, int k_var_puvodni, TM_Verze_dto dto )
        {
            return VerzeTM.VytvorNovouVerziTM( k_zakazka, k_var_puvodni, dto );
        }

        /// <summary>
        /// Forwards to VerzeTM without a source variant.
        /// </summary>
        public int VytvorNovouPrazdnouVerzi( int k_zakazka, TM_Verze_dto dto )
        { 
            return VerzeTM.VytvorNovouPrazdnouVerzi(k_zakazka, dto);
        }

        /// <summary>
        /// Forwards to VerzeTM the code of the variant whose versions are listed.
        /// </summary>
        public TM_Verze_ListDto VratSeznamVerzi( int k_varianta_origin )
        {
            return VerzeTM.VratSeznamVerzi( k_varianta_origin );
        }
        
        /// <summary>
        /// Forwards the copy request to VerzeTM and returns its DataSet unchanged.
        /// </summary>
        public DataSet ZkopirujDataVerzeDoNoveVerze(TM_KopieVerze_Dto dto)
        {
            return VerzeTM.ZkopirujDataVerzeDoNoveVerze(dto);
        }

        /// <summary>
        /// duplicitniZnacky has the same type as the first item returned by
        /// ZontrolujDuplicituZnacekProKopiiVerzeTM and is passed on as given, null included.
        /// </summary>
        public DataSet VratDataKopiePodCinnost( TM_KopieVerze_Dto dto, Dictionary< int, string> duplicitniZnacky = null )
        {
            return VerzeTM.ZkopirujDataVerzePodCinnostVerze( dto, duplicitniZnacky );
        }

        /// <summary>
        /// Forwards to VerzeTM.ZkontrolujDuplicituZnacek and returns its tuple unchanged.
        /// </summary>
        public Tuple<Dictionary<int, string>, List< string>> ZontrolujDuplicituZnacekProKopiiVerzeTM(TM_KopieVerze_Dto dto)
        {
            return VerzeTM.ZkontrolujDuplicituZnacek( dto );
        }

        #region Porovnání verzí
        /// <summary>
        /// Forwards to VerzeTM for the given variant code.
        /// </summary>
        public List<TM_Verze_StromCinnosti> VratStromCinnosti( int k_varianta )
        {
            return VerzeTM.VratStromCinnosti( k_varianta );
        }

        /// <summary>
        /// Forwards to VerzeTM for the given variant code.
        /// </summary>
        public List<TM_Verze_Data_Porovnani> GetDataProPorovnani( int k_varianta )
        {
            return VerzeTM.GetDataProPorovnani( k_varianta );
        }

        #endregion

        /// <summary>
        /// Forwards the version code to VerzeTM.
        /// </summary>
        public void SmazVerziTM( int k_verze )
        {
            VerzeTM.SmazVerziTM( k_verze );
        }

        public void PreindexujCinnostiTM()
        {
            // The parameters are fetched before the transaction starts, and the first one is set
            // to this variant's code.
            SqlParameter[] par = AspeTabulky.VratStoredParams( "usp_tm_preindexuj_cinnosti" );
            par[0].Value = this.KodVety;
            AspeTabulky.ZacniTransakci();
            try
            {
                AspeTabulky.ProvedProceduruVracejiciData( "usp_tm_preindexuj_cinnosti", par );
                AspeTabulky.PotvrdTransakci();
            }
            catch ( Exception ex )
            {
                // The transaction is rolled back before the exception is rethrown, so callers see
                // the original exception.
                AspeTabulky.ZrusTransakci();
                throw ex;
            }
        }

        /// <summary>
        /// Metoda pro Merge verzí
        /// </summary>
        /// <param name="dtoVerze">TM_Verze_dto</param>
        /// <returns></returns>
        public bool MergeVerze( TM_Verze_dto dtoVerze )
        {
            // Passes the code of the order this variant belongs to, not the variant's own code.
            return VerzeTM.MergeVerze( PrislusnaZakazka.KodVety, dtoVerze );
        }

        /// <summary>
        /// Metoda vrací data pro Ganttův diagram technologického modelu varianty
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet ganttTechModel()
        {
            // The first parameter takes this variant's code. The procedure runs without a
            // transaction of its own, and its DataSet is returned as is.
            SqlParameter[] par = AspeTabulky.VratStoredParams( "usp_tm_dataGant" );
            par[0].Value = this.KodVety;
            return AspeTabulky.ProvedProceduruVracejiciData( "usp_tm_dataGant", par );
        }

    }
}
