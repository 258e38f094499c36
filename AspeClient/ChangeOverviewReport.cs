/*
 * Produces the change-overview prints for a building variant, choosing among several annex reports
 * by the Typ_sestavy value in the settings table. For types below 6, VytvorDataSet adds JRBU flags
 * to the settings and requests data from the addenda print call. It then reworks the returned
 * Parametry, Polozky and Dodatky tables, computing addendum ordinal numbers and trimming rows, and
 * it returns null whenever a required piece is missing. Types 6 and above go through the report's
 * own print call with the node and ancestor codes. The Report getter reads the settings and the
 * JRBU_Stavba flag that VytvorDataSet adds, and ClearReport drops the cached report so the next
 * read picks a report for the current type.
 */
using AspeClient.SdileneCtrls;
using System;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.CR_cz.Modul_03_Stavba;
using System.Data;
using AspeSdilene.Enums;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient.zalozkaParametry.Modul_03_Stavba;
using AspeClient.Tools;

namespace AspeClient
{
    class ChangeOverviewReport : ReportBase
    {
        private string _cisloSestavy = "";

        public ChangeOverviewReport(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.TZP_107_ZBV_dle_SGR_18_2013; prvekVlastnost = vstPrvek; CisloSestavy = cislo;
        }

        /// <summary>
        /// Needed when Typ_sestavy changes, because the Report getter only builds a report while
        /// none is cached.
        /// </summary>
        public void ClearReport()
        {
            if (_report != null)
            {
                _report = null;
            }
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // Unlike the other getters, a new settings tab is created on every read. VARIANTA
                // nodes get the change-overview tab; other nodes get the TORLADOR tab bound to this
                // node.
                if (prvekVlastnost.TypPrvku == TYP_UZLU.VARIANTA)
                {
                    _zalozka = new ucPrehledZmenZBV();
                }
                else
                {
                    _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucZBV_dle_SGR_18_2013_TORLADOR(prvekVlastnost);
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

                    // Typ_sestavy must hold an int. Each case sets the report class and the name
                    // under which the data is bound. Any type other than 2 to 6 falls to the empty
                    // report named "xxxx".
                    switch ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    {
                        case 2:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2013();
                            JmenoDataSetu = "priloha2";
                            break;
                        case 4:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_PrehledSchvalenychZmenJRBU_2013();
                            JmenoDataSetu = "priloha4";
                            break;
                        case 3:
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_ZapisSoupisPraci_2013();
                            JmenoDataSetu = "priloha3";
                            break;
                        case 5:
                            // JRBU_Stavba is added to the settings by VytvorDataSet, so for type 5
                            // that method must have run before this getter is first read. A true
                            // value selects the JRBU variant of annex 5.
                            if  (System.Convert.ToBoolean(TabulkaNastaveni.Rows[0]["JRBU_Stavba"]))
                                {
                                _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril5JRBU_2013();
                            }
                            else
                                _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril5_2013();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi";
                            break;
                        case 6:
                            _report = new CR_cz.CR_Prazdny();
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

        public override string CisloSestavy
        {
            get
            {
                // Appends the current type to the stored number. For example, "3.7" with type 2
                // gives "3.7.2".
                return (_cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString());
            }
            set { _cisloSestavy = value; }
        }

        public override System.Data.DataSet VytvorDataSet()
        {
            System.Data.DataSet NoveData = null;
            // The four slots serve the path for type 6 and above; types below 6 replace this with
            // a nine-slot array.
            object[] par = new object[4];
            bool dodatky = true;
            IPrvek stavba_variant = prvekVlastnost;
            // Walks up the Parent links to the nearest IVarianta, which may be the node itself.
            while (!(stavba_variant is IVarianta))
            { 
                stavba_variant = stavba_variant.Parent; 
            }


            // Both flag columns are added only on the first run for this settings table, so later
            // runs keep the values computed then.
            if (!TabulkaNastaveni.Columns.Contains("JRBU_Firma"))
            {
                TabulkaNastaveni.Columns.Add("JRBU_Firma", typeof(System.Boolean));
                TabulkaNastaveni.Rows[0]["JRBU_Firma"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JRBU;
            }
            if (!TabulkaNastaveni.Columns.Contains("JRBU_Stavba"))
            {
                TabulkaNastaveni.Columns.Add("JRBU_Stavba", typeof(System.Boolean));
                // Any failure in reading or casting "pouzivat_jrbu" stores false instead.
                try
                {

                    TabulkaNastaveni.Rows[0]["JRBU_Stavba"] = ((bool)((IVarianta)stavba_variant).VratVlastnost("pouzivat_jrbu"));

                }
                catch
                {
                    TabulkaNastaveni.Rows[0]["JRBU_Stavba"] = false;
                }
            }



            int kod_stavby = ((IVarianta)stavba_variant).KodRStrom;
            // Queries the server function uf_nasledniky for the building code with the argument
            // 15. An empty result clears dodatky, and for types below 6 the method then returns
            // null without any print call.
            if (((IVarianta)stavba_variant).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + kod_stavby + ",15)").Tables[0].Rows.Count == 0)
            {
                dodatky = false;
            }
            if (TabulkaNastaveni != null)
            {
                int typ_sestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                if (typ_sestavy < 6)
                {
                    if (dodatky)
                    {
                        // The slots for the addenda print are: 0 node, 1 zero, 2 selected addenda,
                        // 3 type, 4 akt_dod, 5 datum, 6 tisk_akt, 7 zarad_neschvalene, 8
                        // zhotovitel_typ. Slots 2, 5 and 6 stay null when their settings are
                        // absent.
                        par = new object[9];
                        par[0] = prvekVlastnost;
                        par[1] = 0;
                        // Without a "datum" column the selection of addenda is sent, and an empty
                        // selection ends with null. chci_dodatky must be an int array, or the cast
                        // throws.
                        if (!TabulkaNastaveni.Columns.Contains("datum"))
                        {
                            if (((int[])TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length != 0)
                            {
                                par[2] = TabulkaNastaveni.Rows[0]["chci_dodatky"];
                            }
                            else
                            {
                                return null;
                            }
                        }
                        if (TabulkaNastaveni.Columns.Contains("zhotovitel_typ"))
                        {
                            par[8] = TabulkaNastaveni.Rows[0]["zhotovitel_typ"];
                        }
                        else
                        {
                            par[8] = 0;
                        }
                        par[3] = TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                        par[4] = TabulkaNastaveni.Rows[0]["akt_dod"];
                        if (TabulkaNastaveni.Columns.Contains("datum"))
                        {
                            par[5] = TabulkaNastaveni.Rows[0]["datum"];
                        }
                        if (TabulkaNastaveni.Columns.Contains("tisk_akt"))
                        {
                            par[6] = TabulkaNastaveni.Rows[0]["tisk_akt"];
                        }
                        par[7] = TabulkaNastaveni.Rows[0]["zarad_neschvalene"];

                        // The addenda print type is used here, not the report's own type. A copy
                        // of the settings is added so TabulkaNastaveni can still join later
                        // datasets.
                        NoveData = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TZP_094_CR_Zavazek_listMAT, par);
                        NoveData.Tables.Add(TabulkaNastaveni.Copy());
                        UpdateReportObjectsLocalization();

                        // Types 0 and 5 regroup the third group of the report (index 2). The group
                        // uses por_cislo when Parametry.Por_cislo is the string "true" and znacka
                        // otherwise. Reading Report here builds and caches it if needed.
                        if (typ_sestavy == 0 || typ_sestavy == 5)
                        {
                            string por_cislo = (string)NoveData.Tables["Parametry"].Rows[0]["Por_cislo"];
                            FieldDefinition poleSkupiny;
                            if (por_cislo == "true")
                            {
                                poleSkupiny = ((ReportDocument)Report).Database.Tables["Polozky"].Fields["por_cislo"];
                            }
                            else
                            {
                                poleSkupiny = ((ReportDocument)Report).Database.Tables["Polozky"].Fields["znacka"];
                            }
                            ((ReportDocument)Report).DataDefinition.Groups[2].ConditionField = poleSkupiny;
                        }

                        // When the server returns no "Parametry" table, a one-row table with
                        // Renvevo "False" is merged in, so the lines below always find row 0.
                        if (NoveData.Tables.Contains("Parametry"))
                        {
                            NoveData.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                        }
                        else
                        {
                            System.Data.DataTable parametryDod = new DataTable("Parametry");
                            parametryDod.Columns.Add("Renvevo", typeof(string));
                            DataRow radekDod = parametryDod.NewRow();
                            radekDod["Renvevo"] = "False";
                            parametryDod.Rows.Add(radekDod);
                            parametryDod.AcceptChanges();
                            NoveData.Merge(parametryDod);
                        }
                        // When the server supplied Parametry, Renvevo stays DBNull unless the
                        // module flag sets it to "True".
                        if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Renvevo && NoveData.Tables.Contains("Parametry"))
                        {
                            NoveData.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
                        }

                        // Soupis_cislo receives the trimmed znacka of the current addendum. Any
                        // failure of the lookup is ignored, and the column then stays DBNull.
                        NoveData.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                        try
                        {
                            DataRow[] radky = NoveData.Tables["Dodatky"].Select("kod=" + NoveData.Tables["Parametry"].Rows[0]["akt_dod"]);
                            if (radky.Length > 0)
                            {
                                NoveData.Tables["Parametry"].Rows[0]["Soupis_cislo"] = radky[0]["znacka"].ToString().Trim();
                            }
                        }
                        catch { }

                        // Jen_zmenene must hold the string "true" for Equals to match. The loop
                        // runs backwards so that RemoveAt does not shift rows not yet checked.
                        // Example: Polozky kods 1, 2 and 3 with PolozkyDodatku k_polozka 2 leaves
                        // only the row with kod 2.
                        if (!TabulkaNastaveni.Columns.Contains("datum") && NoveData.Tables["Parametry"].Rows[0]["Jen_zmenene"].Equals("true"))
                        {
                            System.Collections.ArrayList zmeneneID = new System.Collections.ArrayList();
                            foreach (DataRow polozkaDod in NoveData.Tables["PolozkyDodatku"].Rows)
                            {
                                zmeneneID.Add((int)polozkaDod["k_polozka"]);
                            }
                            for (int p = NoveData.Tables["Polozky"].Rows.Count - 1; p >= 0; p--)
                            {
                                if (!zmeneneID.Contains((int)NoveData.Tables["Polozky"].Rows[p]["kod"]))
                                {
                                    NoveData.Tables["Polozky"].Rows.RemoveAt(p);
                                }
                            }
                        }

                        // Computes pocet_dod_Ob, the ordinal of the current addendum, only when no
                        // date is set. With a date, the column is not added.
                        if (typ_sestavy == 2 || typ_sestavy == 3 || typ_sestavy == 4)
                        {
                            if (!TabulkaNastaveni.Columns.Contains("datum"))
                            {
                                int pozdejsi_dod = 0;
                                NoveData.Tables["Parametry"].Columns.Add("pocet_dod_Ob", typeof(int));
                                if (typ_sestavy == 2)
                                {
                                    // Annex 2 needs a contract date. Without one, the user is told
                                    // and nothing is printed.
                                    if (NoveData.Tables["Zakazka"].Rows[0]["datum_smlouvy"] == DBNull.Value || NoveData.Tables["Zakazka"].Rows[0]["datum_smlouvy"] == null)
                                    {
                                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeniVyplnenDatumSmlouvy"), "Aspe");
                                        return null;
                                    }
                                    DateTime schvalenoAktDod = DateTime.MinValue;
                                    // Uses the date part of the current addendum's approval. If
                                    // the lookup fails, the most recently approved addendum
                                    // becomes current, is written back to Parametry.akt_dod, and
                                    // its full timestamp is used. With no addenda, or no date on
                                    // that addendum, the method returns null.
                                    try
                                    {
                                        schvalenoAktDod = ((DateTime)NoveData.Tables["Dodatky"].Select("kod=" + (int)TabulkaNastaveni.Rows[0]["akt_dod"])[0]["schvaleno"]).Date;
                                    }
                                    catch
                                    {
                                        DataRow[] rr = NoveData.Tables["Dodatky"].Select("", "schvaleno desc");
                                        if (rr.Length == 0 || !(rr[0]["schvaleno"] is DateTime))
                                        {
                                            return null;
                                        }
                                        schvalenoAktDod = (DateTime)rr[0]["schvaleno"];
                                        NoveData.Tables["Parametry"].Rows[0]["akt_dod"] = (int)rr[0]["kod"];
                                    }

                                    int mojek_objektu = 0;
                                    try
                                    {
                                        // The k_objektu of the current addendum limits the count
                                        // to addenda of that object.
                                        mojek_objektu = (int)NoveData.Tables["Dodatky"].Select("kod = " + NoveData.Tables["Parametry"].Rows[0]["akt_dod"])[0]["k_objektu"];
                                    }
                                    catch
                                    {
                                        return null;
                                    }

                                    // Counts that object's addenda approved before the date. It
                                    // then walks those approved on or after the date, in the order
                                    // set by Sort, up to and including the current one. Example: 2
                                    // earlier addenda, with the current one third in the view,
                                    // gives 5. If the current one is absent, every row in the view
                                    // is counted.
                                    pozdejsi_dod = NoveData.Tables["Dodatky"].Select("schvaleno<'" + schvalenoAktDod + "' and k_objektu=" + mojek_objektu).Length;
                                    System.Data.DataView vhodneDodatky = new DataView(NoveData.Tables["Dodatky"], "k_objektu = " + mojek_objektu + " and schvaleno>='" + schvalenoAktDod + "'", "schvaleno ASC", DataViewRowState.CurrentRows);
                                    // This sort replaces the "schvaleno ASC" order given to the
                                    // constructor.
                                    vhodneDodatky.Sort = "cislo_objektu, cislo_podobjektu, znacka, nazev ASC";
                                    foreach (System.Data.DataRowView dr in vhodneDodatky)
                                    {
                                        pozdejsi_dod = pozdejsi_dod + 1;
                                        if ((int)dr["kod"] == (int)NoveData.Tables["Parametry"].Rows[0]["akt_dod"])
                                        {
                                            break;
                                        }
                                    }
                                    NoveData.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = pozdejsi_dod;
                                }
                                else
                                {
                                    // For types 3 and 4 the ordinal is the 1-based position of
                                    // akt_dod in the selection. For example, [10, 12, 15] with
                                    // akt_dod 12 gives 2, and an absent code gives the array
                                    // length.
                                    foreach (int kod_Dod in (int[])TabulkaNastaveni.Rows[0]["chci_dodatky"])
                                    {
                                        pozdejsi_dod = pozdejsi_dod + 1;
                                        if (kod_Dod == (int)TabulkaNastaveni.Rows[0]["akt_dod"])
                                        {
                                            break;
                                        }
                                    }
                                    NoveData.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = pozdejsi_dod;
                                }
                                // pocet_dod_Celkem repeats the count across all objects, keeping
                                // only addenda with JRBU above -1.
                                if (typ_sestavy == 2)
                                {
                                    NoveData.Tables["Parametry"].Columns.Add("pocet_dod_Celkem", typeof(int));
                                    DateTime schvalenoCelkem = DateTime.MinValue;
                                    try
                                    {
                                        // This is the same lookup and fallback as above, so
                                        // akt_dod may already have been replaced there.
                                        schvalenoCelkem = ((DateTime)NoveData.Tables["Dodatky"].Select("kod=" + (int)TabulkaNastaveni.Rows[0]["akt_dod"])[0]["schvaleno"]).Date;
                                    }
                                    catch
                                    {
                                        DataRow[] rr = NoveData.Tables["Dodatky"].Select("", "schvaleno desc");
                                        if (rr.Length == 0 || !(rr[0]["schvaleno"] is DateTime))
                                        {
                                            return null;
                                        }
                                        schvalenoCelkem = (DateTime)rr[0]["schvaleno"];
                                        NoveData.Tables["Parametry"].Rows[0]["akt_dod"] = (int)rr[0]["kod"];
                                    }
                                    pozdejsi_dod = NoveData.Tables["Dodatky"].Select("schvaleno<'" + schvalenoCelkem + "' and JRBU>-1").Length;
                                    System.Data.DataView vhodneDodatky = new DataView(NoveData.Tables["Dodatky"], "schvaleno>='" + schvalenoCelkem.ToString() + "' and JRBU>-1", "schvaleno ASC", DataViewRowState.CurrentRows);
                                    vhodneDodatky.Sort = "cislo_objektu, cislo_podobjektu, znacka, nazev ASC";
                                    int tiskne = 0;
                                    foreach (System.Data.DataRowView dr in vhodneDodatky)
                                    {
                                        pozdejsi_dod = pozdejsi_dod + 1;
                                        tiskne = tiskne + 1;
                                        if ((int)dr["kod"] == (int)NoveData.Tables["Parametry"].Rows[0]["akt_dod"])
                                        {
                                            break;
                                        }
                                    }
                                    // Deleting through the view marks the rows after the current
                                    // addendum as deleted in Dodatky. The CurrentRows view then
                                    // drops them, so its count shrinks until only the first tiskne
                                    // rows remain. Example: 5 rows with the current one second
                                    // leaves 2.
                                    while (vhodneDodatky.Count > tiskne)
                                    {
                                        vhodneDodatky.Delete(tiskne);
                                    }
                                    NoveData.Tables["Parametry"].Rows[0]["pocet_dod_Celkem"] = pozdejsi_dod;
                                }
                            }
                        }

                        // An annex 5 without items returns null before any further tables are
                        // added.
                        if (typ_sestavy == 5 && NoveData.Tables["Polozky"].Rows.Count == 0)
                        {
                            return null;
                        }

                        // AktualniDod is an empty table with the Dodatky columns. It is added for
                        // every type below 6 and is filled below only for types 2 and 3.
                        System.Data.DataTable defAktDod = NoveData.Tables["Dodatky"].Clone();
                        defAktDod.TableName = "AktualniDod";
                        NoveData.Tables.Add(defAktDod);

                        // Annex 4 with no addenda yields null.
                        if (typ_sestavy == 4 && NoveData.Tables["Dodatky"].Rows.Count == 0)
                        {
                            NoveData = null;
                        }

                        if (typ_sestavy == 2 || typ_sestavy == 3)
                        {
                            try
                            {
                                // Imports the current addendum's row. A missing row or akt_dod
                                // value leaves the table empty without an error.
                                defAktDod.ImportRow(NoveData.Tables["Dodatky"].Select("kod=" + NoveData.Tables["Parametry"].Rows[0]["akt_dod"])[0]);
                            }
                            catch { }
                            if (typ_sestavy == 2)
                            {
                                // Annex 2 needs that row with non-blank zduvodneni and popis_zmen.
                                // Otherwise null is returned, after a message when the text is
                                // blank.
                                if (defAktDod.Rows.Count == 0)
                                {
                                    NoveData = null;
                                }
                                else if (defAktDod.Rows[0]["zduvodneni"].ToString().Trim() == "" || defAktDod.Rows[0]["popis_zmen"].ToString().Trim() == "")
                                {
                                    System.Windows.Forms.MessageBox.Show(AspeClient.Tools.Resource.VratString("resource_PS", "strNeobsahujePopis"));
                                    NoveData = null;
                                }
                            }
                        }
                    }
                    UpdateReportObjectsLocalization();
                    return NoveData;
                }

                par[0] = prvekVlastnost;
                // Types 6 and above reach here. The server receives the node, the type, the
                // VARIANTA code and, for TORLADOR nodes only, the TORLADOR code; otherwise DBNull.
                if (TabulkaNastaveni.Rows[0]["Typ_sestavy"] != DBNull.Value)
                {
                    par[1] = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                }
                else
                {
                    par[1] = 1;
                };

                // par[2] gets the "kod" of the VARIANTA ancestor and stays null when that value is
                // DBNull.
                DataSet tmp =VratPredchudceTypu(prvekVlastnost, TYP_UZLU.VARIANTA).VratVlastnosti("kod");
                if (tmp.Tables[0].Rows[0]["kod"] != DBNull.Value)
                {
                    par[2] = tmp.Tables[0].Rows[0]["kod"];
                }

                IPrvek akt_prvek=prvekVlastnost;

                if (akt_prvek.TypPrvku==TYP_UZLU.TORLADOR)
                {
                    tmp = VratPredchudceTypu(akt_prvek, TYP_UZLU.TORLADOR).VratVlastnosti("kod");
                    if (tmp.Tables[0].Rows[0]["kod"] != DBNull.Value)
                    {
                        par[3] = tmp.Tables[0].Rows[0]["kod"];
                    }
                    else
                    {
                        par[3] = DBNull.Value;
                    }
                }
                else
                {
                    par[3] = DBNull.Value;
                }
                // The result is returned only when the server sends at least one table. It then
                // gets a copy of the settings, and AcceptChanges marks all rows unchanged.
                NoveData = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.TZP_107_ZBV_dle_SGR_18_2013, par);
                if (TabulkaNastaveni != null)
                {
                    if (NoveData != null)
                    {
                        if (NoveData.Tables.Count > 0)
                        {
                            NoveData.Tables.Add(TabulkaNastaveni.Copy());
                            NoveData.AcceptChanges();

                            return NoveData;
                        }
                        else
                        {
                            NoveData = null;
                            return NoveData;
                        }
                    }
                    else
                    {
                        NoveData = null;
                        return NoveData;
                    }
                }
                else
                {
                    NoveData = null;
                    return NoveData;
                }
            }
            return null;
        }
    }
}
