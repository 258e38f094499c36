/*
 * Chooses and feeds the Crystal report for change sheets of a build element, driven by the first
 * row of the shared settings table TabulkaNastaveni. The settings tab is picked once by element
 * type. Report picks the report class from the row's Typ_sestavy and caches it until ClearReport
 * drops it. VytvorDataSet climbs to the owning variant and adds the JRBU flags to the settings
 * row. It then passes settings values to the server print call and extends the returned tables
 * with grouping, parameter columns, addendum ordinals and an AktualniDod table. Several checks
 * make it return null instead of a dataset when the chosen sheet cannot be printed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.zalozkaParametry;
using AspeSdilene.Enums;
using AspeServer.Interface;
using CrystalDecisions.CrystalReports.Engine;

namespace AspeClient
{
    class ChangeSheetReport : ReportBase
    {
        #region vnitřní proměnné

        private string _cisloSestavy = "";

        #endregion

        # region Konstruktor

        /// <summary>
        /// Jmeno is passed to the server print call in VytvorDataSet. The element is the starting
        /// point for the settings tab and for the climbs to the variant and to the ZAKAZKA node.
        /// </summary>
        public ChangeSheetReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.STAVBA_ZMENY_PRISPEVKOVE_ORGANIZACE;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        #endregion

        #region Public vlastnosti

        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The control is created on first access only, so the element type at that moment
                // decides it: a VARIANTA node gets ucPrehledZmenZBV, and any other node gets
                // ucZmenaSoupMnozTORLADOR bound to the element.
                if (prvekVlastnost.TypPrvku == TYP_UZLU.VARIANTA)
                {
                    if (this._zalozka == null)
                    {
                        this._zalozka = new AspeClient.ucPrehledZmenZBV();
                    }
                }
                else
                {
                    if (this._zalozka == null)
                    {
                        this._zalozka = new ucZmenaSoupMnozTORLADOR(prvekVlastnost);
                    }
                }

                return this._zalozka;
            }
        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                // Built lazily from Typ_sestavy in row 0 of TabulkaNastaveni, so that row must be
                // present first. The choice also sets JmenoDataSetu to the dataset name the report
                // binds to. A cached report stays in use even if Typ_sestavy later changes, until
                // ClearReport is called.
                if (this._report == null)
                {
                    switch (Convert.ToInt32(TabulkaNastaveni.Rows[0]["Typ_sestavy"]))
                    {
                        case 2:
                            this._report = new CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby();
                            this.JmenoDataSetu = "priloha2";
                            break;

                        case 4:
                            this._report = new CR_cz.Modul_03_Stavba.CR_PrehledSchvalenychZmenJRBU();
                            this.JmenoDataSetu = "priloha4";
                            break;

                        case 3:
                            this._report = new CR_cz.Modul_03_Stavba.CR_ZapisSoupisPraci();
                            this.JmenoDataSetu = "priloha3";
                            break;
                        case 5:
                            // Case 5 reads the JRBU_Stavba column, which VytvorDataSet adds to the
                            // settings table; when it is true the JRBU variant of the report is
                            // used.
                            if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["JRBU_Stavba"]))
                            {
                                this._report = new CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril5JRBU();
                            }
                            else
                            {
                                this._report = new CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril5();
                            }
                            this.JmenoDataSetu = "zmena_soupisu_mnozstvi";
                            break;
                        // Any other type, including 0, gets the empty report and leaves
                        // JmenoDataSetu unchanged.
                        default:
                            this._report = new CR_cz.CR_Prazdny();
                            break;
                    }
                }

                return this._report;
            }
        }

        /// <summary>
        /// Dropping the cached report makes the next Report read rebuild it from the current
        /// settings.
        /// </summary>
        public void ClearReport()
        {
            if (this._report != null)
            {
                this._report = null;
            }
        }
        #endregion


        #region Public metody

        public override string CisloSestavy
        {
            // Writes go to _cisloSestavy, but the getter returns an empty string whatever was
            // stored.
            get { return ""; }
            set { _cisloSestavy = value; }
        }

        /// <summary>
        /// Returns the print dataset, or null in three cases: the variant has no rows from
        /// uf_nasledniky, no addenda are chosen, or a type-specific check below fails. Settings are
        /// read from row 0 of TabulkaNastaveni throughout. A missing datum column there marks the
        /// header-window case, which changes which parameters are sent and which ordinals are
        /// computed.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            bool vyberPolozek = true;
            DataSet vrData = null;
            IPrvek korenVarianty = this.prvekVlastnost;
            // Walks up Parent links until the first node that implements IVarianta; the JRBU
            // setting and the descendant query both come from that node.
            while (!(korenVarianty is IVarianta))
            {
                korenVarianty = korenVarianty.Parent;
            }

            // Both JRBU columns are added only once per settings table. They are filled before
            // this.Report is read further down, because report type 5 reads JRBU_Stavba while
            // choosing its report class.
            if (!this.TabulkaNastaveni.Columns.Contains("JRBU_Firma"))
            {
                this.TabulkaNastaveni.Columns.Add("JRBU_Firma", typeof(bool));
                this.TabulkaNastaveni.Rows[0]["JRBU_Firma"] = SdileneObjekty.ModulASPESpravce.JRBU;
            }
            if (!this.TabulkaNastaveni.Columns.Contains("JRBU_Stavba"))
            {
                this.TabulkaNastaveni.Columns.Add("JRBU_Stavba", typeof(bool));
                try
                {
                    this.TabulkaNastaveni.Rows[0]["JRBU_Stavba"] = (bool)((IVarianta)korenVarianty).VratVlastnost("pouzivat_jrbu");
                }
                catch
                {
                    this.TabulkaNastaveni.Rows[0]["JRBU_Stavba"] = false;
                }
            }
            int varKod = ((IVarianta)korenVarianty).KodRStrom;
            // The variant's KodRStrom is put into the SQL text. An empty first table clears
            // vyberPolozek, so no print call is made and the method returns null.
            DataSet varDS = ((IVarianta)korenVarianty).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + varKod + ",15)");

            if (varDS.Tables[0].Rows.Count == 0)
            {
                vyberPolozek = false;
            }
            if (vyberPolozek)
            {
                // Slot layout for the print call: 0 the element, 1 a fixed 0, 2 chosen addenda, 3
                // report type, 4 current addendum, 5 date, 6 tisk_akt, 7 zarad_neschvalene, 8
                // contractor type. Slots 5 and 6 stay null when their settings columns are absent.
                object[] param = { this.prvekVlastnost, 0, null, null, null, null, null, null, null };

                if (TabulkaNastaveni != null)
                {
                    if (!TabulkaNastaveni.Columns.Contains("datum"))
                    {
                        // Without a datum column the chci_dodatky cell must hold an int array; an
                        // empty array means nothing was chosen and nothing is printed.
                        if (((int[])TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length > 0)
                        {
                            param[2] = TabulkaNastaveni.Rows[0]["chci_dodatky"];
                        }
                        else
                        {
                            return null;
                        }
                    }
                    if (TabulkaNastaveni.Columns.Contains("zhotovitel_typ"))
                    {
                        param[8] = TabulkaNastaveni.Rows[0]["zhotovitel_typ"];
                    }
                    else
                    {
                        // A settings table without zhotovitel_typ sends 0 for the contractor type.
                        param[8] = 0;
                    }

                    param[3] = TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    param[4] = TabulkaNastaveni.Rows[0]["akt_dod"];
                    if (TabulkaNastaveni.Columns.Contains("datum"))
                    {
                        param[5] = TabulkaNastaveni.Rows[0]["datum"];
                    }

                    if (TabulkaNastaveni.Columns.Contains("tisk_akt"))
                    {
                        param[6] = TabulkaNastaveni.Rows[0]["tisk_akt"];
                    }

                    param[7] = TabulkaNastaveni.Rows[0]["zarad_neschvalene"];

                    vrData = SdileneObjekty.ModulASPESpravce.Tisk(Jmeno, param);
                    // A copy of the settings table is added to the returned dataset so the report
                    // can read the settings as a table of its own.
                    vrData.Tables.Add(TabulkaNastaveni.Copy());
                    if (SdileneObjekty.ModulASPESpravce.Renvevo && vrData != null)
                    {
                        // Only for Renvevo: the build mark is replaced with the build number as
                        // formatted for printing, using the build code found by climbing to the
                        // ZAKAZKA node.
                        if (vrData.Tables.Contains("Zakazka"))
                        {
                            IPrvek pom = this.prvekVlastnost;
                            while (pom.TypPrvku != TYP_UZLU.ZAKAZKA)
                            {
                                pom = pom.Parent;
                            }

                            DataSet dsP = pom.VratVlastnosti(new string[] { "kod" });
                            string cislo = SdileneObjekty.ModulASPESpravce.VratZakazku((int)dsP.Tables[0].Rows[0]["kod"]).DorrivoVratCisloZakazkyProTisk();
                            vrData.Tables["Zakazka"].Rows[0]["znacka"] = cislo;
                        }
                    }

                    UpdateReportObjectsLocalization();
                    // pokud se jedná o množství soupisu prací - získání dalších no
                    if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 0 || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 5)
                    {
                        string pomRes = (string)vrData.Tables["Parametry"].Rows[0]["Por_cislo"];

                        FieldDefinition gr_def;

                        // Parametry.Por_cislo holds a string: only the exact value "true" groups
                        // by por_cislo, and anything else groups by znacka. Reading this.Report
                        // here builds the report if it does not exist yet, and group index 2 must
                        // exist in the chosen report.
                        if (pomRes == "true")
                        {
                            gr_def = this.Report.Database.Tables["Polozky"].Fields["por_cislo"];
                        }
                        else
                        {
                            gr_def = this.Report.Database.Tables["Polozky"].Fields["znacka"];
                        }
                        this.Report.DataDefinition.Groups[2].ConditionField = gr_def;
                    }

                    // "Renvevo" must exist for the report in both cases. A table created here
                    // already holds "False". An existing server table gets the column empty, and
                    // it is filled below only when Renvevo is on.
                    if (vrData.Tables.Contains("Parametry"))
                    {
                        vrData.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                    }
                    else
                    {
                        DataTable pomtbl = new DataTable("Parametry");
                        pomtbl.TableName = "Parametry";
                        pomtbl.Columns.Add("Renvevo", typeof(string));
                        DataRow Row_x = pomtbl.NewRow();
                        Row_x["Renvevo"] = "False";
                        pomtbl.Rows.Add(Row_x);
                        pomtbl.AcceptChanges();
                        vrData.Merge(pomtbl);
                    }

                    if (SdileneObjekty.ModulASPESpravce.Renvevo && vrData.Tables.Contains("Parametry"))
                    {
                        vrData.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
                    }

                    vrData.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                    try
                    {
                        // Soupis_cislo gets the trimmed znacka of the Dodatky row whose kod equals
                        // Parametry.akt_dod. A missing table, an empty akt_dod or a missing row is
                        // swallowed, and the column stays empty.
                        DataRow[] foundrow1 = vrData.Tables["Dodatky"].Select("kod=" + vrData.Tables["Parametry"].Rows[0]["akt_dod"]);
                        if (foundrow1.Length > 0)
                        {
                            vrData.Tables["Parametry"].Rows[0]["Soupis_cislo"] = foundrow1[0]["znacka"].ToString().Trim();
                        }
                    }
                    catch { }

                    // pokud dodatek není povinný - a mám nastaveno zobrazovat outo pouze změněné položky - pak ty nezměněné odstraním -
                    // tím se množství na přílohách 5 nebudou fantasticky kumulovat
                    if (!this.TabulkaNastaveni.Columns.Contains("datum"))
                    {
                        if (vrData.Tables["Parametry"].Rows[0]["Jen_zmenene"].Equals("true"))
                        {
                            System.Collections.ArrayList kody = new System.Collections.ArrayList();
                            foreach (DataRow R_1 in vrData.Tables["PolozkyDodatku"].Rows)
                            {
                                kody.Add((int)R_1["k_polozka"]);
                            }

                            // Rows are removed from the end backwards so RemoveAt does not shift
                            // the indexes still to be visited. A Polozky row stays only if its kod
                            // appears as k_polozka in PolozkyDodatku.
                            for (int i = vrData.Tables["Polozky"].Rows.Count - 1; i >= 0; i--)
                            {
                                if (!kody.Contains((int)vrData.Tables["Polozky"].Rows[i]["kod"]))
                                {
                                    vrData.Tables["Polozky"].Rows.RemoveAt(i);
                                }
                            }
                        }
                    }

                    int typSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    if (typSestavy == 2 ||
                        typSestavy == 3 ||
                        typSestavy == 4)
                    {
                        if (!TabulkaNastaveni.Columns.Contains("datum")) //když není datum tak je to hlavičkové okno - případ, kdy výběr jsou k odmítnutí
                        {
                            int poradi = 0;
                            // pocet_dod_Ob is the 1-based position of the current addendum,
                            // counted within its object for type 2 and within the chosen list
                            // otherwise.
                            vrData.Tables["Parametry"].Columns.Add("pocet_dod_Ob", typeof(int));
                            if (typSestavy == 2)
                            {
                                DateTime d_schv = DateTime.MinValue;
                                try //určí schválení aktuálního dodatku
                                {
                                    // Only the date part of the current addendum's approval is
                                    // kept, so the before/after split below is by day.
                                    d_schv = ((System.DateTime)vrData.Tables["Dodatky"].Select("kod=" + (int)TabulkaNastaveni.Rows[0]["akt_dod"])[0]["schvaleno"]).Date;
                                }
                                catch
                                {
                                    //schválení nenalezeno -> nadefinuji ho na nejbližší případný vpřed
                                    DataRow[] foundRows = vrData.Tables["Dodatky"].Select("", "schvaleno desc");
                                    if (foundRows.Length > 0)
                                    {
                                        if (foundRows[0]["schvaleno"] is System.DateTime)
                                        {
                                            d_schv = (System.DateTime)vrData.Tables["Dodatky"].Select("", "schvaleno desc")[0]["schvaleno"];
                                            // In the fallback, Parametry.akt_dod is replaced by
                                            // the kod of the latest-approved addendum, so the
                                            // object lookup, the counting loop and AktualniDod
                                            // further on all use that addendum.
                                            vrData.Tables["Parametry"].Rows[0]["akt_dod"] = (int)vrData.Tables["Dodatky"].Select("", "schvaleno desc")[0]["kod"];
                                        }
                                        else return null;
                                    }
                                    else return null;
                                }

                                int k_ob = 0;
                                try
                                {
                                    // k_ob is the object of the current addendum; if it cannot be
                                    // found the sheet is not printed.
                                    k_ob = (int)((vrData.Tables["Dodatky"].Select("kod = " + vrData.Tables["Parametry"].Rows[0]["akt_dod"]))[0]["k_objektu"]);
                                }
                                catch
                                {
                                    return null;
                                }

                                // Starts the count with the addenda of the same object approved
                                // before the current one's day.
                                poradi = vrData.Tables["Dodatky"].Select("schvaleno<'" + d_schv + "' and k_objektu=" + k_ob + "").Length;

                                DataView dv = new DataView(vrData.Tables["Dodatky"], "k_objektu = " + k_ob + " and schvaleno>='" + d_schv + "'",
                                    "schvaleno ASC", DataViewRowState.CurrentRows);

                                // This Sort replaces the schvaleno order given to the constructor,
                                // so the loop counts in object, sub-object, mark and name order
                                // among addenda approved on or after that day. Example: 3 earlier
                                // addenda, with the current one second in this view, give poradi
                                // 5. If the current one is not in the view, every view row is
                                // counted.
                                dv.Sort = "cislo_objektu, cislo_podobjektu, znacka, nazev ASC";

                                foreach (DataRowView drv in dv)
                                {
                                    poradi++;
                                    if ((int)drv["kod"] == (int)vrData.Tables["Parametry"].Rows[0]["akt_dod"])
                                    {
                                        break;
                                    }
                                }

                                vrData.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = poradi;
                            }
                            else //pokud dodatek není povinný a chci jen vybrané dodatky
                            {
                                // Position of akt_dod in the chosen list, 1-based: chosen {7, 9,
                                // 12} with akt_dod 9 gives 2. If akt_dod is absent, the result is
                                // the list length.
                                foreach (int i in (int[])TabulkaNastaveni.Rows[0]["chci_dodatky"])
                                {
                                    poradi++;
                                    if (i == (int)TabulkaNastaveni.Rows[0]["akt_dod"])
                                    {
                                        break;
                                    }
                                }

                                vrData.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = poradi;
                            }

                            // pokud dodatek není povinný, chci možnost vybrat jestli chci tisknout měsíc nebo všechny,
                            // pak se musím spočítat poradi vzhledem k JRBU
                            if (typSestavy == 2)
                            {
                                // pocet_dod_Celkem repeats the type 2 count across all objects,
                                // limited to addenda with JRBU > -1; poradiC counts only the view
                                // rows visited.
                                vrData.Tables["Parametry"].Columns.Add("pocet_dod_Celkem", typeof(int));
                                DateTime d_schv = DateTime.MinValue;
                                try //určí schválení aktuálního dodatku
                                {
                                    d_schv = ((System.DateTime)vrData.Tables["Dodatky"].Select("kod=" + (int)TabulkaNastaveni.Rows[0]["akt_dod"])[0]["schvaleno"]).Date;
                                }
                                catch
                                {
                                    //schválení nenalezeno -> nadefinuji ho na nejbližší případný vpřed
                                    DataRow[] foundRows = vrData.Tables["Dodatky"].Select("", "schvaleno desc");
                                    if (foundRows.Length > 0)
                                    {
                                        if (foundRows[0]["schvaleno"] is System.DateTime)
                                        {
                                            d_schv = (System.DateTime)foundRows[0]["schvaleno"];
                                            vrData.Tables["Parametry"].Rows[0]["akt_dod"] = (int)vrData.Tables["Dodatky"].Select("", "schvaleno desc")[0]["kod"];
                                        }
                                        else return null;
                                    }
                                    else return null;
                                }

                                poradi = vrData.Tables["Dodatky"].Select("schvaleno<'" + d_schv + "' and JRBU>-1").Length;

                                DataView dv = new DataView(vrData.Tables["Dodatky"], "schvaleno>='" + d_schv + "' and JRBU>-1",
                                    "schvaleno ASC", DataViewRowState.CurrentRows);

                                dv.Sort = "cislo_objektu, cislo_podobjektu, znacka, nazev ASC";

                                int poradiC = 0;
                                foreach (DataRowView drv in dv)
                                {
                                    poradi++; poradiC++;
                                    if ((int)drv["kod"] == (int)vrData.Tables["Parametry"].Rows[0]["akt_dod"])
                                    {
                                        break;
                                    }
                                }

                                // Deletes from Dodatky every view row that sorts after the current
                                // addendum, leaving poradiC rows; the deleted rows drop out of the
                                // later Select on Dodatky. When the current addendum is not in the
                                // view, poradiC equals the view count and nothing is deleted.
                                while (dv.Count > poradiC)
                                {
                                    dv.Delete(poradiC);
                                }

                                vrData.Tables["Parametry"].Rows[0]["pocet_dod_Celkem"] = poradi;
                            }
                        }

                    }
                    else if (typSestavy == 5)
                    {
                        // v této sestavě se musejí duplikovat položky, pokud se jedná o prvek a zatím žádný dodatek není odsouhlasen=> nezobraz jí
                        if (vrData.Tables["Polozky"].Rows.Count == 0)
                        {
                            return null;
                        }
                    }

                    // přidám prázdný datatable
                    DataTable dttbl = vrData.Tables["Dodatky"].Clone();
                    dttbl.TableName = "AktualniDod";
                    vrData.Tables.Add(dttbl);

                    // 18. 11. 2008- pokud nemám schválený žádný dodatek ani povinný ani nepovinný -> vraj nezobrazí se žádná sestava
                    if (typSestavy == 4
                        && vrData.Tables["Dodatky"].Rows.Count == 0)
                    {
                        vrData = null;
                    }
                    if (typSestavy == 2
                        || typSestavy == 3)
                    {
                        // přidám aktuální dodatek do datatable AktualniDod
                        try
                        {
                            // Imports the Dodatky row of Parametry.akt_dod. Any failure is
                            // swallowed and leaves AktualniDod empty, which for type 2 makes the
                            // result null below.
                            vrData.Tables["AktualniDod"].ImportRow(vrData.Tables["Dodatky"].Select("kod=" + vrData.Tables["Parametry"].Rows[0]["akt_dod"])[0]);
                        }
                        catch { };

                        // 13. 11. nepovinný dodatek a nezvolený ani jeden -> nemůžu tisknout ev. list změn a zápis, protože není znám aktuální dodatek a v tiskovce to pak včechno fuč
                        if (typSestavy == 2)
                        {
                            if (vrData.Tables["AktualniDod"].Rows.Count == 0)
                            {
                                vrData = null;
                            }
                            else if (vrData.Tables["AktualniDod"].Rows[0]["zduvodneni"].ToString().Trim() == "" || vrData.Tables["AktualniDod"].Rows[0]["popis_zmen"].ToString().Trim() == "")
                            {
                                MessageBox.Show(Resource.VratString("resource_PS", "strNeobsahujePopis"));
                                vrData = null;
                            }
                        }
                    }
                }
            }
            // Localization is refreshed on the paths that reach this line, including those where
            // vrData is null.
            UpdateReportObjectsLocalization();
            return vrData;
        }


        #endregion

    }
}
