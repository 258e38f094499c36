/*
 * Builds the data set and picks the Crystal report for the quantity-change print types chosen by a
 * report number such as "3.13.1". The constructor fixes the server print type, and the settings
 * control is created lazily from the same number. VytvorDataSet reads the first settings row,
 * calls the server print routine, then reshapes Parametry, Dodatky, Polozky and AktualniDod for
 * the chosen Typ_sestavy. It also adds the JRBU_Stavba column that the Report getter reads for
 * type 5, and it touches Report itself, so the cached report reflects the settings at that moment.
 * A null result means there is nothing to print.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;

using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.CR_cz;
using AspeClient.CR_cz.Modul_03_Stavba;
using AspeClient.zalozkaParametry;
using System;
using System.Data;

namespace AspeClient
{
    class QuantityChangeReport : ReportBase
    {
        /// <summary>
        /// Holds the number given to the constructor; only ZalozkaNastaveniSestavy reads it,
        /// because the CisloSestavy getter returns an empty string.
        /// </summary>
        private string _cisloSestavy = "";

        public QuantityChangeReport(string cislo, IPrvek vstPrvek)
            : base()
        {
            prvekVlastnost = vstPrvek;

            // Maps the four known numbers to a server print type; any other number leaves Jmeno as
            // ReportBase set it.
            switch (cislo)
            {
                case "3.13.1": Jmeno = TISK_TYP_SESTAVY.FORMIDENTS_ZMENY_SM_OMI; break;
                case "3.13.2": Jmeno = TISK_TYP_SESTAVY.FORMIDENTS_ZMENY_SM_OMI_4; break;
                case "3.13.3": Jmeno = TISK_TYP_SESTAVY.FORMIDENTS_ZMENY_SM_OMI_3; break;
                case "3.13.4": Jmeno = TISK_TYP_SESTAVY.FORMIDENTS_ZMENY_SM_OMI_5; break;
            }

            // Set after the switch through the property setter, which only stores the number in
            // _cisloSestavy.
            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // A node at Typova_uroven_15 gets the same control whatever the number; the
                // control is cached in _zalozka on first access.
                if (this.prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Typova_uroven_15)
                {
                    if (_zalozka == null) _zalozka = new ucPrehledZmenZBVOMIIDS();                    
                }
                else
                {
                    if (_zalozka == null)
                    {
                        // The second argument is 5, 4, 3 or 2 for 3.13.1 to 3.13.4, the same
                        // values the Report getter switches on under Typ_sestavy. An unknown
                        // number leaves _zalozka null, so null is returned and the switch runs
                        // again on the next access.
                        switch (_cisloSestavy)
                        {                            
                            case "3.13.1": _zalozka = new zalozkaParametry.ucZmenaSoupMnozOMIIDS(this.prvekVlastnost, 5); break;
                            case "3.13.2": _zalozka = new zalozkaParametry.ucZmenaSoupMnozOMIIDS(this.prvekVlastnost, 4); break;
                            case "3.13.3": _zalozka = new zalozkaParametry.ucZmenaSoupMnozOMIIDS(this.prvekVlastnost, 3); break;
                            case "3.13.4": _zalozka = new zalozkaParametry.ucZmenaSoupMnozOMIIDS(this.prvekVlastnost, 2); break;
                        }
                        
                    }
                }

                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                // Created once from the first settings row and cached; a later change of
                // Typ_sestavy has effect only after ClearReport.
                if (_report == null)
                {
                    switch (Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]))
                    {
                        case 2:
                            _report = new CR_EvidencniListZmenyStavbyOMI();
                            JmenoDataSetu = "priloha2OMI";
                            break;
                        case 4:
                            _report = new CR_PrehledSchvalenychZmenJRBUOMI();
                            JmenoDataSetu = "priloha4OMI";
                            break;
                        case 3:
                            _report = new CR_ZapisSoupisPraciOMI();
                            JmenoDataSetu = "priloha3OMI";
                            break;
                        // JRBU_Stavba is a column that VytvorDataSet adds to the settings table;
                        // reading it before the column exists throws.
                        case 5:
                            if (Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["JRBU_Stavba"]))                                
                            {
                                _report = new CR_Zmena_soup_mnozPril5JRBUOMI();
                            }
                            else
                            {
                                _report = new CR_Zmena_soup_mnozPril5OMI();
                            }
                            JmenoDataSetu = "zmena_soupisu_mnozstviOMI";
                            break;
                        // Any other type, 0 included, gets the empty report and leaves
                        // JmenoDataSetu unchanged.
                        default:
                            _report = new CR_Prazdny();
                            break;
                    }
                }

                return _report;
            }
        }

        /// <summary>
        /// Drops the cached report so the next Report access chooses again from the current
        /// settings row.
        /// </summary>
        public void ClearReport()
        {
            if (_report != null)
            {
                _report = null;
            }
        }

        public override string CisloSestavy
        {
            get
            {
                return "";
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        public override DataSet VytvorDataSet()
        {
            bool ok = true;
            DataSet ds = null;
            
            // Climbs from the selected node to the nearest IVarianta, the node itself included;
            // the loop assumes such an ancestor exists and has no stop at the root.
            IPrvek p = this.prvekVlastnost;
            while (!(p is IVarianta))
            {
                p = p.Parent;
            }

            // Both JRBU columns are added and filled only when missing, so later calls on the same
            // settings table keep the values written the first time.
            if (!TabulkaNastaveni.Columns.Contains("JRBU_Firma"))
            {
                TabulkaNastaveni.Columns.Add("JRBU_Firma", typeof(bool));
                TabulkaNastaveni.Rows[0]["JRBU_Firma"] = SdileneObjekty.ModulASPESpravce.JRBU;
            }

            if (!TabulkaNastaveni.Columns.Contains("JRBU_Stavba"))
            {
                TabulkaNastaveni.Columns.Add("JRBU_Stavba", typeof(bool));
                // Any exception while reading pouzivat_jrbu or casting it to bool stores false.
                try
                {
                    TabulkaNastaveni.Rows[0]["JRBU_Stavba"] = (bool)((IVarianta)p).VratVlastnost("pouzivat_jrbu");
                }
                catch
                {                    
                    TabulkaNastaveni.Rows[0]["JRBU_Stavba"] = false;
                }
            }
            
            int kodRstromu = ((IVarianta)p).KodRStrom;
            // Runs uf_nasledniky on the variant's tree code with 15; an empty result leaves ok
            // false, and the method skips the server call and returns null.
            if (((IVarianta)p).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + kodRstromu + ",15)").Tables[0].Rows.Count == 0)
            {
                ok = false;
            }

            if (ok)
            {
                // Ten positional slots for the server print call. A slot whose setting is absent
                // stays null, except slot 8, which defaults to 0.
                object[] parametry = new object[10];

                parametry[0] = this.prvekVlastnost;
                parametry[1] = 0;

                if (this.TabulkaNastaveni != null)
                {
                    // Without a datum column the report is driven by the addenda listed in
                    // chci_dodatky, which must be an int[]. An empty list returns null at once and
                    // skips the localization call at the end.
                    if (!this.TabulkaNastaveni.Columns.Contains("datum"))
                    {
                        if (((int[])this.TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length > 0)
                        {
                            parametry[2] = this.TabulkaNastaveni.Rows[0]["chci_dodatky"];
                        }
                        else
                        {
                            return null;
                        }
                    }
                    if (this.TabulkaNastaveni.Columns.Contains("zhotovitel_typ"))
                    {
                        parametry[8] = this.TabulkaNastaveni.Rows[0]["zhotovitel_typ"];
                    }
                    else
                    {
                        parametry[8] = 0;                        
                    }
                    parametry[9] = this.TabulkaNastaveni.Rows[0]["typ_firmy"];

                    parametry[3] = this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    parametry[4] = this.TabulkaNastaveni.Rows[0]["akt_dod"];

                    // The presence of datum also decides below whether the changed-items filter
                    // and the addendum counting run.
                    if (this.TabulkaNastaveni.Columns.Contains("datum"))
                    {
                        parametry[5] = this.TabulkaNastaveni.Rows[0]["datum"];
                    }
                    if (this.TabulkaNastaveni.Columns.Contains("tisk_akt"))
                    {
                        parametry[6] = this.TabulkaNastaveni.Rows[0]["tisk_akt"];
                    }

                    parametry[7] = this.TabulkaNastaveni.Rows[0]["zarad_neschvalene"];

                    ds = SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, parametry);

                    // A copy is attached because a DataTable can belong to only one DataSet, so
                    // the settings table stays free of this result.
                    ds.Tables.Add(TabulkaNastaveni.Copy());
                   
                    // dostat cislo zakazky pro tisk u zakazek tvorenych pro ruzne spol.
                    if (SdileneObjekty.ModulASPESpravce.Renvevo && ds != null && ds.Tables.Contains("Zakazka"))
                    {
                        // The code passed to VratZakazku is the kod of the nearest Objekt node
                        // above the selection; its print mark replaces znacka in the first Zakazka
                        // row.
                        IPrvek prDorrivo = this.prvekVlastnost;

                        while (prDorrivo.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Objekt)
                        {
                            prDorrivo = prDorrivo.Parent;
                        }

                        DataSet varData = prDorrivo.VratVlastnosti(new string[] { "kod" });
                        int kodVarianty = (int)varData.Tables[0].Rows[0]["kod"];

                        IZakazka zakazka = SdileneObjekty.ModulASPESpravce.VratZakazku(kodVarianty);
                        string znackaZakazkyProTisk = zakazka.DorrivoVratCisloZakazkyProTisk();
                        ds.Tables["Zakazka"].Rows[0]["znacka"] = znackaZakazkyProTisk;
                    }

                    UpdateReportObjectsLocalization();

                    // For types 0 and 5 the report's group at index 2 uses por_cislo when
                    // Parametry.Por_cislo is the string "true", otherwise znacka. Reading Report
                    // here creates and caches the report from the current settings.
                    if ((int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 0 || (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 5)
                    {
                        switch ((string)ds.Tables["Parametry"].Rows[0]["Por_cislo"])
                        {
                            case "true":
                                this.Report.DataDefinition.Groups[2].ConditionField = this.Report.Database.Tables["Polozky"].Fields["por_cislo"];
                                break;
                            case "false":
                                this.Report.DataDefinition.Groups[2].ConditionField = this.Report.Database.Tables["Polozky"].Fields["znacka"];
                                break;
                            default:
                                this.Report.DataDefinition.Groups[2].ConditionField = this.Report.Database.Tables["Polozky"].Fields["znacka"];
                                break;
                        }
                    }

                    // The template always expects a Parametry row with a Renvevo string of "True"
                    // or "False".
                    if (ds.Tables.Contains("Parametry"))
                    {
                        ds.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));   
                    }
                    else
                    {
                        // Without a Parametry table a one-row table holding "False" is merged in,
                        // so the steps below always find a Parametry table to write into.
                        DataTable nt = new DataTable("Parametry");
                        nt.TableName = "Parametry";
                        nt.Columns.Add("Renvevo", typeof(string));
                        DataRow nr = nt.NewRow();
                        nr["Renvevo"] = "False";
                        nt.Rows.Add(nr);
                        nt.AcceptChanges();
                        ds.Merge(nt);
                    }

                    if (SdileneObjekty.ModulASPESpravce.Renvevo && ds.Tables.Contains("Parametry") )
                    {
                        ds.Tables["Parametry"].Rows[0]["Renvevo"] = "True";                            
                    }

                    ds.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));

                    // Soupis_cislo gets the trimmed znacka of the Dodatky row whose kod equals
                    // Parametry.akt_dod. Any failure, such as a missing Dodatky table or a null
                    // akt_dod that breaks the filter, leaves the cell DBNull.
                    try
                    {
                        DataRow[] PrDodatek = ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].Rows[0]["akt_dod"]);
                        if (PrDodatek.Length > 0)
                        {
                            ds.Tables["Parametry"].Rows[0]["Soupis_cislo"] = PrDodatek[0]["znacka"].ToString().Trim();
                        }
                    }
                    catch { }
                    
                    // chci jen zmenene polozky
                    if (!TabulkaNastaveni.Columns.Contains("datum") && ds.Tables["Parametry"].Rows[0]["Jen_zmenene"].Equals("true"))
                    {
                        ArrayList vybranePolozky = new ArrayList();
                        foreach (DataRow dr in ds.Tables["PolozkyDodatku"].Rows)
                        {
                            vybranePolozky.Add((int)dr["k_polozka"]);
                        }
                        for (int i = ds.Tables["Polozky"].Rows.Count - 1; i >= 0; i--)
                        {
                            if (!vybranePolozky.Contains((int)ds.Tables["Polozky"].Rows[i]["kod"]))
                            {
                                ds.Tables["Polozky"].Rows.RemoveAt(i);
                            }
                        }
                    }


                    // For types 2, 3 and 4 in chosen-addenda mode, pocet_dod_Ob gets the 1-based
                    // position of the current addendum.
                    int typSestavy = (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    if (typSestavy == 2 || typSestavy == 3 || typSestavy == 4)
                    {
                        if (!TabulkaNastaveni.Columns.Contains("datum"))
                        {
                            int cisloSchvObj = 0;
                            ds.Tables["Parametry"].Columns.Add("pocet_dod_Ob", typeof(int));

                            // Type 2 takes the approval date of the settings' akt_dod from
                            // Dodatky. With no matching row or no date, it uses the latest
                            // approved addendum and writes that addendum's kod into
                            // Parametry.akt_dod. If there are no addenda, or the latest has no
                            // date, the method returns null.
                            if (typSestavy == 2)
                            {
                                DateTime datumDod = DateTime.MinValue;
                                try
                                {
                                    datumDod = ((DateTime)ds.Tables["Dodatky"].Select("kod=" + (int)this.TabulkaNastaveni.Rows[0]["akt_dod"])[0]["schvaleno"]).Date;
                                }
                                catch
                                {
                                    DataRow[] last = ds.Tables["Dodatky"].Select("", "schvaleno desc");
                                    if (last.Length > 0)
                                    {
                                        if (last[0]["schvaleno"] is DateTime)
                                        {
                                            datumDod = (DateTime)ds.Tables["Dodatky"].Select("", "schvaleno desc")[0]["schvaleno"];
                                            ds.Tables["Parametry"].Rows[0]["akt_dod"] = (int)ds.Tables["Dodatky"].Select("", "schvaleno desc")[0]["kod"];
                                        }
                                        else { ds = null; return ds; }
                                    }
                                    else { ds = null; return ds; }
                                }
                                int k_Objektu = 0;
                                try
                                {
                                    // Looked up with Parametry.akt_dod, so the fallback above is
                                    // honoured; no matching row returns null.
                                    k_Objektu = (int)ds.Tables["Dodatky"].Select("kod = " + ds.Tables["Parametry"].Rows[0]["akt_dod"])[0]["k_objektu"];
                                }
                                catch
                                {
                                    return null;
                                }
                                // Counts this object's addenda approved before the date, then
                                // walks the rest up to and including the current one. The second
                                // Sort replaces the date order with object, subobject, znacka,
                                // nazev. Example: 2 earlier addenda and the current one third in
                                // the view gives 5.
                                cisloSchvObj = ds.Tables["Dodatky"].Select("schvaleno<'" + datumDod + "' and k_objektu=" + k_Objektu).Length;

                                DataView dvOb = new DataView(ds.Tables["Dodatky"], "k_objektu = " + k_Objektu + " and schvaleno>='" + datumDod + "'", "schvaleno ASC", DataViewRowState.CurrentRows);
                                dvOb.Sort = "cislo_objektu, cislo_podobjektu, znacka, nazev ASC";
                                foreach (DataRowView _pr in dvOb)
                                {
                                    cisloSchvObj++;
                                    if ((int)_pr["kod"] == Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["akt_dod"]))
                                    {
                                        break;
                                    }
                                }
                                
                                ds.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = cisloSchvObj;
                            }
                            else
                            {
                                // Types 3 and 4 count through chci_dodatky up to and including
                                // akt_dod. For [7, 9, 12] and akt_dod 9 the value is 2; an akt_dod
                                // not in the list gives the list length.
                                foreach (int _pr in (int[])this.TabulkaNastaveni.Rows[0]["chci_dodatky"])
                                {
                                    cisloSchvObj++;
                                    if (_pr == (int)this.TabulkaNastaveni.Rows[0]["akt_dod"])
                                    {
                                        break;
                                    }
                                }
                                ds.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = cisloSchvObj;
                            }

                            if (typSestavy == 2)// prehled platnych dod jrbu
                            {
                                // pocet_dod_Celkem repeats the date lookup and fallback above,
                                // then counts across all objects, limited to addenda whose JRBU is
                                // greater than -1.
                                ds.Tables["Parametry"].Columns.Add("pocet_dod_Celkem", typeof(int));
                                DateTime datumDod = DateTime.MinValue;
                                try
                                {
                                    datumDod = ((DateTime)ds.Tables["Dodatky"].Select("kod=" + (int)TabulkaNastaveni.Rows[0]["akt_dod"])[0]["schvaleno"]).Date;
                                }
                                catch
                                {
                                    DataRow[] last = ds.Tables["Dodatky"].Select("", "schvaleno desc");
                                    if (last.Length > 0)
                                    {
                                        if (last[0]["schvaleno"] is DateTime)
                                        {
                                            datumDod = (DateTime)last[0]["schvaleno"];
                                            ds.Tables["Parametry"].Rows[0]["akt_dod"] = (int)ds.Tables["Dodatky"].Select("", "schvaleno desc")[0]["kod"];
                                        }
                                        else { ds = null; return ds; }
                                    }
                                    else { ds = null; return ds; }
                                }

                                cisloSchvObj = ds.Tables["Dodatky"].Select("schvaleno<'" + datumDod + "' and JRBU>-1").Length;

                                DataView dv = new DataView(ds.Tables["Dodatky"], "schvaleno>='" + datumDod + "' and JRBU>-1", "schvaleno ASC", DataViewRowState.CurrentRows);
                                dv.Sort = "cislo_objektu, cislo_podobjektu, znacka, nazev ASC";

                                // ccis counts the view rows kept, up to and including the current
                                // addendum.
                                int ccis = 0;
                                foreach (DataRowView pr in dv)
                                {
                                    cisloSchvObj++;
                                    ccis++;
                                    if ((int)pr["kod"] == Convert.ToInt32(ds.Tables["Parametry"].Rows[0]["akt_dod"]))
                                    {
                                        break;
                                    }
                                }

                                // smazat neplatne dod.
                                for (; dv.Count > ccis; )
                                {
                                    // Deleting through the view marks the underlying Dodatky rows
                                    // as Deleted, so addenda sorted after the current one drop out
                                    // of later Select calls. Each delete shrinks the view, so
                                    // index ccis is removed until ccis rows remain.
                                    dv.Delete(ccis);
                                }

                                ds.Tables["Parametry"].Rows[0]["pocet_dod_Celkem"] = cisloSchvObj;

                            }

                            
                        }
                    }

                    
                    // Type 5 with no items left, for example after the changed-items filter,
                    // yields null.
                    if (typSestavy == 5 && ds.Tables["Polozky"].Rows.Count == 0)
                    {
                        return null;
                    }

                    // AktualniDod has the Dodatky columns but no rows; it is filled below only for
                    // types 2 and 3.
                    DataTable dtAkt = ds.Tables["Dodatky"].Clone();
                    dtAkt.TableName = "AktualniDod";
                    ds.Tables.Add(dtAkt);

                    // Type 4 with no addenda yields null. The type 2 and 3 block below does not
                    // run, so the null is returned as is.
                    if (typSestavy == 4 && ds.Tables["Dodatky"].Rows.Count == 0)
                    {
                        ds = null;
                    }
                    
                    if (typSestavy == 2 || typSestavy == 3)
                    {
                        try
                        {
                            // Copies the Dodatky row that matches Parametry.akt_dod; a missing row
                            // or table is ignored here and caught by the type 2 check below.
                            ds.Tables["AktualniDod"].ImportRow(ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].Rows[0]["akt_dod"])[0]);
                        }
                        catch { }
                        if (typSestavy == 2)
                        {
                            // Type 2 needs a current addendum with both zduvodneni and popis_zmen
                            // filled. If either is blank, the user sees a localized message and
                            // null is returned.
                            if (ds.Tables["AktualniDod"].Rows.Count == 0)
                            {
                                ds = null;
                            }
                            else if (ds.Tables["AktualniDod"].Rows[0]["zduvodneni"].ToString().Trim() == "" || ds.Tables["AktualniDod"].Rows[0]["popis_zmen"].ToString().Trim() == "")
                            {
                                MessageBox.Show(Resource.VratString(
                                    "resource_PS"
                                    , "strNeobsahujePopis"));
                                ds = null;
                            }
                        }
                    }
                }
            }
            
            // Runs on every path that reaches the end, including when ok is false; the early
            // returns above skip it.
            UpdateReportObjectsLocalization();

            return ds;
        }
    }
}
