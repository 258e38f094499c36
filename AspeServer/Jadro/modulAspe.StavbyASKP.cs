/*
 * Reads and writes construction-order data (orders, their variants, objects, change records,
 * classification codes and quantities) by building SQL text or filling stored-procedure parameters
 * and handing them to the shared table helper at modulAspeSpravce.AspeTabulky. Each method is
 * self-contained: it composes one or a few statements, runs them in sequence and turns the
 * returned DataSet into a scalar, list or table for the caller. Several setters treat -1 as "clear
 * this reference" and write SQL null instead. The occurrence-history lookup sets the shared
 * SdileneObjekty.IsArchiv flag only around its parameter fetch and procedure call, and resets it
 * afterwards. The three variant listings keep only rows on which the current user holds editor or
 * variant-lead rights.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using AspeServer.Interface;
using AspeShared;
using NLog;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída, která obsahuje metody pro interakci mezi ASPE Klientem a Serverem, tj. vrací data z db podle požadavků z Klienta.
    /// Dědí ze Servera a implementuje rozhraní samotnýho ASPE.
    /// </summary>
    public partial class modulAspe : AspeServer.Jadro.Modul, ImodulAspe
    {
        /// <summary>
        /// Writes a change record only when the dataset has an r_zmeny_stavby table with at least
        /// one row and KontrolaZnackyZmenaStavby accepts that row's variant code and mark together
        /// with kodZmenyStavby; otherwise nothing is written. The check reads the table by name,
        /// but the UPDATE reads its values from ds.Tables[0], the first table in the set.
        /// </summary>
        public void UlozZmenyStavby(DataSet ds, int kodZmenyStavby)
        {
            // These stay null when the source cell is empty, and the statement then writes SQL
            // null for that column.
            String datum_vypr = null;
            String datum_sch = null;
            if(ds.Tables.Contains("r_zmeny_stavby"))
                if(ds.Tables["r_zmeny_stavby"].Rows.Count > 0)
                    if (this.KontrolaZnackyZmenaStavby((int)(ds.Tables["r_zmeny_stavby"].Rows[0]["k_varianta"]), ds.Tables["r_zmeny_stavby"].Rows[0]["znacka"].ToString(), kodZmenyStavby))
                    {

                        // Both tests are needed because a DataRow holds DBNull.Value, not null,
                        // for a database null.
                        if (ds.Tables[0].Rows[0]["dat_vyprac"] != null && ds.Tables[0].Rows[0]["dat_vyprac"] != DBNull.Value)
                        {
                            DateTime vypr = (DateTime)(ds.Tables[0].Rows[0]["dat_vyprac"]);
                            // Parts are joined without zero padding as year.month.day
                            // hour:minute:second, so month 3 and minute 5 appear as "3" and "5",
                            // not "03" and "05".
                            datum_vypr = vypr.Year.ToString() + "." + vypr.Month.ToString() + "." + vypr.Day.ToString() + " " + vypr.Hour.ToString() + ":" + vypr.Minute.ToString() + ":" + vypr.Second.ToString();
                        }
                        if (ds.Tables[0].Rows[0]["schvaleno"] != null && ds.Tables[0].Rows[0]["schvaleno"] != DBNull.Value)
                        {
                            DateTime schvaleno = (DateTime)(ds.Tables[0].Rows[0]["schvaleno"]);
                            // Approval timestamp in the same unpadded year.month.day
                            // hour:minute:second form as the processing date.
                            datum_sch = schvaleno.Year.ToString() + "." + schvaleno.Month.ToString() + "." + schvaleno.Day.ToString() + " " + schvaleno.Hour.ToString() + ":" + schvaleno.Minute.ToString() + ":" + schvaleno.Second.ToString();
                        }

                        // Text values are trimmed and single quotes doubled so they stay inside
                        // the quoted literals, e.g. it's becomes it''s; zduvodneni is quoted but
                        // not trimmed. uzavren is written as bool.ToString(), i.e. 'True' or
                        // 'False'. The WHERE uses the row's own kod, not kodZmenyStavby.
                        modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_zmeny_stavby SET znacka = '" 
                            + ds.Tables[0].Rows[0]["znacka"].ToString().Trim().Replace("'", "''")
                            + "', nazev = '" + ds.Tables[0].Rows[0]["nazev"].ToString().Trim().Replace("'", "''")
                            + "', popis = '" + ds.Tables[0].Rows[0]["popis"].ToString().Trim().Replace("'", "''")
                            + "', vypracoval = '" + ds.Tables[0].Rows[0]["vypracoval"].ToString().Trim().Replace("'", "''")
                            + "', dat_vyprac = " + (datum_vypr != null ? "'" + datum_vypr + "'" : "null")
                            + ", zduvodneni = '" + ds.Tables[0].Rows[0]["zduvodneni"].ToString().Replace("'", "''")
                            + "', uzavren = '" + ((bool)ds.Tables[0].Rows[0]["uzavren"]).ToString()
                            + (datum_sch != null ? "', schvaleno = '" + datum_sch + "' WHERE kod = " + (int)(ds.Tables[0].Rows[0]["kod"]) : "', schvaleno = null WHERE kod = " + (int)(ds.Tables[0].Rows[0]["kod"])) 
                            , "r_jrbu");
                    }
        }

        /// <summary>
        /// Uloží SKP k zakázce
        /// </summary>
        /// <param name="kodZak">kód zakázky</param>
        /// <param name="kodSKP">kód SKP</param>
        public void UlozSKPNaZakazce(int kodZak, int kodSKP)
        {
            // -1 is the client's marker for "no classification" and clears k_skp instead of
            // storing -1.
            if (kodSKP == -1)
            {
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_zakazky SET k_skp = null WHERE kod = " + kodZak, "r_zakazky");
            }
            else
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_zakazky SET k_skp = " + kodSKP + " WHERE kod = " + kodZak, "r_zakazky");
        }

        /// <summary>
        /// Sets an object's classification and copies that classification's unit onto it, returning
        /// the unit's mark for display, or "" when there is no unit.
        /// </summary>
        public String UlozSKPNaObjektu(int kodObj, int kodSKP)
        {
            if (kodSKP == -1)
            {
                // Clearing the classification also clears the unit, so the object never keeps a
                // unit from a removed classification.
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_etapy_var SET k_skp = null, k_mj = null WHERE kod = " + kodObj, "r_etapy_var");
                return "";
            }
            // Looks up the unit tied to the chosen classification so k_mj can be stored together
            // with k_skp.
            System.Data.DataSet ds_mj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_mj FROM c_skp WHERE kod = " + kodSKP);
            // A missing classification row or a null k_mj falls to the else branch, which stores
            // the classification with no unit.
            if (ds_mj != null && ds_mj.Tables.Count > 0 && ds_mj.Tables[0].Rows.Count > 0 && ds_mj.Tables[0].Rows[0]["k_mj"] != DBNull.Value)
            {
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_etapy_var SET k_skp = " + kodSKP + ", k_mj = " + (int)ds_mj.Tables[0].Rows[0]["k_mj"] + " WHERE kod = " + kodObj, "r_etapy_var");
                // Second lookup turns the unit code into its mark; an absent row or null mark
                // yields "" even though the unit code was already saved.
                System.Data.DataSet ds_mj2 = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT znacka FROM c_mj WHERE kod = " + (int)ds_mj.Tables[0].Rows[0]["k_mj"]);
                if (ds_mj2 != null && ds_mj2.Tables.Count > 0 && ds_mj2.Tables[0].Rows.Count > 0 && ds_mj2.Tables[0].Rows[0]["znacka"] != DBNull.Value)
                    return ds_mj2.Tables[0].Rows[0]["znacka"].ToString().Trim();
                else 
                    return "";
            }
            else
            {
                // The classification is still stored when it has no unit; k_mj is set to null.
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_etapy_var SET k_skp = " + kodSKP + ", k_mj = null WHERE kod = " + kodObj, "r_etapy_var");
                return "";
            }
        }

        /// <summary>
        /// Uloží množství SKP k objektu a vrací kód SKP u objektu
        /// </summary>
        /// <param name="kodMnozstviSKP">kód množství/SKP u objektu</param>
        /// <param name="kodObj">kód objektu</param>
        /// <param name="kodSKP">kód SKP</param>
        /// <param name="mnozstvi">nové množství</param>
        /// <returns>kód množství/SKP u objektu</returns>
        public int UlozMnozstviSKPNaObjektu(int kodMnozstviSKP, int kodObj, int kodSKP, decimal mnozstvi)
        {
            // -1 means the quantity does not exist yet, so a new row is inserted and its key
            // returned; any other value updates that row and returns it unchanged.
            if (kodMnozstviSKP == -1) //nové množství
            {
                //založit novou větu v c_skp_casti_mnozstvi
                System.Data.DataSet ds_casti_new = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("c_skp_casti_mnozstvi");
                // Only these three columns are set; every other column keeps the value prepared by
                // VytvorDefaultniVetu.
                ds_casti_new.Tables[0].Rows[0]["k_etapa"] = kodObj;
                ds_casti_new.Tables[0].Rows[0]["k_skp_casti"] = kodSKP;
                ds_casti_new.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
                // The first cell of the insert result is returned as the new row's key, so the
                // client can pass it back for later updates.
                return AspeSpravce.AspeTabulky.ZalozNovouVetu(ds_casti_new)[0][0];
            }
            else //update
            {
                // decimal.ToString follows the current culture; swapping the comma for a dot gives
                // an SQL literal, so 12,5 under a comma-decimal culture is written as 12.5.
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE c_skp_casti_mnozstvi SET mnozstvi = " + mnozstvi.ToString().Replace(',', '.').Trim() + " WHERE kod = " + kodMnozstviSKP, "c_skp_casti_mnozstvi");
                return kodMnozstviSKP;
            }
        }

        /// <summary>
        /// -1 means "no year" and stores null in rok.
        /// </summary>
        public void UlozRokNazakazce(int kodZak, int rok)
        {
            if (rok == -1)
            {
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_zakazky SET rok = null WHERE kod = " + kodZak, "r_zakazky");
            }
            else
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_zakazky SET rok = " + rok.ToString() + " WHERE kod = " + kodZak, "r_zakazky");
        }

        /// <summary>
        /// Uloží množství na objektu
        /// </summary>
        /// <param name="kodObj">kód objektu</param>
        /// <param name="mnozstvi">nové množství</param>
        public void UlozMnozstviNaObjektu(int kodObj, decimal mnozstvi)
        {
            // The same comma-to-dot conversion as for classification quantities keeps the literal
            // valid under a comma-decimal culture.
            modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_etapy_var SET mnozstvi = " + mnozstvi.ToString().Replace(',', '.').Trim() + " WHERE kod = " + kodObj, "r_etapy_var");
        }

        /// <summary>
        /// Multiplies the unit price joc of every item by koef, refreshes grid prices for each
        /// organisational unit and returns the item count. For example joc 100.00 with koef 1.035
        /// becomes 103.50.
        /// </summary>
        public int ProvedPrepocetCenPodleKoefIBRSKP(decimal koef)
        {
            // There is no WHERE clause, so every row of r_polozky is rescaled; ROUND(...,2) keeps
            // two decimal places. The dot replacement keeps koef a valid literal.
            string sql = string.Format("UPDATE r_polozky SET r_polozky.joc = Round(r_polozky.joc*{0},2) FROM r_polozky", koef.ToString().Replace(',', '.'));
            // The value returned by the helper is ignored; the call is used only to run the
            // update.
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);

            DataSet ds_utvary = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM c_utvary");

            if (ds_utvary != null && ds_utvary.Tables.Count > 0 && ds_utvary.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds_utvary.Tables[0].Rows)
                {
                    // Parameters are fetched anew for each unit, so one unit's values are not
                    // carried into the next call. Position 0 takes the unit code and position 1
                    // the node type.
                    SqlParameter[] parameters = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizujCenyGridu");
                    parameters[0].Value = (int)row["kod"];
                    parameters[1].Value = (int)TYP_UZLU.STAVBA;
                    modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_AktualizujCenyGridu", parameters);
                }
            }

            // The returned number is the row count of r_polozky, which is 0 when the table is
            // empty.
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT COUNT(*) FROM r_polozky");

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return (int)ds.Tables[0].Rows[0][0];
            }
            // 1 is returned only when the count query yields no table or no row.
            return 1;
        }

        /// <summary>
        /// Detaches every addendum that points at the change before deleting the change, so no
        /// addendum is left referring to a removed record.
        /// </summary>
        public void OdstranZmenyStavby(int kodZmenyStavby)
        {
            DataSet ds_dodatky = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM r_dodatky WHERE k_zmena_stavby = " + kodZmenyStavby);
            // Issues one UPDATE per linked addendum; when there are none, the loop does nothing
            // and the delete still runs.
            foreach (DataRow DR in ds_dodatky.Tables[0].Rows)
            {
                modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("UPDATE r_dodatky SET k_zmena_stavby = null WHERE kod = " + (int)DR["kod"], "r_dodatky");
            }

            // The key is written as a quoted literal; SQL Server converts it to the column type
            // for the comparison.
            string cs = string.Format("DELETE FROM r_zmeny_stavby WHERE kod = '{0}'", kodZmenyStavby);
            modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(cs); 
        }

        /// <summary>
        /// Vrací puvodni cenu varianty
        /// </summary>
        /// <param name="iKodVarianty">Kod varianty</param>
        /// <returns>Jedno datove pole</returns>
        public System.Data.DataSet VratPuvodniCenuVarianty(int iKodVarianty)
        {
            // Calls the table function with the variant code, the fixed value 11 and six nulls,
            // and returns only the oc_puv column as the original price.
            string sql = string.Format("select oc_puv from uf__kVAR_obj_vypocet_rozp_Ceny ({0}, 11, null, null, null, null, null, null )", iKodVarianty);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
        }

        
        /// <summary>
        /// vrati text buňky a když je null tak vrati prázdný string
        /// </summary>
        /// <param name="bunka"></param>
        /// <returns></returns>
        public static string VratJakoTextIDBnull(object bunka)
        {
            // A non-null cell is cast directly to string, so a cell of another type throws
            // InvalidCastException instead of being converted.
            if (bunka != null && bunka != DBNull.Value)
                return ((string)bunka).Trim();
            else
                return String.Empty;
        }


        /// <summary>
        /// vrací vytvořenou historii položky
        /// </summary>
        /// <param name="iKodVarianty">Kod aktualni varianty</param>
        /// <param name="prvekPR">Prvek, ktery si chcˇ zjistit historii vyskytu</param>
        /// <param name="_boolFiltrOnlyAktStavba">Hledat jen v aktualni stavbe</param>
        /// <param name="_boolFiltrPodlePKV">Filtrovat podle PKV</param>
        /// <param name="_boolFiltrPodlePolozky">Filtrovat podle polozky</param>
        /// <param name="_boolFiltrPresne_ProPodlePolozky">Hledat priamo polozku nebo jako cast kodu polozky</param>
        /// <param name="OpacnaHist">1-Opacna historie ==> Cize povedie z pohladu PKV 
        /// pri zadani PKV neposle vyskyt polozek v PKV ale najde povedie navrch</param>
        /// <returns>datovy pole vrati zabaleny do Binarniho pole</returns>
        public byte[] HistorieVyskytu(int iKodVarianty, IPrvek prvekPR, String znackaPolozky, object K_PKV,
            bool _boolFiltrOnlyAktStavba, bool _boolFiltrPodlePKV, bool _boolFiltrPodlePolozky, 
            bool _boolFiltrPresne_ProPodlePolozky, int OpacnaHist, bool pouzivatArchiv)
        {
            // The archive flag is raised only while the procedure's parameter list is fetched,
            // then lowered at once, so the parameter setup below runs with the flag off.
            if (pouzivatArchiv)
                SdileneObjekty.IsArchiv = true;

            SqlParameter[] sp = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_HistorieVyskytu");
            
            if (pouzivatArchiv)
                SdileneObjekty.IsArchiv = false;

            // sp[0] selects the item-filter mode: 0 means no item filter with a null mark, 1 an
            // exact mark match and 2 a match on part of the mark, per the parameter comments;
            // sp[1] carries the mark.
            if (!_boolFiltrPodlePolozky)
            { 
                sp[0].Value = 0;
                sp[1].Value = null;
            }
            else
            {
                if (_boolFiltrPresne_ProPodlePolozky)
                { 
                    sp[0].Value = 1;
                }
                else
                { 
                    sp[0].Value = 2;
                }


                // An empty mark is replaced by the element's own znacka property. A null
                // znackaPolozky is not equal to "", so it is passed on as null.
                if(znackaPolozky == "") 
                    znackaPolozky = VratJakoTextIDBnull(prvekPR.VratVlastnosti(new string[] { "znacka" }).Tables[0].Rows[0]["znacka"]);
                sp[1].Value = znackaPolozky; 
            }

            // sp[2] carries the PKV code only when filtering by PKV; otherwise it is null.
            if (_boolFiltrPodlePKV)
            {
                sp[2].Value = K_PKV;
            }
            else
            { 
                sp[2].Value = null; 
            }

            // Exactly one of sp[3] and sp[4] is set: the variant code limits the search to the
            // current project, while the user code widens it to the projects visible to the
            // current user.
            if (_boolFiltrOnlyAktStavba)
            {
                sp[3].Value = iKodVarianty;
                sp[4].Value = null; 
            }
            else
            {
                sp[3].Value = null; 
                sp[4].Value = AspeSpravce.KodAktualnihoUzivatele; 
            }

            // OpacnaHist is passed through; per the parameter comments, 1 reverses the direction
            // and searches from the PKV side.
            sp[5].Value = OpacnaHist;


            byte[] bajty = null;
            // ExtraVelkyDataSet packs the result into a byte array, which is what the method
            // returns instead of a DataSet.
            ExtraVelkyDataSet xDS = new ExtraVelkyDataSet();
            try
            {
                if (pouzivatArchiv)
                    SdileneObjekty.IsArchiv = true;

                DataSet dsUcitelPOL;
                // The inner finally lowers the archive flag even when the procedure throws, so
                // later calls that read the shared flag do not stay on the archive.
                try
                {
                    dsUcitelPOL = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_HistorieVyskytu", sp);
                }
                finally
                {
                    if (pouzivatArchiv)
                        SdileneObjekty.IsArchiv = false;
                }

                // Packing happens after the flag is reset, so only the procedure call runs against
                // the archive.
                bajty = xDS.VratZabalenyDataSet(dsUcitelPOL);
                
            }
            catch (Exception exc)
            {
               String S = exc.ToString();
               // Any exception from the call or the packing makes the method return null instead
               // of throwing.
               return null;
            }

            return bajty;
        }

        /// <summary>
        /// Returns null for any input.
        /// </summary>
        public DataSet OpacnaHistorieVyskytu(IPrvek prvekPR, String znackaPolozky, String znackaPKV)
        {

            return null;
        }

        public DataSet Vrat_SR_Struktura_Stromu(int kod)
        {
            
            DataSet ds = new DataSet();
            // Joins structure items of one tree with their types. Both tables contribute a kod
            // column, and DataAdapter fills the second one as kod1, so callers must read the type
            // code under that name.
            return modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select pol.kod, pol.k_predch, pol.k_sr, pol.k_typ_sr,pol.typ_vypoctu," +
                "typ.kod,typ.znacka, typ.nazev,typ.k_ikona from c_sr_pol as pol, c_sr_typy as typ " +
                "where pol.k_typ_sr=typ.kod and pol.k_sr=" + kod.ToString().Trim());

        }

        /// <summary>
        /// Tests whether the variant has typ_hgm = 1 and typ_varianty = 1 and points to a matrix
        /// variant.
        /// </summary>
        public bool KontrolaHgmVarsMatrici(int kodVar)
        {
            string sql = string.Format("select kod from r_zakazky_var where typ_hgm = 1 and typ_varianty = 1 and k_varianta_matrice is not null and kod = {0}", kodVar);
            // The result counts as true for any value other than DBNull.Value, so the outcome when
            // no row matches depends on what the helper returns for an empty result.
            object kod =  AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);

            if (kod != DBNull.Value)
                return true;
            else
                return false;
        }

        ///<summary>TELDAREL - Vrátí TELDAREL Stromy uložené v selektovací tabulce c_teldarel_tahy </summary>
        public DataSet NactiNDStahy()
        {
            // Returns all stored trees as a single tah column, unfiltered.
            return AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select tah from c_teldarel_tahy");
        }



        public object HGM_Matrica_TELDAREL
        {
            // The scalar function is run on every read of the property; nothing is cached between
            // reads.
            get { return AspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_MatricaHGM_TELDAREL()") ; }
        }


        /// <summary>
        /// vrací true pokud existuje zakázka se zadanou značkou
        /// </summary>
        /// <param name="znacka"></param>
        /// <param name="kod"></param>
        /// <returns></returns>
        public bool ExistujeStavbaSeZnackou(string znacka, int kod)
        {
            // Rows with kod equal to the given code are excluded, so an order being edited does
            // not match its own mark. The mark is trimmed and quotes are doubled before the
            // comparison.
            string sql = string.Format("select kod from r_zakazky where znacka = '{0}' and kod != {1}", znacka.Trim().Replace("'", "''"), kod);
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);

            // Any other order with the same mark, one or more, gives true.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The procedure's parameters are filled by position: the search text, four order-state
        /// flags (possible, in progress, finished, not won) and whether to sort by register number.
        /// </summary>
        public DataSet VratVyskytyVyrazuVeStromuAspe(string kHledani, bool mozna, bool provadena, bool dokoncena, bool neziskana, bool raditEvidCis)
        {
            SqlParameter[] sp = modulAspeSpravce.AspeTabulky.VratStoredParams("usp__Hledani_textu_v_UtvaruStavbe");

            sp[0].Value = kHledani;
            sp[1].Value = mozna;
            sp[2].Value = provadena;
            sp[3].Value = dokoncena;
            sp[4].Value = neziskana;
            sp[5].Value = raditEvidCis;
            return modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp__Hledani_textu_v_UtvaruStavbe", sp);
        }

        /// <summary>
        /// Vrati, zda je utvar utvarem posledni urovne
        /// </summary>
        /// <param name="kUtvar"></param>
        /// <returns></returns>
        public bool JeUtvarPosledniUrovne(int kUtvar)
        {
            // isnull(top 1 1, 0) yields 1 when the unit appears in uv_utvary_last and 0 otherwise,
            // and Convert.ToBoolean maps these to true and false.
            string sql = string.Format("select isnull((select top 1 1 from uv_utvary_last where kod ={0}),0)", kUtvar);
            return  Convert.ToBoolean(modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql).Tables[0].Rows[0][0]);
        }

        public string PresunStavbuDoUtvaru(int kZakazky, int kNovyUtvar)
        {
            SqlParameter[] sp = modulAspeSpravce.AspeTabulky.VratStoredParams("usp__HromadnyPresunStaveb_zmena_k_provadi");

            sp[0].Value = kZakazky;
            sp[1].Value = kNovyUtvar;

            // The first cell of the procedure's first result row is returned as text; callers read
            // it as the move result or message.
            string err = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp__HromadnyPresunStaveb_zmena_k_provadi", sp).Tables[0].Rows[0][0].ToString();
            return err;
        }

        /// <summary>
        /// Najde kód zakázky v r_zakazky podle vloženého kodu zakázkové varianty
        /// </summary>
        /// <param name="kod">Kód zákázkové varianty</param>
        /// <returns></returns>
        public int VratKodZakazkyPodleVarianty(int kod)
        {
            // When the query returns no row, Rows[0] throws IndexOutOfRangeException instead of
            // returning 0.
            DataSet resultDS = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select k_zakazka from r_zakazky_var where kod = " + kod);

            // Returns 0 when the cell is not an Int32, e.g. DBNull for a variant without an order.
            if (resultDS.Tables[0].Rows[0][0] is Int32)
                return Convert.ToInt32(resultDS.Tables[0].Rows[0][0]);
            else
                return 0;

        }

        /// <summary>
        /// Vrátí výsledek kontroly, zda existuje nějaká stavba se stejnou značkou v r_zakazky, jako vložená značka
        /// </summary>
        /// <param name="seznamKodu"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public System.Collections.ArrayList ExistujeStavbaSeZnackou(System.Collections.ArrayList seznamKodu, string prefix)
        {
            // A null list returns null. Otherwise the codes go to the procedure as a single
            // table-valued parameter, and a list of at most one string is returned.
            if (seznamKodu != null)
            {
                System.Collections.ArrayList kazdaJedna = new System.Collections.ArrayList();
                DataTable dt = new DataTable();
                dt.Columns.Add("ID", typeof(int));

                // Each element is unboxed as int, so a list holding any other type throws
                // InvalidCastException.
                foreach (int item in seznamKodu)
                {
                    DataRow dr = dt.NewRow();
                    dr["ID"] = item;
                    dt.Rows.Add(dr);
                }

                SqlParameter[] parameters = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_ExistujeStavbaSeZnackou");
                // The parameter is set to Structured with type dbo.tListInt so the DataTable is
                // sent as a table-valued parameter whose single column matches the ID column built
                // above.
                parameters[0].SqlDbType = System.Data.SqlDbType.Structured;
                parameters[0].TypeName = "dbo.tListInt";
                parameters[0].Value = dt;
                parameters[1].Value = prefix;

                DataSet SP = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_ExistujeStavbaSeZnackou", parameters);
                if (SP != null && SP.Tables.Count > 0 && SP.Tables[0].Rows.Count > 0)
                {
                    // Only the first cell of the first row is kept, so the list has zero or one
                    // entry whatever the procedure returns.
                    kazdaJedna.Add(SP.Tables[0].Rows[0][0].ToString());
                }

                return kazdaJedna;
            }
            else 
                return null;
        }

        /// <summary>
        /// Vrací seznam značek, které odpovídají jejich kódům
        /// </summary>
        /// <param name="seznamKodu"></param>
        /// <returns></returns>
        public System.Collections.ArrayList VratZnackyStaveb(System.Collections.ArrayList seznamKodu)
        {
            // Returns the marks in the same order as the input codes. A null list returns null.
            if (seznamKodu != null)
            {
                System.Collections.ArrayList arlZnacek = new System.Collections.ArrayList();
                string kody = "";
                foreach (int kod in seznamKodu)
                {
                    // Builds a comma-separated list, e.g. [5, 8] gives "5, 8, ", and the Substring
                    // below trims it to "5, 8".
                    kody += kod.ToString() + ", ";
                }
                // With an empty input list kody is "" and Substring(0, -2) throws
                // ArgumentOutOfRangeException.
                kody = kody.Substring(0, kody.Length - 2);

                DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, znacka FROM r_zakazky WHERE kod in (" + kody + ")");

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (int kod in seznamKodu)
                    {
                        // Looks up each input code in the fetched rows, so the output follows the
                        // input order and repeats marks for repeated codes. Column 1 is znacka. A
                        // code with no row makes Select return an empty array, and [0] throws.
                        arlZnacek.Add(ds.Tables[0].Select("kod = " + kod)[0][1].ToString());
                    }
                }
                
                return arlZnacek;
            }
            else
                return null;
        }

        /// <summary>
        /// Vrací, jestli došlo nastavení v globálních parametrech k tomu, aby bylo kontrolováno duplicitní značení
        /// </summary>
        /// <returns></returns>
        public bool KontrolovatDuplicituStaveb()
        {
            // Reads the first g_param row's setting.
            object resultDS = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select top 1 kontrola_duplicit_staveb from g_param");
            // The direct bool cast throws if the value is null or DBNull, e.g. when g_param has no
            // row.
            return (bool)resultDS;
        }

        /// <summary>
        /// Vrátí všechny stavby, které jsou ve struktuře máteřštvěu duplicitní
        /// </summary>
        /// <returns></returns>
        public System.Collections.ArrayList KontrolaDuplicitVsechStaveb()
        {
            System.Collections.ArrayList arlCestaZnacka = new System.Collections.ArrayList();
            // Selects every order whose mark occurs more than once and formats it as the unit path
            // with a separator character replaced by '/', followed by the quoted mark and the
            // name. Sorting by mark keeps duplicates next to each other.
            DataSet resultDS = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"select replace(dbo.uf_VratCestuUtvaru(k_provadi),char(215),'/') + '/  ''' + znacka + '''-' + nazev as cesta,znacka
                                                                                        from r_zakazky where znacka in 
                                                                                        (select znacka from r_zakazky group by znacka having COUNT(*) > 1)
                                                                                        order by znacka");
            // Only the formatted path strings are returned; the separate znacka column is not
            // used.
            if (resultDS != null && resultDS.Tables.Count > 0)
                foreach (DataRow DR in resultDS.Tables[0].Rows)
                    arlCestaZnacka.Add(DR["cesta"].ToString());
            return arlCestaZnacka;
                
        }

        /// <summary>
        /// Vraci tabulku s podstrom SR a cenami
        /// </summary>
        /// <param name="k_sr"></param>
        /// <returns></returns>
        public DataTable VratUdajeStromSR2(int k_sr)
        {
            // Returns the first result table of the procedure, or an empty DataTable when there is
            // none, so callers never get null.
            SqlParameter[] parameters = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStrukturuKeSRTypu2");
            parameters[0].Value = k_sr;

            DataSet SP = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuKeSRTypu2", parameters);

            if (SP != null && SP.Tables.Count > 0)
            {
              return SP.Tables[0];
                
            }

            return new DataTable();
        }

        /// <summary>
        /// Aktualizuje ceny v gridu u daného uzlu a vrací TRUE, pokud se povedlo, jinak FALSE.
        /// </summary>
        /// <param name="kod">kód uzlu</param>
        /// <param name="typ_uzlu">typ uzlu</param>
        /// <returns></returns>
        public bool AktualizujCenyGridu(int kod, int typ_uzlu)
        {
            SqlParameter[] parameters = modulAspeSpravce.AspeTabulky.VratStoredParams("usp_AktualizujCenyGridu");
            parameters[0].Value = kod;
            parameters[1].Value = typ_uzlu;

            object result = modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu("usp_AktualizujCenyGridu", parameters);
            // A null or DBNull result counts as failure; any other value goes through
            // Convert.ToBoolean.
            bool retval = (result != null && result != DBNull.Value) ? Convert.ToBoolean(result) : false;
            return retval;
        }

        /// <summary>
        /// Pro kod utvaru inputu najde zda v jeho ramci spada nejaka a pak vrati kod utvaru do kom se muze importovat.
        /// Tj kod jeho posledniho potomka kdy se pak nahoru rozmnozi stavba aby se
        ///     rozmnozil i cely jeho priloutvar s takto nove nahranou stavbou.
        /// ci kdy odkazane misto importu ma stavbu v ramci svoji a ani ona ani jeji podutvary nejsou posledni urovne
        /// </summary>
        /// <param name="kod_utvar">Vchozi utvar odkud se zacne hledat ci je tam zanorenej do nejakoho jineho mesto jeden z kterejch je dole</param>
        /// <returns></returns>
        public int VratUtvarProImportStavby(int kod_utvar)
        {
            // If the given unit is itself at the deepest level in c_typy_utvaru (the highest
            // uroven), it is returned unchanged.
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("SELECT cu.kod FROM c_utvary cu INNER JOIN c_typy_utvaru ctu ON ctu.kod = cu.k_uroven WHERE ctu.uroven = (SELECT MAX(uroven) FROM c_typy_utvaru) AND cu.kod = {0}", kod_utvar));

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return kod_utvar;

            // Otherwise, takes the deepest-level unit within the branch returned by
            // uf_Vrat_Utvary_Vetev, choosing the first one by mark so repeated calls pick the same
            // unit.
            ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("SELECT TOP 1 cu.kod FROM uf_Vrat_Utvary_Vetev({0}) uv INNER JOIN c_utvary cu ON uv.kod = cu.kod INNER JOIN c_typy_utvaru ctu ON cu.k_uroven = ctu.kod WHERE ctu.uroven = (SELECT MAX(uroven) FROM c_typy_utvaru) ORDER BY cu.znacka", kod_utvar));

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return (int)ds.Tables[0].Rows[0][0];

            // -1 means neither the unit nor its branch contains a unit at the deepest level.
            return -1;
        }


        /// <summary>
        /// Vrací stavby podřízené - BI - pro vstupni prvek vetev ve stromu struk
        /// </summary>
        /// <param name="kod"></param>
        /// <returns></returns>
        public System.Data.DataTable VratStavbyProVariantu(int kod, TYP_UZLU typ_uzlu)
        {   
            // Reads the orders under the node, then keeps only those on which the current user
            // holds V_Editor or V_Vedouci_Variant rights; the hodnota column is used as the order
            // code.
            DataSet ds = 
                modulAspeSpravce.AspeTabulky
                .ProvedPrikazVracejiciData(String.Format(@"select * from uf_VratStavbyProUtvar({0}, {1})",kod,(int)typ_uzlu));

            // dt stays null when the query returns no table, so callers must check for null as
            // well as for an empty table.
            DataTable dt = null;
            if (ds != null && ds.Tables.Count > 0)
            {
                // Clone copies only the schema; rows that pass the rights check are added by
                // LoadDataRow, which with true marks them Unchanged.
                dt = ds.Tables[0].Clone();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    PRAVA_VARIANTY[] pva = 
                        modulAspeSpravce
                        .VratPravaPracovnika((int)dr["hodnota"], TYP_UZLU.ZAKAZKA, modulAspeSpravce.KodAktualnihoUzivatele);
                    if (Array.IndexOf(pva, PRAVA_VARIANTY.V_Editor) > -1 ||
                        Array.IndexOf(pva, PRAVA_VARIANTY.V_Vedouci_Variant) > -1)
                    {
                        dt.LoadDataRow(dr.ItemArray, true);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Same rights filter as VratStavbyProVariantu, applied to the rows of the function for
        /// uncalculated orders.
        /// </summary>
        public System.Data.DataTable VratStavbyProVariantuNekalkulovane(int kod, TYP_UZLU typ_uzlu)
        {
            DataSet ds =
                modulAspeSpravce.AspeTabulky
                .ProvedPrikazVracejiciData(String.Format(@"select * from uf_VratStavbyProUtvarNekalkulovane({0}, {1})", kod, (int)typ_uzlu));

            DataTable dt = null;
            if (ds != null && ds.Tables.Count > 0)
            {
                dt = ds.Tables[0].Clone();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    PRAVA_VARIANTY[] pva =
                        modulAspeSpravce
                        .VratPravaPracovnika((int)dr["hodnota"], TYP_UZLU.ZAKAZKA, modulAspeSpravce.KodAktualnihoUzivatele);
                    if (Array.IndexOf(pva, PRAVA_VARIANTY.V_Editor) > -1 ||
                        Array.IndexOf(pva, PRAVA_VARIANTY.V_Vedouci_Variant) > -1)
                    {
                        dt.LoadDataRow(dr.ItemArray, true);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Same rights filter as VratStavbyProVariantu, applied to the rows of the function for
        /// calculated possible orders.
        /// </summary>
        public System.Data.DataTable VratStavbyProVariantuKalkMozne(int kod, TYP_UZLU typ_uzlu)
        {
            DataSet ds =
                modulAspeSpravce.AspeTabulky
                .ProvedPrikazVracejiciData(String.Format(@"select * from uf_VratStavbyProUtvarKalkulovaneMozne({0}, {1})", kod, (int)typ_uzlu));

            DataTable dt = null;
            if (ds != null && ds.Tables.Count > 0)
            {
                dt = ds.Tables[0].Clone();

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    PRAVA_VARIANTY[] pva =
                        modulAspeSpravce
                        .VratPravaPracovnika((int)dr["hodnota"], TYP_UZLU.ZAKAZKA, modulAspeSpravce.KodAktualnihoUzivatele);
                    if (Array.IndexOf(pva, PRAVA_VARIANTY.V_Editor) > -1 ||
                        Array.IndexOf(pva, PRAVA_VARIANTY.V_Vedouci_Variant) > -1)
                    {
                        dt.LoadDataRow(dr.ItemArray, true);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Lists every order with its price, 0 when no price row exists, and its classification;
        /// the left joins keep orders that have neither. Returns null when no table comes back.
        /// </summary>
        public DataTable VratStavbyProIBRSKP()
        {
            DataSet ds = modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"SELECT rz.kod, cs.kod AS k_skp, rz.znacka, rz.nazev, rz.rok, ISNULL(rzc.grid_oc, 0) as cena, cs.znacka AS skp, cs.nazev AS skp_popis from r_zakazky rz LEFT JOIN r_zakazky_ceny rzc ON rzc.k_vety = rz.kod LEFT JOIN c_skp cs ON cs.kod = rz.k_skp");
            if (ds != null && ds.Tables.Count > 0)
                return ds.Tables[0];
            return null;
        }
    }
}
