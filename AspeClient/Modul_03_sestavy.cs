/*
 * Builds print data and Crystal Reports layouts for four reports: construction change records,
 * department rights, and two closing-report variants (objects and items). Each class pairs a
 * settings control (ZalozkaNastaveniSestavy), a cached report object (Report), a report number
 * (CisloSestavy) and a data-building method (VytvorDataSet) that fetches tables through
 * aspe.ModulASPESpravce.Tisk. ConstructionChangeReport makes all of its choices from the int in
 * column Typ_sestavy of row 0 of TabulkaNastaveni, so that table must be filled before Report,
 * CisloSestavy or VytvorDataSet is read. Report is created once and kept until ClearReport sets it
 * back to null, so changing Typ_sestavy alone does not change the layout. Most non-null data sets
 * returned here carry a copy of TabulkaNastaveni as an extra table, so the layout can read the
 * settings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AspeServer.Interface;
using System.Data;
using aspe = AspeClient.Tools.SdileneObjekty;

namespace AspeClient
{
    /// <summary>
    /// Change-of-construction report whose layout, data set name, number suffix and data path all
    /// depend on Typ_sestavy. VytvorDataSet returns null when the selected amendment or change
    /// groups leave nothing to print.
    /// </summary>
    class ConstructionChangeReport : ReportBase
     {
        /// <summary>
        /// Base report number as passed in; the CisloSestavy getter appends a suffix to it and
        /// never changes the stored value.
        /// </summary>
        private string _cisloSestavy = "";
        #region konstruktory
        public ConstructionChangeReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.ZMENY_STAVBY;
            prvekVlastnost = vstPrvek;

            // Goes through the property setter, so only the unsuffixed base number is stored.
            CisloSestavy = cislo;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Dropping the cached report makes the next Report read build a layout for the current
        /// Typ_sestavy; JmenoDataSetu keeps its old value until then.
        /// </summary>
        public void ClearReport() {
            if (_report != null)
            {
                _report = null;
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Builds a new settings control on every read. For an amendment (DODATEK) node it passes
        /// that node's VratDodatky3151 data. For other nodes it may first move prvekVlastnost down
        /// the change-group tree, which also changes the element VytvorDataSet later works from.
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
         {
            get
            {
             if(prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.DODATEK)
                {
                 // The DODATEK node is cast straight to IVarianta, so an amendment node must also
                 // implement that interface.
                 System.Data.DataSet ds = ((IVarianta)prvekVlastnost).VratDodatky3151();

                 _zalozka = new zalozkaParametry.Modul_03_Stavba.ucPrehledSkupinZmen2020(ds,"3.6.21", ((IVarianta)prvekVlastnost));
              }
              else
              {
                 if (prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.SKUPINA_ZMEN)
                    {
                     // Starting at a change group, this keeps stepping into the first child group
                     // until it reaches one with no child groups. Example: group A holds B, and B
                     // holds C with no children; prvekVlastnost ends as C.
                     IIterator iterator = prvekVlastnost.CreateChildIterator(AspeSdilene.Enums.TYP_UZLU.SKUPINA_ZMEN);

                     while (iterator.Count > 0)
                        {
                         prvekVlastnost = iterator[0];
                         iterator = prvekVlastnost.CreateChildIterator(AspeSdilene.Enums.TYP_UZLU.SKUPINA_ZMEN);
                        }
                    }

                    // A separate variable is used so that climbing to the amendment leaves
                    // prvekVlastnost at the group chosen above.
                    IPrvek hledany = prvekVlastnost;

                 // Climbing stops at the first DODATEK ancestor or at the root. The node reached
                 // must implement IVarianta, or the cast below throws.
                 while (hledany.Parent != null && hledany.TypPrvku != AspeSdilene.Enums.TYP_UZLU.DODATEK)
                    {
                     hledany = hledany.Parent;
                    }

                    System.Data.DataSet ds = ((IVarianta)hledany).VratDodatky3151()  ;

                 _zalozka = new zalozkaParametry.Modul_03_Stavba.ucZBV_dle_SGR_18_2020_TORLADOR(prvekVlastnost, ds, "3.6.21");
                }
            return _zalozka;
         }
      }


      /// <summary>
      /// Creates the Crystal layout lazily from Typ_sestavy and caches it. JmenoDataSetu is set
      /// together with each layout, except in cases 10 and 18.
      /// </summary>
      public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
         {
         get
            {
            if (_report == null)
               {
               // Requires at least one settings row and a boxed int in Typ_sestavy; any other
               // stored type makes this cast throw.
               switch ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"])
                  {
                  // Type 10 creates no layout, so Report stays null and is re-evaluated on every
                  // read.
                  case 10:
                     break;

                  case 3:
                     _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr3();
                     JmenoDataSetu = "priloha23";
                     break;
                  // Types 4 and 5 share one layout and data set name.
                  case 4:
                  case 5:
                     _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr5();
                     JmenoDataSetu = "priloha2";
                     break;

                  case 6:
                     _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr6();
                     JmenoDataSetu = "priloha2";
                     break;

                  case 7:
                     _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr7();
                     JmenoDataSetu = "priloha2";
                     break;

                  case 8:
                     _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_ZapisSoupisPraci_2020pr8();
                     JmenoDataSetu = "Prehled_Kateg_praci_ve_Zmenach";
                     break;

                  case 15:
                     _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2020();
                     JmenoDataSetu = "zmena_soupisu_mnozstvi15";
                     break;

                  case 16:
                     _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2020_vsechnySkupiny();
                     JmenoDataSetu = "zmena_soupisu_mnozstvi16";
                     break;

                  case 17:
                     _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2020v2();
                     JmenoDataSetu = "zmena_soupisu_mnozstvi17";
                     break;
                  // Type 18 sets a layout but leaves JmenoDataSetu as it was before.
                  case 18:
                     _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Zmena_soup_mnozPril9_2020_SOD();
                     break;
                  case 111:
                     _report = new AspeClient.CR_cz.Modul_03_Stavba.CR_EvidencniListZmenyStavby_2020pr11();
                     JmenoDataSetu = "priloha111";
                     break;

                  // Any type not listed gets the empty report CR_Prazdny with the data set name
                  // "xxxx".
                  default:
                     _report = new CR_cz.CR_Prazdny();
                     JmenoDataSetu = "xxxx";
                     break;
                  }
               }
            return _report;
            }
      }

      /// <summary>
      /// Appends a suffix chosen by Typ_sestavy. With base "X": type 5 gives "X.5", type 14 gives
      /// "X.14", types 15 to 18 give "X.9", and 111 gives "X.3". Reading the getter needs
      /// TabulkaNastaveni with a row.
      /// </summary>
      public override string CisloSestavy
         {
         get
            {
                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] > 14)
                {
                    if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 111)
                    {
                        return _cisloSestavy+".3";
                    }
                    else
                        return _cisloSestavy + ".9";
                }
                else
                    return _cisloSestavy + "." + TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString();
         }
         set
            {
            _cisloSestavy = value;
         }
      }

      /// <summary>
      /// Builds the data set for the current Typ_sestavy along two paths. Types 3, 5, 6, 7, 10, 11
      /// and 111 use ZMENY_DODATKU_SP and group filtering. Types below 19 that are not in that list
      /// use ZMENY_SOUPISU_PRACI_2016 and item filtering. Any other type returns null.
      /// </summary>
      public override DataSet VytvorDataSet() {
            System.Data.DataSet ds = null;
            // Only the first two slots are filled on the amendment path; the other three stay
            // null.
            object[] args = new object[5];
            //kontroly
            bool modulRozpocet = true;

            // The element or one of its ancestors must implement IVarianta. Otherwise the climb
            // reaches a null parent and throws NullReferenceException.
            IPrvek variantaPrvek = prvekVlastnost;

            while (!(variantaPrvek is IVarianta))
            {
                variantaPrvek = variantaPrvek.Parent;
            }

            // The variant is read through its IRstrom interface to get the tree key used in the
            // query below.
            int kodRstrom = ((IRstrom)(IVarianta)variantaPrvek).KodRStrom;

            // When uf_nasledniky returns no rows for this key with argument 15, modulRozpocet
            // becomes false. That flag only matters on the second path, where it makes the method
            // return null.
            if (((IVarianta)variantaPrvek).ProvedPrikazVracejiciData("select * from uf_nasledniky(" + kodRstrom +
                ",15)").Tables[0].Rows.Count == 0)
                modulRozpocet = false;
            //kontroly
            if (TabulkaNastaveni != null) {
                int typDoc = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                // Types 10 and 11 stop after the Tisk call and only get the settings copy. Types
                // 3, 5, 6, 7 and 111 are also post-processed below.
                if (typDoc == 10 || typDoc == 3 || typDoc == 5 || typDoc == 6 || typDoc == 7 || typDoc == 11 || typDoc == 111) {
                    IPrvek vstup = prvekVlastnost;

                    // The element must have a DODATEK node at or above it; climbing past the root
                    // throws on the null parent.
                    while (vstup.TypPrvku != AspeSdilene.Enums.TYP_UZLU.DODATEK) {
                        vstup = vstup.Parent;
                    }

                    // Types 10 and 11 send the amendment node itself, while the other types send
                    // the original element.
                    if (typDoc == 10 || typDoc == 11) {
                        args[0] = vstup;
                    } else {
                        args[0] = prvekVlastnost;
                    }

                    // Dodatky comes from the settings row unchanged and is passed through to the
                    // server as the second argument.
                    args[1] = TabulkaNastaveni.Rows[0]["Dodatky"];

                    ds = aspe.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.ZMENY_DODATKU_SP, args);

                    if (ds != null) {
                        if (typDoc == 3 || typDoc == 5 || typDoc == 6 || typDoc == 7 || typDoc == 111) {
                            // Type 7 keeps only change groups that can carry amounts for the
                            // current amendment. Groups marked 1 and 6 are always removed. Groups
                            // 0 and 2 to 5 are removed when both their _kl and _zap columns are
                            // zero for the amendment row whose kod equals akt_dod.
                            if (typDoc == 7) {
                                // Select is run again after every Delete because deleted rows no
                                // longer match, so each loop ends once no row with that mark is
                                // left.
                                DataRow[] foundRows = ds.Tables["Skupiny"].Select("znacka = '1'");

                                while (foundRows.Length != 0) {
                                    foundRows[0].Delete();
                                    foundRows = ds.Tables["Skupiny"].Select("znacka = '1'");
                                }

                                foundRows = ds.Tables["Skupiny"].Select("znacka = '6'");

                                while (foundRows.Length != 0) {
                                    foundRows[0].Delete();
                                    foundRows = ds.Tables["Skupiny"].Select("znacka = '6'");
                                }

                                // The filter is built as text. With akt_dod 42 it reads "kod=42
                                // and (nula_kl<>0 or nula_zap<>0)".
                                foundRows = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] +
                                    " and (nula_kl<>0 or nula_zap<>0)");

                                if (foundRows.Length == 0) {
                                    foundRows = ds.Tables["Skupiny"].Select("znacka = '0'");

                                    while (foundRows.Length != 0) {
                                        foundRows[0].Delete();
                                        foundRows = ds.Tables["Skupiny"].Select("znacka = '0'");
                                    }
                                }

                                foundRows = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] +
                                    " and (dva_kl<>0 or dva_zap<>0)");

                                if (foundRows.Length == 0) {
                                    foundRows = ds.Tables["Skupiny"].Select("znacka = '2'");

                                    while (foundRows.Length != 0) {
                                        foundRows[0].Delete();
                                        foundRows = ds.Tables["Skupiny"].Select("znacka = '2'");
                                    }
                                }

                                foundRows = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] +
                                    " and (tri_kl<>0 or tri_zap<>0)");

                                if (foundRows.Length == 0) {
                                    foundRows = ds.Tables["Skupiny"].Select("znacka = '3'");

                                    while (foundRows.Length != 0) {
                                        foundRows[0].Delete();
                                        foundRows = ds.Tables["Skupiny"].Select("znacka = '3'");
                                    }
                                }

                                foundRows = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] +
                                    " and (ctyri_kl<>0 or ctyri_zap<>0)");

                                if (foundRows.Length == 0) {
                                    foundRows = ds.Tables["Skupiny"].Select("znacka = '4'");

                                    while (foundRows.Length != 0) {
                                        foundRows[0].Delete();
                                        foundRows = ds.Tables["Skupiny"].Select("znacka = '4'");
                                    }
                                }

                                foundRows = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] +
                                    " and (pet_kl<>0 or pet_zap<>0)");

                                if (foundRows.Length == 0) {
                                    foundRows = ds.Tables["Skupiny"].Select("znacka = '5'");

                                    while (foundRows.Length != 0) {
                                        foundRows[0].Delete();
                                        foundRows = ds.Tables["Skupiny"].Select("znacka = '5'");
                                    }
                                }

                                // Trim ignores padding in znacka. If none of groups 0, 2, 3, 4 or
                                // 5 survived, type 7 has nothing to print and null is returned.
                                if (ds.Tables["Skupiny"].Select("trim(znacka)= '0' or trim(znacka)= '2' or "
                                    + "trim(znacka)= '3' or trim(znacka)= '4' or trim(znacka)= '5'").Length == 0) {
                                    ds = null;

                                    return ds;
                                }
                            }

                            // AktualniDod copies only the schema of the amendments table and then
                            // receives the single current amendment row. The indexer finds
                            // "Dodatky" despite the lowercase name. If no row has kod equal to
                            // akt_dod, indexing [0] throws.
                            DataTable aktualniDod = ds.Tables["dodatky"].Clone();

                            aktualniDod.TableName = "AktualniDod";

                            ds.Tables.Add(aktualniDod);

                            ds.Tables["AktualniDod"].ImportRow(ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.
                                Rows[0]["akt_dod"])[0]);

                            // predelani pro vypis popisu pod skupinami - zmena
                            ds.Tables["AktualniDod"].Columns.Add("popis0", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis1", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis2", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis3", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis4", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis5", typeof(string));
                            ds.Tables["AktualniDod"].Columns.Add("popis6", typeof(string));

                            int id_d = Convert.ToInt32(TabulkaNastaveni.Rows[0]["akt_dod"]);

                            DataRow cur = ds.Tables["AktualniDod"].Rows[0];

                            DataRow[] popisRows;

                            // Each loop copies popis from every matching row in turn, so with
                            // several matches the last one wins. With no match the column stays
                            // DBNull.
                            popisRows = ds.Tables["Popisy"].Select("znacka_skupiny='0' and kod_dodatek =" + id_d);

                            foreach (DataRow row in popisRows) {
                                cur["popis0"] = row["popis"];
                            }

                            popisRows = ds.Tables["Popisy"].Select("znacka_skupiny='1' and kod_dodatek =" + id_d);

                            // Unlike the type 7 filters, this one treats null amounts as 0.00.
                            // Type 5 returns null when the amendment has no group 1 amounts, after
                            // popis0 is filled but before popis1.
                            DataRow[] dataRows = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.
                                Rows[0]["akt_dod"] + " and (isnull(jedna_kl,0.00)<>0 or isnull(jedna_zap,0.00)<>0)");

                            if (typDoc == 5 && dataRows.Length == 0) {
                                ds = null;

                                return ds;
                            }

                            foreach (DataRow row in popisRows) {
                                cur["popis1"] = row["popis"];
                            }

                            popisRows = ds.Tables["Popisy"].Select("znacka_skupiny='2' and kod_dodatek =" + id_d);

                            foreach (DataRow row in popisRows) {
                                cur["popis2"] = row["popis"];
                            }

                            popisRows = ds.Tables["Popisy"].Select("znacka_skupiny='3' and kod_dodatek =" + id_d);

                            foreach (DataRow row in popisRows) {
                                cur["popis3"] = row["popis"];
                            }

                            popisRows = ds.Tables["Popisy"].Select("znacka_skupiny='4' and kod_dodatek =" + id_d);

                            foreach (DataRow row in popisRows) {
                                cur["popis4"] = row["popis"];
                            }

                            popisRows = ds.Tables["Popisy"].Select("znacka_skupiny='5' and kod_dodatek =" + id_d);

                            foreach (DataRow row in popisRows) {
                                cur["popis5"] = row["popis"];
                            }

                            popisRows = ds.Tables["Popisy"].Select("znacka_skupiny='6' and kod_dodatek =" + id_d);

                            // Type 6 returns null in the same way when the amendment has no group
                            // 6 amounts.
                            dataRows = ds.Tables["Dodatky"].Select("kod=" + TabulkaNastaveni.Rows[0]["akt_dod"] +
                                " and (isnull(sest_kl,0.00)<>0 or isnull(sest_zap,0.00)<>0)");

                            if (typDoc == 6 && dataRows.Length == 0) {
                                ds = null;

                                return ds;
                            }

                            foreach (DataRow row in popisRows) {
                                cur["popis6"] = row["popis"];
                            }

                            // These columns are added to TabulkaNastaveni itself, not to a copy,
                            // so they remain on the settings table for later calls. The Contains
                            // checks keep a second call from adding them twice.
                            if (!TabulkaNastaveni.Columns.Contains("pocet_dod_Ob")) {
                                TabulkaNastaveni.Columns.Add("pocet_dod_Ob", typeof(int));
                            }
                            if (!TabulkaNastaveni.Columns.Contains("Renvevo")) {
                                TabulkaNastaveni.Columns.Add("Renvevo", typeof(string));
                            }

                            // pocet obycejnych dodatku
                            TabulkaNastaveni.Rows[0]["pocet_dod_Ob"] = ds.Tables["Dodatky"].Select("dat_vyprac<'" +
                                ds.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' or( dat_vyprac ='" +
                                ds.Tables["AktualniDod"].Rows[0]["dat_vyprac"] + "' and znacka<'" +
                                ds.Tables["AktualniDod"].Rows[0]["znacka"] + "')").Length + 1;

                            if (typDoc == 5 || typDoc == 6 || typDoc == 7) {
                                if (ds.Tables["AktualniDod"].Rows.Count == 0) {
                                    ds = null;
                                }
                            }
                        }
                    }

                    // The settings copy includes the columns added above. AcceptChanges removes
                    // the rows deleted from Skupiny for good, so the layout sees no pending
                    // deletions.
                    if (TabulkaNastaveni != null && ds != null && ds.Tables.Count > 0) {
                        ds.Tables.Add(TabulkaNastaveni.Copy());
                        ds.AcceptChanges();

                        return ds;
                    }

                    // Reached when Tisk returned null, a type filter returned no data, or the data
                    // set has no tables.
                    return null;
                } else {
               
                    if (typDoc < 19) {
                        // When modulRozpocet is false, nothing is fetched and the null ds is
                        // returned after the localization call.
                        if (modulRozpocet) {
                            // Nine arguments for ZMENY_SOUPISU_PRACI_2016. Slot 1 is fixed at 0,
                            // while slots 2, 5 and 6 stay null when their settings columns are
                            // missing.
                            args = new object[9];

                            args[0] = prvekVlastnost;
                            args[1] = 0; //typDoc

                            if (TabulkaNastaveni != null) {
                                // Without a datum column, the chosen amendments (an int array) are
                                // required; an empty array ends the method with null. With a datum
                                // column, slot 2 stays null and the date goes in slot 5.
                                if (!TabulkaNastaveni.Columns.Contains("datum")) {
                                    if (((int[])TabulkaNastaveni.Rows[0]["chci_dodatky"]).Length != 0) {
                                        args[2] = TabulkaNastaveni.Rows[0]["chci_dodatky"];
                                    } else {
                                        return null;
                                    }
                                }

                                if (TabulkaNastaveni.Columns.Contains("zhotovitel_typ")) {
                                    args[8] = TabulkaNastaveni.Rows[0]["zhotovitel_typ"];
                                } else {
                                    args[8] = 0; // aktivni
                                }

                                args[3] = TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                                args[4] = TabulkaNastaveni.Rows[0]["akt_dod"];

                                if (TabulkaNastaveni.Columns.Contains("datum")) {
                                    args[5] = TabulkaNastaveni.Rows[0]["datum"];
                                }

                                // Only type 17 passes the user's tisk_akt value; every other type
                                // sends 1 when the column exists.
                                if (TabulkaNastaveni.Columns.Contains("tisk_akt")) {
                                    if (typDoc == 17) {
                                        args[6] = TabulkaNastaveni.Rows[0]["tisk_akt"];
                                    } else {
                                        args[6] = 1;
                                    }
                                }

                                // zarad_neschvalene has no Contains check, so the settings row
                                // must have this column.
                                args[7] = TabulkaNastaveni.Rows[0]["zarad_neschvalene"];

                                ds = aspe.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.ZMENY_SOUPISU_PRACI_2016, args);

                                if (ds == null) {
                                    return null;
                                }

                                // The settings copy is added before the Parametry changes below
                                // and does not include them.
                                ds.Tables.Add(TabulkaNastaveni.Copy());

                                UpdateReportObjectsLocalization();

                                // For types 0, 9 and 15 to 18, the report is grouped by por_cislo
                                // when Parametry.Por_cislo holds the text "true", and by znacka
                                // otherwise. Type 15 sets group 4 and the others set group 2.
                                // Reading Report here creates the cached layout if it does not
                                // exist yet.
                                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 0 || (int)TabulkaNastaveni.
                                    Rows[0]["Typ_sestavy"] == 9 || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 15
                                    || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 16 || (int)TabulkaNastaveni.
                                    Rows[0]["Typ_sestavy"] == 17 || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 18) {
                                    CrystalDecisions.CrystalReports.Engine.FieldDefinition field;

                                    string porCislo = (string)ds.Tables["Parametry"].Rows[0]["Por_cislo"];

                                    if (porCislo == "true") {
                                        field = Report.Database.Tables["Polozky"].Fields["por_cislo"];
                                    } else {
                                        field = Report.Database.Tables["Polozky"].Fields["znacka"];
                                    }

                                    if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 15) {
                                        Report.DataDefinition.Groups[4].ConditionField = field;
                                    } else {
                                        Report.DataDefinition.Groups[2].ConditionField = field;
                                    }
                                }

                                // Soupis_cislo gets the trimmed znacka of the amendment named by
                                // Parametry.akt_dod. Any failure in the lookup is swallowed and
                                // leaves the value DBNull.
                                ds.Tables["Parametry"].Columns.Add("Soupis_cislo", typeof(string));

                                try {
                                    DataRow[] dataRows = ds.Tables["Dodatky"].Select("kod=" + ds.Tables["Parametry"].
                                       Rows[0]["akt_dod"]);

                                    if (dataRows.Length != 0) {
                                        ds.Tables["Parametry"].Rows[0]["Soupis_cislo"] = dataRows[0]
                                            ["znacka"].ToString().Trim();
                                    }
                                } catch {
                                }

                                // Jen_zmenene is compared as the string "true". When it matches
                                // and no datum column exists, only Polozky rows whose kod appears
                                // in PolozkyDodatku.k_polozka are kept.
                                if (!TabulkaNastaveni.Columns.Contains("datum") && ds.Tables["Parametry"].Rows[0]
                                     ["Jen_zmenene"].Equals("true")) {
                                    System.Collections.ArrayList polozkaDodatku = new System.Collections.ArrayList();

                                    foreach (DataRow row in ds.Tables["PolozkyDodatku"].Rows) {
                                        polozkaDodatku.Add((int)row["k_polozka"]);
                                    }

                                    // Walking backwards lets RemoveAt drop rows without shifting
                                    // the rows still to be checked.
                                    for (int i = (ds.Tables["Polozky"].Rows.Count - 1); i >= 0; i--) {
                                        if (!polozkaDodatku.Contains((int)ds.Tables["Polozky"].Rows[i]["kod"])) {
                                            ds.Tables["Polozky"].Rows.RemoveAt(i);
                                        }
                                    }
                                }

                                if ((int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 8 || (int)TabulkaNastaveni.Rows[0]
                                    ["Typ_sestavy"] == 15 || (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 16 || (int)
                                    TabulkaNastaveni.Rows[0]["Typ_sestavy"] == 17 || (int)TabulkaNastaveni.Rows[0]
                                    ["Typ_sestavy"] == 18) {
                                    // Each Parametry column is added only when the settings table
                                    // lacks a column of the same name.
                                    if (!TabulkaNastaveni.Columns.Contains("datum")) {
                                        int poradi = 0;

                                        if (!TabulkaNastaveni.Columns.Contains("pocet_dod_Ob")) {
                                            ds.Tables["Parametry"].Columns.Add("pocet_dod_Ob", typeof(int));
                                        }

                                        if (!TabulkaNastaveni.Columns.Contains("pocet_skupin")) {
                                            ds.Tables["Parametry"].Columns.Add("pocet_skupin", typeof(int));
                                        }

                                        if (!TabulkaNastaveni.Columns.Contains("Skupiny")) {
                                            ds.Tables["Parametry"].Columns.Add("Skupiny", typeof(string));
                                        }

                                        // poradi is the 1-based position of akt_dod in
                                        // chci_dodatky. For example, [5, 9, 12] with akt_dod 9
                                        // gives 2. If akt_dod is not in the array, poradi equals
                                        // the array length.
                                        foreach (int chci_dodatky in ((int[])TabulkaNastaveni.Rows[0]["chci_dodatky"])) {
                                            poradi++;
                                            if (chci_dodatky == (int)TabulkaNastaveni.Rows[0]["akt_dod"]) {
                                                break;
                                            }
                                        }

                                        ds.Tables["Parametry"].Rows[0]["pocet_dod_Ob"] = poradi;

                                        // For types 15 to 18, Parametry also gets the number of
                                        // change groups and their trimmed marks joined by commas,
                                        // for example "1, 3, 5".
                                        if (typDoc == 15 || typDoc == 16 || typDoc == 17 || typDoc == 18) {
                                            if (ds.Tables.Contains("Skupiny")) {
                                                ds.Tables["Parametry"].Rows[0]["pocet_skupin"] = ds.Tables
                                                    ["Skupiny"].Rows.Count;

                                                string skup = string.Empty;

                                                foreach (DataRow row in ds.Tables["Skupiny"].Rows) {
                                                    if (skup == string.Empty) {
                                                        skup = row["znacka"].ToString().TrimEnd();
                                                    } else {
                                                        skup = skup + ", " + row["znacka"].ToString().TrimEnd();
                                                    }
                                                }

                                                ds.Tables["Parametry"].Rows[0]["Skupiny"] = skup;
                                            }
                                        }
                                    }
                                }

                                // For types 15 to 18, an empty item list, for example after the
                                // Jen_zmenene filter, means there is nothing to print and null is
                                // returned.
                                if (typDoc == 15 || typDoc == 16 || typDoc == 17 || typDoc == 18) {
                                    if (ds.Tables["Polozky"].Rows.Count == 0) {
                                        return null;
                                    }
                                }

                                {
                                    // Every type on this path gets an AktualniDod table with the
                                    // amendments schema. Only type 8 imports the current amendment
                                    // row, and a failed lookup there leaves the table empty.
                                    DataTable aktualniDod = ds.Tables["Dodatky"].Clone();
                                    aktualniDod.TableName = "AktualniDod";

                                    ds.Tables.Add(aktualniDod);

                                    if (typDoc == 8) {
                                        try {
                                            ds.Tables["AktualniDod"].ImportRow(ds.Tables["Dodatky"].Select("kod=" + 
                                                ds.Tables["Parametry"].Rows[0]["akt_dod"])[0]);
                                        } catch { }
                                    }
                                }
                            }
                        }

                        UpdateReportObjectsLocalization();

                        return ds;
                    }
                }
            }
            // Reached for types 19 and above other than 111, and when TabulkaNastaveni is null.
            ds = null;

            return ds;
        }
        #endregion

   }
    /// <summary>
    /// Departments rights report. It ignores both constructor arguments, needs no selected element,
    /// and fetches PRAVA_UTVARY data with an empty argument array.
    /// </summary>
    class DepartmentsReport : ReportBase
     {
        private string _cisloSestavy = "";

      #region konstruktory
      public DepartmentsReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
         {
         Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.PRAVA_UTVARY;
         // The cislo argument is not used, so the report number starts as an empty string.
         CisloSestavy = "";

         }
      #endregion

      #region Methods
      /// <summary>
      /// Dropping the cached layout makes the next Report read create a new CR_Utvary.
      /// </summary>
      public void ClearReport()
         {
         if (_report!=null)
            {
            _report = null;
            }
         }
      #endregion
      #region Properties

      public override Control ZalozkaNastaveniSestavy
         {
         get
            {
            // Builds a new empty settings control on every read.
            _zalozka = new ucPrazdne();
            return _zalozka;
            }
         }

      public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
         {
         get
            {
            // The layout is created once and reused until ClearReport.
            if (_report == null)
               {
              _report = new AspeClient.CR_cz.Ciselniky.CR_Utvary();
               JmenoDataSetu = "PravaUtvary";
               }
            return _report;
            }
         }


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
      #endregion
      #region Other


      public override System.Data.DataSet VytvorDataSet()
         {
            System.Data.DataSet ds = null;

            // PRAVA_UTVARY is requested with no arguments, so the result does not depend on any
            // element or settings.
            object[] args = new object[0];

            ds = aspe.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.PRAVA_UTVARY, args);

         // Returns Tisk's result unchanged, including null. Unlike the other reports here, no
         // settings copy is added.
         if(ds != null)
            {
            return ds;
            }
         return null;
         }
      #endregion

   }

    /// <summary>
    /// Closing report listing objects. Its data comes from the ZAV_ZBV print type, while Jmeno is
    /// ZAV_ZBV_OBJ. The selected element must itself be a variant, because VytvorDataSet casts it
    /// directly instead of climbing parents.
    /// </summary>
    class ClosingZbvObjectsReport : ReportBase
     {
        private string _cisloSestavy = "";
        #region konstruktory
        public ClosingZbvObjectsReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.ZAV_ZBV_OBJ;
            prvekVlastnost = vstPrvek;

            CisloSestavy = cislo;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Dropping the cached layout makes the next Report read create a new one.
        /// </summary>
        public void ClearReport() {
            if (_report != null)
            {
                _report = null;
            }
        }
        #endregion
        #region Properties

        public override Control ZalozkaNastaveniSestavy
            {
                get
                {
                    // Builds a new settings control on every read.
                    _zalozka = new AspeClient.zalozkaParametry.Modul_18_ZBV.ucZaverecneZBVOBJEKTY();
                    return _zalozka;
                }
            }


        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
            {
            get
                {
                // The layout is created once with the data set name ZaverecenZBV, which the items
                // variant uses as well.
                if (_report == null)
                {
                        _report = new CR_cz.Modul_03_Stavba.CR_ZaverecneZBVObjekty();
                        JmenoDataSetu = "ZaverecenZBV";
                }
                return _report;
                }
            }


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
        #endregion
        #region Other


        /// <summary>
        /// Packs the variant key, the fixed value 11, the JenZaverecneZBV and SDPH settings and the
        /// element itself into five arguments for ZAV_ZBV. Both settings columns must exist in row
        /// 0 of TabulkaNastaveni.
        /// </summary>
        public override System.Data.DataSet VytvorDataSet()
            {
                System.Data.DataSet ds = null;

                object[] args = new object[5];

                // Throws InvalidCastException when prvekVlastnost does not implement both
                // IVarianta and IRstrom.
                args[0] = ((IRstrom)((IVarianta)prvekVlastnost)).KodRStrom;
                args[1] = 11;
                args[2] = TabulkaNastaveni.Rows[0]["JenZaverecneZBV"];
                args[3] = TabulkaNastaveni.Rows[0]["SDPH"];
                args[4] = prvekVlastnost;

                ds = aspe.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.ZAV_ZBV, args);

                if (ds != null)
                {
                    // The settings copy is added so the layout can show the options used for this
                    // print.
                    ds.Tables.Add(TabulkaNastaveni.Copy());

                    return ds;
                }
            return null;
            }
        #endregion
    }

    /// <summary>
    /// Closing report listing items. It asks ZAV_ZBV for the same data as the objects variant,
    /// except that the fourth argument is fixed to false instead of coming from the SDPH setting.
    /// </summary>
    class ClosingZbvItemsReport : ReportBase
    {
        private string _cisloSestavy = "";
        #region konstruktory
        public ClosingZbvItemsReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
        {
            Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.ZAV_ZBV;
            prvekVlastnost = vstPrvek;

            CisloSestavy = cislo;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Dropping the cached layout makes the next Report read create a new one.
        /// </summary>
        public void ClearReport()
        {
            if (_report != null)
            {
                _report = null;
            }
        }
        #endregion
        #region Properties

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                // Builds a new settings control on every read.
                _zalozka = new AspeClient.zalozkaParametry.Modul_18_ZBV.ucZaverecneZBVPOLOZKY();
                return _zalozka;
            }
        }


        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
            {
            get
                {
                // The layout is cached and fills the data set named ZaverecenZBV.
                if (_report == null)
                {
                 
                        _report = new CR_cz.Modul_03_Stavba.CR_ZaverecneZBVPolozky();
                JmenoDataSetu = "ZaverecenZBV";
                }
                return _report;
                }
            }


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
        #endregion
        #region Other


        /// <summary>
        /// Same argument layout as the objects variant. prvekVlastnost must be a variant, and only
        /// JenZaverecneZBV is read from the settings row.
        /// </summary>
        public override System.Data.DataSet VytvorDataSet()
            {
                System.Data.DataSet ds = null;

                object[] args = new object[5];

                args[0] = ((IRstrom)((IVarianta)prvekVlastnost)).KodRStrom;
                args[1] = 11;
                args[2] = TabulkaNastaveni.Rows[0]["JenZaverecneZBV"];
                // The fourth argument is always false here, whatever the user set.
                args[3] = false;
                args[4] = prvekVlastnost;

                ds = aspe.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.ZAV_ZBV, args);

                // A null result from Tisk is passed on as null; otherwise a copy of the settings
                // table is added before returning.
                if (ds != null)
                {
                    ds.Tables.Add(TabulkaNastaveni.Copy());

                    return ds;
                }
            return null;
            }
        #endregion
    }
 }
