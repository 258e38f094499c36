/*
 * Builds a family of change sheet reports. The Typ_sestavy value in the first settings row picks
 * the Crystal report class, the dataset name, the report number suffix and the data path.
 * VytvorDataSet sends the settings to ModulASPESpravce.Tisk in one of two shapes. Types 3, 5, 6,
 * 7, 10 and 11 use the supplement group print and are trimmed in place; other types below 19 use
 * the record sheet print. Report is created lazily and kept until ClearReport drops it, and
 * VytvorDataSet itself reads Report to switch grouping fields. Each dataset it returns carries a
 * copy of the settings table.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient
{
    class ChangeSheetReport2: ReportBase
    {
        /// <summary>
        /// Base report number from the constructor; the CisloSestavy getter appends a suffix
        /// derived from Typ_sestavy on every read.
        /// </summary>
        string _cisloSestavy = "";

        // konstruktor pro report 117
        public ChangeSheetReport2(string cislo, IPrvek vstPrvek)
        {
            Jmeno = TISK_TYP_SESTAVY.VZA_Eviden_listReports;
            prvekVlastnost = vstPrvek;
            // Goes through the overriding setter, which stores only the base number, so the suffix
            // can follow later changes to the settings.
            CisloSestavy = cislo;
        }

        /// <summary>
        /// Closes and disposes the cached Crystal report and clears the field, so the next read of
        /// Report builds a fresh instance for the current Typ_sestavy; the forced collection and
        /// finalizer wait run only when a report existed.
        /// </summary>
        public void ClearReport()
        {
            if (_report != null)
            {
                _report.Close();
                _report.Dispose();
                _report = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        // literální ovládací prvek (rd) pro zadání parametrů
        public override Control ZalozkaNastaveniSestavy 
        {
            get
            {
                // A new control is created on every read rather than reused from _zalozka. A
                // variant element gets the group overview control fed with its own supplements.
                // Any other element climbs Parent links to the nearest variant, or to the root
                // when none exists, and the second control receives both the original element and
                // that variant's supplements.
                if (this.prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Varianta)
                {
                    var dat = ((IVarianta)prvekVlastnost).VratDodatky3151();
                    _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucPrehledSkupinZmen(dat, "3.6.18");
                }
                else
                {
                    IPrvek rodic = prvekVlastnost;
                    while ((rodic.Parent != null) && (rodic.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)) rodic = rodic.Parent;

                    var dat = ((IVarianta)rodic).VratDodatky3151();
                    _zalozka = new AspeClient.zalozkaParametry.Modul_03_Stavba.ucZBV_dle_SGR_18_2016_TORLADOR(prvekVlastnost, dat, "3.6.18");
                }
                return _zalozka;
            }
        }
        // vrací vlastní inicializovaný report v závislosti na požadavcích uživatele
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                // The report is built once; changing Typ_sestavy afterwards has no effect until
                // ClearReport resets _report.
                if (_report == null)
                {
                    // Types 4 and 5 share one report class. Type 10 creates nothing, so _report
                    // stays null and the next read tries again. Any value without its own case,
                    // for example 0, 9 or 11, gets CR_Prazdny.
                    switch ((int) TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                    { 
                        case 3:
                        {
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2016p3();
                            JmenoDataSetu = "priloha2";
                            break;
                        }
                        case 4:
                        case 5:
                        {
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2016pr5();
                            JmenoDataSetu = "priloha2";
                            break;
                        }
                        case 6:
                        {
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2016pr6();
                            JmenoDataSetu = "priloha2";
                            break;
                        }
                        case 7:
                        {
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2016pr7();
                            JmenoDataSetu = "priloha2";
                            break;
                        }
                        case 8:
                        {
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_ZapisSoupisPraci_2016pr8();
                            JmenoDataSetu = "Prehled_Kateg_praci_ve_Zmenach";
                            break;
                        }
                        case 10:
                        {
                            break;
                        }
                        case 15:
                        {
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2016();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi15";
                            break;
                        }
                        case 16:
                        {
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2016_vsechnySkupiny();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi16";
                            break;
                        }
                        case 17:
                        {
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2016v2();
                            JmenoDataSetu = "zmena_soupisu_mnozstvi17";
                            break;
                        }
                        case 18:
                        {
                            _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2016_SOD();
                            break;
                        }
                        default:
                        {
                            _report = new AspeClient.CR_cz.CR_Prazdny();
                            JmenoDataSetu = "xxxx";
                            break;
                        }
                    }
                }
                return _report;
            }
        }
        public override string CisloSestavy
        {
            get
            {
                // Every type above 14 shares the suffix .9, and the others use their own number:
                // with base "3.6", type 5 reads "3.6.5" and type 16 reads "3.6.9". Reading the
                // number indexes Rows[0], so the settings table must already hold a row.
                if ((int) TabulkaNastaveni.Rows[0]["Typ_sestavy"] > 14) return this._cisloSestavy + ".9";
                return this._cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"];
            }
            set
            {
                this._cisloSestavy = value;
            }
        }

        // sesbírá data pro sestavu
        public override System.Data.DataSet VytvorDataSet()
        {
            System.Data.DataSet data = null;
            // Five slots are allocated, but the group path fills only the first two; the record
            // sheet path replaces the array with nine slots.
            var param = new object[5];

            // jeLheta tells whether uf_nasledniky(kod, 15) returns any row for the nearest
            // variant's tree code. It matters only on the record sheet path, where false leaves
            // data null and null is returned.
            bool jeLheta = true;
            IPrvek pomPrvek = prvekVlastnost;
            while (!(pomPrvek is IVarianta)) pomPrvek = pomPrvek.Parent;
            // The loop above stops at the element itself or at its nearest IVarianta ancestor, and
            // that node's KodRStrom is spliced into the query text.
            int kod = ((IRstrom)(IVarianta)pomPrvek).KodRStrom;
            if (((IVarianta)pomPrvek).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + kod + ",15)").Tables[0].Rows.Count == 0)
            {
                jeLheta = false;
            }

            // Without a settings table nothing is requested and the method returns null.
            if (TabulkaNastaveni != null)
            {
                int typSestavy = (int) TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                // These six types take the supplement group print and always return from inside
                // this branch.
                if ((typSestavy == 10) || (typSestavy == 3) || (typSestavy == 5) || (typSestavy == 6) || (typSestavy == 7) || (typSestavy == 11))
                {
                    IPrvek rodic = prvekVlastnost;
                    while (rodic.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta) rodic = rodic.Parent;
                    // Types 10 and 11 pass the nearest variant, and the other four pass the
                    // selected element itself; param[1] carries the chosen supplements from the
                    // settings row.
                    if ((typSestavy == 10) || typSestavy == 11)
                        param[0] = rodic;
                    else
                    {
                        param[0] = prvekVlastnost;
                    }
                    param[1] = TabulkaNastaveni.Rows[0]["Dodatky"];

                    data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.VZA_PrehlSkupinZmenReports, param);

                    if (data != null)
                    {
                        // Only types 3, 5, 6 and 7 get the AktualniDod table, the group
                        // descriptions and the ordinal; types 10 and 11 go straight to the final
                        // settings copy.
                        if ((typSestavy == 3) || (typSestavy == 5) || (typSestavy == 6) || (typSestavy == 7))
                        {
                            // Type 7 prunes Skupiny. Groups 1 and 6 are always removed, and groups
                            // 0 and 2 to 5 are removed only when the current supplement (akt_dod)
                            // has zero in both the _kl and _zap columns of that group. Each loop
                            // deletes one row and selects again. DataTable.Select skips rows
                            // marked Deleted, so the loop ends once none remain, and AcceptChanges
                            // before returning removes them for good.
                            if (typSestavy == 7)
                            {
                                DataRow[] rows = data.Tables["Skupiny"].Select("znacka = '1'");
                                while (rows.Length != 0)
                                {
                                    rows[0].Delete();
                                    rows = data.Tables["Skupiny"].Select("znacka = '1'");
                                }
                                rows = data.Tables["Skupiny"].Select("znacka = '6'");
                                while (rows.Length != 0)
                                {
                                    rows[0].Delete();
                                    rows = data.Tables["Skupiny"].Select("znacka = '6'");
                                }

                                // Example: if the akt_dod row has nula_kl 0 and nula_zap 0, this
                                // select returns nothing and every group 0 row is deleted; a
                                // nonzero value in either column keeps them.
                                rows = data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (nula_kl<>0 or nula_zap<>0)");
                                if (rows.Length == 0)
                                {
                                    rows = data.Tables["Skupiny"].Select("znacka = '0'");
                                    while (rows.Length != 0)
                                    {
                                        rows[0].Delete();
                                        rows = data.Tables["Skupiny"].Select("znacka = '0'");
                                    }
                                }

                                rows = data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (dva_kl<>0 or dva_zap<>0)");
                                if (rows.Length == 0)
                                {
                                    rows = data.Tables["Skupiny"].Select("znacka = '2'");
                                    while (rows.Length != 0)
                                    {
                                        rows[0].Delete();
                                        rows = data.Tables["Skupiny"].Select("znacka = '2'");
                                    }
                                }

                                rows = data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (tri_kl<>0 or tri_zap<>0)");
                                if (rows.Length == 0)
                                {
                                    rows = data.Tables["Skupiny"].Select("znacka = '3'");
                                    while (rows.Length != 0)
                                    {
                                        rows[0].Delete();
                                        rows = data.Tables["Skupiny"].Select("znacka = '3'");
                                    }
                                }

                                rows = data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (ctyri_kl<>0 or ctyri_zap<>0)");
                                if (rows.Length == 0)
                                {
                                    rows = data.Tables["Skupiny"].Select("znacka = '4'");
                                    while (rows.Length != 0)
                                    {
                                        rows[0].Delete();
                                        rows = data.Tables["Skupiny"].Select("znacka = '4'");
                                    }
                                }

                                rows = data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] + " and (pet_kl<>0 or pet_zap<>0)");
                                if (rows.Length == 0)
                                {
                                    rows = data.Tables["Skupiny"].Select("znacka = '5'");
                                    while (rows.Length != 0)
                                    {
                                        rows[0].Delete();
                                        rows = data.Tables["Skupiny"].Select("znacka = '5'");
                                    }
                                }
                            }

                            DataTable tabulkaAkt;
                            // AktualniDod copies the Dodatky schema and receives only the current
                            // supplement's row; indexing [0] throws when no Dodatky row has kod
                            // equal to akt_dod.
                            tabulkaAkt = data.Tables["dodatky"].Clone();
                            tabulkaAkt.TableName = "AktualniDod";
                            data.Tables.Add(tabulkaAkt);
                            data.Tables["AktualniDod"].ImportRow(data.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"])[0]);

                            // One text column per group marker 0 to 6, filled below from Popisy
                            // for the current supplement.
                            data.Tables["AktualniDod"].Columns.Add("popis0", typeof(string));
                            data.Tables["AktualniDod"].Columns.Add("popis1", typeof(string));
                            data.Tables["AktualniDod"].Columns.Add("popis2", typeof(string));
                            data.Tables["AktualniDod"].Columns.Add("popis3", typeof(string));
                            data.Tables["AktualniDod"].Columns.Add("popis4", typeof(string));
                            data.Tables["AktualniDod"].Columns.Add("popis5", typeof(string));
                            data.Tables["AktualniDod"].Columns.Add("popis6", typeof(string));

                            int kodDodatku = Convert.ToInt32(TabulkaNastaveni.Rows[0]["akt_dod"]);
                            DataRow aktualniDod = data.Tables["AktualniDod"].Rows[0];
                            // Each loop assigns every matching Popisy row in turn, so the last
                            // match wins, and a marker with no match leaves its column DBNull.
                            foreach (DataRow popis in data.Tables["Popisy"].Select("znacka_skupiny='0' and kod_dodatek =" + kodDodatku)) {
                                aktualniDod["popis0"] = popis["popis"];
                            }
                            foreach (DataRow popis in data.Tables["Popisy"].Select("znacka_skupiny='1' and kod_dodatek =" + kodDodatku)) {
                                aktualniDod["popis1"] = popis["popis"];
                            }
                            foreach (DataRow popis in data.Tables["Popisy"].Select("znacka_skupiny='2' and kod_dodatek =" + kodDodatku)) {
                                aktualniDod["popis2"] = popis["popis"];
                            }
                            foreach (DataRow popis in data.Tables["Popisy"].Select("znacka_skupiny='3' and kod_dodatek =" + kodDodatku)) {
                                aktualniDod["popis3"] = popis["popis"];
                            }
                            foreach (DataRow popis in data.Tables["Popisy"].Select("znacka_skupiny='4' and kod_dodatek =" + kodDodatku)) {
                                aktualniDod["popis4"] = popis["popis"];
                            }
                            foreach (DataRow popis in data.Tables["Popisy"].Select("znacka_skupiny='5' and kod_dodatek =" + kodDodatku)) {
                                aktualniDod["popis5"] = popis["popis"];
                            }
                            foreach (DataRow popis in data.Tables["Popisy"].Select("znacka_skupiny='6' and kod_dodatek =" + kodDodatku)) {
                                aktualniDod["popis6"] = popis["popis"];
                            }

                            // The columns are added only when missing, so repeated calls on the
                            // same settings table do not hit a duplicate column error.
                            if (!TabulkaNastaveni.Columns.Contains("pocet_dod_Ob"))
                                TabulkaNastaveni.Columns.Add("pocet_dod_Ob", typeof(int));
                            if (!TabulkaNastaveni.Columns.Contains("Renvevo"))
                                TabulkaNastaveni.Columns.Add("Renvevo", typeof(string));
                            // pocet_dod_Ob is the current supplement's ordinal: the count of
                            // supplements whose dat_vyprac is not later and whose znacka is lower
                            // than the current row's, plus one. Two such earlier rows give 3.
                            TabulkaNastaveni.Rows[0]["pocet_dod_Ob"] =
                                data.Tables["Dodatky"].Select("dat_vyprac<='" + data.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' and znacka<'" + data.Tables["AktualniDod"].Rows[0]["znacka"] + "'").Length + 1;
                        }
                        if ((typSestavy == 5) || (typSestavy == 6) || (typSestavy == 7))
                        {
                            // For types 5, 6 and 7 an empty AktualniDod turns the whole result
                            // into null.
                            if (data.Tables["AktualniDod"].Rows.Count == 0)
                            {
                                data = null;
                            }
                        }
                    }

                    if ((TabulkaNastaveni != null) && (data != null) && (data.Tables.Count > 0))
                    {
                        // A copy is attached because a DataTable can belong to only one DataSet.
                        // AcceptChanges then commits the pruning deletions so the report sees only
                        // the remaining rows. A null result, or one with no tables, gives null.
                        data.Tables.Add(TabulkaNastaveni.Copy());
                        data.AcceptChanges();
                        return data;
                    }
                    return null;
                }
                else if (typSestavy < 19)
                {
                    // ostatní sestavy
                    if (jeLheta)
                    {
                        // The record sheet print takes nine positional parameters; slot 1 is
                        // always 0, and slots left unset stay null.
                        param = new object[9];
                        param[0] = prvekVlastnost;
                        param[1] = 0;
                        if (TabulkaNastaveni != null)
                        {
                            // Without a datum column the request is made by chosen supplements,
                            // and chci_dodatky must be a non-empty int array, otherwise nothing is
                            // printed. With datum, slot 2 stays null and slot 5 carries the date
                            // instead.
                            if (!TabulkaNastaveni.Columns.Contains("datum"))
                            {
                                if (((int[])TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length != 0)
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
                                // zhotovitel_typ is passed when the settings have it; otherwise 0
                                // is sent.
                                param[8] = TabulkaNastaveni.Rows[0]["zhotovitel_typ"];
                            }
                            else
                            {
                                param[8] = 0;
                            }

                            param[3] = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                            param[4] = TabulkaNastaveni.Rows[0]["akt_dod"];
                            if (TabulkaNastaveni.Columns.Contains("datum")) param[5] = TabulkaNastaveni.Rows[0]["datum"];
                            // Only type 17 passes tisk_akt as set; other types send 1, and without
                            // the column slot 6 stays null.
                            if (TabulkaNastaveni.Columns.Contains("tisk_akt"))
                            {
                                if (typSestavy == 17)
                                {
                                    param[6] = TabulkaNastaveni.Rows[0]["tisk_akt"];
                                }
                                else
                                {
                                    param[6] = 1;
                                }
                            }
                            param[7] = TabulkaNastaveni.Rows[0]["zarad_neschvalene"];
                            data = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.VZA_Eviden_listReports, param);
                            if (data == null) return null;
                            // Attached as a copy so the settings table is not bound to this
                            // dataset.
                            data.Tables.Add(TabulkaNastaveni.Copy());

                            UpdateReportObjectsLocalization();

                            // Types 0, 9 and 15 to 18 switch the item grouping at run time. A
                            // Parametry.Por_cislo value of "true" groups by por_cislo, and
                            // anything else groups by znacka. Reading Report here creates the
                            // report instance if needed; type 15 changes group 4 and the others
                            // change group 2.
                            if (((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 0) || ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 9) ||
                                ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 15) || ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 16) || ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 17) || ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 18))
                            {
                                CrystalDecisions.CrystalReports.Engine.FieldDefinition pole;
                                var jePoradi = (string)data.Tables["Parametry"].Rows[0]["Por_cislo"];
                                if (jePoradi == "true")
                                {
                                    pole = Report.Database.Tables["Polozky"].Fields["por_cislo"];
                                }
                                else
                                {
                                    pole = Report.Database.Tables["Polozky"].Fields["znacka"];
                                }
                                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 15)
                                {
                                    Report.DataDefinition.Groups[4].ConditionField = pole;
                                }
                                else
                                {
                                    Report.DataDefinition.Groups[2].ConditionField = pole;
                                }
                            }
                            // Soupis_cislo gets the trimmed znacka of the Dodatky row whose kod
                            // equals Parametry.akt_dod; any exception is swallowed and leaves the
                            // column DBNull.
                            data.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));
                            try
                            {
                                DataRow[] cislo = data.Tables["Dodatky"].Select("kod=" + data.Tables["Parametry"].Rows[0]["akt_dod"]);
                                if (cislo.Length != 0)
                                {
                                    data.Tables["Parametry"].Rows[0]["Soupis_cislo"] = cislo[0]["znacka"].ToString().Trim();
                                }
                            }
                            catch { }

                            if (!TabulkaNastaveni.Columns.Contains("datum"))
                            {
                                // When only changed items are wanted, Polozky is cut to rows whose
                                // kod appears among PolozkyDodatku.k_polozka. The loop runs
                                // backwards because RemoveAt shifts the indexes of later rows.
                                if (data.Tables["Parametry"].Rows[0]["Jen_zmenene"].Equals("true"))
                                {
                                    System.Collections.ArrayList pomPol = new System.Collections.ArrayList();
                                    foreach (DataRow dr in data.Tables["PolozkyDodatku"].Rows)
                                    {
                                        pomPol.Add((int)dr["k_polozka"]);
                                    }
                                    for (int j = data.Tables["Polozky"].Rows.Count - 1; j >= 0; j--)
                                    {
                                        if (!(pomPol.Contains((int)data.Tables["Polozky"].Rows[j]["kod"])))
                                        {
                                            data.Tables["Polozky"].Rows.RemoveAt(j);
                                        }
                                    }
                                }
                            }

                            #region"Vystup 16 a 17"
                            if (((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 8) || ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 15)
                                || ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 16) || ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 17) || ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 18))
                            {
                                if (!TabulkaNastaveni.Columns.Contains("datum"))
                                {
                                    // poradi becomes the 1-based position of akt_dod in
                                    // chci_dodatky. With {12, 15, 20} and akt_dod 15 it is 2, and
                                    // if akt_dod is absent it equals the array length.
                                    int poradi = 0;
                                    if (!TabulkaNastaveni.Columns.Contains("pocet_dod_Ob")) data.Tables["Parametry"].Columns.Add("pocet_dod_Ob", typeof(int));
                                    if (!TabulkaNastaveni.Columns.Contains("pocet_skupin")) data.Tables["Parametry"].Columns.Add("pocet_skupin", typeof(int));
                                    if (!TabulkaNastaveni.Columns.Contains("Skupiny")) data.Tables["Parametry"].Columns.Add("Skupiny", typeof(string));

                                    foreach (int kodDodatek in (int[])TabulkaNastaveni.Rows[0]["chci_dodatky"])
                                    {
                                        poradi++;
                                        if (kodDodatek == (int)TabulkaNastaveni.Rows[0]["akt_dod"]) break;
                                    }
                                    data.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = poradi;

                                    if (typSestavy == 15 || typSestavy == 16 || typSestavy == 17 || typSestavy == 18)
                                    {
                                        if (data.Tables.Contains("Skupiny"))
                                        {
                                            // pocet_skupin counts the Skupiny rows, and Skupiny
                                            // joins their trimmed znacka values with commas,
                                            // giving "A, B" for two groups; without a Skupiny
                                            // table both stay unset.
                                            data.Tables["Parametry"].Rows[0]["pocet_skupin"] = data.Tables["Skupiny"].Rows.Count;
                                            string text = string.Empty;
                                            foreach (DataRow radek in data.Tables["Skupiny"].Rows)
                                            {
                                                if (text == string.Empty)
                                                {
                                                    text = radek["znacka"].ToString().TrimEnd();
                                                }
                                                else
                                                {
                                                    text = text + ", " + radek["znacka"].ToString().TrimEnd();
                                                }
                                            }
                                            data.Tables["Parametry"].Rows[0]["Skupiny"] = text;
                                        }
                                    }
                                }
                            }
                            #endregion
                            #region "Vystup 17"
                            if (typSestavy == 15 || typSestavy == 16 || typSestavy == 17 || typSestavy == 18)
                            {
                                // Types 15 to 18 print nothing when no items remain, including
                                // after the changed-only filter above.
                                if (data.Tables["Polozky"].Rows.Count == 0)
                                {
                                    return null;
                                }
                            }
                            #endregion

                            #region"Typova Zmena"
                            // Every type on this path gets an AktualniDod table with the Dodatky
                            // schema, but only type 8 fills it with the current supplement row; a
                            // failed lookup is swallowed and the table stays empty.
                            DataTable tabulkaAkt;
                            tabulkaAkt = data.Tables["Dodatky"].Clone();
                            tabulkaAkt.TableName = "AktualniDod";
                            data.Tables.Add(tabulkaAkt);
                            if (((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 8))
                            {
                                try
                                {
                                    data.Tables["AktualniDod"].ImportRow(data.Tables["Dodatky"].Select("kod=" + data.Tables["Parametry"].Rows[0]["akt_dod"])[0]);
                                }
                                catch { }
                            }
                            #endregion
                        }
                    }
                    // Also reached when jeLheta is false, in which case data is still null and
                    // null is returned.
                    UpdateReportObjectsLocalization();

                    return data;
                }

                // Types 19 and above have no data path.
                data = null;
                return data;
            }
            else
            {
                // Parametry je null
                data = null;
                return data;
            }
        }
    }
}
