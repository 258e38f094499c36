/*
 * Builds the data set for a Crystal report that spreads the cost of requirement rows (the Limitka
 * table returned by the server) over up to five calendar months of a chosen period. VytvorDataSet
 * reads the user's choices from TabulkaNastaveni and asks the server print module for the raw
 * tables. It then adds Mesic1 to Mesic5 columns and spreads each item's cost into them, either by
 * working days or by the item's day-by-day breakdown, before merging rows by the chosen
 * accumulation and grouping. It also edits the report object itself, choosing the last sort field
 * and writing the month headings, so the lazily created Report is used while the data is built.
 * The settings control and the report object are each created once and cached in _zalozka and
 * _report.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;

using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;

using AspeClient.Tools;

namespace AspeClient
{
    using AspeClient.Tools;
    /// <summary>
    /// Report type whose data and month headings depend on the period, accumulation and grouping
    /// chosen in its settings tab.
    /// </summary>
    [Modify("AB","5.5.2005",TypUpravy.Zmena,Popis="client - Limitky v case")]
    [Modify("AB","10.5.2005",TypUpravy.Oprava,Popis="opraveny filtry pro selectovani v grupovani")]
    internal class LimitsInTimeReport : ReportBase
    {
        /// <summary>
        /// Stores the report type, the tree element the report is printed for, and the report
        /// number; VytvorDataSet later reads the element's "kod" and walks up from it to its
        /// variant.
        /// </summary>
        public LimitsInTimeReport(string cislo,IPrvek vstPrvek)
        {
            // The report is named by PotrebyVteraxCase, while the server call in VytvorDataSet
            // asks for PotrebaVeCase data.
            base.Jmeno = TISK_TYP_SESTAVY.PotrebyVteraxCase;
            this.prvekVlastnost = vstPrvek;
        	this.CisloSestavy = cislo;
        }

        /// <summary>
        /// Creates the settings control on first access, passing it the element and the report
        /// type, and returns the cached control afterwards.
        /// </summary>
        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new SdileneCtrls.ucStromLimitky(prvekVlastnost, Jmeno);
                }
                return _zalozka;
            }
        }

        /// <summary>
        /// The report object is created once, but the data set name is assigned on every access.
        /// </summary>
        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                    _report = new CR_cz.Modul_09_Kalkulace_cinnosti.CR_Limitky_v_case();
                JmenoDataSetu = "limitky_v_case";
                return _report;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or when the server sends no Limitka rows, and also
        /// returns null when there is no settings table; otherwise it returns the server data set
        /// extended with the settings table, the month columns and a Renvevo parameter.
        /// </summary>
        public override DataSet VytvorDataSet()
        {
            // Five month slots: the code adds Mesic1 to Mesic5 columns and fills the nadpis1 to
            // nadpis5 headings, so a longer period shows only its first five months.
            int pocetMesicu = 5;
            int j=0;           
            DataSet nastaveni = null;

            if (TabulkaNastaveni != null)
            {
                // Zvoleno holds an int array of selected codes; an empty array ends the build with
                // null before any server call.
                if (((int[])TabulkaNastaveni.Rows[0]["Zvoleno"]).Length == 0)
                    return null;

                // Reads the element's own code, which the server call takes as its first
                // parameter.
                nastaveni = prvekVlastnost.VratVlastnosti(new string[] { "kod" });
                // Eight positional parameters for the PotrebaVeCase print: the element code, the
                // accumulation mode from the settings, the selected codes and the element's node
                // type, with the remaining positions passed as fixed values.
                object[] Param = new object[8];
                Param[0] = (int)(nastaveni.Tables[0].Rows[0]["kod"]);
                Param[1] = 4;
                Param[2] = (int)TabulkaNastaveni.Rows[0]["Kumulovat_podle"];
                Param[3] = 0;
                Param[4] = 1;
                Param[5] = (int[])TabulkaNastaveni.Rows[0]["Zvoleno"];
                Param[6] = (int)prvekVlastnost.TypPrvku;
                Param[7] = true;

                nastaveni = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.PotrebaVeCase, Param);

                // A missing or empty Limitka table means there is nothing to print, so null is
                // returned.
                if (!nastaveni.Tables.Contains("Limitka") || nastaveni.Tables["Limitka"].Rows.Count == 0)
                    return null;

                // The settings table becomes part of the returned data set; a DataTable can belong
                // to only one DataSet, so this add fails if the table is already in another.
                nastaveni.Tables.Add(TabulkaNastaveni);

                IVarianta rozpocet;
                IPrvek prvek = prvekVlastnost;
                // Climbs parents to the variant node; the variant is needed later to look up
                // budget items whose dates are missing.
                while (prvek.TypPrvku != TYP_UZLU.VARIANTA)
                    prvek = prvek.Parent;
                rozpocet = (IVarianta)prvek;

                DateTime datumOd = (DateTime)TabulkaNastaveni.Rows[0]["Od"];
                // Both bounds are widened to whole months: a start on 17 March becomes 1 March,
                // and an end on 10 July becomes 1 July, then 1 August minus one day, which is 31
                // July.
                datumOd = new DateTime(datumOd.Year, datumOd.Month, 1);

                DateTime datumDo = (DateTime)TabulkaNastaveni.Rows[0]["Do"];
                datumDo = new DateTime(datumDo.Year, datumDo.Month, 1);
                datumDo = datumDo.AddMonths(1).AddDays(-1);

                //vytvoření sloupečků v tabulce Limitka
                int kumulovatPodle = (int)TabulkaNastaveni.Rows[0]["Kumulovat_podle"];
                // filtr is declared outside the loops and keeps its last value; while
                // Kumulovat_podle is non-zero it is never assigned and stays empty.
                string filtr = "";
              
                for (int i = 1; i <= pocetMesicu; i++) 
                {
                    // Every row's month columns start at 0, so the later additions never meet
                    // DBNull.
                    nastaveni.Tables["Limitka"].Columns.Add("Mesic" + i.ToString(), typeof(decimal));
                    for (int i1=0;i1<nastaveni.Tables["Limitka"].Rows.Count;i1++)
                        nastaveni.Tables["Limitka"].Rows[i1]["Mesic" + i.ToString()] = 0;
                }

                //projetí až do sloupce polozky.. a rozepsat čerpání podle limitek
                for (int i = 0; i < nastaveni.Tables["Polozky"].Rows.Count; i++)
                {
                    // Each item row feeds the Limitka rows whose k_vety equals its kod.
                    DataRow polozka = nastaveni.Tables["Polozky"].Rows[i];
                    DataRow[] rozpisDatum, limitky, kalkulace;
                    // This first selection only decides which branch runs; inside the loop it is
                    // replaced by the filtered selection.
                    kalkulace = nastaveni.Tables["polozky_kalk"].Select(@" k_polozka = " + (int)polozka["kod"]);
                    limitky = nastaveni.Tables["Limitka"].Select(" k_vety = " + (int)polozka["kod"]);

                    // When the start or end date is missing, the dates of the item's superior node
                    // are taken from the schedule and written back into the row, so the casts
                    // below find a DateTime.
                    if (polozka["zahajeni"] == DBNull.Value 
                        || polozka["dokonceni"] == DBNull.Value)//neni nikdy nastaveno
                    {
                        // Finds the item's r_strom row of node type POLOZKA to get its tree code
                        // and k_predch, which are passed to VratPolozkuRozpoctu.
                        DataSet predchozi = ((IVarianta)prvekVlastnost).VratVlastnostiZTabulky("r_strom", new String[] { "*" }
                            , " k_vety =" + (int)polozka["kod"]
                            + " AND k_typ_uzlu = " + (int)TYP_UZLU.POLOZKA);

                        DateTime zahajeniNadr, dokonceniNadr;
                        ((IPrvekHarmonogram)rozpocet.VratPolozkuRozpoctu((int)predchozi.Tables[0].Rows[0]["kod"], (int)predchozi.Tables[0].Rows[0]["k_predch"])).VratDatumyNadrizeneho(out zahajeniNadr, out dokonceniNadr);
                        polozka["zahajeni"] = zahajeniNadr;
                        polozka["dokonceni"] = dokonceniNadr;
                    }                    

                    DateTime zahajeni = (DateTime)polozka["zahajeni"];
                    // Drops the time of day so the working-day count and the date comparisons use
                    // whole days.
                    zahajeni = new DateTime(zahajeni.Year, zahajeni.Month, zahajeni.Day);
                    DateTime dokonceni = (DateTime)polozka["dokonceni"];
                    dokonceni = new DateTime(dokonceni.Year, dokonceni.Month, dokonceni.Day);

                    // pDnu is the divisor that spreads a price evenly over working days; if it is
                    // zero, the decimal divisions below throw DivideByZeroException.
                    int pDnu = AspeSdilene.Kalendar.Instance.PocetPracovnichDni(zahajeni, dokonceni);

                    // Items with calculation rows are spread per calculation row; items without
                    // them spread each limit row's own celk_cena instead.
                    if (kalkulace.Length != 0)
                    {
                        //vytvoreni filtru
                        for(int y=0;y<limitky.Length;y++)
                        {
                            // With accumulation 0, calculation rows are matched to this limit row
                            // by type, mark and unit; the calculation table names these columns
                            // znacka and k_mj, while Limitka uses znacka_potreby and k_mj_potreby.
                            // Apostrophes are doubled to suit DataTable expression syntax.
                            if (kumulovatPodle == 0)
                            {
                                if (limitky[y]["k_typ_pkv"] != DBNull.Value)
                                    filtr = string.Format(" k_typ_pkv = {0} ", limitky[y]["k_typ_pkv"]);
                                else
                                    filtr = string.Format(" k_typ_pkv is null ");

                                if (limitky[y]["znacka_potreby"] != DBNull.Value)
                                    filtr = filtr + string.Format(" AND znacka = '{0}' ", limitky[y]["znacka_potreby"].ToString().Replace("'", "''"));
                                else
                                    filtr = filtr + string.Format(" AND znacka is null");

                                if (limitky[y]["k_mj_potreby"] != DBNull.Value)
                                    filtr = filtr + string.Format(" AND k_mj = '{0}' ", limitky[y]["k_mj_potreby"].ToString().Replace("'", "''"));
                                else
                                    filtr = filtr + string.Format(" AND k_mj is null");


                            }

                            // With an empty filter, every calculation row of the item counts
                            // toward each limit row.
                            kalkulace = nastaveni.Tables["polozky_kalk"].Select(" k_polozka = " + (int)polozka["kod"] + (filtr.Length != 0 ? " AND " + filtr : ""));
                       
                            for (int x=0;x<kalkulace.Length;x++)
                            {
                                // Breakdown rows are ordered by poradi, and each row's position in
                                // this order is used as a day offset below.
                                rozpisDatum = nastaveni.Tables["polozky_kalk_rozpis"].Select(@" k_polozka_kalk = " + (int)kalkulace[x]["kod"],"poradi");
                                // odstup is a shift in days added to the item start; a null value
                                // means no shift.
                                int lag = kalkulace[x]["odstup"] != DBNull.Value ? (int)kalkulace[x]["odstup"] : 0;
                                //neni rozepsan v case
                                if (rozpisDatum.Length == 0)
                                {
                                    // Price of the calculation row for the whole item: quantity
                                    // times unit price, rounded to 2 places, then times the item
                                    // quantity and rounded again. For example, 2 × 10.50 = 21.00,
                                    // and an item quantity of 3 gives 63.00.
                                    decimal cenaLimitky = Tools.Matika.Round(Tools.Matika.Round((decimal)kalkulace[x]["mnozstvi"] * (decimal)kalkulace[x]["jc"], 2) * (decimal)polozka["mnozstvi"], 2);//zaokrouhluje se jednotková cena potreby * mn potreby 

                                    j = 1;
                                    // Walks the months of the period, at most five, which is the
                                    // number of Mesic columns.
                                    while (datumOd.AddMonths(j - 1) <= datumDo && j <= pocetMesicu)//urceni vsech mesicu kam se ma do kalkulace zapocist
                                    {
                                        // Month j starts at datumOd plus j - 1 months; the item's
                                        // window begins lag days after its start.
                                        int dniVoPouziti = PocetDniVMesiciPouziju(datumOd.AddMonths(j - 1), zahajeni.AddDays(lag), dokonceni);
                                        if (dniVoPouziti > 0)//muzou byt zapocitany - je v pracovni dny
                                        {
                                            // The share is price / working days × the days counted
                                            // in the month. For example, 63.00 over 20 working
                                            // days with 8 days in the month adds 25.20.
                                            limitky[y]["Mesic" + j.ToString()] = (decimal)limitky[y]["Mesic" + j.ToString()] + Tools.Matika.Round((cenaLimitky / pDnu) * dniVoPouziti, 2);//vypocet jen na pracovnich dnech
                                        }
                                        j++;
                                    }

                                }
                                else//rozepsany v case
                                {
                                    // Each breakdown entry stands for one day: entry y1 falls on
                                    // the start plus y1 + lag calendar days.
                                    for (int y1 = 0; y1 < rozpisDatum.Length; ++y1)//projdeme rozepsani
                                    {
                                        DateTime datumZapoctu = zahajeni.AddDays(y1 + lag);

                                        // Entries with zero quantity, or dated before the period,
                                        // are skipped.
                                        if ((decimal)rozpisDatum[y1]["mnozstvi"] == 0 || datumZapoctu < datumOd)
                                            continue;

                                        // Later entries have later dates, so the first entry past
                                        // the period end stops the walk.
                                        if ( datumZapoctu > datumDo)
                                            break;

                                        // Looks for the month slot that contains the date; a date
                                        // after the fifth slot matches none and adds nothing.
                                        for (int j1 = 0; j1 < pocetMesicu; ++j1)
                                        {
                                            if (datumZapoctu >= datumOd.AddMonths(j1)
                                                && datumZapoctu <= datumOd.AddMonths(j1 + 1).AddDays(-1))//aby nedoslo k preplneni pole
                                            {
                                                    // Uses the entry's quantity in place of the
                                                    // calculation row's quantity, with the same rounding
                                                    // as the undivided case, and stops after the
                                                    // matching month.
                                                    limitky[y]["Mesic" + (j1 + 1)] = (decimal)limitky[y]["Mesic" + (j1 + 1)] + Tools.Matika.Round(
                                                        Tools.Matika.Round((decimal)rozpisDatum[y1]["mnozstvi"] * (decimal)kalkulace[x]["jc"], 2) * (decimal)polozka["mnozstvi"], 2//cena za muzstvi rozepsani roztvije v case
                                                        );
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else//neni v kalulaci rozepsna limitka -> je druh kalkulace Kategorie DPH kalkulace
                    {                        
                        // Without calculation rows, each limit row's month value comes from its
                        // own celk_cena, using the same working-day share as above.
                        j = 1;
                        while (datumOd.AddMonths(j - 1) <= datumDo && j <= pocetMesicu)//urceni vsech mesicu kam se ma do kalkulace zapocist
                        {
                            int dniVoPouziti = PocetDniVMesiciPouziju(datumOd.AddMonths(j - 1), zahajeni, dokonceni);
                            for (int y = 0; y < limitky.Length; y++)
                            {
                                decimal cenaLimitky = (decimal)limitky[y]["celk_cena"];
                                if (dniVoPouziti > 0)//muzou byt zapocitany - je v pracovni dny
                                {
                                    limitky[y]["Mesic" + j.ToString()] = Tools.Matika.Round((cenaLimitky / pDnu) * dniVoPouziti, 2);//vypocet jen na pracovnich dnech
                                }
                            }
                            j++;
                        }                       
                    }
                }

                //grupovani podle poli
                switch ((int)TabulkaNastaveni.Rows[0]["Grupovani"])
                {
                    // Clears the detail tables below the grouping level: 0 clears all four, 1
                    // keeps Objekty, 2 also keeps KryciListy, and 3 clears only Polozky; any other
                    // value keeps all of them.
                    case 0: nastaveni.Tables["Objekty"].Clear();
                        nastaveni.Tables["KryciListy"].Clear();
                        nastaveni.Tables["StavebniDily"].Clear();
                        nastaveni.Tables["Polozky"].Clear();
                        break;
                    case 1:
                        nastaveni.Tables["KryciListy"].Clear();
                        nastaveni.Tables["StavebniDily"].Clear();
                        nastaveni.Tables["Polozky"].Clear();
                        break;
                    case 2:
                        nastaveni.Tables["StavebniDily"].Clear();
                        nastaveni.Tables["Polozky"].Clear();
                        break;
                    case 3:
                        nastaveni.Tables["Polozky"].Clear();
                        break;
                }

                // Limitka is rebuilt from a copy: each pass merges one group of rows into that
                // group's first row and imports the merged row back.
                DataTable dtPom = nastaveni.Tables["Limitka"].Copy();
                nastaveni.Tables["Limitka"].Clear();

                while (dtPom.Rows.Count > 0)
                {
                    // The first remaining row is the group's base; the filter is built from the
                    // base row's own values, so it always matches that row and the table shrinks
                    // on each pass.
                    DataRow zaklad = dtPom.Rows[0];

                    // Accumulation 0 groups rows with the same type, mark and unit, plus the key
                    // of the grouping level; in any other mode the filter is empty, so all
                    // remaining rows merge into one.
                    if ((int)TabulkaNastaveni.Rows[0]["Kumulovat_podle"] == 0)
                    {
                        if (zaklad["k_typ_pkv"] != DBNull.Value)
                            filtr = string.Format(" k_typ_pkv = {0} ", zaklad["k_typ_pkv"]);
                        else
                            filtr = string.Format(" k_typ_pkv is null ");

                        if (zaklad["znacka_potreby"] != DBNull.Value)
                            filtr = filtr + string.Format(" AND znacka_potreby = '{0}' ", zaklad["znacka_potreby"].ToString().Replace("'", "''"));
                        else
                            filtr = filtr + string.Format(" AND znacka_potreby is null");

                        if (zaklad["mj"] != DBNull.Value)
                            filtr = filtr + string.Format(" AND mj = '{0}' ", zaklad["mj"].ToString().Replace("'", "''"));
                        else
                            filtr = filtr + string.Format(" AND mj is null");

                        // Grouping values 1 to 4 narrow the group to the same stage, budget,
                        // building part or item; 0 adds no key.
                        switch ((int)TabulkaNastaveni.Rows[0]["Grupovani"])
                        {
                            case 1: filtr = String.Format("{0} AND k_etapa = {1}", filtr, (int)zaklad["k_etapa"]); break;
                            case 2: filtr = String.Format("{0} AND k_rozpocet = {1}", filtr, (int)zaklad["k_rozpocet"]); break;
                            case 3: filtr = String.Format("{0} AND k_sd = {1}", filtr, (int)zaklad["k_sd"]); break;
                            case 4: filtr = String.Format("{0} AND k_vety = {1}", filtr, (int)zaklad["k_vety"]); break;
                            default: break;
                        }
                    }

                    DataRow[] poliCelek = dtPom.Select(filtr);
                    decimal[] poliMesice = new decimal[pocetMesicu];
                    poliMesice.Initialize();
                    decimal celkCena=0, potrebaCelk=0;

                    foreach (DataRow dr in poliCelek)
                    {
                        for (int i = 1; i <= pocetMesicu; ++i)
                        {
                            // A missing month value counts as 0.
                            if (dr["Mesic" + i] != DBNull.Value) poliMesice[i - 1] += (decimal)dr["Mesic" + i];
                        }
                        celkCena += (decimal)dr["celk_cena"];
                        potrebaCelk += (decimal)dr["mnozstvi_potreby"];
                    }

                    for (int i = 1; i <= pocetMesicu; ++i)
                    {
                        // The sums are written into the base row, which is still in dtPom and is
                        // itself a member of the group.
                        zaklad["Mesic" + i] = poliMesice[i - 1];
                    }

                    zaklad["celk_cena"] = celkCena;
                    zaklad["mnozstvi_potreby"] = potrebaCelk;

                    // Keys below the grouping level are cleared, so the merged row does not carry
                    // the identity of a single member.
                    switch ((int)TabulkaNastaveni.Rows[0]["Grupovani"])
                    {
                        case 0:
                            zaklad["k_etapa"] = DBNull.Value;
                            zaklad["k_rozpocet"] = DBNull.Value;
                            zaklad["k_sd"] = DBNull.Value;
                            zaklad["k_vety"] = DBNull.Value;
                            break;
                        case 1:
                            zaklad["k_rozpocet"] = DBNull.Value;
                            zaklad["k_sd"] = DBNull.Value;
                            zaklad["k_vety"] = DBNull.Value;
                            break;
                        case 2:
                            zaklad["k_sd"] = DBNull.Value;
                            zaklad["k_vety"] = DBNull.Value;
                            break;
                        case 3:
                            zaklad["k_vety"] = DBNull.Value;
                            break;
                    }
                    // The row is imported before the group is deleted, because a deleted row's
                    // values can no longer be read once the changes are accepted.
                    nastaveni.Tables["Limitka"].ImportRow(zaklad);

                    for (int i = 0; i < poliCelek.Length; i++)
                        poliCelek[i].Delete();
                    // AcceptChanges removes the deleted rows, so the next pass starts at a row of
                    // another group.
                    dtPom.AcceptChanges();
                }

                //roztrideni dle parametru
                CrystalDecisions.CrystalReports.Engine.FieldDefinition df;
                // Setridit_podle comes from the server's Parametry table; values 0 to 4 pick mark,
                // name, quantity, the UnboundNumber2 formula or total price, and any other value
                // falls back to mark.
                switch ((int)nastaveni.Tables["Parametry"].Rows[0]["Setridit_podle"])
                {
                    case 0:
                        df = Report.Database.Tables["Limitka"].Fields["znacka_potreby"];
                        break;
                    case 1:
                        df = Report.Database.Tables["Limitka"].Fields["nazev_potreby"];
                        break;
                    case 2:
                        df = Report.Database.Tables["Limitka"].Fields["mnozstvi_potreby"];
                        break;
                    case 3:
                        df = Report.DataDefinition.FormulaFields["UnboundNumber2"];
                        break;
                    case 4:
                        df = Report.Database.Tables["Limitka"].Fields["celk_cena"];
                        break;
                    default:
                        df = Report.Database.Tables["Limitka"].Fields["znacka_potreby"]; 
                        break;
                }

                // Replaces the field of the last sort entry defined in the report; the report must
                // define at least one.
                int pocetRoztrid = Report.DataDefinition.SortFields.Count;
                Report.DataDefinition.SortFields[pocetRoztrid - 1].Field = df;

                //Nastaveni nadpisu mesicu
                for (int i = 1; i <= pocetMesicu; i++)
                {
                    // All five headings are blanked first, so slots beyond the period show
                    // nothing.
                    Report.DataDefinition.FormulaFields["nadpis" + i].Text = "";
                }

                j = 1;
                while (datumOd.AddMonths(j - 1) <= datumDo && j <= pocetMesicu)
                {
                    DateTime iDatum = datumOd.AddMonths(j - 1);
                    string konstanta;
                    // The heading is a Crystal string literal with its quotes; month 3 gives "3 /
                    // " followed by the year, with no zero padding.
                    konstanta = "\"" + iDatum.Month + " / " + iDatum.Year + "\"";
                    Report.DataDefinition.FormulaFields["nadpis" + j.ToString()].Text = konstanta;
                    j++;
                }

                // For each unused slot j, blanks the formula fields mesic1j to mesic7j and mesicj.
                // For example, a three-month period leaves j at 4, which clears mesic14 to mesic74
                // and mesic4, and then does the same for 5.
                while (j <= pocetMesicu)
                {

                    for (int i = 1; i <= 7; i++)
                    {
                        Report.DataDefinition.FormulaFields["mesic" + i + j.ToString()].Text = "";
                    }

                    Report.DataDefinition.FormulaFields["mesic" + j.ToString()].Text = "";

                    j++;
                }

               
                // The report reads the Renvevo flag from Parametry as the string "True" or
                // "False".
                nastaveni.Tables["Parametry"].Columns.Add("Renvevo", typeof(string));
                nastaveni.Tables["Parametry"].Rows[0]["Renvevo"] = "False";
                nastaveni.AcceptChanges();
                if (SdileneObjekty.ModulASPESpravce.Renvevo)
                    nastaveni.Tables["Parametry"].Rows[0]["Renvevo"] = "True";
            }
            // Runs whether or not a data set was built, but is skipped by the early null returns
            // above.
            UpdateReportObjectsLocalization();
            return nastaveni;
        }
    }
}
