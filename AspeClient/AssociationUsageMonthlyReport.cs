/*
 * Builds the data for report 6.16.1, the monthly drawing of a contractors' joint venture, from a
 * variant, stage or assessment-protocol node. The settings tab is built only for a job marked as a
 * joint venture. It also needs clients on the variant, and for a protocol an investor. Report
 * picks one of four Crystal layouts from the ValorSdruzeni, Dortevio and DortevioRek flags of the
 * first settings row, so that row must exist before Report is first read. VytvorDataSet turns the
 * settings row and the node into a 37-slot array and returns null unless the variant reports drawn
 * items. It then calls the server print and appends a copy of the settings table to a non-empty
 * result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.CR_cz.Modul_06_Cerpani;

namespace AspeClient
{
    /// <summary>
    /// Report 6.16.1: monthly drawing of a joint venture of contractors, optionally for one
    /// assessment protocol.
    /// </summary>
    class AssociationUsageMonthlyReport : ReportBase
    {
        /// <summary>
        /// Receives the constructor's number through the CisloSestavy setter.
        /// </summary>
        string _cisloSestavy = "";


        /// <summary>
        /// Stores the print type and the selected node; unlike 6.16.2, the node is not moved up
        /// later.
        /// </summary>
        public AssociationUsageMonthlyReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.SDRUZENI_CERPANI_MESICNI_UCTOVANI;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {

                // Only a built tab is cached; both null outcomes below are retried on the next
                // read.
                if (_zalozka == null)
                {
                    #region parametry

                    IPrvek prvek;
                    // Varianta_prvek keeps the selected node itself, and that is what the tab
                    // receives; only prvek climbs.
                    IPrvek Varianta_prvek = prvek = prvekVlastnost;

                    // Stops at the first ancestor implementing IVarianta; if none exists, Parent
                    // eventually returns null and the loop throws.
                    while (!(prvek is IVarianta))
                    {
                        prvek = prvek.Parent;
                    }
                    // Stays 0 for non-protocol nodes, and the investor test below also checks the
                    // node type, so it never blocks them.
                    int isInvestor = 0;
                    // For a protocol node the investor code is read from it; zero means no
                    // investor was set.
                    if (prvekVlastnost.TypPrvku == TYP_UZLU.FENMEREN_VZP)
                        isInvestor = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(((IZjistovaciProtokol)prvekVlastnost).VratVlastnost("isnull(k_investor,0) as k_investor"));

                    // The variant's parent is treated as the job; isnull makes an unset flag read
                    // as 0.
                    object o = ((IZakazka)prvek.Parent).VratVlastnost("isnull(sdruzeni,0)");
                    DataSet deDataSet = ((IVarianta)prvek).VratObjednateleZP();
                    // With no clients, or a protocol with no investor, the user is told and no tab
                    // is returned; the next access tries again.
                    if (deDataSet.Tables.Count == 0 || deDataSet.Tables[0].Rows.Count == 0 || (prvekVlastnost.TypPrvku == TYP_UZLU.FENMEREN_VZP && isInvestor == 0))
                    {
                        // The same error message is shown for both a missing client list and a
                        // missing investor.
                        MessageBox.Show("Na ZP není vyplněný investor", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                    // A non-zero value from the job means a joint venture.
                    bool CoZHlediska = Convert.ToBoolean( o);

                    o = ((IZakazka)prvek.Parent).VratVlastnost("isnull(cerpani_dodatku,0)");
                    // Whether addenda are drawn, taken from the job and passed to the tab.
                    bool cerp_dod = Convert.ToBoolean(o);

                    o = ((IRstrom)prvek).VratVlastnost("isnull(cerp_zapocitatelne,0)");
                    // Taken from the variant and passed to the tab as an integer.
                    int cerp_zap = Convert.ToInt32(o);

                    // The tab is created only for a joint-venture job; otherwise _zalozka stays
                    // null and null is returned.
                    if (CoZHlediska)
                        _zalozka = new zalozkaParametry.ucSdruzeniCerpaniMesicniTyp1(Varianta_prvek, CoZHlediska, deDataSet, cerp_dod, cerp_zap);
                    #endregion
                }

                // Null when the job is not a joint venture.
                return _zalozka;

            }
        }
        /// <summary>
        /// Closes and disposes the Crystal report before dropping it, then forces a collection so
        /// its resources are released.
        /// </summary>
        public void ClearReport()
        {
            // Does nothing when no report is loaded, so repeated calls only clean up once.
            if (_report != null)
            {
                _report.Close();
                _report.Dispose();
                _report = null;
                // WaitForPendingFinalizers makes the call return only after finalizers queued by
                // this collection have run.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        public override ReportClass Report
        {
            get
            {
                // The first read fixes the layout; to switch layouts after changing the flags,
                // ClearReport must run first.
                if (_report == null)
                {
                    // Valorisation wins over the Dortevio layouts; DortevioRek is only consulted
                    // when Dortevio is set.
                    if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["ValorSdruzeni"]))
                        _report = new CR_SdruzeniZP_provedene_praceSValorizaci();
                    else
                    {
                        // Dortevio and DortevioRek must hold a value, because Convert.ToBoolean
                        // throws on DBNull.
                        if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Dortevio"]))
                        {
                            if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["DortevioRek"]))
                                _report = new CR_SdruzeniZP_provedene_praceDortevioHS();
                            else
                                _report = new CR_SdruzeniZP_provedene_praceDortevio();
                        }
                        else
                            _report = new CR_SdruzeniZP_provedene_prace();
                    }
                    // Every layout binds to the same DataSet name.
                    JmenoDataSetu = "sdruzeni_mesicni_cerpani";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            // The getter ignores the stored value and always reports the fixed number.
            get { return "6.16.1"; }
            set { _cisloSestavy = value; }
        }

        public override DataSet VytvorDataSet()
        {
            // Stays null on every path that does not end in a non-empty server result.
            DataSet vratit = null;
            // 37 slots must match what the server reads for this report type; unset slots are sent
            // as null.
            object[] vst_hodnoty = new object[37];
            IPrvek prvek = prvekVlastnost;
            // Slot 0 is the selected node itself, not its variant; slot 1 is always 0.
            vst_hodnoty[0] = prvek;
            vst_hodnoty[1] = 0;
            if (TabulkaNastaveni != null)
            {
                int sestava = 0;
                if (TabulkaNastaveni.Columns.Contains("Fakt_misto"))
                {
                    if (TabulkaNastaveni.Rows[0]["Fakt_misto"] != DBNull.Value)
                    {
                        bool test = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Fakt_misto"]);
                    }
                }
                //rok a mesic
                if (TabulkaNastaveni.Rows[0]["Mesic"] != DBNull.Value && TabulkaNastaveni.Rows[0]["Rok"] != DBNull.Value)
                {
                    // Date is the first day of the chosen month; the casts require Int32 columns.
                    DateTime datum = new DateTime((int)TabulkaNastaveni.Rows[0]["Rok"], (int)TabulkaNastaveni.Rows[0]["Mesic"], 1);
                    // If either month or year is DBNull, slot 2 stays null.
                    vst_hodnoty[2] = datum;
                }
                //tabulkove hodnoty v mene
                vst_hodnoty[3] = TabulkaNastaveni.Rows[0]["V_mene"].ToString() == "false" ? false : true;
                // Slots 4 to 7 are never filled; slot 8 stays null when stredisko_MTS is DBNull.
                if (TabulkaNastaveni.Rows[0]["stredisko_MTS"] != DBNull.Value)
                {
                    vst_hodnoty[8] = (bool)TabulkaNastaveni.Rows[0]["stredisko_MTS"];
                }
                if (TabulkaNastaveni.Columns.Contains("Typ_sestavy"))
                {
                    if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                    {
                        // This value is sent to the server, and the settings column is overwritten
                        // afterwards by the type the server returns.
                        sestava = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                        vst_hodnoty[9] = sestava;
                    }
                }
                //Objekt - k_datu
                if (TabulkaNastaveni.Rows[0]["K_datu"] != DBNull.Value)
                {
                    vst_hodnoty[10] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["K_datu"]);
                }
                else
                {
                    vst_hodnoty[10] = false;
                }
                //datum
                vst_hodnoty[11] = TabulkaNastaveni.Rows[0]["Datum"].ToString();


                //Objednatel
                if (prvekVlastnost.TypPrvku == TYP_UZLU.FENMEREN_VZP)
                {
                    // For a protocol node the client is its investor; if that is zero the slot
                    // stays null rather than 0.
                    int KodInvestor = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(((IZjistovaciProtokol)prvekVlastnost).VratVlastnost("isnull(k_investor,0) as k_investor"));
                    // Zero or a negative code leaves slot 12 null, unlike the 0 used for other
                    // nodes.
                    if(KodInvestor > 0)
                        vst_hodnoty[12] = KodInvestor;
                }
                else
                {
                    if (TabulkaNastaveni.Rows[0]["Objednatel"] != DBNull.Value)
                    {
                        vst_hodnoty[12] = (int)TabulkaNastaveni.Rows[0]["Objednatel"];
                    }
                    else
                    {
                        // With no client chosen, 0 is sent.
                        vst_hodnoty[12] = 0;
                    }
                }
                //formatovane datum od
                vst_hodnoty[13] = TabulkaNastaveni.Rows[0]["Rok"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Mesic"].ToString().ToString().PadLeft(2, '0');
                //Hromadny
                if (TabulkaNastaveni.Rows[0]["Hromadny"] != DBNull.Value)
                {
                    vst_hodnoty[14] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Hromadny"]);
                }
                else
                {
                    vst_hodnoty[14] = false;
                }
                //kod variantnho rozpoctu
                DataSet vratDataSet = ((IVarianta)VratPredchudceTypu((IPrvek)prvekVlastnost, TYP_UZLU.Varianta_RStrom)).VratVlastnosti(new string[] { "kod" });
                if (vratDataSet.Tables[0].Rows[0]["kod"] != DBNull.Value)
                {
                    // Direct int cast, so kod must be an Int32 when set.
                    vst_hodnoty[15] = (int)vratDataSet.Tables[0].Rows[0]["kod"];
                }


                //sdružení zakáz  
                if (prvekVlastnost.TypPrvku == TYP_UZLU.FENMEREN_VZP)
                {
                    // The joint-venture link and issue date are read from the protocol row, which
                    // must exist.
                    DataSet vratData = prvekVlastnost.VratVlastnosti(new string[] { "k_zp_sdruzeni", "vystaveni" });
                    // A protocol linked to a joint-venture protocol is printed as a bulk report
                    // for the month it was issued.
                    if (vratData.Tables[0].Rows[0]["k_zp_sdruzeni"] != DBNull.Value)
                    {
                        vst_hodnoty[16] = vratData.Tables[0].Rows[0]["k_zp_sdruzeni"];
                        // When Hromadny is DBNull, the link is still sent but slots 14 and 13 keep
                        // their settings values.
                        if (TabulkaNastaveni.Rows[0]["Hromadny"] != DBNull.Value)
                            {
                                // Bulk mode is forced even if the user left Hromadny false.
                                vst_hodnoty[14] = true;
                                // Period taken from the issue date overrides slot 13, e.g. issued
                                // 2024-03-15 gives "202403".
                                vst_hodnoty[13] = Convert.ToDateTime(vratData.Tables[0].Rows[0]["vystaveni"]).Year.ToString().PadLeft(4, '0') + Convert.ToDateTime(vratData.Tables[0].Rows[0]["vystaveni"]).Month.ToString().PadLeft(2, '0');
                            }
                    }
                    else
                    {
                        // For a stage with joint-venture type 1 the protocol is also treated as
                        // bulk, using its issue month.
                        if (Convert.ToInt32(((IEtapa)prvekVlastnost.Parent).VratVlastnost("isnull(typ_sdruzeni,0)")) == 1)
                        {
                            // This branch does not look at Hromadny; it assumes the protocol's
                            // parent is a stage.
                            vst_hodnoty[14] = true;
                            vst_hodnoty[13] = Convert.ToDateTime(vratData.Tables[0].Rows[0]["vystaveni"]).Year.ToString().PadLeft(4, '0') + Convert.ToDateTime(vratData.Tables[0].Rows[0]["vystaveni"]).Month.ToString().PadLeft(2, '0');
                        }
                        else
                            vst_hodnoty[16] = DBNull.Value;
                    }
                }
                else
                {
                    // Stages and variants never send a joint-venture protocol link.
                    vst_hodnoty[16] = DBNull.Value;
                }
                //Vsechny_polozky
                if (TabulkaNastaveni.Rows[0]["Vsechny_polozky"] != DBNull.Value)
                {
                    vst_hodnoty[17] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Vsechny_polozky"]);
                }
                else
                {
                    vst_hodnoty[17] = false;
                }
                //Tridit podle
                if (TabulkaNastaveni.Rows[0]["Trideni_new"] != DBNull.Value)
                {
                    // Direct int cast; unset sorting sends 0.
                    vst_hodnoty[18] = (int)TabulkaNastaveni.Rows[0]["Trideni_new"];
                }
                else
                {
                    vst_hodnoty[18] = 0;
                }
                //typ_firmy
                if (TabulkaNastaveni.Columns.Contains("typ_firmy"))
                {
                    // The column is optional; whether it is missing or DBNull, 0 is sent.
                    if (TabulkaNastaveni.Rows[0]["typ_firmy"] != DBNull.Value)
                    {
                        vst_hodnoty[19] = (int)TabulkaNastaveni.Rows[0]["typ_firmy"];
                    }
                    else
                    {
                        vst_hodnoty[19] = 0;
                    }
                }
                else
                {
                    vst_hodnoty[19] = 0;
                }
                //typ_dodavatele
                if (TabulkaNastaveni.Columns.Contains("typ_dodavatele"))
                {
                    // Same optional-column rule as typ_firmy.
                    if (TabulkaNastaveni.Rows[0]["typ_dodavatele"] != DBNull.Value)
                    {
                        vst_hodnoty[20] = (int)TabulkaNastaveni.Rows[0]["typ_dodavatele"];
                    }
                    else
                    {
                        vst_hodnoty[20] = 0;
                    }
                }
                else
                {
                    vst_hodnoty[20] = 0;
                }

                // Always false for this report.
                vst_hodnoty[21] = false;//provoltatelne typ firmy


                // Slot 22 is a Boolean in the recap branch and a byte in the others.
                if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Dortevio"]))
                {
                    if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["DortevioRek"]))
                    {
                        // The server gets true, and the forced 1 stays in the settings row that is
                        // later copied into the result.
                        vst_hodnoty[22] = true;//napocty ZP 2
                        // The recap Dortevio layout forces calculations in the period to 1 and
                        // writes it back to the settings row.
                        TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"] = 1;
                    }
                    else
                    {
                        if (TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"] != DBNull.Value)
                        {
                            // Convert.ToByte throws for values above 255.
                            vst_hodnoty[22] = Convert.ToByte(TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"]);
                        }
                        else
                        {
                            vst_hodnoty[22] = 0;
                        }
                    }
                }
                else
                {
                    // Outside Dortevio, the stored count is passed as a byte and DBNull gives 0.
                    if (TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"] != DBNull.Value)
                    {
                        vst_hodnoty[22] = Convert.ToByte(TabulkaNastaveni.Rows[0]["napocty_ZP_v_obdobi"]);
                    }
                    else
                    {
                        vst_hodnoty[22] = 0;
                    }
                }
                // Always false for this report.
                vst_hodnoty[23] = false;//Rozdelene_dle zakazek

                //reg TORLADOR
                if (TabulkaNastaveni.Rows[0]["reg_TORLADOR"] != DBNull.Value)
                {
                    vst_hodnoty[24] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["reg_TORLADOR"]);   
                }
                else
                {
                    // Without a stored choice, the global TORLADOR setting of the print manager is
                    // used.
                    vst_hodnoty[24] = Convert.ToBoolean(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR);
                }
                //ceny prozatimni
                if (TabulkaNastaveni.Rows[0]["prozatimni_ceny"] != DBNull.Value)
                {
                    // Prices, sorting, layout and control-number flags (slots 25 to 28) all
                    // default to false when DBNull.
                    vst_hodnoty[25] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["prozatimni_ceny"]);

                }
                else
                {
                    vst_hodnoty[25] = false;
                }

                //sort ZP znacka
                if (TabulkaNastaveni.Rows[0]["SortByZnackaZP"] != DBNull.Value)
                {
                    vst_hodnoty[26] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["SortByZnackaZP"]);

                }
                else
                {
                    vst_hodnoty[26] = false;
                }

                //VzhledOMI
                if (TabulkaNastaveni.Rows[0]["VzhledOMI"] != DBNull.Value)
                {
                    vst_hodnoty[27] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["VzhledOMI"]);

                }
                else
                {
                    vst_hodnoty[27] = false;
                }

                //controll cislo
                if (TabulkaNastaveni.Rows[0]["TiskKontrolniCislo"] != DBNull.Value)
                {
                    vst_hodnoty[28] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskKontrolniCislo"]);

                }
                else
                {
                    vst_hodnoty[28] = false;
                }
                //TiskFakturovano
                vst_hodnoty[29] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskFakturovano"]);

                //TiskHMGJ
                if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Dortevio"]))
                {
                    vst_hodnoty[30] = false;
                }
                else
                {
                    vst_hodnoty[30] = false;
                }
                // Slots 31 to 33 are passed as stored, DBNull included.
                vst_hodnoty[31] = TabulkaNastaveni.Rows[0]["podle_joc"];
                //ZapocitatelneKP
                vst_hodnoty[32] = TabulkaNastaveni.Rows[0]["zapocitatelne"];
                //ZamenaObjektu
                vst_hodnoty[33] = TabulkaNastaveni.Rows[0]["ZamenaObjektu"];
                //Dortevio
                vst_hodnoty[34] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Dortevio"]);
                //DortevioRek
                vst_hodnoty[35] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["DortevioRek"]);
                //RozdelenaMnozstvi
                vst_hodnoty[36] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["RozdelenaMnozstvi"]);


                #region parametry
                // Node type and key let the server check whether anything was drawn under this
                // exact node.
                int TypUzlu = (int)TYP_UZLU.FENMEREN_VZP;
                // Node types other than these three keep the protocol type and key -1.
                int KodUzlu = -1;
                switch (prvekVlastnost.TypPrvku)
                {
                    case TYP_UZLU.Etapa_RStrom:
                        TypUzlu = (int)TYP_UZLU.Etapa_RStrom;
                        KodUzlu = ((IEtapa)prvekVlastnost).KodRStrom;
                        break;
                    case TYP_UZLU.Varianta_RStrom:
                        TypUzlu = (int)TYP_UZLU.Varianta_RStrom;
                        KodUzlu = ((IVarianta)prvekVlastnost).KodRStrom;
                        break;
                    case TYP_UZLU.FENMEREN_VZP:
                        TypUzlu = (int)TYP_UZLU.FENMEREN_VZP;
                        KodUzlu = ((IZjistovaciProtokol)prvekVlastnost).KodVety;
                        break;
                }
                IPrvek prvekVarianta = prvekVlastnost;
                // The drawn-items check is asked of the variant above the node, which may be the
                // node itself.
                prvekVarianta = VratPredchudceTypu(prvekVarianta, TYP_UZLU.Varianta_RStrom);
                // Uses slot 13, which may have been replaced by the protocol's issue month; no
                // drawn items means no report.
                if (!((IVarianta)prvekVarianta).JsouCerpanePolozky(vst_hodnoty[13].ToString(), KodUzlu, TypUzlu))
                    return null;
                #endregion

                // Reached only when drawn items exist for that period and node.
                vratit = Tools.SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, vst_hodnoty);

                // An empty first table leads to null, as does a null result.
                if (TabulkaNastaveni != null && vratit != null && vratit.Tables[0].Rows.Count != 0)
                {
                    // The printed type comes from the server's Dodavatele table; that table must
                    // exist with a row or this throws.
                    TabulkaNastaveni.Rows[0]["Typ_sestavy"] = Convert.ToInt32(vratit.Tables["Dodavatele"].Rows[0]["typ_sdruzeni"]);
                    // A copy is attached so the settings table stays owned by the report base and
                    // can be reused.
                    vratit.Tables.Add(TabulkaNastaveni.Copy());
                    // Marks the server rows and the copied settings row as unchanged before
                    // binding.
                    vratit.AcceptChanges();
                    
                        // Localization runs for every non-empty result, whatever the report type.
                        UpdateReportObjectsLocalization();

                    return vratit;
                }
                else
                {
                    vratit = null;
                    return vratit;
                }

            }

            // Null here means there was no settings table.
            return vratit;
        }
    }
}
