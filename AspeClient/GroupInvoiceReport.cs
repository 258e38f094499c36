/*
 * Produces the group invoicing report. The constructor reads the report variant from the report
 * number. ZalozkaNastaveniSestavy builds the settings control for the selected element, Report
 * picks the Crystal Reports template, and VytvorDataSet fills the data for it. The first row of
 * TabulkaNastaveni supplies the parameters sent to ModulASPESpravce.Tisk and is then merged into
 * the returned DataSet. The same typ_sestavy value selects the control class, the template with
 * its data set name, and the variant passed to the server, so all three stay in step.
 */
using System;
using System.Linq;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Tools;

using System.Data;

using CrystalDecisions.CrystalReports.Engine;

using System.Windows.Forms;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient
{
    /// <summary>
    /// Sdruzenna fakturace
    /// </summary>
    class GroupInvoiceReport : ReportBase
    {
        /// <summary>
        /// Report variant taken from the report number. 1 selects the plain invoice control and
        /// templates, and 2 and 3 select the advance templates. Any other value leaves Report null.
        /// </summary>
        private int typ_sestavy = 1;
        
        public GroupInvoiceReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.A_SDRUZENI_FAKTURACE;
            prvekVlastnost = vstPrvek;
            // The setter must run before the next line, which splits the stored number; for
            // example "7.1.3" gives typ_sestavy 3. A number with fewer than three dot-separated
            // parts throws IndexOutOfRangeException, and a non-numeric third part throws
            // FormatException.
            CisloSestavy = cislo;
            typ_sestavy = Convert.ToInt32(_cisloSestavy.Split('.')[2]);
        }
        private string _cisloSestavy = "";

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The control is built once and cached. A null return leaves the field empty, so
                // the next access queries again and shows the message again.
                if (_zalozka == null)
                {
                    IPrvek varianta = prvekVlastnost;
                    // Climbs from the selected element to its enclosing variant, which supplies
                    // the investor list. The variant's parent is read as the contract for the
                    // grouping flag.
                    varianta = VratPredchudceTypu(varianta, TYP_UZLU.VARIANTA);

                    DataSet ds = ((IVarianta)varianta).VratInvestoryFA();
                    // The isnull in the requested expression turns a missing flag into 0, which
                    // converts to false.
                    bool sdruz = Convert.ToBoolean(((IZakazka)varianta.Parent).VratVlastnost("isnull(sdruzeni,0)"));

                    int investor = -1;
                    int mesic = DateTime.Today.Month;
                    int rok = DateTime.Today.Year;
                    // An invoicing element carries its own investor, period and group invoice
                    // code, which replace the defaults of today's month and year.
                    if (prvekVlastnost.TypPrvku == TYP_UZLU.FAKTURACE)
                    {
                        DataSet ds2 = ((IFakturace)prvekVlastnost).VratVlastnosti("k_investor", "mesic", "rok", "isnull(k_fa_sdruzeni,-1) as kod", "isnull(typ_sdruzeni,0) as typ_sdruzeni");
                        // A null investor comes back as DBNull rather than int and is mapped to
                        // -1.
                        investor = ds2.Tables[0].Rows[0]["k_investor"] is int ? Convert.ToInt32(ds2.Tables[0].Rows[0]["k_investor"]) : -1;
                        mesic = Convert.ToInt32(ds2.Tables[0].Rows[0]["mesic"]);
                        rok = Convert.ToInt32(ds2.Tables[0].Rows[0]["rok"]);
                        // Only a grouped contract with a positive group invoice code gets a
                        // control. The query maps a missing code to -1, which falls through to the
                        // no-data message.
                        if (sdruz && Convert.ToInt32(ds2.Tables[0].Rows[0]["kod"]) > 0)
                        {
                            if (typ_sestavy == 1)
                            {
                                _zalozka = new AspeClient.zalozkaParametry.ucSdruzeniFakturace(ds, investor, rok, mesic, Convert.ToInt32(ds2.Tables[0].Rows[0]["kod"]), sdruz, Convert.ToInt32(ds2.Tables[0].Rows[0]["typ_sdruzeni"]),typ_sestavy);
                            }
                            else
                            {
                                _zalozka = new AspeClient.zalozkaParametry.ucSdruzeniFakturaceZaloha(ds, investor, rok, mesic, Convert.ToInt32(ds2.Tables[0].Rows[0]["kod"]), sdruz, Convert.ToInt32(ds2.Tables[0].Rows[0]["typ_sdruzeni"]), typ_sestavy);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Pro sestavu nejsou data", "Aspe");
                            return null;
                        }
                    }
                    else if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        if (typ_sestavy == 1)
                        {
                            _zalozka = new AspeClient.zalozkaParametry.ucSdruzeniFakturace(ds, investor, rok, mesic, -1, sdruz, -1, typ_sestavy);
                        }
                        else
                        {
                            _zalozka = new AspeClient.zalozkaParametry.ucSdruzeniFakturaceZaloha(ds, investor, rok, mesic, -1, sdruz, -1, typ_sestavy);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Pro sestavu nejsou data", "Aspe");
                        return null;
                    }
                }
                return _zalozka;
            }
        }
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    // Each variant also sets JmenoDataSetu, the name of the data set the template
                    // binds to.
                    switch (typ_sestavy)
                    {
                        //bez danoveho dokladu                        
                        case 1:
                            {
                                // Reads the retention option from the first settings row, so that
                                // row must exist before Report is first read.
                                if (System.Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskSPozastavkou"]))
                                {
                                    _report = new CR_cz.Modul_07_Fakturace.CR_Sdruzeni_FakturaSPozastavkou();
                                }
                                else
                                {
                                    _report = new CR_cz.Modul_07_Fakturace.CR_Sdruzeni_Faktura();
                                }

                                JmenoDataSetu = "Faktura_Sdruzeni";
                            }
                            break;
                        case 2:
                            {
                                _report = new CR_cz.Modul_07_Fakturace.CR_Sdruzeni_Faktura_Zaloha();
                                JmenoDataSetu = "Faktura_SdruzeniZ";
                            }
                            break;
                        //danovy doklad    
                        case 3:
                            {
                                _report = new CR_cz.Modul_07_Fakturace.CR_Sdruzeni_Faktura_Zaloha_Danova();
                                JmenoDataSetu = "Faktura_SdruzeniZDan";
                            }
                            break;
                    }
                   
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }


        public override DataSet VytvorDataSet()
        {
            DataSet ds = null;
            // Thirteen positional slots, filled below in the fixed order that Tisk receives them
            // for this report type.
            object[] param = new object[13];
            
            
            IPrvek varianta = prvekVlastnost;
            // Walks parents until it reaches an IVarianta.
            while (!(varianta is IVarianta))
            {
                varianta = varianta.Parent;
            }
            // vytvorim dataset            
            if (TabulkaNastaveni != null)
            {
                // These casts unbox directly, so the settings columns must hold exactly int and
                // bool values. Any other numeric type throws InvalidCastException here, outside
                // the try block.
                int typ_hlavicky = (int)TabulkaNastaveni.Rows[0]["typ_hlavicky"];
                int typ_zahlavi_fa = (int)TabulkaNastaveni.Rows[0]["typ_zahlavi_fa"];
                // nastavim parametry a zavolam report spravce                
                param[0] = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.VARIANTA);
                param[1] = (int)TabulkaNastaveni.Rows[0]["investor"];
                param[2] = typ_sestavy;

                param[3] = ModulASPESpravce.TypFirmy;
                param[4] = typ_hlavicky;
                param[5] = typ_zahlavi_fa;
                param[6] = (int)TabulkaNastaveni.Rows[0]["rok"];
                param[7] = (int)TabulkaNastaveni.Rows[0]["mesic"];
                param[8] = ((int)TabulkaNastaveni.Rows[0]["typ_Sdruzeni"]);
                param[9] = ((int)TabulkaNastaveni.Rows[0]["kod_fa_Sdruzeni"]);
                param[10] = ((bool)TabulkaNastaveni.Rows[0]["sdruzeni"]);
                //tisk clenu
                param[11] = ((bool)TabulkaNastaveni.Rows[0]["TiskVsechClenu"]);
                param[12] = ((bool)TabulkaNastaveni.Rows[0]["BankovniSpojeni"]);

                try
                {
                    // Any exception from this call or from the post-processing below is swallowed,
                    // and the method returns null.
                    ds = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.A_SDRUZENI_FAKTURACE, param);
                    if (TabulkaNastaveni != null)
                    {
                        if (ds != null)
                        {
                            // The settings table joins the result. The lines after it reach that
                            // table as "Parametry", so it must carry that name.
                            ds.Tables.Add(TabulkaNastaveni);
                            ds.Tables["Parametry"].Columns.Add("Typ_firmy");
                            ds.Tables["Parametry"].Rows[0]["Typ_firmy"] = ModulASPESpravce.TypFirmy;
                            String strCislo = " ";
                            String strCisloEng = " ";
                            ds.Tables["Vypocty"].Columns.Add("slovy");
                            ds.Tables["Vypocty"].Columns.Add("said");
                            Decimal koncovaCenaKUhradeCele;
                            // When printing with retention, the amount is the remaining balance.
                            // Otherwise it is the period's payable amount plus its VAT; for
                            // example, 1000 + 210 gives 1210 to spell out.
                            if (TabulkaNastaveni.Columns.Contains("TiskSPozastavkou") 
                                && System.Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskSPozastavkou"]))
                            {
                                koncovaCenaKUhradeCele = Convert.ToDecimal(ds.Tables["Faktura"].Rows[0]["zbyva"].ToString());
                            }
                            else
                            {
                                koncovaCenaKUhradeCele = Convert.ToDecimal(ds.Tables["Vypocty"].Rows[0]["k_uhrade_ve_fa_obdobi"].ToString()) + Convert.ToDecimal(ds.Tables["Vypocty"].Rows[0]["dph_ve_faktur_obdobi"].ToString());
                            }
                            // The amount is spelled out in Czech and in English, in the variant's
                            // currency with its padding trimmed, and stored in the slovy and said
                            // columns.
                            strCislo = AspeClient.SdileneCtrls.Reporty.PrevedCisloNaText(koncovaCenaKUhradeCele, "CZE", 0, ds.Tables["Varianta"].Rows[0]["mena"].ToString().Trim());
                            strCisloEng = AspeClient.SdileneCtrls.Reporty.PrevedCisloNaText(koncovaCenaKUhradeCele, "ENG", 0, ds.Tables["Varianta"].Rows[0]["mena"].ToString().Trim());
                            ds.Tables["Vypocty"].Rows[0]["slovy"] = strCislo;
                            ds.Tables["Vypocty"].Rows[0]["said"] = strCisloEng;


                            // For an invoicing element, the printed period comes from the invoice
                            // itself and overrides the month and year in the settings row.
                            if (prvekVlastnost.TypPrvku == TYP_UZLU.FAKTURACE)
                            {
                                ds.Tables["Parametry"].Rows[0]["mesic"] = ds.Tables["Faktura"].Rows[0]["mesic"];
                                ds.Tables["Parametry"].Rows[0]["rok"] = ds.Tables["Faktura"].Rows[0]["rok"];
                            }                            
                            // Commits the edits so every row is marked unchanged before the
                            // template reads them.
                            ds.AcceptChanges();
                        }
                        else
                        {
                            ds = null;
                            return ds;
                        }

                    }
                    else
                    {
                        ds = null;
                        return ds;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
                UpdateReportObjectsLocalization();
                
                // The row count of DodFa is stored on the settings row. That row is also the
                // Parametry table inside ds, so the value reaches the report data.
                TabulkaNastaveni.Columns.Add("pocetSdruzeni", typeof(int));
                TabulkaNastaveni.Rows[0]["pocetSdruzeni"] = ds.Tables["DodFa"].Rows.Count;
                return ds;
            }
            // Without a settings table there are no parameters, so no data is produced.
            return null;
        }

    }
}
