/*
 * Builds report DataSets for budget-form exports. It runs NactiASpocitejMatriciSR_Inv_Nova for a
 * variant and reshapes the computed rows into tables of marking (znacka), name (nazev) and amount
 * (castka, the computed value divided by 1000). Each public VratData_Formular method gathers
 * investors and a year range, then calls Array_List_0 or vytvor_Array_List immediately before
 * looping over the instance field prvky_sr, which is shared across calls on the same object. For
 * every entry it looks up the computed value and the name from c_sr_typy, and each miss becomes a
 * row in a "chyby" table. VratDataInvestoriTisk splits investors into per-partner tables,
 * VratDataSestava1 splits years into per-period tables, and the "d" variants overwrite rows 0, 3
 * and 6 with subtotals.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using NLog;
using System.Data.Sql;
using System.Data.SqlClient;
using AspeServer;
using ICSharpCode.SharpZipLib.Zip;
using Aldemex.Dms.Shared;
using System.Runtime.Remoting;
using AspeServer.Interface;
namespace AspeServer.Jadro { 
public partial class modulSR : Modul, AspeServer.Interface.ImodulSR
{

    /// <summary>
    ///UPDATE 06.08.2008
    ///úprava datových spravhen pole pro export, investice do pole sloupců
    /// </summary>
    public DataSet VratData_Formular_0(int kod_varianty, int kod_matrice, int Akt_Rok)
    {


        // Returns two tables. "sestava" has one row per list entry, with znacka, nazev and castka.
        // "chyby" has a row for each entry missing from the computed matrix or from c_sr_typy, so
        // an entry missing from both yields two error rows.
        DataSet data_final = new DataSet();
        // Every investor code of the variant goes into one calculation, so the amounts cover all
        // investors together.
        DataTable tab_investori = VratInvestory(kod_varianty);//Zjištění investorů
        ArrayList Array_List_investori = new ArrayList();
        foreach (DataRow radek in tab_investori.Rows)
        {
            Array_List_investori.Add(radek["kod"]);
        }
        DataTable tab_obdobi = VratObdobi(kod_varianty);
        // The period table needs at least two rows: row 0 holds the first year and row 1 the last,
        // both read as text from znacka and parsed. For 2008 and 2011 the loop below builds 2008,
        // 2009, 2010 and 2011; if the first year exceeds the last, the list stays empty.
        int zac = Convert.ToInt32(tab_obdobi.Rows[0]["znacka"].ToString());
        int kon = Convert.ToInt32(tab_obdobi.Rows[1]["znacka"].ToString());

        ArrayList Array_List_obdobi = new ArrayList();

        for (int i = zac; i <= kon; i++)
        {
            Array_List_obdobi.Add(i);
        }

        // The last argument is 0 here, whereas VratData_Formular_2a forwards its OBJEKT parameter.
        // The result must contain a table named "POL" with columns znacka and oc.
        DataSet data = NactiASpocitejMatriciSR_Inv_Nova(kod_matrice, kod_varianty, Array_List_investori, Array_List_obdobi, Akt_Rok, 0);
        data_final.Tables.Add("sestava");
        data_final.Tables["sestava"].Columns.Add("znacka");
        data_final.Tables["sestava"].Columns.Add("nazev");
        data_final.Tables["sestava"].Columns.Add("castka", typeof(decimal));
        data_final.Tables.Add("chyby");
        data_final.Tables["chyby"].Columns.Add("znacka");
        data_final.Tables["chyby"].Columns.Add("popis_chyby");
        // This form takes its list from Array_List_0 rather than vytvor_Array_List. The loop below
        // walks prvky_sr in order, so the row order of "sestava" follows that list.
        Array_List_0();
        // Names come from c_sr_typy rows with kod above zero, matched by znacka; only the first
        // match is used.
        DataSet sr = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev" }, "kod>0");
        for (int i = 0; i < this.prvky_sr.Count; i++)
        {
            DataRow radek = data_final.Tables["sestava"].NewRow();
            // The entry is trimmed for the lookup but stored untrimmed in znacka and in error
            // rows. The cast needs oc to hold decimal values. Dividing by 1000 turns an oc of
            // 2500000 into 2500.
            DataRow[] porovnani = data.Tables["POL"].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
            if (porovnani.Length > 0)
                radek["castka"] = (decimal)porovnani[0]["oc"] / 1000;
            else
            {
                // A missing entry still gets a row with amount 0, so the report keeps one row per
                // list entry and the error table explains the gap.
                radek["castka"] = 0;
                DataRow chyba = data_final.Tables["chyby"].NewRow();
                chyba["znacka"] = this.prvky_sr[i].ToString();
                chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiZnackaStrMatrice");
                data_final.Tables["chyby"].Rows.Add(chyba);
            }
            radek["znacka"] = this.prvky_sr[i];
            DataRow[] porovnani2 = sr.Tables[0].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
            if (porovnani2 != null && porovnani2.Length > 0)
                radek["nazev"] = porovnani2[0]["nazev"].ToString().Trim();
            else
            {
                radek["nazev"] = string.Empty;
                DataRow chyba = data_final.Tables["chyby"].NewRow();
                chyba["znacka"] = this.prvky_sr[i].ToString();
                chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiPolRozpoctu");
                data_final.Tables["chyby"].Rows.Add(chyba);
            }
            data_final.Tables["sestava"].Rows.Add(radek);
        }
        return data_final;
    }
    /// <summary>
    /// UPDATE 06.08.2008
    /// úprava datových spravhen pole pro export, investice do pole sloupců
    /// </summary>
    public DataSet VratData_Formular_2a(int kod_varianty, int kod_matrice, int Akt_Rok, ArrayList Roky, int typ_formy, int OBJEKT)
    {


        DataSet data_final = new DataSet();

        // Gathers investors and years the same way as VratData_Formular_0, but the OBJEKT argument
        // is forwarded to the calculation instead of 0.
        DataTable tab_investori = VratInvestory(kod_varianty);//Zjištění investorů
        ArrayList Array_List_investori = new ArrayList();
        foreach (DataRow radek in tab_investori.Rows)
        {
            Array_List_investori.Add(radek["kod"]);
        }
        DataTable tab_obdobi = VratObdobi(kod_varianty);
        int zac = Convert.ToInt32(tab_obdobi.Rows[0]["znacka"].ToString());
        int kon = Convert.ToInt32(tab_obdobi.Rows[1]["znacka"].ToString());

        ArrayList Array_List_obdobi = new ArrayList();

        for (int i = zac; i <= kon; i++)
        {
            Array_List_obdobi.Add(i);
        }

        DataSet data = NactiASpocitejMatriciSR_Inv_Nova(kod_matrice, kod_varianty, Array_List_investori, Array_List_obdobi, Akt_Rok, OBJEKT);
        DataSet sr = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev" }, "kod>0");
        data_final.Tables.Add("sestava");
        data_final.Tables["sestava"].Columns.Add("znacka");
        data_final.Tables["sestava"].Columns.Add("nazev");
        data_final.Tables["sestava"].Columns.Add("castka", typeof(decimal));
        data_final.Tables.Add("chyby");
        data_final.Tables["chyby"].Columns.Add("znacka");
        data_final.Tables["chyby"].Columns.Add("popis_chyby");
        // typ_formy maps onto the number passed to vytvor_Array_List. Values 1 to 3 pass through
        // and 4 to 7 are shifted up by one (4 gives 5, 7 gives 8). Value 8 reuses 7, as 6 does, so
        // 4 is never passed here. Any other typ_formy makes no call, and the loop reads whatever
        // prvky_sr already holds from an earlier call on this object.
        switch (typ_formy)
        {
            //cislo tabulky
            case 1: vytvor_Array_List(1); break;
            case 2: vytvor_Array_List(2); break;
            case 3: vytvor_Array_List(3); break;
            case 4: vytvor_Array_List(5); break;
            case 5: vytvor_Array_List(6); break;
            case 6: vytvor_Array_List(7); break;
            case 7: vytvor_Array_List(8); break;
            case 8: vytvor_Array_List(7); break;
        }
        for (int i = 0; i < this.prvky_sr.Count; i++)
        {
            DataRow radek = data_final.Tables["sestava"].NewRow();
            // Lookup, division by 1000 and error logging work as in VratData_Formular_0.
            DataRow[] porovnani = data.Tables["POL"].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
            if (porovnani.Length > 0)
                radek["castka"] = (decimal)porovnani[0]["oc"] / 1000;
            else
            {
                radek["castka"] = 0;
                DataRow chyba = data_final.Tables["chyby"].NewRow();
                chyba["znacka"] = this.prvky_sr[i].ToString();
                chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiZnackaStrMatrice");
                data_final.Tables["chyby"].Rows.Add(chyba);
            }
            radek["znacka"] = this.prvky_sr[i];
            DataRow[] porovnani2 = sr.Tables[0].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
            if (porovnani2 != null && porovnani2.Length > 0)
                radek["nazev"] = porovnani2[0]["nazev"].ToString().Trim();
            else
            {
                radek["nazev"] = string.Empty;
                DataRow chyba = data_final.Tables["chyby"].NewRow();
                chyba["znacka"] = this.prvky_sr[i].ToString();
                chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiPolRozpoctu");
                data_final.Tables["chyby"].Rows.Add(chyba);
            }
            data_final.Tables["sestava"].Rows.Add(radek);
        }
        return data_final;
    }
    /// <summary>
    /// UPDATE 06.08.2008
    /// úprava datových spravhen pole pro export, investice do pole sloupců
    /// </summary>
    public DataSet VratData_Formular_2d(int kod_varianty, int kod_matrice, int Akt_Rok, ArrayList Roky)
    {


        DataSet data_final = new DataSet();

        // Builds the same all-investor, full-period calculation as VratData_Formular_0, but with
        // list 4 and subtotal rows.
        DataTable tab_investori = VratInvestory(kod_varianty);//Zjištění investorů
        ArrayList Array_List_investori = new ArrayList();
        Array_List_investori.Clear();
        foreach (DataRow radek in tab_investori.Rows)
        {
            Array_List_investori.Add(radek["kod"]);
        }
        DataTable tab_obdobi = VratObdobi(kod_varianty);
        int zac = Convert.ToInt32(tab_obdobi.Rows[0]["znacka"].ToString());
        int kon = Convert.ToInt32(tab_obdobi.Rows[1]["znacka"].ToString());

        ArrayList Array_List_obdobi = new ArrayList();
        Array_List_obdobi.Clear();
        for (int i = zac; i <= kon; i++)
        {
            Array_List_obdobi.Add(i);
        }

        DataSet data = NactiASpocitejMatriciSR_Inv_Nova(kod_matrice, kod_varianty, Array_List_investori, Array_List_obdobi, Akt_Rok, 0);
        DataSet sr = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev" }, "kod>0");
        data_final.Tables.Add("sestava");
        data_final.Tables["sestava"].Columns.Add("znacka");
        data_final.Tables["sestava"].Columns.Add("nazev");
        data_final.Tables["sestava"].Columns.Add("castka", typeof(decimal));
        data_final.Tables.Add("chyby");
        data_final.Tables["chyby"].Columns.Add("znacka");
        data_final.Tables["chyby"].Columns.Add("popis_chyby");

        // The subtotal code below indexes rows 0 to 6, so list 4 must yield at least seven
        // entries.
        vytvor_Array_List(4);
        for (int i = 0; i < this.prvky_sr.Count; i++)
        {
            DataRow radek = data_final.Tables["sestava"].NewRow();
            DataRow[] porovnani = data.Tables["POL"].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
            // An entry equal to DBNull.Value that has no match gets neither an amount nor an error
            // row, and its castka stays DBNull. A non-null entry without a match gets 0 and a
            // "strChybiZnackaStrMatrice" error.
            if (porovnani.Length > 0)
                radek["castka"] = (decimal)porovnani[0]["oc"] / 1000;
            else if (this.prvky_sr[i] != DBNull.Value)
            {
                radek["castka"] = 0;
                DataRow chyba = data_final.Tables["chyby"].NewRow();
                chyba["znacka"] = this.prvky_sr[i].ToString();
                chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiZnackaStrMatrice");
                data_final.Tables["chyby"].Rows.Add(chyba);
            }
            radek["znacka"] = this.prvky_sr[i];
            DataRow[] porovnani2 = sr.Tables[0].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
            if (porovnani2 != null && porovnani2.Length > 0)
                radek["nazev"] = porovnani2[0]["nazev"].ToString().Trim();
            else
            {
                radek["nazev"] = string.Empty;
                DataRow chyba = data_final.Tables["chyby"].NewRow();
                chyba["znacka"] = this.prvky_sr[i].ToString();
                chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiPolRozpoctu");
                data_final.Tables["chyby"].Rows.Add(chyba);
            }
            data_final.Tables["sestava"].Rows.Add(radek);
        }
        // Rows 0, 3 and 6 are overwritten with localized captions and totals: row 0 = rows 1+2,
        // row 3 = rows 4+5, row 6 = rows 0+3. With 10, 20, 5 and 7 in rows 1, 2, 4 and 5 this
        // gives 30, 12 and 42. Row 6 must come last because it reads the two totals written before
        // it. The casts need rows 1, 2, 4 and 5 to hold decimal amounts.
        data_final.Tables["sestava"].Rows[0]["nazev"] = StringResource.LoadStringCLI("strStavObjDodavaneCelkem");//"Stavební a dodávané objekty celkem";
        data_final.Tables["sestava"].Rows[0]["castka"] = ((decimal)data_final.Tables["sestava"].Rows[1]["castka"] + (decimal)data_final.Tables["sestava"].Rows[2]["castka"]);

        data_final.Tables["sestava"].Rows[3]["nazev"] = StringResource.LoadStringCLI("strTechnologPraceCelkem");//"Technologické práce celkem";
        data_final.Tables["sestava"].Rows[3]["castka"] = ((decimal)data_final.Tables["sestava"].Rows[4]["castka"] + (decimal)data_final.Tables["sestava"].Rows[5]["castka"]);

        data_final.Tables["sestava"].Rows[6]["nazev"] = StringResource.LoadStringCLI("strStavTechnologCelkem");//"Stavební a technologické celkem";
        data_final.Tables["sestava"].Rows[6]["castka"] = ((decimal)data_final.Tables["sestava"].Rows[0]["castka"] + (decimal)data_final.Tables["sestava"].Rows[3]["castka"]);

        return data_final;
    }
    /// <summary>
    /// UPDATE 06.08.2008
    /// úprava datových spravhen pole pro export, investice do pole sloupců
    /// </summary>
    public DataSet VratData_Formular_3a(int kod_varianty, int kod_matrice, ArrayList Hlavni_Investori, ArrayList Vsechny_Investori, int Akt_Rok, ArrayList Roky, int typ_formy)
    {

        // Builds three amount tables, one per investor group from VratDataInvestoriTisk, plus
        // "chyby". The tables are later addressed by position, so the add order matters. Index 0
        // takes the first print partner, 1 the second, 2 all remaining investors, and "chyby" sits
        // at index 3.
        DataSet data_final = new DataSet();
        // Vsechny_Investori is handed on, and VratDataInvestoriTisk removes the print partners
        // from it, so the caller's list is changed by this call.
        DataSet data = VratDataInvestoriTisk(kod_varianty, kod_matrice, Hlavni_Investori, Vsechny_Investori, Akt_Rok, Roky, 0);
        DataSet sr = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev" }, "kod>0");
        data_final.Tables.Add("TORTATIA");
        data_final.Tables["TORTATIA"].Columns.Add("znacka");
        data_final.Tables["TORTATIA"].Columns.Add("nazev");
        data_final.Tables["TORTATIA"].Columns.Add("castka", typeof(decimal));
        data_final.Tables.Add("PELLEVO");
        data_final.Tables["PELLEVO"].Columns.Add("znacka");
        data_final.Tables["PELLEVO"].Columns.Add("nazev");
        data_final.Tables["PELLEVO"].Columns.Add("castka", typeof(decimal));
        data_final.Tables.Add("Ostatní");
        data_final.Tables["Ostatní"].Columns.Add("znacka");
        data_final.Tables["Ostatní"].Columns.Add("nazev");
        data_final.Tables["Ostatní"].Columns.Add("castka", typeof(decimal));
        data_final.Tables.Add("chyby");
        data_final.Tables["chyby"].Columns.Add("znacka");
        data_final.Tables["chyby"].Columns.Add("popis_chyby");

        // Same mapping as in VratData_Formular_2a, except that typ_formy 8 has no case here and
        // leaves prvky_sr as it was.
        switch (typ_formy)
        {
            //cislo tabulky
            case 1: vytvor_Array_List(1); break;
            case 2: vytvor_Array_List(2); break;
            case 3: vytvor_Array_List(3); break;
            case 4: vytvor_Array_List(5); break;
            case 5: vytvor_Array_List(6); break;
            case 6: vytvor_Array_List(7); break;
            case 7: vytvor_Array_List(8); break;
        }

        // The index ii selects both the output table and the input table "Partner"+ii; for
        // example, ii 1 reads "Partner1" into the second table.
        for (int ii = 0; ii < 3; ii++)
        {
            for (int i = 0; i < this.prvky_sr.Count; i++)
            {
                DataRow radek = data_final.Tables[ii].NewRow();
                // When a group has no input table (fewer than two print partners, or no investors
                // left), rows still get znacka and nazev, but castka stays DBNull and no error is
                // logged.
                if (data.Tables.Contains("Partner" + ii.ToString().Trim()))
                {
                    DataRow[] porovnani = data.Tables["Partner" + ii.ToString().Trim()].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
                    if (porovnani.Length > 0)
                        radek["castka"] = (decimal)porovnani[0]["oc"] / 1000;
                    else
                    {
                        radek["castka"] = 0;
                        // Missing-value errors are logged only in the first pass, so each entry is
                        // reported once. Missing-name errors below are logged in each of the three
                        // passes, so one absent name yields up to three identical rows.
                        if (ii == 0)
                        {
                            DataRow chyba = data_final.Tables["chyby"].NewRow();
                            chyba["znacka"] = this.prvky_sr[i].ToString();
                            chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiZnackaStrMatrice");
                            data_final.Tables["chyby"].Rows.Add(chyba);
                        }
                    }
                }
                radek["znacka"] = this.prvky_sr[i];
                DataRow[] porovnani2 = sr.Tables[0].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
                if (porovnani2 != null && porovnani2.Length > 0)
                    radek["nazev"] = porovnani2[0]["nazev"].ToString().Trim();
                else
                {
                    radek["nazev"] = string.Empty;
                    DataRow chyba = data_final.Tables["chyby"].NewRow();
                    chyba["znacka"] = this.prvky_sr[i].ToString();
                    chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiPolRozpoctu");
                    data_final.Tables["chyby"].Rows.Add(chyba);
                }
                data_final.Tables[ii].Rows.Add(radek);
            }
        }

        return data_final;
    }
    /// <summary>
    /// UPDATE 06.08.2008
    /// úprava datových spravhen pole pro export, investice do pole sloupců
    /// </summary>
    public DataSet VratData_Formular_3d(int kod_varianty, int kod_matrice, ArrayList Hlavni_Investori, ArrayList Vsechny_Investori, int Akt_Rok, ArrayList Roky)
    {

        // Mirrors VratData_Formular_3a with list 4 and the subtotal rows of the "d" forms. It uses
        // tables PrvniPartner, DruhyPartner and Ostatni at positions 0 to 2, and "chyby" at 3.
        DataSet data_final = new DataSet();
        DataTable tab_obdobi = VratObdobi(kod_varianty);
        int zac = Convert.ToInt32(tab_obdobi.Rows[0]["znacka"].ToString());
        int kon = Convert.ToInt32(tab_obdobi.Rows[1]["znacka"].ToString());

        // As in VratData_Formular_3a, the print partners are removed from the caller's
        // Vsechny_Investori list.
        DataSet data = VratDataInvestoriTisk(kod_varianty, kod_matrice, Hlavni_Investori, Vsechny_Investori, Akt_Rok, Roky, 0);
        DataSet sr = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev" }, "kod>0");
        data_final.Tables.Add("PrvniPartner");
        data_final.Tables["PrvniPartner"].Columns.Add("znacka");
        data_final.Tables["PrvniPartner"].Columns.Add("nazev");
        data_final.Tables["PrvniPartner"].Columns.Add("castka", typeof(decimal));
        data_final.Tables.Add("DruhyPartner");
        data_final.Tables["DruhyPartner"].Columns.Add("znacka");
        data_final.Tables["DruhyPartner"].Columns.Add("nazev");
        data_final.Tables["DruhyPartner"].Columns.Add("castka", typeof(decimal));
        data_final.Tables.Add("Ostatni");
        data_final.Tables["Ostatni"].Columns.Add("znacka");
        data_final.Tables["Ostatni"].Columns.Add("nazev");
        data_final.Tables["Ostatni"].Columns.Add("castka", typeof(decimal));
        data_final.Tables.Add("chyby");
        data_final.Tables["chyby"].Columns.Add("znacka");
        data_final.Tables["chyby"].Columns.Add("popis_chyby");
        vytvor_Array_List(4);
        for (int ii = 0; ii < 3; ii++)
        {
            for (int i = 0; i < this.prvky_sr.Count; i++)
            {
                DataRow radek = data_final.Tables[ii].NewRow();
                if (data.Tables.Contains("Partner" + ii.ToString().Trim()))
                {
                    DataRow[] porovnani = data.Tables["Partner" + ii.ToString().Trim()].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
                    if (porovnani.Length > 0)
                        radek["castka"] = (decimal)porovnani[0]["oc"] / 1000;
                    else
                    {
                        radek["castka"] = 0;
                        // Errors are logged only in the first pass, and entries equal to
                        // DBNull.Value never produce one.
                        if (ii == 0 && this.prvky_sr[i] != DBNull.Value)
                        {
                            DataRow chyba = data_final.Tables["chyby"].NewRow();
                            chyba["znacka"] = this.prvky_sr[i].ToString();
                            chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiZnackaStrMatrice");
                            data_final.Tables["chyby"].Rows.Add(chyba);
                        }
                    }
                }
                radek["znacka"] = this.prvky_sr[i];
                DataRow[] porovnani2 = sr.Tables[0].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
                if (porovnani2 != null && porovnani2.Length > 0)
                    radek["nazev"] = porovnani2[0]["nazev"].ToString().Trim();
                else
                {
                    radek["nazev"] = string.Empty;
                    DataRow chyba = data_final.Tables["chyby"].NewRow();
                    chyba["znacka"] = this.prvky_sr[i].ToString();
                    chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiPolRozpoctu");
                    data_final.Tables["chyby"].Rows.Add(chyba);
                }
                data_final.Tables[ii].Rows.Add(radek);
            }
            // Captions for rows 0, 3 and 6 are set in every pass, even for a group without data,
            // so the labels appear in all three tables.
            data_final.Tables[ii].Rows[0]["nazev"] = StringResource.LoadStringCLI("strStavObjDodavaneCelkem") + "";//"Stavební a dodávané objekty celkem";
            data_final.Tables[ii].Rows[3]["nazev"] = StringResource.LoadStringCLI("strTechnologPraceCelkem");//"Technologické práce celkem";
            data_final.Tables[ii].Rows[6]["nazev"] = StringResource.LoadStringCLI("strStavTechnologCelkem");//"Stavební a technologické celkem";
            // Totals are computed only when the group's input table exists; otherwise every castka
            // is DBNull and the decimal casts would throw. The sums match VratData_Formular_2d:
            // row 0 = 1+2, row 3 = 4+5, row 6 = 0+3.
            if (data.Tables.Contains("Partner" + ii.ToString().Trim()))
            {
                data_final.Tables[ii].Rows[0]["castka"] = ((decimal)data_final.Tables[ii].Rows[1]["castka"] + (decimal)data_final.Tables[ii].Rows[2]["castka"]);
                data_final.Tables[ii].Rows[3]["castka"] = ((decimal)data_final.Tables[ii].Rows[4]["castka"] + (decimal)data_final.Tables[ii].Rows[5]["castka"]);
                data_final.Tables[ii].Rows[6]["castka"] = ((decimal)data_final.Tables[ii].Rows[0]["castka"] + (decimal)data_final.Tables[ii].Rows[3]["castka"]);
            }
        }


        return data_final;
    }
    /// <summary>
    /// Splits investors into up to three calculations, each copied into its own table. "Partner0"
    /// covers the first print partner alone, "Partner1" the second alone, and "Partner2" everyone
    /// left in Inv. With Partneri_Pro_Tisk [A, B] and Inv [A, B, C, D], the tables cover {A}, {B}
    /// and {C, D}, and the caller's Inv is left as [C, D]. Print partners beyond the second are not
    /// split out and stay in Inv. A group that is empty gets no table.
    /// </summary>
    private DataSet VratDataInvestoriTisk(int kod_varianty, int kod_matrice, ArrayList Partneri_Pro_Tisk, ArrayList Inv, int Akt_rok, ArrayList Arr_Year, int OBJEKT)
    {
        //nejde načítat více než tři investory.
        DataSet data = new DataSet();
        // inv is reused for both single-partner runs, so it is cleared before the second one.
        ArrayList inv = new ArrayList();
        inv.Clear();
        DataTable dt;
        if (Partneri_Pro_Tisk.Count > 0)
        {
            inv.Add(Partneri_Pro_Tisk[0]);
            // Removing the partner from Inv keeps it out of the "Partner2" remainder.
            // ArrayList.Remove drops only the first equal element and does nothing if the value is
            // absent.
            Inv.Remove(Partneri_Pro_Tisk[0]);
            // Copy yields a table outside any DataSet. A DataTable can belong to only one DataSet,
            // so adding the calculation's own table here would throw.
            dt = NactiASpocitejMatriciSR_Inv_Nova(kod_matrice, kod_varianty, inv, Arr_Year, Akt_rok, OBJEKT).Tables[0].Copy();
            dt.TableName = "Partner0";
            data.Tables.Add(dt);
        }
        if (Partneri_Pro_Tisk.Count > 1)
        {
            inv.Clear();
            inv.Add(Partneri_Pro_Tisk[1]);
            Inv.Remove(Partneri_Pro_Tisk[1]);
            dt = NactiASpocitejMatriciSR_Inv_Nova(kod_matrice, kod_varianty, inv, Arr_Year, Akt_rok, OBJEKT).Tables[0].Copy();
            dt.TableName = "Partner1";
            data.Tables.Add(dt);
        }
        // This check runs after both removals, so "Partner2" holds only the investors that are
        // left.
        if (Inv.Count > 0)
        {
            dt = NactiASpocitejMatriciSR_Inv_Nova(kod_matrice, kod_varianty, Inv, Arr_Year, Akt_rok, OBJEKT).Tables[0].Copy();
            dt.TableName = "Partner2";
            data.Tables.Add(dt);
        }
        return data;
    }
    /// <summary>
    /// UPDATE 06.08.2008
    /// úprava datových spravhen pole pro export, investice do pole sloupců
    /// </summary>
    public DataSet VratData_Formular_1a(int kod_varianty, int kod_matrice, int Akt_Rok, ArrayList Roky, int typ_formy)
    {

        // Gets one calculated table per period from VratDataSestava1 ("cely", "Do roku N", then
        // one per year). For each it builds an output table with the same name at the same index,
        // and adds "chyby" after them.
        DataSet data_final = new DataSet();
        DataTable tab_investori = VratInvestory(kod_varianty);//Zjištění investorů
        ArrayList Array_List_investori = new ArrayList();
        Array_List_investori.Clear();
        foreach (DataRow radek in tab_investori.Rows)
        {
            Array_List_investori.Add(radek["kod"]);
        }
        DataTable tab_obdobi = VratObdobi(kod_varianty);
        int zac = Convert.ToInt32(tab_obdobi.Rows[0]["znacka"].ToString());
        int kon = Convert.ToInt32(tab_obdobi.Rows[1]["znacka"].ToString());

        ArrayList Array_List_obdobi = new ArrayList();
        Array_List_obdobi.Clear();
        for (int i = zac; i <= kon; i++)
        {
            Array_List_obdobi.Add(i);
        }

        // Years are passed before investors, the reverse of the argument order of
        // NactiASpocitejMatriciSR_Inv_Nova.
        DataSet data = VratDataSestava1(kod_varianty, kod_matrice, Array_List_obdobi, Array_List_investori, Akt_Rok);
        DataSet sr = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev" }, "kod>0");
        for (int tabulky = 0; tabulky < data.Tables.Count; tabulky++)
        {
            data_final.Tables.Add(data.Tables[tabulky].TableName);
            data_final.Tables[tabulky].Columns.Add("znacka");
            data_final.Tables[tabulky].Columns.Add("nazev");
            data_final.Tables[tabulky].Columns.Add("castka", typeof(decimal));
        }
        data_final.Tables.Add("chyby");
        data_final.Tables["chyby"].Columns.Add("znacka");
        data_final.Tables["chyby"].Columns.Add("popis_chyby");
        // Same typ_formy mapping as VratData_Formular_3a; 8 and out-of-range values leave prvky_sr
        // untouched.
        switch (typ_formy)
        {
            //cislo tabulky
            case 1: vytvor_Array_List(1); break;
            case 2: vytvor_Array_List(2); break;
            case 3: vytvor_Array_List(3); break;
            case 4: vytvor_Array_List(5); break;
            case 5: vytvor_Array_List(6); break;
            case 6: vytvor_Array_List(7); break;
            case 7: vytvor_Array_List(8); break;
        }
        // Because "chyby" is added after the period tables, index tabulky points at the same
        // period in both data and data_final.
        for (int tabulky = 0; tabulky < data.Tables.Count; tabulky++)
        {
            for (int i = 0; i < this.prvky_sr.Count; i++)
            {
                DataRow radek = data_final.Tables[tabulky].NewRow();
                DataRow[] porovnani = data.Tables[tabulky].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
                if (porovnani.Length > 0)
                    radek["castka"] = (decimal)porovnani[0]["oc"] / 1000;
                else
                {
                    radek["castka"] = 0;
                    // Missing-value errors are logged only for the first table, "cely", so each
                    // entry is reported once rather than once per period.
                    if (tabulky == 0)
                    {
                        DataRow chyba = data_final.Tables["chyby"].NewRow();
                        chyba["znacka"] = this.prvky_sr[i].ToString();
                        chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiZnackaStrMatrice");
                        data_final.Tables["chyby"].Rows.Add(chyba);
                    }
                }
                radek["znacka"] = this.prvky_sr[i];
                DataRow[] porovnani2 = sr.Tables[0].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
                if (porovnani2 != null && porovnani2.Length > 0)
                    radek["nazev"] = porovnani2[0]["nazev"].ToString().Trim();
                else
                {
                    radek["nazev"] = string.Empty;
                    DataRow chyba = data_final.Tables["chyby"].NewRow();
                    chyba["znacka"] = this.prvky_sr[i].ToString();
                    chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiPolRozpoctu");
                    data_final.Tables["chyby"].Rows.Add(chyba);
                }
                data_final.Tables[tabulky].Rows.Add(radek);
            }
        }
        return data_final;
    }
    /// <summary>
    /// UPDATE 06.08.2008
    /// úprava datových spravhen pole pro export, investice do pole sloupců
    /// </summary>
    public DataSet VratData_Formular_1d(int kod_varianty, int kod_matrice, int Akt_Rok, ArrayList Roky)
    {




        // Combines the per-period tables of VratData_Formular_1a with list 4 and the subtotal rows
        // of VratData_Formular_2d.
        DataSet data_final = new DataSet();
        DataTable tab_investori = VratInvestory(kod_varianty);//Zjištění investorů
        ArrayList Array_List_investori = new ArrayList();
        Array_List_investori.Clear();
        foreach (DataRow radek in tab_investori.Rows)
        {
            Array_List_investori.Add(radek["kod"]);
        }
        DataTable tab_obdobi = VratObdobi(kod_varianty);
        int zac = Convert.ToInt32(tab_obdobi.Rows[0]["znacka"].ToString());
        int kon = Convert.ToInt32(tab_obdobi.Rows[1]["znacka"].ToString());

        ArrayList Array_List_obdobi = new ArrayList();
        Array_List_obdobi.Clear();
        for (int i = zac; i <= kon; i++)
        {
            Array_List_obdobi.Add(i);
        }
        DataSet data = VratDataSestava1(kod_varianty, kod_matrice, Array_List_obdobi, Array_List_investori, Akt_Rok);
        DataSet sr = modulAspeServer.modulAspeSpravce.AspeAspe.VratVlastnostiZTabulky("c_sr_typy", new string[] { "kod", "znacka", "nazev" }, "kod>0");
        for (int tabulky = 0; tabulky < data.Tables.Count; tabulky++)
        {
            data_final.Tables.Add(data.Tables[tabulky].TableName);
            data_final.Tables[tabulky].Columns.Add("znacka");
            data_final.Tables[tabulky].Columns.Add("nazev");
            data_final.Tables[tabulky].Columns.Add("castka", typeof(decimal));
        }
        data_final.Tables.Add("chyby");
        data_final.Tables["chyby"].Columns.Add("znacka");
        data_final.Tables["chyby"].Columns.Add("popis_chyby");

        vytvor_Array_List(4);
        for (int tabulky = 0; tabulky < data.Tables.Count; tabulky++)
        {
            for (int i = 0; i < this.prvky_sr.Count; i++)
            {
                DataRow radek = data_final.Tables[tabulky].NewRow();
                DataRow[] porovnani = data.Tables[tabulky].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
                if (porovnani.Length > 0)
                    radek["castka"] = (decimal)porovnani[0]["oc"] / 1000;
                else
                {
                    radek["castka"] = 0;
                    // As in the other "d" forms, DBNull.Value entries and later periods never log
                    // a missing-value error.
                    if (tabulky == 0 && this.prvky_sr[i] != DBNull.Value)
                    {
                        DataRow chyba = data_final.Tables["chyby"].NewRow();
                        chyba["znacka"] = this.prvky_sr[i].ToString();
                        chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiZnackaStrMatrice");
                        data_final.Tables["chyby"].Rows.Add(chyba);
                    }
                }
                radek["znacka"] = this.prvky_sr[i];
                DataRow[] porovnani2 = sr.Tables[0].Select("znacka='" + this.prvky_sr[i].ToString().Trim() + "'");
                if (porovnani2 != null && porovnani2.Length > 0)
                    radek["nazev"] = porovnani2[0]["nazev"].ToString().Trim();
                else
                {
                    radek["nazev"] = string.Empty;
                    DataRow chyba = data_final.Tables["chyby"].NewRow();
                    chyba["znacka"] = this.prvky_sr[i].ToString();
                    chyba["popis_chyby"] = StringResource.LoadStringCLI("strChybiPolRozpoctu");
                    data_final.Tables["chyby"].Rows.Add(chyba);
                }
                data_final.Tables[tabulky].Rows.Add(radek);
            }
            // In every period table, rows 0, 3 and 6 get captions and totals in the same order as
            // in VratData_Formular_2d. Each table needs at least seven rows and decimal amounts in
            // rows 1, 2, 4 and 5.
            data_final.Tables[tabulky].Rows[0]["nazev"] = StringResource.LoadStringCLI("strStavObjDodavaneCelkem");//"Stavební a dodávané objekty celkem";
            data_final.Tables[tabulky].Rows[3]["nazev"] = StringResource.LoadStringCLI("strTechnologPraceCelkem");//"Technologické práce celkem";
            data_final.Tables[tabulky].Rows[6]["nazev"] = StringResource.LoadStringCLI("strStavTechnologCelkem");//"Stavební a technologické celkem";
            data_final.Tables[tabulky].Rows[0]["castka"] = ((decimal)data_final.Tables[tabulky].Rows[1]["castka"] + (decimal)data_final.Tables[tabulky].Rows[2]["castka"]);
            data_final.Tables[tabulky].Rows[3]["castka"] = ((decimal)data_final.Tables[tabulky].Rows[4]["castka"] + (decimal)data_final.Tables[tabulky].Rows[5]["castka"]);
            data_final.Tables[tabulky].Rows[6]["castka"] = ((decimal)data_final.Tables[tabulky].Rows[0]["castka"] + (decimal)data_final.Tables[tabulky].Rows[3]["castka"]);
        }
        return data_final;
    }
    /// <summary>
    /// UPDATE 06.08.2008
    /// Výpočet koeficientu inflace, protože se tato data nepočítala znovu pro každý partnery a nebrali se tak 
    /// patřičně investoři v následujících letech v daném investování.
    /// </summary>
    private ArrayList Spocitej_Koef_Inflace(int rok_od, int rok_do)
    {
        // Returns the procento values of c_inflace rows whose od falls on or after 1 January of
        // rok_od and whose do falls before 1 January of rok_do. For rok_od 2008 and rok_do 2011
        // the bounds are '1.1.2008' and '1.1.2011'. Equal years return an empty list without
        // querying.
        ArrayList inflace = new ArrayList();
        if (rok_od != rok_do)
        {
            string datum_od = "1.1." + rok_od.ToString().Trim(); ;
            string datum_do = "1.1." + rok_do.ToString().Trim();
            // set dateformat 'DMY' makes the server read '1.1.2008' as day, month, year. The text
            // is built only from the two integer years.
            string sql = @"set dateformat 'DMY' 
				select procento from c_inflace where od>='" + datum_od + @"' and do<'" + datum_do + @"' ";
            System.Data.DataSet inf = null;
            try
            {
                inf = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            }
            catch (System.Exception)
            {
            }
            foreach (System.Data.DataRow radek in inf.Tables[0].Rows)
            {
                // The cast needs procento to hold decimal values; rows keep the order the query
                // returns them in.
                inflace.Add((decimal)radek["procento"]);
            }
        }
        return inflace;
    }
    #region Pomocné metody FORMULÁŘE s KONKRÉTNÍMI DATY -DATA JSOU ŘEŠENA PŘES EXTERNÍ METODY
    #region Šestava investic
    /// <summary>
    /// Funkce tvoří tabulky pro abulku investiční sestava roku 1,2 ze zadaných souborů 
    /// Sloupce v data setu roky jsou jsou čísla rok.
    /// </summary>
    /// <param name="roky"></param>
    private DataSet VratDataSestava1(int kod_varianty, int kod_matrice, System.Collections.ArrayList roky, System.Collections.ArrayList investori, int Akt_rok)
    {
        // Runs the calculation over several year sets and collects a copy of each first table.
        // With roky 2006 to 2010 and Akt_rok 2008, the tables are "cely" (2006 to 2010), "Do roku
        // 2008" (2006, 2007), "2008", "2009" and "2010". roky must be non-empty and ordered, and
        // its first and last entries must be boxed int values because they are cast to int.
        DataSet dt_final = new DataSet();
        ArrayList Roky = new ArrayList();
        // Copy is needed because each table is added to dt_final, and a DataTable can belong to
        // only one DataSet.
        System.Data.DataTable dt = NactiASpocitejMatriciSR_Inv_Nova(kod_matrice, kod_varianty, investori, roky, Akt_rok, 0).Tables[0].Copy();
        dt.TableName = "cely";
        dt_final.Tables.Add(dt);
        // Collects only the years before Akt_rok. If Akt_rok is at or before the first year, the
        // list is empty and the calculation still runs with no years.
        for (int i = (int)roky[0]; i < Akt_rok; i++)
        {
            Roky.Add(i);
        }
        dt = NactiASpocitejMatriciSR_Inv_Nova(kod_matrice, kod_varianty, investori, Roky, Akt_rok, 0).Tables[0].Copy();
        dt.TableName = "Do roku " + Akt_rok;
        dt_final.Tables.Add(dt);
        // Each year from Akt_rok to the last year gets its own table named by the year, and none
        // is added if Akt_rok is after the last year. Roky is cleared on each pass so every run
        // sees exactly one year.
        for (int i = Akt_rok; i <= (int)roky[(roky.Count - 1)]; i++)
        {
            Roky.Clear();
            Roky.Add(i);
            dt = NactiASpocitejMatriciSR_Inv_Nova(kod_matrice, kod_varianty, investori, Roky, Akt_rok, 0).Tables[0].Copy();
            dt.TableName = i.ToString().Trim();
            dt_final.Tables.Add(dt);
        }
        return dt_final;
    }
    #endregion
    #endregion

}
}
