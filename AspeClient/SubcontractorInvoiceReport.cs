/*
 * Builds the data and Crystal report for a subdodávky invoice printout, choosing both by the
 * integer "Typ_sestavy" in row 0 of TabulkaNastaveni. The Report getter picks and caches one
 * report class and sets JmenoDataSetu. CisloSestavy appends the same type to the stored number.
 * VytvorDataSet gets the DataSet from ModulASPESpravce.Tisk and, for types 2–4, regroups the
 * report's fields. For some company types it then moves supplier details from the Firma table into
 * the Objednatel table. VytvorDataSet reads Report for types 2–4, so the report is created there
 * if it was not created before.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.CR_cz.Modul_07_Fakturace;
using System.Data;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeClient
{
    /// <summary>
    /// Sestava subdodávek
    /// </summary>
  [Modify("KM", "12.1.2005", TypUpravy.NovaMetoda, Popis = "client - Subdodavky na fakturach")]
  [Modify("KM", "12.1.2005", TypUpravy.ZmenenaMetoda, Popis = "client - uprava reportu podle typu sestavy")]
    class SubcontractorInvoiceReport: ReportBase
    {
        /// <summary>
        /// Base number only; the CisloSestavy getter adds ".&lt;Typ_sestavy&gt;" to it, so the
        /// stored and returned values differ.
        /// </summary>
        String _cisloSestavy = "";

        /// <summary>
        /// The number goes through the CisloSestavy setter, which only stores it. The getter reads
        /// TabulkaNastaveni, so the full number is available only after that table has rows.
        /// </summary>
        public SubcontractorInvoiceReport(String cislo, IPrvek vstPrvek)
        {
            // Jmeno is the report type that VytvorDataSet passes to ModulASPESpravce.Tisk to fetch
            // the data.
            Jmeno = TISK_TYP_SESTAVY.Fa_subdodavky;
            this.prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }

        /// <summary>
        /// TabControl s definovanou zalozkou parametrů - pro nastavení tisku sestavy střediska
        /// </summary>
        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                // The parameter tab is built once, from the element held at first access. Later
                // changes to prvekVlastnost are not passed to the tab that already exists.
                if (_zalozka == null)
                {
                    this._zalozka = new zalozkaParametry.ucFakturace_subdodavky(prvekVlastnost);
                }
                return _zalozka;
            }
        }

        /// <summary>
        /// Report sestavy pro tisk
        /// </summary>
        public override ReportClass Report
        {
            get
            {
                // The report instance is cached. If Typ_sestavy changes after the first access,
                // the report class stays the same, but CisloSestavy and VytvorDataSet follow the
                // new value.
                if (_report == null)
                {
                    // vyber sestavy podle nastaveni
                    switch ((int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]))
                    {
                        // Type 1 is the only one with a report class of its own and no regrouping
                        // in VytvorDataSet.
                        case 1:
                            _report = new CR_Fakturace_Subdodavky();
                            break;
                        // Types 2, 3 and 4 share one recap report. They differ only in the group
                        // fields that VytvorDataSet assigns to Groups[0..2].
                        case 2:
                        case 3:
                        case 4:
                            _report = new CR_Fakturace_Subdodavky_rekap();
                            break;
                        // Type 5 gets its own report class and dataset name, and VytvorDataSet
                        // passes it extra date and level parameters.
                        case 5:
                            _report = new CR_Fakturace_Subdodavky_rekap_PoDOD();
                            JmenoDataSetu = "FakturaceSubd";
                            break;
                        // Any other type value, such as 0 or 6, gives the empty report, and
                        // JmenoDataSetu becomes "FaSUBD".
                        default:
                            _report = new CR_cz.CR_Prazdny();
                            break;
                    }
                }
                // This runs on every access, not only when the report is created. Each read resets
                // the dataset name to "FaSUBD" unless the cached report is the type 5 class.
                if (!(_report is CR_Fakturace_Subdodavky_rekap_PoDOD))
                    this.JmenoDataSetu = "FaSUBD";
                return _report;
            }
        }

        /// <summary>
        /// Vraci nebo nastavuje ciselny kod sestavy
        /// </summary>
        public override string CisloSestavy
        {
            get
            {
                // For example, a stored number "12" with Typ_sestavy 3 returns "12.3". The
                // explicit (int) cast throws InvalidCastException if the column holds a boxed
                // value of another numeric type.
                return String.Concat(_cisloSestavy, ".", (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]));
            }
            set
            {
                _cisloSestavy = value;
            }
        }


        /// <summary>
        /// Vytvori a vraci DataSet sestavy
        /// </summary>
        /// <returns></returns>
        public override DataSet VytvorDataSet()
        {
            DataSet dSet = null;
            // Tisk receives six positional slots. Slots 0 and 5 are always filled, slots 1–4 only
            // for type 5, and otherwise they stay null.
            object[] parm = new object[6];

            int Typ_Sestavy = (int)(TabulkaNastaveni.Rows[0]["Typ_sestavy"]);

            // Summary types work at the level above an OBJ node, so the field is overwritten with
            // the parent. Later calls and readers of prvekVlastnost see the parent, not the
            // element given to the constructor.
            if (Typ_Sestavy > 1 && prvekVlastnost.TypPrvku == AspeSdilene.Enums.TYP_UZLU.OBJ)
            {
                prvekVlastnost = prvekVlastnost.Parent;
            }

            parm[0] = this.prvekVlastnost;
            // The BankovniSpojeni flag is passed for every report type. The unboxing cast throws
            // if the cell is DBNull.
            parm[5] = (bool)(TabulkaNastaveni.Rows[0]["BankovniSpojeni"]);

            // typ 5 je jeste rozsiren o dalsi parametry
            if (Typ_Sestavy == 5)
            {
                // Type 5 adds the period bounds, the level and the type itself, in slots 2, 3, 4
                // and 1.
                parm[2] = (DateTime)(TabulkaNastaveni.Rows[0]["Datum_od"]);
                parm[3] = (DateTime)(TabulkaNastaveni.Rows[0]["Datum_do"]);
                parm[4] = (int)(TabulkaNastaveni.Rows[0]["uroven"]);
                parm[1] = Typ_Sestavy;
            }
            // Vytvoreni set
            dSet = ModulASPESpravce.Tisk(Jmeno, parm);
            // je-li NULL, neni osetrena pri tisku formulare
            if (TabulkaNastaveni != null && dSet != null)
                dSet.Tables.Add(TabulkaNastaveni);

            // na urovni objektu = 2
            if (Typ_Sestavy > 1 && Typ_Sestavy != 5 )
            {
                // Only the recap types 2–4 get here. Each report they use must define at least
                // three groups and tables named "Objekty" and "FSubdodavky".
                FieldDefinition
                    item,       // primo pro objekty
                    kody1,
                    kody2;

                // Type 4 groups by object code, then supplier, then znacka. Types 2 and 3 group by
                // supplier, then znacka, then object code.
                if (Typ_Sestavy == 4)
                {
                    item = Report.Database.Tables["Objekty"].Fields["kod"];
                    kody1 = Report.Database.Tables["FSubdodavky"].Fields["k_dodavatel"];
                    kody2 = Report.Database.Tables["FSubdodavky"].Fields["znacka"];
                }
                else 
                {
                    item = Report.Database.Tables["FSubdodavky"].Fields["k_dodavatel"];
                    kody1 = Report.Database.Tables["FSubdodavky"].Fields["znacka"];
                    kody2 = Report.Database.Tables["Objekty"].Fields["kod"];
                }

                // Assigning the condition fields changes the grouping of the cached report
                // instance itself, so it lasts until the next call assigns new fields.
                Report.DataDefinition.Groups[0].ConditionField = item;
                Report.DataDefinition.Groups[1].ConditionField = kody1;
                Report.DataDefinition.Groups[2].ConditionField = kody2;
            }
            // Runs before the Firma/Objednatel changes below and again just before return, so the
            // report labels are converted on both passes.
            UpdateReportObjectsLocalization();  // najde na reportu definovane popisky a przevede je

            // The company-type fixes need a DataSet and are skipped for type 5. The switch assumes
            // the "Firma" table, when present, has at least one row.
            if (dSet != null && Typ_Sestavy != 5)
            {
                switch (ModulASPESpravce.TypFirmy)
                {
                    // For this company type, the trimmed nazev is copied into znacka so the report
                    // shows the name in place of a trade name. Nothing else changes.
                    case TYP_FIRMY.MATKA_bez_obch_jmena:
                        if (dSet.Tables.Contains("Firma"))
                            dSet.Tables["Firma"].Rows[0]["znacka"] = dSet.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                        break;
                    // These two company types get the same znacka copy. They then have the
                    // supplier details in Firma and the customer in Objednatel swapped or moved,
                    // as traced below.
                    case TYP_FIRMY.DCERINA:
                    case TYP_FIRMY.MATKA_prodavajici:
                        if (dSet.Tables.Contains("Firma"))
                        {
                            dSet.Tables["Firma"].Rows[0]["znacka"] = dSet.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();

                            if (dSet.Tables.Contains("Objednatel"))
                            {
                                // The selected invoice code is read from Parametry. For example,
                                // Zvoleno 42 builds the filter "kod = 42" on Faktura. If
                                // "Parametry" is missing, this line throws.
                                int k_investor = Convert.ToInt32(dSet.Tables["Parametry"].Rows[0]["Zvoleno"]);
                                DataRow[] dRow = dSet.Tables["Faktura"].Select(String.Format("kod = {0}", k_investor));


                                // Only a single matching invoice is processed. No match, or
                                // several, leaves Firma and Objednatel as filled above.
                                if (dRow.Length == 1)
                                {
                                    // When the invoice names an investor, that investor's row is
                                    // sought in Objednatel. When it names none, the else branch
                                    // creates one with code 1.
                                    if (dRow[0]["k_investor"] != DBNull.Value)
                                    {
                                        k_investor = Convert.ToInt32(dRow[0]["k_investor"]);

                                        // dRow is reused here. From this point it holds Objednatel
                                        // rows, not the invoice row.
                                        dRow = dSet.Tables["Objednatel"].Select(String.Format("kod = {0}", k_investor));
                                        // sice obsaženo v tabulce Objednatel, ale není v tabulce Firma
                                        if (dRow.Length == 1)
                                        {
                                            // Ten trimmed Firma values, in column order: nazev,
                                            // ico, dic, ulice, mesto, psc, ucet, kod_banky,
                                            // znacka_banky, nazev_banky. DBNull becomes "", so the
                                            // customer row never receives DBNull from here.
                                            string[] pomo = new string[] { "", "", "", "", "", "", "", "", "", "" };

                                            if (dSet.Tables["Firma"].Rows[0]["nazev"] != DBNull.Value)
                                                pomo[0] = dSet.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();
                                            if (dSet.Tables["Firma"].Rows[0]["ico"] != DBNull.Value)
                                                pomo[1] = dSet.Tables["Firma"].Rows[0]["ico"].ToString().Trim();
                                            if (dSet.Tables["Firma"].Rows[0]["dic"] != DBNull.Value)
                                                pomo[2] = dSet.Tables["Firma"].Rows[0]["dic"].ToString().Trim();
                                            if (dSet.Tables["Firma"].Rows[0]["ulice"] != DBNull.Value)
                                                pomo[3] = dSet.Tables["Firma"].Rows[0]["ulice"].ToString().Trim();
                                            if (dSet.Tables["Firma"].Rows[0]["mesto"] != DBNull.Value)
                                                pomo[4] = dSet.Tables["Firma"].Rows[0]["mesto"].ToString().Trim();
                                            if (dSet.Tables["Firma"].Rows[0]["psc"] != DBNull.Value)
                                                pomo[5] = dSet.Tables["Firma"].Rows[0]["psc"].ToString().Trim();
                                            if (dSet.Tables["Firma"].Rows[0]["ucet"] != DBNull.Value)
                                                pomo[6] = dSet.Tables["Firma"].Rows[0]["ucet"].ToString().Trim();
                                            if (dSet.Tables["Firma"].Rows[0]["kod_banky"] != DBNull.Value)
                                                pomo[7] = dSet.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim();
                                            if (dSet.Tables["Firma"].Rows[0]["znacka_banky"] != DBNull.Value)
                                                pomo[8] = dSet.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim();
                                            if (dSet.Tables["Firma"].Rows[0]["nazev_banky"] != DBNull.Value)
                                                pomo[9] = dSet.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim();

                                            // The investor's values are copied into Firma as they
                                            // are (untrimmed, DBNull kept). The saved Firma values
                                            // then go into the investor row, so the two rows swap
                                            // contents.
                                            dSet.Tables["Firma"].Rows[0]["nazev"] = dRow[0]["nazev"];
                                            dSet.Tables["Firma"].Rows[0]["ico"] = dRow[0]["ico"];
                                            dSet.Tables["Firma"].Rows[0]["dic"] = dRow[0]["dic"];
                                            dSet.Tables["Firma"].Rows[0]["ulice"] = dRow[0]["ulice"];
                                            dSet.Tables["Firma"].Rows[0]["mesto"] = dRow[0]["mesto"];
                                            dSet.Tables["Firma"].Rows[0]["psc"] = dRow[0]["psc"];

                                            dSet.Tables["Firma"].Rows[0]["ucet"] = dRow[0]["ucet"];
                                            dSet.Tables["Firma"].Rows[0]["kod_banky"] = dRow[0]["kod_banky"];
                                            dSet.Tables["Firma"].Rows[0]["znacka_banky"] = dRow[0]["znacka_banky"];
                                            dSet.Tables["Firma"].Rows[0]["nazev_banky"] = dRow[0]["nazev_banky"];

                                            dRow[0]["nazev"] = pomo[0];
                                            dRow[0]["ico"] = pomo[1];
                                            dRow[0]["dic"] = pomo[2];
                                            dRow[0]["ulice"] = pomo[3];
                                            dRow[0]["mesto"] = pomo[4];
                                            dRow[0]["psc"] = pomo[5];

                                            dRow[0]["ucet"] = pomo[6];
                                            dRow[0]["kod_banky"] = pomo[7];
                                            dRow[0]["znacka_banky"] = pomo[8];
                                            dRow[0]["nazev_banky"] = pomo[9];
                                        }
                                        else
                                        {
                                            // Here the investor code is absent from Objednatel or
                                            // appears several times. A new row with that code
                                            // takes Firma's trimmed values, and Firma's fields are
                                            // then blanked, so the details move rather than swap.
                                            DataRow row = dSet.Tables["Objednatel"].NewRow();
                                            row["kod"] = k_investor;

                                            if (dSet.Tables["Firma"].Rows[0]["nazev"] != DBNull.Value)
                                                row["nazev"] = dSet.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();

                                            if (dSet.Tables["Firma"].Rows[0]["ico"] != DBNull.Value)
                                                row["ico"] = dSet.Tables["Firma"].Rows[0]["ico"].ToString().Trim();

                                            if (dSet.Tables["Firma"].Rows[0]["dic"] != DBNull.Value)
                                                row["dic"] = dSet.Tables["Firma"].Rows[0]["dic"].ToString().Trim();

                                            if (dSet.Tables["Firma"].Rows[0]["ulice"] != DBNull.Value)
                                                row["ulice"] = dSet.Tables["Firma"].Rows[0]["ulice"].ToString().Trim();

                                            if (dSet.Tables["Firma"].Rows[0]["mesto"] != DBNull.Value)
                                                row["mesto"] = dSet.Tables["Firma"].Rows[0]["mesto"].ToString().Trim();

                                            if (dSet.Tables["Firma"].Rows[0]["psc"] != DBNull.Value)
                                                row["psc"] = dSet.Tables["Firma"].Rows[0]["psc"].ToString().Trim();

                                            if (dSet.Tables["Firma"].Rows[0]["ucet"] != DBNull.Value)
                                                row["ucet"] = dSet.Tables["Firma"].Rows[0]["ucet"].ToString().Trim();

                                            if (dSet.Tables["Firma"].Rows[0]["kod_banky"] != DBNull.Value)
                                                row["kod_banky"] = dSet.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim();

                                            if (dSet.Tables["Firma"].Rows[0]["znacka_banky"] != DBNull.Value)
                                                row["znacka_banky"] = dSet.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim();

                                            if (dSet.Tables["Firma"].Rows[0]["nazev_banky"] != DBNull.Value)
                                                row["nazev_banky"] = dSet.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim();

                                            // The row must be added before Firma is cleared,
                                            // because its values are read from Firma above.
                                            dSet.Tables["Objednatel"].Rows.Add(row);
                                            dSet.Tables["Firma"].Rows[0]["nazev"] = "";
                                            dSet.Tables["Firma"].Rows[0]["ico"] = "";
                                            dSet.Tables["Firma"].Rows[0]["dic"] = "";
                                            dSet.Tables["Firma"].Rows[0]["ulice"] = "";
                                            dSet.Tables["Firma"].Rows[0]["mesto"] = "";
                                            dSet.Tables["Firma"].Rows[0]["psc"] = "";

                                            dSet.Tables["Firma"].Rows[0]["ucet"] = "";
                                            dSet.Tables["Firma"].Rows[0]["kod_banky"] = "";
                                            dSet.Tables["Firma"].Rows[0]["znacka_banky"] = "";
                                            dSet.Tables["Firma"].Rows[0]["nazev_banky"] = "";
                                        }
                                    }
                                    else
                                    {
                                        // With no investor on the invoice, the existing customer
                                        // rows are marked deleted. A single replacement row with
                                        // code 1 is built instead.
                                        foreach (DataRow Dr in dSet.Tables["Objednatel"].Rows)
                                          Dr.Delete();

                                        DataRow row = dSet.Tables["Objednatel"].NewRow();
                                        row["kod"] = 1;
                                        // dRow still holds the single matching Faktura row here.
                                        // Setting its k_investor to 1 links the invoice to the new
                                        // customer row.
                                        dRow[0]["k_investor"] = 1;

                                        if (dSet.Tables["Firma"].Rows[0]["nazev"] != DBNull.Value)
                                            row["nazev"] = dSet.Tables["Firma"].Rows[0]["nazev"].ToString().Trim();

                                        if (dSet.Tables["Firma"].Rows[0]["ico"] != DBNull.Value)
                                            row["ico"] = dSet.Tables["Firma"].Rows[0]["ico"].ToString().Trim();

                                        if (dSet.Tables["Firma"].Rows[0]["dic"] != DBNull.Value)
                                            row["dic"] = dSet.Tables["Firma"].Rows[0]["dic"].ToString().Trim();

                                        if (dSet.Tables["Firma"].Rows[0]["ulice"] != DBNull.Value)
                                            row["ulice"] = dSet.Tables["Firma"].Rows[0]["ulice"].ToString().Trim();

                                        if (dSet.Tables["Firma"].Rows[0]["mesto"] != DBNull.Value)
                                            row["mesto"] = dSet.Tables["Firma"].Rows[0]["mesto"].ToString().Trim();

                                        if (dSet.Tables["Firma"].Rows[0]["psc"] != DBNull.Value)
                                            row["psc"] = dSet.Tables["Firma"].Rows[0]["psc"].ToString().Trim();

                                        if (dSet.Tables["Firma"].Rows[0]["ucet"] != DBNull.Value)
                                            row["ucet"] = dSet.Tables["Firma"].Rows[0]["ucet"].ToString().Trim();

                                        if (dSet.Tables["Firma"].Rows[0]["kod_banky"] != DBNull.Value)
                                            row["kod_banky"] = dSet.Tables["Firma"].Rows[0]["kod_banky"].ToString().Trim();

                                        if (dSet.Tables["Firma"].Rows[0]["znacka_banky"] != DBNull.Value)
                                            row["znacka_banky"] = dSet.Tables["Firma"].Rows[0]["znacka_banky"].ToString().Trim();

                                        if (dSet.Tables["Firma"].Rows[0]["nazev_banky"] != DBNull.Value)
                                            row["nazev_banky"] = dSet.Tables["Firma"].Rows[0]["nazev_banky"].ToString().Trim();
                                        
                                        // As in the branch above, the customer row takes Firma's
                                        // details and Firma is left with empty strings. The
                                        // supplier data then appears only under Objednatel.
                                        dSet.Tables["Objednatel"].Rows.Add(row);
                                        dSet.Tables["Firma"].Rows[0]["nazev"] = "";
                                        dSet.Tables["Firma"].Rows[0]["ico"] = "";
                                        dSet.Tables["Firma"].Rows[0]["dic"] = "";
                                        dSet.Tables["Firma"].Rows[0]["ulice"] = "";
                                        dSet.Tables["Firma"].Rows[0]["mesto"] = "";
                                        dSet.Tables["Firma"].Rows[0]["psc"] = "";

                                        dSet.Tables["Firma"].Rows[0]["ucet"] = "";
                                        dSet.Tables["Firma"].Rows[0]["kod_banky"] = "";
                                        dSet.Tables["Firma"].Rows[0]["znacka_banky"] = "";
                                        dSet.Tables["Firma"].Rows[0]["nazev_banky"] = "";
                                    }
                                }
                            }
                        }
                        // Company types not listed in this switch leave the DataSet unchanged
                        // apart from the steps before it.
                        break;
                }
            }

            // Second label pass, after all table edits. It runs even when dSet is null.
            UpdateReportObjectsLocalization();  // najde na reportu definovane popisky a przevede je
            // May return null when Tisk returns null. In that case TabulkaNastaveni is not
            // attached to any DataSet.
            return dSet;
        }
    }
}
