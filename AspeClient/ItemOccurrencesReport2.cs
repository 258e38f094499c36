/*
 * Produces the item-occurrences report for a chosen additional mark (DZ). The settings tab is
 * filled with the marks returned by the nearest IVarianta ancestor. Report lazily creates
 * CR_VyskytyPolozek_DZ with data set name vyskyty_polozek. VytvorDataSet turns row 0 of
 * TabulkaNastaveni into an 18-slot parameter array for ModulASPESpravce.Tisk and drops the result
 * when PolozkyRozpoctu has no rows. Otherwise it attaches the settings table and, when
 * vyssi_agregace is set, merges each budget's building parts into one row so items group per
 * budget.
 */
using System;
using System.Data;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using AspeServer.Interface;
using AspeSdilene.Enums;

using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient
{
    class ItemOccurrencesReport2 : ReportBase
    {
        public ItemOccurrencesReport2(string cislo, IPrvek vstPrvek)
            : base()     // Zavolani konstruktoru tridy Sestava
        {
            // Jmeno is also the report kind passed to Tisk in VytvorDataSet.
            Jmeno = TISK_TYP_SESTAVY.VYSKYTY_POLOZEK_DZ;                // komplet parametry
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }
        #region Vlastnosti
            #region Zalozky
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // Walks Parent links to the nearest ancestor implementing IVarianta; its
                    // VratSeznamDZ list supplies the marks the tab offers.
                    IPrvek _varianta = prvekVlastnost;
                    while (!(_varianta is IVarianta)) _varianta = _varianta.Parent;
                    DataSet _ds  = ((IVarianta )_varianta).VratSeznamDZ();
                    _zalozka = new SdileneCtrls.ucVyskytyPolozek_DZ(prvekVlastnost, _ds);
                }
                return _zalozka;
            }
        }

            #endregion
            #region Vlastnosti Jmeno,Report
        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new CR_cz.Modul_03_Stavba.CR_VyskytyPolozek_DZ();
                    JmenoDataSetu = "vyskyty_polozek";
                }
                return _report;
            }
        }
            #endregion
        #endregion

        #region Ostatni
            #region VytvorDataSet
        public override System.Data.DataSet VytvorDataSet()
        {
            DataSet _data = null;

            // Vytvoreni pole parametru pro rizeni sady.
            object[] _parametry = new object[18];   // vstupni parametr pro spravce sady

            // Nalezeni posledniho radiciho prvku
            IPrvek _pomPrvek = prvekVlastnost;
            while (!(_pomPrvek is IVarianta )) _pomPrvek = _pomPrvek.Parent;

            // Without a settings table no parameters are built, _data stays null and the method
            // ends by returning null after the localization update.
            if (TabulkaNastaveni != null)
            {
                #region Nastaveni parametru pro volani modulu ASPE
                // Slots 0 and 1 pass the stored values through unchanged, DBNull included; slot 2
                // is always 0.
                _parametry[0] = TabulkaNastaveni.Rows[0]["Zvoleno_polozky"];
                _parametry[1] = TabulkaNastaveni.Rows[0]["Zvoleno_kodRstrom"];
                _parametry[2] = 0;

                // Pocet intervalu
                if (TabulkaNastaveni.Rows[0]["Tisk_ceny_v_intervalech"] != DBNull.Value)
                {
                    _parametry[3] = (int)TabulkaNastaveni.Rows[0]["Tisk_ceny_v_intervalech"];
                }
                else
                {
                    _parametry[3] = 0;
                }

                // Minimalni cena
                if (TabulkaNastaveni.Rows[0]["Ceny_intervalu_OD"] != DBNull.Value)
                {
                    // A set price bound is a decimal, an unset one an empty string, so the
                    // receiver gets either type in slots 4 and 5.
                    _parametry[4] = (decimal)TabulkaNastaveni.Rows[0]["Ceny_intervalu_OD"];
                }
                else
                {
                    _parametry[4] =  "";
                }

                // Maximalni cena
                if (TabulkaNastaveni.Rows[0]["Ceny_intervalu_DO"] != DBNull.Value)
                {
                    _parametry[5] = (decimal)TabulkaNastaveni.Rows[0]["Ceny_intervalu_DO"];
                }
                else
                {
                    _parametry[5] = "";
                }

                // Vlozeni prvku do ktereho se vztekne SELECT
                while (prvekVlastnost.TypPrvku != TYP_UZLU.VARIANTA)
                {
                    prvekVlastnost = prvekVlastnost.Parent; 
                }
                // prvekVlastnost is replaced by its VARIANTA ancestor, which becomes slot 6 and is
                // the start node for later calls.
                _parametry[6] = prvekVlastnost;

                // Seradit podle - nemusi dojit k aplikovani hodnoty, dojde k vytvoreni dataSetu bez radku v Parametrech Tisku protoze chybi hodnota tridit tridit podle

                if (TabulkaNastaveni.Rows[0]["Tridit_podle"] != DBNull.Value)
                {
                    _parametry[7] = (int)TabulkaNastaveni.Rows[0]["Tridit_podle"];
                }
                else
                {
                    _parametry[7] = 0;
                }

                // Tisk doplnujici podpis
                if (TabulkaNastaveni.Rows[0]["Tisk_doplnujici_podpis"] != DBNull.Value)
                {
                    _parametry[8] = (bool)TabulkaNastaveni.Rows[0]["Tisk_doplnujici_podpis"];
                }
                else
                {
                    _parametry[8] = false;
                }
                // Tisk kotroly varianty
                if (TabulkaNastaveni.Rows[0]["Tisk_kontrola_varianty"] != DBNull.Value)
                {
                    _parametry[9] = (bool)TabulkaNastaveni.Rows[0]["Tisk_kontrola_varianty"];
                }
                else
                {
                    _parametry[9] = false;
                }
               

                // Pouze pro sestavu 95  Vyskyty polozek
                TabulkaNastaveni.Columns.Add("vybrana_DZ", typeof(System.String));
                // The added column holds the mark shown in the report and starts with the text
                // used when no other mark is compared; because the column is added on each call,
                // it must not already exist in the table.
                TabulkaNastaveni.Rows[0]["vybrana_DZ"] = "u položek";
                if (TabulkaNastaveni.Rows[0]["kod_porovnavane_DZ"] != DBNull.Value)
                {
                    int kod = (int)TabulkaNastaveni.Rows[0]["kod_porovnavane_DZ"];
                    _parametry[10] = kod;
                    if (kod != 0) // Pokus se v seznamu neeviduje zadna nastavena dalsi znacka
                    {
                        // For a non-zero code the znacka of the first row returned by
                        // VratSeznamDZ(kod) replaces the default text, so that lookup must yield
                        // at least one row.
                        DataSet data = ((IVarianta)_pomPrvek).VratSeznamDZ(kod);
                        TabulkaNastaveni.Rows[0]["vybrana_DZ"] = data.Tables[0].Rows[0]["znacka"].ToString();
                    }
                }
                else
                {
                    _parametry[10] = 0;
                }

                if (TabulkaNastaveni.Rows[0]["Polozka_znacka_OD"] != DBNull.Value)
                {
                    _parametry[11] = TabulkaNastaveni.Rows[0]["Polozka_znacka_OD"].ToString();
                }
                else
                {
                    // Each unset bound of the mark and variant range becomes "*", which leaves
                    // that end of the range open.
                    _parametry[11] = "*";
                }

                if (TabulkaNastaveni.Rows[0]["Polozka_varianta_OD"] != DBNull.Value)
                {
                    _parametry[12] = TabulkaNastaveni.Rows[0]["Polozka_varianta_OD"].ToString();
                }
                else
                {
                    _parametry[12] = "*";
                }

                if (TabulkaNastaveni.Rows[0]["Polozka_znacka_DO"] != DBNull.Value)
                {
                    _parametry[13] = TabulkaNastaveni.Rows[0]["Polozka_znacka_DO"].ToString();
                }
                else
                {
                    _parametry[13] = "*";
                }

                if (TabulkaNastaveni.Rows[0]["Polozka_varianta_DO"] != DBNull.Value)
                {
                    _parametry[14] = TabulkaNastaveni.Rows[0]["Polozka_varianta_DO"].ToString();
                }
                else
                {
                    _parametry[14] = "*";
                }

                // bool Kontrola chybejicich pol
                if (TabulkaNastaveni.Rows[0]["Kontrola_chybejicich_pol"] != DBNull.Value)
                {
                    // Slots 15 to 17 are check switches for missing items, units and descriptions,
                    // each false when unset.
                    _parametry[15] = (bool)TabulkaNastaveni.Rows[0]["Kontrola_chybejicich_pol"];
                }
                else
                {
                    _parametry[15] = false;
                }

                // Kontrola MJ
                if (TabulkaNastaveni.Rows[0]["Kontrola_MJ"] != DBNull.Value)
                {
                    _parametry[16] = (bool)TabulkaNastaveni.Rows[0]["Kontrola_MJ"];
                }
                else
                {
                    _parametry[16] = false;
                }

                // Kontrola popisu
                if (TabulkaNastaveni.Rows[0]["Kontrola_popisu"] != DBNull.Value)
                {
                    _parametry[17] = (bool)TabulkaNastaveni.Rows[0]["Kontrola_popisu"];
                }
                else
                {
                    _parametry[17] = false;
                }


                // Sada generovana spravcem tisku
                _data = ModulASPESpravce.Tisk(Jmeno, _parametry);
           
                // Tisk must return a set holding PolozkyRozpoctu; with no item rows the method
                // returns null before the settings table is attached or localization is updated.
                if (_data.Tables["PolozkyRozpoctu"].Rows.Count == 0)
                {
                    return null;
                }

                // Attached only on the success path, so the report can read its options from the
                // same data set.
                _data.Tables.Add(TabulkaNastaveni);    // jako samostatna tabulka s parametry
                #endregion
            }

            #region Zalezni zobrazni
                // Je-li vyssi agregace
            if (_data != null)
            {
                // Merging into the budget level: every building part of a budget is rewritten to
                // carry the budget code, then all but one are deleted.
                if (Convert.ToBoolean(TabulkaNastaveni.Rows[0]["vyssi_agregace"]))
                {
                    foreach (DataRow dr in _data.Tables["Rozpocty"].Rows)
                    {
                        // Parts of budget dr are matched through k_rozpocet; each part loses its
                        // mark and name so the merged row prints no part heading.
                        DataRow[] _sdRows = _data.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"].ToString());

                        foreach (DataRow sd in _sdRows)
                        {
                            sd["znacka"] = "";
                            sd["nazev"] = "";

                            // Items are relinked before sd["kod"] is overwritten, because this
                            // filter still needs the part's old code.
                            DataRow[] polRows = _data.Tables["PolozkyRozpoctu"].Select("k_stav_dil=" + sd["kod"].ToString());
                            foreach (DataRow pol in polRows)
                            {
                                pol["k_stav_dil"] = dr["kod"];
                            }
                            // After this, every part of the budget has kod equal to the budget
                            // code, and so does every item that belonged to them.
                            sd["kod"] = dr["kod"];
                        }

                        // Example: a budget with three parts leaves three identical rows; each
                        // pass deletes the first and reselects, and Select skips rows marked
                        // deleted, so the loop stops when one row remains.
                        while (_sdRows.Length > 1)
                        {
                            _sdRows[0].Delete();
                            _sdRows = _data.Tables["StavebniDily"].Select("k_rozpocet=" + dr["kod"].ToString());
                        }
                        // Commits the deletions so the removed parts no longer appear in the
                        // table.
                        _data.Tables["StavebniDily"].AcceptChanges();
                    }

                }

            }
           
                #endregion
            // Runs on every path except the early null return for an empty item table, including
            // when _data is null.
            UpdateReportObjectsLocalization();
            return _data;


        }

            #endregion
        #endregion

    }
}
