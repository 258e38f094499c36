/*
 * Empties Ds_kv_no_plan, Ds_kv_no_cerp and Ds_Kv_no and feeds the Tisk_KV output of orders with
 * typ_stav 1 or 2 to the usp_PripravaSestavyNOPeldaria procedure, all as soon as the class is
 * constructed. For each firm flagged in c_firmy, the server logs a user in to that firm and the
 * three tables are emptied. The base variants of the matching orders are then handed to
 * provedPripravuDat. That method sends each variant's Detail rows to the procedure in batches,
 * then makes one closing call if any batch was sent.
 */
namespace AspeServer.Jadro
{
    using AspeServer;
    using AspeServer.Interface;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeSdilene.Struct;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using RemoteClient;

    /// <summary>
    /// Has no public members; creating an instance is what starts the data run.
    /// </summary>
    internal class modulManazerskeVystupy
    {
        private modulAspeServer _ASPEserver;

        /// <summary>
        /// The server is stored before PripravaDatPeldaria runs because the run logs in through it;
        /// the constructor returns only after every flagged firm is processed, and any exception
        /// from the run escapes from the constructor.
        /// </summary>
        public modulManazerskeVystupy(modulAspeServer _ASPEserver)
        {

            this._ASPEserver = _ASPEserver;
            PripravaDatPeldaria();
        }
        private void PripravaDatPeldaria()
        {
            DataSet dsZakazky;

            // Sentinel value that stays in place when c_firmy yields no row, which is how the
            // logout test after the loop knows no login happened.
            int cisloUzivateleKryptoProNeprihlasenyUzivatel = -999909;

            Licence _Licence = new Licence();

            // Columns are read by position below: r[5] is kod, the firm code passed to the login.
            DataSet ds = AspeSettings.AspeConfigTabulky.ProvedPrikazVracejiciData("SELECT server, nazev, usr, pwd, win_overeni, kod FROM c_firmy WHERE manazerskeVystupy_NO = 1");
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                LoginInfo infoLogin = new LoginInfo("ASPE");
                infoLogin.AuthType = AuthenticationType.Standard;
                infoLogin.ClientGuid = Guid.NewGuid().ToString();
                RemoteClient c = new RemoteClient();
                c.IDProcesu = -99099;
                // Each flagged firm gets a fresh login with a new client GUID; the returned user
                // code is used only for the sentinel test after the loop.
                cisloUzivateleKryptoProNeprihlasenyUzivatel = _ASPEserver.PrihlasUzivatele((int)r[5], infoLogin, c).KodAktualnihoUzivatele;

                // Emptied for each firm before any data is sent, so rows from an earlier firm or
                // run are gone before the new batches arrive.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM Ds_kv_no_plan", "Ds_kv_no_plan");
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM Ds_kv_no_cerp", "Ds_kv_no_cerp");
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM Ds_Kv_no", "Ds_Kv_no");

                //Vyber aktualnich, kanonickych zakladnich variant - vyberou se pouze rozpracovane zakazky
                dsZakazky = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format("SELECT rzakvar.kod FROM r_zakazky rzak INNER JOIN r_zakazky_var rzakvar on (rzak.k_var_zakl = rzakvar.kod) WHERE rzak.typ_stav = 1 OR rzak.typ_stav = 2"));
                // When no variant matches, nothing is sent for this firm, not even the closing
                // call.
                if (dsZakazky.Tables[0].Rows.Count != 0)
                {
                    provedPripravuDat(dsZakazky);
                }
                
            }

            // Logout runs once, after all firms, and is skipped when no firm was processed.
            if (cisloUzivateleKryptoProNeprihlasenyUzivatel != -999909) 
            { 
                modulAspeServer.modulAspeSpravce.OdhlasAktualnihoUzivatele(); 
            }
        }


        /// <summary>
        /// The parameter array is fetched once and reused for every call; each call sets all six
        /// values first, so nothing carries over from the previous batch.
        /// </summary>
        private void provedPripravuDat(DataSet dsVar)
        {
            DataSet dsKV;
            // Set by any batch from any variant; it decides whether the closing call with flag 1
            // is made.
            bool GenerovalaSeKV = false;

            SqlParameter[] _parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PripravaSestavyNOPeldaria");


            foreach (DataRow r in dsVar.Tables[0].Rows)
            {
                // Po desíti pøidávaných sadách do tabulek spouštím sulku hromadnì uloží data do tabulek od dané izvitelé . 

                int _pocitadlo = 0;
                // r[0] is the variant code; Tisk_KV builds the dataset whose Detail table supplies
                // columns 0, 1, 4 and 5.
                IVarianta variantaObj = modulAspeServer.modulAspeSpravce.VratVariantu((int)r[0]);
                dsKV = variantaObj.Tisk_KV(variantaObj, true);
                
                SQLIntListCreator kod_pol = new SQLIntListCreator();
                SQLIntListCreator por_cislo = new SQLIntListCreator();
                SQLMoneyListCreator joc = new SQLMoneyListCreator();
                SQLVarcharListCreator pozn = new SQLVarcharListCreator();

                // A variant whose Tisk_KV result is null sends nothing, and its empty lists are
                // dropped.
                if (dsKV != null) 
                {

                    foreach (DataRow r2 in dsKV.Tables["Detail"].Rows)
                    {
                        // The counter reaches 10 after ten rows, and the eleventh row is added in
                        // the else branch before the flush, so each full batch carries 11 rows.
                        // With 25 Detail rows: calls with rows 1–11 and 12–22, then the block
                        // after the loop sends rows 23–25.
                        if (_pocitadlo != 10 )
                        {
                            kod_pol.AddValue(r2[0]);
                            por_cislo.AddValue(r2[1]);
                            joc.AddValue(r2[4]);
                            pozn.AddValue(r2[5].ToString());
                            _pocitadlo++;
                        }
                        else //Zavolani procedura a ulozaní dat
                        {
                            kod_pol.AddValue(r2[0]);
                            por_cislo.AddValue(r2[1]);
                            joc.AddValue(r2[4]);
                            pozn.AddValue(r2[5].ToString());
                            

                            // The first parameter set to 0 marks a data batch; the second carries
                            // the variant code r[0].
                            _parametry[0].Value = 0;
                            _parametry[1].Value = (int)r[0];
                            _parametry[2].Value = kod_pol.GetList();
                            _parametry[3].Value = por_cislo.GetList();
                            _parametry[4].Value = joc.GetList();
                            _parametry[5].Value = pozn.GetList();

                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_PripravaSestavyNOPeldaria", _parametry);
                            GenerovalaSeKV = true;

                            //Vyrusime listy aktualni variant kvuli setreni pameti
                             kod_pol = new SQLIntListCreator();
                             por_cislo = new SQLIntListCreator();
                             joc = new SQLMoneyListCreator();
                             pozn = new SQLVarcharListCreator();

                            _pocitadlo = 0;
                        }

                    }

                    //Pokud je pocitadlo vetsi nez 0, je zrejme, ze se po vsech pridani procedura na konci nezavolala obedelí se to spolecne
                    if (_pocitadlo != 0)
                    {
                        _parametry[0].Value = 0;
                        _parametry[1].Value = (int)r[0];
                        _parametry[2].Value =kod_pol.GetList();
                        _parametry[3].Value = por_cislo.GetList();
                        _parametry[4].Value = joc.GetList();
                        _parametry[5].Value = pozn.GetList();

                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_PripravaSestavyNOPeldaria", _parametry);
                        GenerovalaSeKV = true;
                    }


                
                
                }

            }

            //Ukonceni vsezobecnyho cyklu provedení výpoètu optimalizace
            if (GenerovalaSeKV)
            {
                // Closing call with the first parameter 1 and every other value null, made once
                // after all variants and only if at least one batch was sent.
                _parametry[0].Value = 1;
                _parametry[1].Value = null;
                _parametry[2].Value = null;
                _parametry[3].Value = null;
                _parametry[4].Value = null;
                _parametry[5].Value = null;

                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_PripravaSestavyNOPeldaria", _parametry);
            }


        }
    }
}
