/*
 * Builds the drawdown summary print for a period: one settings row in TabulkaNastaveni decides the
 * Crystal layout, the report number and the twenty values sent to ModulASPESpravce.Tisk. Report
 * and ZalozkaNastaveniSestavy are created on first read and then kept in _report and _zalozka.
 * VytvorDataSet climbs from the selected node to its variant, fills the value array, asks the
 * server for data and attaches the settings table to the result. Report, CisloSestavy and
 * VytvorDataSet all read TabulkaNastaveni.Rows[0], so that row must exist before any of them is
 * used.
 */
using System;
using AspeServer.Interface;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeSdilene;
using AspeSdilene.Enums;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;

namespace AspeClient
{
    /// <summary>
    /// Prints the drawdown summary for a period; Typ_sestavy picks both the layout and the data set
    /// name the layout binds to.
    /// </summary>
    internal class DrawdownSummaryReport : ReportBase
    {
        /// <summary>
        /// Base number given to the constructor; the CisloSestavy getter appends the report type to
        /// it.
        /// </summary>
        private string _cisloSestavy = "";

        /// <summary>
        /// CisloSestavy is assigned last, but its setter only stores the base number, so no
        /// settings are read during construction.
        /// </summary>
        public DrawdownSummaryReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.CEF_REKAPITULCE_SELDARO;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The tab is built once with the node held at that moment; VytvorDataSet later
                // replaces prvekVlastnost with the variant, which does not change a tab that
                // already exists.
                if (_zalozka == null)
                    _zalozka = new AspeClient.zalozkaParametry.ucRekapitulaceCerpaniSELDARO(prvekVlastnost);
                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                // Typ_sestavy is cast straight to int, so the setting must hold a boxed int; a
                // type outside 1 to 5 leaves _report null, and the next read tries the choice
                // again.
                if (_report == null)
                {
                    // Types 1 and 2 each have a layout with and without the retention column,
                    // chosen by TiskPozastavka.
                    if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 1)
                    {
                        if (System.Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskPozastavka"]))
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_SELDARO();
                        else
                            _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_SELDARO_bez_Pozastavky();
                        // The data set name is set together with the layout, so each layout is
                        // paired with the name that VytvorDataSet's data is bound under.
                        JmenoDataSetu = "rekapitulace_cerpani_seldaro";
                    }
                    else if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 3)
                    {
                        _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_SELDARO_653();
                        JmenoDataSetu = "FaSELDARO763";
                    }
                    else if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 2)
                    {
                        if (System.Convert.ToBoolean(TabulkaNastaveni.Rows[0]["TiskPozastavka"]))
                            _report = new CR_cz.Modul_06_Cerpani.CR_SoupisZP_652();
                        else
                            _report = new CR_cz.Modul_06_Cerpani.CR_SoupisZP_652_bezPozastavky();
                        JmenoDataSetu = "FaSELDARO652";
                    }
                    else if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 4)
                    {
                        _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_CEFativit();
                        JmenoDataSetu = "CEFAktivity";
                    }
                    else if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 5)
                    {
                        // Type 5 sets no data set name here, so JmenoDataSetu keeps whatever value
                        // it already had.
                        _report = new CR_cz.Modul_06_Cerpani.CR_Cerpani_Rek_rozpoctu();
                    }

                    // Both exits return the same field; once a layout is cached, this block and
                    // its JmenoDataSetu assignments are skipped on every later read.
                    return _report;
                }
                return _report;
            }
        }

        public override string CisloSestavy
        {
            get
            {
                // The type is compared as trimmed text, e.g. base "8" with type 4 gives "8.4".
                string cis = TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString().Trim();
                // Every type except 4 shows the application version in its number, e.g. "8.1
                // (3.1)".
                if (cis != "4")
                    cis = _cisloSestavy + "." + cis + " (" + TabulkaNastaveni.Rows[0]["verzeASPE"].ToString().Trim() + ")";
                else
                    cis = _cisloSestavy + "." + cis;
                return cis;
            }
            // Only the base is stored; the full number is rebuilt from the settings on every read.
            set { _cisloSestavy = value; }
        }

        public override DataSet VytvorDataSet()
        {
            // Slots are filled by fixed index from 0 to 19; slot 3 stays null when the variant has
            // no kod.
            Object[] parametry = new Object[20];

            DataSet ds = null;

            // Without a settings table the server is not called and null is returned.
            if (TabulkaNastaveni != null)
            {
                // Read with Convert.ToInt32 rather than a cast, then sent as slot 14 and used to
                // pick the localization step.
                int k_typ_sestavy = Convert.ToInt32(TabulkaNastaveni.Rows[0]["Typ_sestavy"]);

                // The lookup starts from the variant above the selected node; if none is above,
                // Parent eventually fails.
                while (prvekVlastnost.TypPrvku != TYP_UZLU.VARIANTA)
                    prvekVlastnost = (prvekVlastnost).Parent;

                // The loop above overwrites prvekVlastnost, so this instance keeps the variant for
                // any later call.
                parametry[0] = prvekVlastnost;

                // Optional flags fall back to false when the column holds DBNull; slots 2 and 8 to
                // 12 follow the same pattern.
                if (TabulkaNastaveni.Rows[0]["po_dodavatelich"] != DBNull.Value)
                    parametry[1] = TabulkaNastaveni.Rows[0]["po_dodavatelich"];
                else
                    parametry[1] = false;

                if (TabulkaNastaveni.Rows[0]["po_objednatelich"] != DBNull.Value)
                    parametry[2] = TabulkaNastaveni.Rows[0]["po_objednatelich"];
                else
                    parametry[2] = false;

                // The first properties row is read without a row count check, so the lookup must
                // return at least one row.
                IPrvek tmpZakazka = VratPredchudceTypu(prvekVlastnost, TYP_UZLU.VARIANTA);
                DataSet tmpDsZakazka = tmpZakazka.VratVlastnosti(new string[] { "kod" });
                if (tmpDsZakazka.Tables[0].Rows[0]["kod"] != DBNull.Value)
                    parametry[3] = tmpDsZakazka.Tables[0].Rows[0]["kod"];
                
                IPrvek tmpUnit = prvekVlastnost;
                // prvekVlastnost is a variant at this point after the loop above, so this branch
                // is never taken and parametry[4] is always DBNull.
                if (tmpUnit.TypPrvku == TYP_UZLU.ZAKAZKA)
                {
                    IPrvek tmpPrevodUnit = VratPredchudceTypu(tmpUnit, TYP_UZLU.ZAKAZKA);
                    DataSet tmpDsPrevodUnit = tmpPrevodUnit.VratVlastnosti(new string[] { "kod" });
                    if (tmpDsPrevodUnit.Tables[0].Rows[0]["kod"] != DBNull.Value)
                        parametry[4] = tmpDsPrevodUnit.Tables[0].Rows[0]["kod"];
                    else
                        parametry[4] = DBNull.Value;
                }
                else
                    parametry[4] = DBNull.Value;

                // Periods are sent as yyyymm text, e.g. year 2014 and month 3 give "201403", so
                // they compare in order as strings.
                parametry[5] = TabulkaNastaveni.Rows[0]["Obdobi_rokOD"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Obdobi_mesicOD"].ToString().ToString().PadLeft(2, '0');
                // The end period uses the same yyyymm form; slot 7 joins the two month texts with
                // a hyphen.
                parametry[6] = TabulkaNastaveni.Rows[0]["Obdobi_rokDO"].ToString().PadLeft(4, '0') + TabulkaNastaveni.Rows[0]["Obdobi_mesicDO"].ToString().ToString().PadLeft(2, '0');
                parametry[7] = TabulkaNastaveni.Rows[0]["Obdobi_mesic_textOD"].ToString() + "-" + TabulkaNastaveni.Rows[0]["Obdobi_mesic_textDO"].ToString();

                if (TabulkaNastaveni.Rows[0]["jen_cerpane"] != DBNull.Value)
                    parametry[8] = TabulkaNastaveni.Rows[0]["jen_cerpane"];
                else
                    parametry[8] = false;

                if (TabulkaNastaveni.Rows[0]["zapati"] != DBNull.Value)
                    parametry[9] = TabulkaNastaveni.Rows[0]["zapati"];
                else
                    parametry[9] = false;

                if (TabulkaNastaveni.Rows[0]["treti_podpisy"] != DBNull.Value)
                    parametry[10] = TabulkaNastaveni.Rows[0]["treti_podpisy"];
                else
                    parametry[10] = false;

                if (TabulkaNastaveni.Rows[0]["datum_cas"] != DBNull.Value)
                    parametry[11] = TabulkaNastaveni.Rows[0]["datum_cas"];
                else
                    parametry[11] = false;

                if (TabulkaNastaveni.Rows[0]["pocitatzvlast"] != DBNull.Value)
                    parametry[12] = TabulkaNastaveni.Rows[0]["pocitatzvlast"];
                else
                    parametry[12] = false;

                // Unlike the flags above, this setting is cast to int and defaults to 0.
                if (TabulkaNastaveni.Rows[0]["ObjektSkladba"] != DBNull.Value)
                    parametry[13] = (int)TabulkaNastaveni.Rows[0]["ObjektSkladba"];
                else
                    parametry[13] = 0;

                parametry[14] = k_typ_sestavy;
                // These settings are converted without a DBNull check, unlike the ones above, so
                // they must be present in the settings table.
                parametry[15] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Excel"]);
                parametry[16] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["Investor"]);
                parametry[17] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["Zapocitatelny"]);
                parametry[18] = Convert.ToInt32(TabulkaNastaveni.Rows[0]["vyberPol"]);
                parametry[19] = Convert.ToBoolean(TabulkaNastaveni.Rows[0]["tisk_dodatky_zvlast"]);

                // The print type set in the constructor selects the server query; a null result
                // falls through to a null return below.
                ds = ModulASPESpravce.Tisk(Jmeno, parametry);

                if (TabulkaNastaveni != null && ds != null)
                {
                    // An empty first table yields null rather than an empty data set, so callers
                    // must treat null as nothing to print.
                    if (ds.Tables[0].Rows.Count != 0)
                    {
                        // ADO.NET refuses a table that already belongs to another DataSet, so this
                        // works only while TabulkaNastaveni is not attached elsewhere.
                        ds.Tables.Add(TabulkaNastaveni);
                        // Marks every row in the set as unchanged, including the settings row just
                        // attached.
                        ds.AcceptChanges();
                        switch (k_typ_sestavy)
                        {
                            // Only types 1, 2 and 3 update localization; types 4 and 5 print with
                            // the texts stored in their layouts.
                            case 1:
                            case 3:
                            case 2:
                                UpdateReportObjectsLocalization();
                                break;
                        }

                        // This is the only path that returns data; all other exits return null.
                        return ds;
                    }
                    // Reached when the first table has no rows; the server's data is dropped.
                    ds = null;
                    return ds;
                }
                // Reached when the server returned null.
                ds = null;
                return ds;
            }
            // Reached when TabulkaNastaveni is null, before any server call.
            ds = null;
            return ds;
        }
    }
}
