/*
 * Builds the data set for a TORLADOR invoice. The invoice code is read from the element, the
 * invoice's investor is checked with a direct query through the owning variant, and the code,
 * report type, company type, header versions and bank flag are passed by position to the server
 * Tisk call. The result gets the settings table, the company type, the amount due spelled out in
 * Czech and English words, and a version string for the report template. A missing investor shows
 * a message and yields null, and so does a null result from Tisk.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.CR_cz.Modul_07_Fakturace;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;

namespace AspeClient
{
    /// <summary>
    /// Builds the invoice in the TORLADOR layout, with the amount due written out in words in Czech
    /// and English.
    /// </summary>
    class InvoiceTorladorReport : ReportBase
    {
        string _cisloSestavy = "";

        public InvoiceTorladorReport(string cislo, IPrvek vstPrvek)
        {
            this.Jmeno = TISK_TYP_SESTAVY.FakturaTORLADOR;
            this.prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }
        #region implementace abstraktnich cástí
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                // Built once: the zalohova_f flag, and whether dat_platby is filled in, are passed
                // to the settings control.
                if (_zalozka == null)
                {
                    Boolean zaloh = false;
                    Boolean datpl = false;
                    DataSet dsProm = prvekVlastnost.VratVlastnosti(new string[] {"zalohova_f", "dat_platby"});
                    if(dsProm.Tables[0].Rows[0]["zalohova_f"] != DBNull.Value)
                    {
                        // The flag is parsed from its string form, so Convert.ToBoolean accepts
                        // "True" or "False" in any case and throws FormatException for other text;
                        // datpl can only become true when zalohova_f is also non-null.
                        zaloh = Convert.ToBoolean(dsProm.Tables[0].Rows[0]["zalohova_f"].ToString());
                        if (dsProm.Tables[0].Rows[0]["dat_platby"] != DBNull.Value)
                        {
                            datpl = true;
                        }
                    }
                    _zalozka = new AspeClient.zalozkaParametry.ucFakturace_TORLADOR(zaloh, datpl );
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
                    _report = new CR_Faktura_TORLADOR();
                    JmenoDataSetu = "Faktura_TORLADOR";
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get { return _cisloSestavy; }
            set { _cisloSestavy = value; }
        }
        #endregion

        

        /// <summary>
        /// funkce pro zpracování dat, vrací data pro tisk sestavy
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet dts = null;
            object[] obj = new object[8];

            IPrvek varPravala = prvekVlastnost;
            // Climbs from the element, itself included, to the nearest node that implements
            // IVarianta; the investor query below runs through that node, so one must exist on the
            // path.
            while (!(varPravala is IVarianta))
            {
                varPravala = varPravala.Parent;
            }

            if (this.TabulkaNastaveni != null)
            {
                DataSet dsProm = prvekVlastnost.VratVlastnosti(new string[] { "kod", "zalohova_f" });
                int nKod = 0;
                // These are unboxing casts, so these settings columns must hold int values or an
                // InvalidCastException is thrown.
                int nTypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                int nVerHlav = (int)TabulkaNastaveni.Rows[0]["typ_hlavicky"];
                int nVerZahlavi = (int)TabulkaNastaveni.Rows[0]["typ_zahlavi_fa"];
                int nVerObj = (int)TabulkaNastaveni.Rows[0]["typ_hlavicky_obj"];
                // A null kod leaves nKod at 0, and the investor query then looks up kod=0.
                if (dsProm.Tables[0].Rows[0]["kod"] != DBNull.Value)
                {
                    nKod = Convert.ToInt32(dsProm.Tables[0].Rows[0]["kod"]);
                }
                Boolean zaloh = false;
                if (dsProm.Tables[0].Rows[0]["zalohova_f"] != DBNull.Value)
                {
                    zaloh = Convert.ToBoolean(dsProm.Tables[0].Rows[0]["zalohova_f"]);
                }

                string promSql = "\tSELECT\ttop 1 k_investor \tFROM\tdbo.f_faktury where kod={0}";
                promSql = string.Format(promSql, nKod);
                DataSet promDS = ((IVarianta)varPravala).ProvedPrikazVracejiciData(string.Format(promSql));
                // Any missing link (no result, no table, no row or a null k_investor) stops the
                // report with an error message box and returns null after the localization update.
                if (promDS == null || promDS.Tables.Count <= 0 || promDS.Tables[0].Rows.Count <= 0 || promDS.Tables[0].Rows[0][0] == DBNull.Value)
                {
                    MessageBox.Show(AspeClient.Tools.Resource.VratString("ReportyStrings", "strChybiInvestor"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.UpdateReportObjectsLocalization();
                    return null;
                }

                obj[0] = prvekVlastnost;
                obj[1] = nKod;
                obj[2] = nTypSestavy;
                obj[3] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy;
                obj[4] = nVerHlav;
                obj[5] = nVerZahlavi;
                obj[6] = nVerObj;
                // The slots are positional; the order must match what Tisk expects for
                // FakturaTORLADOR.
                obj[7] = (Boolean)TabulkaNastaveni.Rows[0]["BankovniSpojeni"];

                dts = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.FakturaTORLADOR, obj);
                if (TabulkaNastaveni != null && dts != null)
                {
                    // Later lines address this table as "Parametry", so the settings table must
                    // already carry that name when it arrives here.
                    dts.Tables.Add(TabulkaNastaveni); 
                    dts.Tables["Parametry"].Columns.Add("Typ_firmy");
                    dts.Tables["Parametry"].Rows[0]["Typ_firmy"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TypFirmy;

                    string slovy = " ";
                    string said = " ";
                    dts.Tables["Vypocty"].Columns.Add("slovy");
                    dts.Tables["Vypocty"].Columns.Add("said");
                    // The total due is read from the first Vypocty row through its string form. It
                    // is spelled out in the currency taken from the first Varianta row, once with
                    // "CZE" and once with "ENG", and the text goes into the new slovy and said
                    // columns.
                    decimal castka = Convert.ToDecimal(dts.Tables["Vypocty"].Rows[0]["k_uhrade_celkem"].ToString());
                    slovy = Reporty.PrevedCisloNaText(castka, "CZE", 1, dts.Tables["Varianta"].Rows[0]["mena"].ToString().Trim());
                    said = Reporty.PrevedCisloNaText(castka, "ENG", 1, dts.Tables["Varianta"].Rows[0]["mena"].ToString().Trim());
                    dts.Tables["Vypocty"].Rows[0]["slovy"] = slovy;
                    dts.Tables["Vypocty"].Rows[0]["said"] = said;
                    dts.AcceptChanges();

                    // The template version is "7.7." plus the report type, e.g. type 2 gives
                    // "7.7.2"; the escaped quotes make the formula text a string literal. Reading
                    // Report here creates the report if needed.
                    string sVerze = "7.7.";
                    sVerze = sVerze + nTypSestavy.ToString();
                    ((ReportDocument)this.Report).DataDefinition.FormulaFields["verze_sestavy"].Text = "\"" + sVerze + "\"";
                }
                else
                {
                    // When Tisk returns null, the method exits here and skips the localization
                    // update.
                    dts = null;
                    return dts;
                }
            }
            this.UpdateReportObjectsLocalization();
            // The UpdateReportObjectsLocalization call above is also reached with a null dts
            // when the settings table is null, and then null is returned.
            if (dts != null && dts.Tables["FA_zhotovitel"] != null && dts.Tables["FA_zhotovitel"].Rows.Count > 0)
            {
                // Newlines in nazev2 become "%", and one more "%" is appended when the result ends
                // with one: "A\nB\n" turns into "A%B%%", while "A\nB" turns into "A%B".
                string nazev2 = dts.Tables["FA_zhotovitel"].Rows[0]["nazev2"].ToString();
                nazev2 = nazev2.Replace("\n", "%");
                if (nazev2.EndsWith("%"))
                    nazev2 += "%";
                dts.Tables["FA_zhotovitel"].Rows[0]["nazev2"] = nazev2;
                dts.AcceptChanges();
            }
            return dts;
        }
    }
}
