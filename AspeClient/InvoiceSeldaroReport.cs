/*
 * Builds the data set for an invoice print. When the settings ask for it, it first checks for a
 * fixed partner record. It then fetches the invoice data from the shared print service and adds
 * running totals of the investor's earlier invoices to the first "varianta" row. The settings
 * table TabulkaNastaveni is moved into the returned data set and gains columns for the VAT flag,
 * the declaration text and the partner's address. The report object and the settings control are
 * created on first access and kept in the base-class fields, and JmenoDataSetu is only set once
 * Report has been read.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;

namespace AspeClient
{
    /// <summary>
    /// Interní řídící sestava modulu Fakturace
    /// </summary>
    internal class InvoiceSeldaroReport : ReportBase
    {
        /// <summary>
        /// Backing store for CisloSestavy; it starts empty and receives whatever the constructor is
        /// given.
        /// </summary>
        private string _cisloSestavy= "";
     

        /// <summary>
        /// Only stores the report kind, the printed element and the report number; nothing is
        /// loaded until Report, ZalozkaNastaveniSestavy or VytvorDataSet is used.
        /// </summary>
        public InvoiceSeldaroReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.FA_Faktura_seldaro_cd;

            prvekVlastnost = vstPrvek;

            CisloSestavy = cislo;
        }

   

        #region Implementace tridy ReportBase
        /// <summary>
        /// Creates the settings control for prvekVlastnost on first read and returns that same
        /// instance on every later read.
        /// </summary>
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new AspeClient.zalozkaParametry.ucFakturaSELDARO_CD(prvekVlastnost);
                }

                return _zalozka;
            }
        }

        /// <summary>
        /// Creates the report object on first read and names the data set it expects at the same
        /// moment, so JmenoDataSetu stays unset until this getter has run once.
        /// </summary>
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new AspeClient.CR_cz.Modul_07_Fakturace.CR_faktura_seldaro_cd();
                    JmenoDataSetu = "faktura_seldaro_cd";
                }

                return _report;
            }
        }

        /// <summary>
        /// Plain pass-through to _cisloSestavy with no suffix, unlike ObjectItemsRecapReport, whose
        /// number depends on the settings.
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                return _cisloSestavy;
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        /// <summary>
        /// Returns null when the CD option is ticked and the partner lookup finds no row. Otherwise
        /// it returns the invoice data set from the print service, which may itself be null. The
        /// totals are only added when both the settings table and that data set exist.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            // The parent of the printed element is cast to IVarianta only to run the SQL lookups
            // below; a parent of another type throws InvalidCastException here.
            AspeServer.Interface.IVarianta vl =
                (AspeServer.Interface.IVarianta)prvekVlastnost.Parent;

            if (this.TabulkaNastaveni != null)
            {
                // The cast expects a boolean in the CD column of the first settings row and throws
                // on DBNull.
                if ((bool)this.TabulkaNastaveni.Rows[0]["CD"])
                {
                    // The partner lookup is repeated after the totals and leaves the partner
                    // columns empty when no row is found; with the CD option ticked, a missing
                    // SŽDC partner stops the report here instead.
                    DataSet ds = vl.ProvedPrikazVracejiciData("select * from c_partneri where lower(ltrim(rtrim(znacka)))='sždc'");
                    if (ds.Tables[0].Rows.Count <= 0)
                    {
                        // Shows the message from the resource table, after which no data set is
                        // produced.
                        System.Windows.Forms.MessageBox.Show(AspeClient.Tools.Resource.VratString("resource_PS", "StrCisPart"));
                        return null;
                    }
                }

            }

            DataSet dsFaktura = null;
            // The returned data set is read below through its Faktura, Investor, Parametry and
            // varianta tables.
            dsFaktura = (DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.FA_Faktura, new object[] { prvekVlastnost });

            
            if ((this.TabulkaNastaveni !=null) && (dsFaktura !=null))
            {
                // Both columns are filled from the printed invoice's own row in the first loop
                // below.
                TabulkaNastaveni.Columns.Add("prenes_dph", typeof(byte));
                TabulkaNastaveni.Columns.Add("zp_prohlaseni", typeof(string));


                // Putting the settings table into the invoice data set lets the report read
                // settings and invoice data from one source; a DataTable can belong to only one
                // DataSet at a time.
                dsFaktura.Tables.Add(TabulkaNastaveni);
                
                // Running sums over earlier invoices. The *_d variables collect only the part
                // counted when CD is off and the invoice is marked zapocitatelne.
                decimal dosud_f = 0,
                    dosud_p = 0,
                    fakturovano = 0, fakturovano_d=0, 
                    pozastavka = 0,
                    dosud_f_d = 0,
                    dosud_p_d = 0,
                    pozastavka_d = 0;

                // Position of the invoice being printed; every other invoice is compared with
                // these values to decide whether it came earlier.
                int Rok_aktualniho_dokladu = 0,
                    Mesic_aktualniho_dokladu = 0,
                    Cislo_aktualniho_dokladu = 0;

                int Kod_a_d, Kod_d, Rok_d, Mesic_d, Cislo_d;

                int varinaty_investor;
                bool zapocitat_do_uhrady, cd;

                // Properties of the invoice being printed; only kod, rok, mesic and por_cislo are
                // read from the result.
                DataSet dsParametryFaktury = this.prvekVlastnost.VratVlastnosti(new string[] { "kod", "rok", "mesic", 
                    "por_cislo", "znacka","vystaveni", "splatnost", "zdan_obd",
                    "zalohova_f", "pozastavka_p", "zaloha_p", "k_investor" });

                Kod_a_d = System.Convert.ToInt32(dsParametryFaktury.Tables[0].Rows[0]["kod"]);

                Rok_aktualniho_dokladu = System.Convert.ToInt32(dsParametryFaktury.Tables[0].Rows[0]["rok"]);
                Mesic_aktualniho_dokladu = System.Convert.ToInt32(dsParametryFaktury.Tables[0].Rows[0]["mesic"]);
                Cislo_aktualniho_dokladu = System.Convert.ToInt32(dsParametryFaktury.Tables[0].Rows[0]["por_cislo"]);


                // Selects the printed invoice's own row among all invoices; if several rows
                // matched, the values of the last one would stay.
                foreach (DataRow drDoklad in dsFaktura.Tables["Faktura"].Select("kod=" + Kod_a_d))
                {
                    // A prenes_DPH value that is not a byte, such as DBNull, is written as 0.
                    TabulkaNastaveni.Rows[0]["prenes_DPH"] = drDoklad["prenes_DPH"] is byte ? (byte)drDoklad["prenes_DPH"] : 0;

                    // When k_investor is not an int (for example DBNull), zp_prohlaseni stays
                    // DBNull. When there is an investor code but no matching Investor row, it
                    // becomes an empty string.
                    if(drDoklad["k_investor"] is int)
                    {
                        DataRow[] drFaInvestory = dsFaktura.Tables["Investor"].Select("kod=" + drDoklad["k_investor"]);
                        if(drFaInvestory.Length > 0)
                        {
                            TabulkaNastaveni.Rows[0]["zp_prohlaseni"] = drFaInvestory[0]["prohlaseni_DPH"].ToString().Trim(); 
                        }
                        else
                        {
                            TabulkaNastaveni.Rows[0]["zp_prohlaseni"] = "";
                        }
                    }
                }


                // Only invoices whose k_investor equals this kod_inv enter the totals.
                varinaty_investor = (int)dsFaktura.Tables["Parametry"].Rows[0]["kod_inv"];

                
                // With zapocitatelna or CD set, every earlier invoice of the investor counts. With
                // neither set, only invoices not marked zapocitatelne count.
                zapocitat_do_uhrady = (bool)dsFaktura.Tables["Parametry"].Rows[0]["zapocitatelna"];
                cd = (bool)dsFaktura.Tables["Parametry"].Rows[0]["CD"];

                foreach (DataRow drf in dsFaktura.Tables["Faktura"].Rows)
                {
                    int k_investor_p = 0;

                    #region zapocitatelne
                    bool faktura_zapocitatelna = (bool)drf["zapocitatelne"];
                    #endregion

                    Kod_d = System.Convert.ToInt32(drf["kod"]);
                    Rok_d = System.Convert.ToInt32(drf["rok"]);
                    Mesic_d = System.Convert.ToInt32(drf["mesic"]);
                    Cislo_d = System.Convert.ToInt32(drf["por_cislo"]);

                    // Invoices with zalohova_f set are left out of the totals entirely.
                    if (!System.Convert.ToBoolean(drf["zalohova_f"]))
                    {
                        // A missing investor becomes -100, which fails the investor comparison
                        // below unless kod_inv is also -100.
                        if (drf["k_investor"] != DBNull.Value)
                            k_investor_p = System.Convert.ToInt32(drf["k_investor"]);
                        else
                            k_investor_p = -100;

                        // Empty amounts are written back as 0 into the row itself. The
                        // Convert.ToDecimal sums below would throw on DBNull, and the printed
                        // invoice rows now show 0 as well.
                        if (drf["zaklad1"] == System.DBNull.Value) drf["zaklad1"] = 0;
                        if (drf["zaklad2"] == System.DBNull.Value) drf["zaklad2"] = 0;
                        if (drf["zaklad3"] == System.DBNull.Value) drf["zaklad3"] = 0;
                        if (drf["dph1"] == System.DBNull.Value) drf["dph1"] = 0;
                        if (drf["dph2"] == System.DBNull.Value) drf["dph2"] = 0;
                        if (drf["dph3"] == System.DBNull.Value) drf["dph3"] = 0;
                        if (drf["pozastavka"] == System.DBNull.Value) drf["pozastavka"] = 0;
                        if (drf["zaloha"] == System.DBNull.Value) drf["zaloha"] = 0;
                        if (drf["dph_zaloha"] == System.DBNull.Value) drf["dph_zaloha"] = 0;

                        // An earlier year counts whatever its month; the same year only counts for
                        // earlier months, or the same month with a lower number. Later invoices
                        // are never added.
                        if (Rok_d < Rok_aktualniho_dokladu)
                        {
                            // The printed invoice is excluded by its kod, and other invoices must
                            // belong to the parameter investor.
                            if (k_investor_p == varinaty_investor && Kod_a_d != Kod_d)
                            {
                                // The non-short-circuit | and & here act on plain bool variables,
                                // so they give the same result as || and &&.
                                if ((cd | zapocitat_do_uhrady))
                                {
                                    {
                                        // The base amount is the sum of the three zaklad columns;
                                        // VAT columns are not added. Example: zaklad 100, 20 and 0
                                        // with pozastavka 5 add 120 to dosud_f and 5 to dosud_p.
                                        dosud_f += System.Convert.ToDecimal(drf["zaklad1"]) +
                                            System.Convert.ToDecimal(drf["zaklad2"]) +
                                            System.Convert.ToDecimal(drf["zaklad3"]);

                                        dosud_p += System.Convert.ToDecimal(drf["pozastavka"]);

                                        // The second pair only grows for zapocitatelne invoices
                                        // while CD is off; with CD on, dosud_f_d and dosud_p_d
                                        // stay 0.
                                        if (!cd & faktura_zapocitatelna)
                                        {
                                            dosud_f_d += System.Convert.ToDecimal(drf["zaklad1"]) +
                                                System.Convert.ToDecimal(drf["zaklad2"]) +
                                                System.Convert.ToDecimal(drf["zaklad3"]);

                                            dosud_p_d += System.Convert.ToDecimal(drf["pozastavka"]);
                                        }
                                    }
                                }
                                else
                                {
                                    // With neither global flag set, zapocitatelne invoices are
                                    // skipped and nothing goes into the second pair.
                                    if (!faktura_zapocitatelna)
                                    {
                                        dosud_f += System.Convert.ToDecimal(drf["zaklad1"]) +
                                            System.Convert.ToDecimal(drf["zaklad2"]) +
                                            System.Convert.ToDecimal(drf["zaklad3"]);

                                        dosud_p += System.Convert.ToDecimal(drf["pozastavka"]);
                                    }
                                }
                            }
                        }

                        // Same-year rule. Example with the printed invoice at month 3, number 4: a
                        // row at month 2 counts, and so does month 3 number 2; month 3 number 5
                        // and month 4 do not. This block needs the same year and the one above
                        // needs an earlier year, so no row is added twice.
                        if ((Rok_d == Rok_aktualniho_dokladu) && ((Mesic_d < Mesic_aktualniho_dokladu) ||
                            (Mesic_d == Mesic_aktualniho_dokladu && Cislo_d < Cislo_aktualniho_dokladu)) &&
                            k_investor_p == varinaty_investor)
                        {
                            if (Kod_a_d != Kod_d)
                            {
                                // This mirrors the earlier-year block exactly, so any change to
                                // the counting rule has to be made in both blocks.
                                if ((cd | zapocitat_do_uhrady))
                                {
                                    {
                                        dosud_f += System.Convert.ToDecimal(drf["zaklad1"]) +
                                            System.Convert.ToDecimal(drf["zaklad2"]) +
                                            System.Convert.ToDecimal(drf["zaklad3"]);

                                        dosud_p += System.Convert.ToDecimal(drf["pozastavka"]);

                                        if (!cd & faktura_zapocitatelna)
                                        {
                                            dosud_f_d += System.Convert.ToDecimal(drf["zaklad1"]) +
                                                System.Convert.ToDecimal(drf["zaklad2"]) +
                                                System.Convert.ToDecimal(drf["zaklad3"]);

                                            dosud_p_d += System.Convert.ToDecimal(drf["pozastavka"]);
                                        }
                                    }
                                }
                                else
                                {
                                    if (!faktura_zapocitatelna)
                                    {
                                        dosud_f += System.Convert.ToDecimal(drf["zaklad1"]) +
                                            System.Convert.ToDecimal(drf["zaklad2"]) +
                                            System.Convert.ToDecimal(drf["zaklad3"]);

                                        dosud_p += System.Convert.ToDecimal(drf["pozastavka"]);
                                    }
                                }
                            }
                        }
                    }

                }

                

                // The totals go to the first varianta row: the _1 columns carry the main sums and
                // the _2 columns the sums limited to zapocitatelne invoices.
                dsFaktura.Tables["varianta"].Columns.Add("dosud_fakt_1", typeof(decimal));
                dsFaktura.Tables["varianta"].Columns.Add("dosud_poz_1", typeof(decimal));
                dsFaktura.Tables["varianta"].Columns.Add("fakturovano_1", typeof(decimal));
                dsFaktura.Tables["varianta"].Columns.Add("pozastavka_1", typeof(decimal));

                dsFaktura.Tables["varianta"].Columns.Add("dosud_fakt_2", typeof(decimal));
                dsFaktura.Tables["varianta"].Columns.Add("dosud_poz_2", typeof(decimal));
                dsFaktura.Tables["varianta"].Columns.Add("fakturovano_2", typeof(decimal));
                dsFaktura.Tables["varianta"].Columns.Add("pozastavka_2", typeof(decimal));

                dsFaktura.Tables["varianta"].Rows[0]["dosud_fakt_1"] = dosud_f;
                dsFaktura.Tables["varianta"].Rows[0]["dosud_poz_1"] = dosud_p;
                dsFaktura.Tables["varianta"].Rows[0]["fakturovano_1"] = fakturovano;
                dsFaktura.Tables["varianta"].Rows[0]["pozastavka_1"] = pozastavka;



                dsFaktura.Tables["varianta"].Rows[0]["dosud_fakt_2"] = dosud_f_d;
                dsFaktura.Tables["varianta"].Rows[0]["dosud_poz_2"] = dosud_p_d;
                dsFaktura.Tables["varianta"].Rows[0]["fakturovano_2"] = fakturovano_d;
                dsFaktura.Tables["varianta"].Rows[0]["pozastavka_2"] = pozastavka_d;
    
            }

            // This part runs even when the totals above were skipped, and it uses TabulkaNastaveni
            // without a null check.
            TabulkaNastaveni.Columns.Add("znacka", typeof(string));
            TabulkaNastaveni.Columns.Add("nazev", typeof(string));
            TabulkaNastaveni.Columns.Add("ulice", typeof(string));
            TabulkaNastaveni.Columns.Add("mesto", typeof(string));
            TabulkaNastaveni.Columns.Add("psc", typeof(string));


            // Same partner query as the CD check; when it finds no row, the address columns stay
            // DBNull.
            DataTable dtPartner =
                vl.ProvedPrikazVracejiciData("select * from c_partneri where lower(ltrim(rtrim(znacka)))='sždc'").Tables[0];
            if (dtPartner.Rows.Count > 0)
            {
                DataRow drPartner = dtPartner.Rows[0];
                                            
                // Only the first matching partner row is copied into the settings row.
                TabulkaNastaveni.Rows[0]["znacka"] = drPartner["znacka"];
                TabulkaNastaveni.Rows[0]["nazev"] = drPartner["nazev"];
                TabulkaNastaveni.Rows[0]["ulice"] = drPartner["ulice"];
                TabulkaNastaveni.Rows[0]["mesto"] = drPartner["mesto"];
                TabulkaNastaveni.Rows[0]["psc"] = drPartner["psc"];
            }

            this.UpdateReportObjectsLocalization();

            return dsFaktura;
        }





        #endregion
    }
}
