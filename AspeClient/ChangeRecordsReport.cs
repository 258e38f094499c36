/*
 * Builds the data and picks the Crystal report for one change-records print job. Both depend on
 * the first row of the settings table TabulkaNastaveni and on the node prvekVlastnost passed to
 * the constructor. Report caches its choice in _report until ClearReport drops it. VytvorDataSet
 * adds any missing JRBU_* settings columns, gets the data from the server's Tisk call, then adds
 * derived columns and filters rows. Report reads JRBU_Stavba for type 5, and that column comes
 * from VytvorDataSet, so for type 5 the column must exist before Report is first read. A null
 * dataset from VytvorDataSet means nothing is printed.
 */
using System;
using System.Text;
using AspeClient.Tools;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Collections;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using AspeClient.zalozkaParametry.Modul_03_Stavba;

namespace AspeClient
{
    class ChangeRecordsReport : ReportBase
    {
        /// <summary>
        /// Drops the cached report, so the next read of Report builds a new one from the current
        /// Typ_sestavy.
        /// </summary>
        public void ClearReport()
        {
            if (_report != null)
            {
                _report = null;
            }
        }

        /// <summary>
        /// CisloSestavy is set through the property, so the value is stored in _cisloSestavy and
        /// the getter adds the type suffix later.
        /// </summary>
        public ChangeRecordsReport(string cislo, AspeServer.Interface.IPrvek vstPrvek): base()
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.Zmeny;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }

        /// <summary>
        /// Unlike the lazy getters in the other reports, this builds a new tab on every read. A
        /// Zakazka node gets ucPrehledZmenZBV; any other node type gets the
        /// ucZBV_dle_SGR_18_2015_TORLADOR control bound to the node.
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Zakazka)
                        _zalozka = new ucPrehledZmenZBV();
                else   _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucZBV_dle_SGR_18_2015_TORLADOR(prvekVlastnost);

                return _zalozka;
            }
        }
        /// <summary>
        /// The switch maps Typ_sestavy to a report class and to the dataset name JmenoDataSetu. For
        /// example, 3 gives CR_ZapisSoupisPraci_2015 with priloha3. Values with no case of their
        /// own, such as 0 or 1, fall to default: CR_Prazdny with the name xxxx.
        /// </summary>
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    switch ((int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]))
                    {
                        case 2:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2015();
                            JmenoDataSetu = "priloha2";
                            break;
                        case 4:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_PrehledSchvalenychZmenJRBU_2015();
                            JmenoDataSetu = "priloha4";
                            break;
                        case 3:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_ZapisSoupisPraci_2015();
                            JmenoDataSetu = "priloha3";
                            break;
                        case 5:
                            // Type 5 picks the JRBU variant from the JRBU_Stavba settings column;
                            // both variants share one dataset name.
                            if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["JRBU_Stavba"]))
                                _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril5JRBU_2015();
                            else
                                _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril5_2015();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi";
                            break;
                        case 6:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            JmenoDataSetu = "Prehled_Kateg_praci_ve_Zmenach";
                            break;
                        default:
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            JmenoDataSetu = "xxxx";
                            break;
                    }
                }
                return _report;
            }
        }

        private string _cisloSestavy = "";

        /// <summary>
        /// The getter appends the current Typ_sestavy, so cislo "12" with type 4 reads "12.4". It
        /// reads row 0, so the settings table must already hold a row.
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                return _cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString();
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        /// <summary>
        /// Returns the dataset for the selected type, or null when input is missing, the server
        /// data are empty or unusable, or a check fails; some of these cases show a message first.
        /// Types below 6 use the tiskZmenVarianta print, and types 6 and above use
        /// prehledKategoriiPraciVeZmenach.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            DataSet ds = null;
            // Five slots fit the type 6 branch; the type below 6 branch replaces the array with
            // nine slots.
            object[] vstupniParametry = new object[5];

            // Stays true only if the server query below returns at least one row. Otherwise the
            // whole type below 6 branch is skipped and the still-null ds is returned.
            bool bJRBU = true;

            // Climbs Parent links until a node implementing IVarianta is found; every IVarianta
            // cast below relies on this.
            AspeServer.Interface.IPrvek objVarianta = prvekVlastnost;
            while (!(objVarianta is AspeServer.Interface.IVarianta)) objVarianta = objVarianta.Parent;

            // The column is added once and filled from the module-wide JRBU flag; later calls keep
            // the stored value.
            if (!TabulkaNastaveni.Columns.Contains("JRBU_Firma"))
            {
                TabulkaNastaveni.Columns.Add("JRBU_Firma", typeof(bool));
                TabulkaNastaveni.Rows[0]["JRBU_Firma"] = SdileneObjekty.ModulASPESpravce.JRBU;
            }
            if (!TabulkaNastaveni.Columns.Contains("JRBU_Stavba"))
            {
                TabulkaNastaveni.Columns.Add("JRBU_Stavba", typeof(bool));
                // If reading pouzivat_jrbu throws, for instance because the value is not a bool,
                // the flag defaults to false.
                try
                {
                    TabulkaNastaveni.Rows[0]["JRBU_Stavba"] = (bool)((AspeServer.Interface.IVarianta)objVarianta).VratVlastnost("pouzivat_jrbu");
                }
                catch
                {
                    TabulkaNastaveni.Rows[0]["JRBU_Stavba"] = false;
                }
            }

            int i_KodRStrom = ((AspeServer.Interface.IVarianta)objVarianta).KodRStrom;
            // The query text is built by concatenating the variant's KodRStrom. An empty first
            // result table turns bJRBU off.
            if (((AspeServer.Interface.IVarianta)objVarianta).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + i_KodRStrom + ",15)").Tables[0].Rows.Count == 0) bJRBU = false;



            if (TabulkaNastaveni != null)
            {
                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] < 6)
                {
                    #region Generovani Parametru

                    if (bJRBU)
                    {
                        // Slot 2 carries chci_dodatky only when there is no datum column. Slots 5
                        // and 6 are filled only when their columns exist and are otherwise left
                        // null.
                        vstupniParametry = new object[9];
                        #region parametry
                        vstupniParametry[0] = prvekVlastnost; // prvek_typ
                        vstupniParametry[1] = (int)0; // k_hlavicka
                        if (TabulkaNastaveni != null)
                        {
                            if (!TabulkaNastaveni.Columns.Contains("datum"))
                            {
                                // Without a datum column, an empty chci_dodatky array ends the
                                // method with null before any server call.
                                if (((int[])TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length != 0) vstupniParametry[2] = TabulkaNastaveni.Rows[0]["chci_dodatky"];
                                else return null;
                            }

                            // Defaults to 0 when the settings have no zhotovitel_typ column.
                            if (TabulkaNastaveni.Columns.Contains("zhotovitel_typ")) vstupniParametry[8] = TabulkaNastaveni.Rows[0]["zhotovitel_typ"];
                            else vstupniParametry[8] = (int)0;
                            #region ostatni
                            vstupniParametry[3] = TabulkaNastaveni.Rows[0]["Typ_sestavy"]; // NazevReportu
                            vstupniParametry[4] = TabulkaNastaveni.Rows[0]["akt_dod"]; // AktDod
                            if (TabulkaNastaveni.Columns.Contains("datum")) vstupniParametry[5] = TabulkaNastaveni.Rows[0]["datum"]; // datum
                            if (TabulkaNastaveni.Columns.Contains("tisk_akt")) vstupniParametry[6] = TabulkaNastaveni.Rows[0]["tisk_akt"];
                            vstupniParametry[7] = TabulkaNastaveni.Rows[0]["zarad_neschvalene"]; // ZaraditNeschvalene
                            #endregion
                            #endregion
                            // provedeni tisku
                            ds = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.tiskZmenVarianta, vstupniParametry);
                            // The report gets a copy of the settings, so the original table stays
                            // with this object and can be reused on the next call.
                            ds.Tables.Add(TabulkaNastaveni.Copy());
                            UpdateReportObjectsLocalization();


                            // For types 0 and 5, the third group is keyed by por_cislo when the
                            // server's Parametry row holds "true", and by znacka otherwise.
                            // Reading Report here creates the report if it is not cached yet.
                            if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 0 || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 5)
                            {
                                string sPomPor_cislo = (string)ds.Tables["Parametry"].Rows[0]["Por_cislo"];
                                FieldDefinition fVykreslovaneFieldPomDef;
                                if (sPomPor_cislo == "true") fVykreslovaneFieldPomDef = this.Report.Database.Tables["Polozky"].Fields["por_cislo"];
                                else fVykreslovaneFieldPomDef = this.Report.Database.Tables["Polozky"].Fields["znacka"];
                                this.Report.DataDefinition.Groups[2].ConditionField = fVykreslovaneFieldPomDef;
                            }

                            // Makes sure a Parametry table with a Renvevo column exists. If the
                            // server sent none, a one-row table holding "False" is merged in.
                            if (ds.Tables.Contains("Parametry"))
                            {
                                ds.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                            }
                            else
                            {
                                DataTable dtPom = new DataTable("Parametry"); dtPom.TableName = "Parametry";
                                dtPom.Columns.Add("Renvevo", typeof(string));
                                DataRow dwPom = dtPom.NewRow();
                                dwPom["Renvevo"] = "False";
                                dtPom.Rows.Add(dwPom); dtPom.AcceptChanges();
                                ds.Merge(dtPom);
                            }
                            // The flag is stored as the string "True", not as a bool.
                            if (SdileneObjekty.ModulASPESpravce.Renvevo && ds.Tables.Contains("Parametry"))
                            {
                                ds.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
                            }





                            // Soupis_cislo gets the trimmed znacka of the Dodatky row whose kod
                            // equals akt_dod. If the lookup throws or finds nothing, the column
                            // stays unset.
                            ds.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                            try
                            {
                                DataRow[] drPom = ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].Rows[0]["akt_dod"]);
                                if (drPom.Length != 0) ds.Tables["Parametry"].Rows[0]["Soupis_cislo"] = drPom[0]["znacka"].ToString().Trim();
                            }
                            catch
                            { }

                            // With no datum column and Jen_zmenene equal to "true", Polozky keeps
                            // only rows whose kod appears as a k_polozka in PolozkyDodatku. The
                            // loop runs backwards so RemoveAt does not shift rows still to be
                            // checked.
                            if (!TabulkaNastaveni.Columns.Contains("datum") && ds.Tables["Parametry"].Rows[0]["Jen_zmenene"].Equals("true"))
                            {
                                System.Collections.ArrayList aPol = new ArrayList();
                                foreach (DataRow dr in ds.Tables["PolozkyDodatku"].Rows)
                                {
                                    aPol.Add((Int32)dr["k_polozka"]);
                                }
                                for (int i = ds.Tables["Polozky"].Rows.Count - 1; i >= 0; i--)
                                {
                                    if (!aPol.Contains((Int32)ds.Tables["Polozky"].Rows[i]["kod"]))
                                        ds.Tables["Polozky"].Rows.RemoveAt(i);
                                }
                            }

                            int k = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];

                            // Types 2 to 4 without a datum column get pocet_dod_Ob, the position
                            // of the current addendum.
                            if (k == 2 || k == 3 || k == 4)
                            {
                                if (!TabulkaNastaveni.Columns.Contains("datum"))
                                {
                                    int iter = 0;
                                    ds.Tables["Parametry"].Columns.Add("pocet_dod_Ob", typeof(Int32));


                                    if (k == 2)
                                    {
                                        // Type 2 needs datum_smlouvy on the Zakazka row. If it is
                                        // missing, a message is shown and null is returned.
                                        if (ds.Tables["Zakazka"].Rows[0]["datum_smlouvy"] == DBNull.Value ||
                                            ds.Tables["Zakazka"].Rows[0]["datum_smlouvy"] == null)
                                        {
                                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeniVyplnenDatumSmlouvy"), "Aspe");
                                            ds = null;
                                            return ds;
                                        }

                                        DateTime dt_DatumUcinnosti = new DateTime();

                                        try
                                        {
                                            // The effective date is the date part of schvaleno on
                                            // the akt_dod addendum. If that lookup throws, the
                                            // newest approved addendum is used instead and
                                            // Parametry.akt_dod is switched to its kod. If no
                                            // addendum has a date, the method returns null.
                                            dt_DatumUcinnosti = ((DateTime)ds.Tables["Dodatky"].Select("kod=" + (Int32)TabulkaNastaveni.Rows[0]["akt_dod"])[0]["schvaleno"]).Date;
                                        }
                                        catch
                                        {
                                            DataRow[] rPom = ds.Tables["Dodatky"].Select("", "schvaleno desc");
                                            if (rPom.Length != 0)
                                            {
                                                if (rPom[0]["schvaleno"] is DateTime)
                                                {
                                                    dt_DatumUcinnosti = (DateTime)ds.Tables["Dodatky"].Select("", "schvaleno desc")[0]["schvaleno"];
                                                    ds.Tables["Parametry"].Rows[0]["akt_dod"] = (Int32)ds.Tables["Dodatky"].Select("", "schvaleno desc")[0]["kod"];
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

                                        Int32 i_KodObj = 0;
                                        try
                                        {
                                            // Finds the object of the akt_dod addendum; if the
                                            // lookup fails, the method returns null.
                                            i_KodObj = (Int32)ds.Tables["Dodatky"].Select("kod = " + ds.Tables["Parametry"].Rows[0]["akt_dod"])[0]["k_objektu"];
                                        }
                                        catch
                                        {
                                            ds = null;
                                            return ds;
                                        }

                                        // Starts the count with the same object's addenda approved
                                        // before the effective date. The loop then adds one per
                                        // later addendum, up to and including akt_dod. Example: 2
                                        // earlier addenda and akt_dod third in the view gives 5.
                                        iter = ds.Tables["Dodatky"].Select("schvaleno<'" + dt_DatumUcinnosti + "' and k_objektu=" + i_KodObj).Length; //ordinálky před

                                        System.Data.DataView dv = new System.Data.DataView(ds.Tables["Dodatky"], "k_objektu = " + i_KodObj + " and schvaleno>='" + dt_DatumUcinnosti + "'", "schvaleno ASC", System.Data.DataViewRowState.CurrentRows);
                                        // Setting Sort replaces the schvaleno ASC order given to
                                        // the constructor, so the count follows object, subobject,
                                        // znacka and nazev.
                                        dv.Sort = "cislo_objektu, cislo_podobjektu, znacka, nazev ASC";


                                        foreach (DataRowView dvr in dv)
                                        {
                                            iter++;
                                            if ((Int32)dvr["kod"] == (Int32)ds.Tables["Parametry"].Rows[0]["akt_dod"]) break;
                                        }

                                        ds.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = iter;
                                    }
                                    else
                                    {
                                        // Types 3 and 4 use the 1-based position of akt_dod in the
                                        // chosen chci_dodatky array. If akt_dod is absent, the
                                        // count equals the array length.
                                        foreach (Int32 chci_dod in (Int32[])TabulkaNastaveni.Rows[0]["chci_dodatky"])
                                        {
                                            iter++;
                                            if (chci_dod == (Int32)TabulkaNastaveni.Rows[0]["akt_dod"]) break;
                                        }
                                        ds.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = iter;
                                    }

                                    if (k == 2)
                                    {
                                        // Type 2 also gets pocet_dod_Celkem, the same kind of
                                        // count taken over every addendum with JRBU>-1, whatever
                                        // its object.
                                        ds.Tables["Parametry"].Columns.Add("pocet_dod_Celkem", typeof(Int32));
                                        DateTime dt_DatumUcinnosti = new DateTime();
                                        try
                                        {
                                            dt_DatumUcinnosti = ((DateTime)ds.Tables["Dodatky"].Select("kod=" + (Int32)TabulkaNastaveni.Rows[0]["akt_dod"])[0]["schvaleno"]).Date;
                                        }
                                        catch
                                        {
                                            DataRow[] rPom = ds.Tables["Dodatky"].Select("", "schvaleno desc");
                                            if (rPom.Length != 0)
                                            {
                                                if (rPom[0]["schvaleno"] is DateTime)
                                                {
                                                    dt_DatumUcinnosti = (DateTime)rPom[0]["schvaleno"];
                                                    ds.Tables["Parametry"].Rows[0]["akt_dod"] = (Int32)ds.Tables["Dodatky"].Select("", "schvaleno desc")[0]["kod"];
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

                                        iter = ds.Tables["Dodatky"].Select("schvaleno<'" + dt_DatumUcinnosti + "' and JRBU>-1").Length; //ordinálky před
                                        System.Data.DataView dv = new System.Data.DataView(ds.Tables["Dodatky"], "schvaleno>='" + dt_DatumUcinnosti + "' and JRBU>-1", "schvaleno ASC", System.Data.DataViewRowState.CurrentRows);
                                        dv.Sort = "cislo_objektu, cislo_podobjektu, znacka, nazev ASC";

                                        // Counts the view rows walked up to and including akt_dod.
                                        Int32 i_hloubka = 0;
                                        foreach (DataRowView dvr in dv)
                                        {
                                            iter++;
                                            i_hloubka++;
                                            
                                            if ((Int32)dvr["kod"] == (Int32)ds.Tables["Parametry"].Rows[0]["akt_dod"]) break;
                                        }
                                        // Each Delete marks a Dodatky row deleted, which drops it
                                        // from the CurrentRows view and shrinks Count. The loop
                                        // therefore ends with only the walked rows left, and the
                                        // later addenda are gone from the returned Dodatky table.
                                        while (dv.Count > i_hloubka)
                                        {
                                            dv.Delete(i_hloubka);
                                        }


                                        ds.Tables["Parametry"].Rows[0]["pocet_dod_Celkem"] = iter;
                                    }
                                }
                            }


                            // Type 5 with no Polozky rows left yields null.
                            if (k == 5 && ds.Tables["Polozky"].Rows.Count == 0)
                            {
                                return null;
                            }
                            // AktualniDod gets the Dodatky schema without rows; types 2 and 3 then
                            // import the akt_dod row into it.
                            DataTable AktualniDod = ds.Tables["Dodatky"].Clone();
                            AktualniDod.TableName = "AktualniDod";
                            ds.Tables.Add(AktualniDod);

                            // Type 4 with no addenda sets ds to null. The branches after this do
                            // not run for type 4, so null is returned.
                            if (k == 4 && ds.Tables["Dodatky"].Rows.Count == 0)
                            {
                                ds = null;
                            }

                            if (k == 2 || k == 3)
                            {
                                try
                                {
                                    // If no row matches akt_dod, the failed import is swallowed
                                    // and AktualniDod stays empty.
                                    ds.Tables["AktualniDod"].ImportRow(ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].Rows[0]["akt_dod"])[0]);
                                }
                                catch
                                {
                                }

                                if (k == 2)
                                {
                                    // Type 2 also needs that row to exist with non-blank
                                    // zduvodneni and popis_zmen. Otherwise the result is null,
                                    // with a message only in the blank-text case.
                                    if (ds.Tables["AktualniDod"].Rows.Count == 0)
                                    {
                                        ds = null;
                                    }
                                    else if (ds.Tables["AktualniDod"].Rows[0]["zduvodneni"].ToString().Trim() == "" || ds.Tables["AktualniDod"].Rows[0]["popis_zmen"].ToString().Trim() == "")
                                    {
                                        System.Windows.Forms.MessageBox.Show(AspeClient.Tools.Resource.VratString("resource_PS", "strNeobsahujePopis"));
                                        ds = null;
                                    }
                                }
                            }
                        }
                    }

                    // Reached for every type below 6, including when bJRBU is false and ds is
                    // still null.
                    UpdateReportObjectsLocalization();
                    return ds;

                    #endregion

                }
                else
                {
                    #region DS pro Typ_sestavy 6

                    int k = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];

                    #region parametry
                    // Type 6 and above sends five parameters: the node, the type, the kod of the
                    // Zakazka ancestor, the Objekt's kod or DBNull, and true.
                    vstupniParametry[0] = prvekVlastnost;
                    if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value) vstupniParametry[1] = (Int32)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    else vstupniParametry[1] = 1;

                    DataSet objPomZak = VratPredchudceTypu(prvekVlastnost, AspeSdilene.Enums.TYP_UZLU.Zakazka).VratVlastnosti(new string[] { "kod" });
                    if (objPomZak.Tables[0].Rows[0]["kod"] != DBNull.Value) vstupniParametry[2] = objPomZak.Tables[0].Rows[0]["kod"];
                    // An Objekt kod is sent only when the node itself is an Objekt; other node
                    // types send DBNull.
                    if (prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Objekt)
                    {
                        DataSet objPomObj = VratPredchudceTypu(prvekVlastnost, AspeSdilene.Enums.TYP_UZLU.Objekt).VratVlastnosti(new string[] { "kod" });
                        if (objPomObj.Tables[0].Rows[0]["kod"] != DBNull.Value) vstupniParametry[3] = objPomObj.Tables[0].Rows[0]["kod"];
                        else vstupniParametry[3] = DBNull.Value;
                    }
                    else
                        vstupniParametry[3] = DBNull.Value;
                    vstupniParametry[4] = true;
                    #endregion

                    ds = SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.prehledKategoriiPraciVeZmenach, vstupniParametry);

                    // The settings copy is added and changes accepted only when the server
                    // returned at least one table; otherwise the result is null.
                    if (TabulkaNastaveni != null && ds != null && ds.Tables.Count > 0)
                    {
                        ds.Tables.Add(TabulkaNastaveni.Copy());
                        ds.AcceptChanges();
                        return ds;
                    }
                    else
                    {
                        ds = null;
                        return ds;
                    }

                    #endregion

                }
            }
            else
            {
                ds = null;
                return ds;
            }
        }
    }
}
